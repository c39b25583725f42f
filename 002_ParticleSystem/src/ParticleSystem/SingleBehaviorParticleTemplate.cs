/*
 * Pairs a ParticleOptions with a ParticleBehavior and loads both from one XML file that holds them
 * as two consecutive top-level elements.
 */
using System;
using System.IO;
using Microsoft.DirectX;
using System.Xml;
using System.Xml.Serialization;

namespace ParticleSystem
{
	/// <summary>
	/// Summary description for ParticleTemplate.
	/// </summary>
	public class ParticleTemplate
	{
		private ParticleOptions particleOptions;
		private ParticleBehavior particleBehavior;
		
		public ParticleTemplate ()
		{
		}

		public ParticleOptions Options
		{
			get{ return particleOptions; }
			set{ particleOptions = value; }
		}

		public ParticleBehavior Behavior
		{
			get{ return particleBehavior; }
			set{ particleBehavior = value; }
		}

		public static ParticleTemplate Load(string filename)
		{
			ParticleTemplate template = new ParticleTemplate();

			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ParticleOptions));
				using (FileStream fs = new FileStream(filename, FileMode.Open))
				{
					// Fragment conformance lets one reader accept two top-level elements, so the
					// second Deserialize continues where the first stopped.
					XmlReader reader = XmlReader.Create(fs, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment });
					template.Options = (ParticleOptions)serializer.Deserialize(reader);
					serializer = new XmlSerializer(typeof(ParticleBehavior));

					template.Behavior = (ParticleBehavior)serializer.Deserialize(reader);
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				return null;
			}

			return template;
		}
	}
}
