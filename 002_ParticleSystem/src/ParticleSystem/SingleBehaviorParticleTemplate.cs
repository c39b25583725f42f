using System;
using System.IO;
using Microsoft.DirectX;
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
				// Options and behavior are read one after the other from the same stream, so the
				// file must hold both in that order.
				XmlSerializer serializer = new XmlSerializer(typeof(ParticleOptions));
				using (FileStream fs = new FileStream(filename, FileMode.Open))
				{
					template.Options = (ParticleOptions)serializer.Deserialize(fs);
					serializer = new XmlSerializer(typeof(ParticleBehavior));

					template.Behavior = (ParticleBehavior)serializer.Deserialize(fs);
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
