/*
 * Holds a list of particle effects and saves them to, or loads them from, an XML file. The root
 * element wraps one element per effect, and each effect writes and reads its own contents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace ParticleSystem
{
	public class ParticleTemplate
	{
		List<ParticleEffect> effects;

		public List<ParticleEffect> Effects
		{
			get { return effects; }
			set { effects = value; }
		}

		public ParticleTemplate()
		{
			effects = new List<ParticleEffect>();
		}

		public void AddEffect(ParticleEffect effect)
		{
			effects.Add(effect);
		}

		public void RemoveEffect(ParticleEffect effect)
		{
			effects.Remove(effect);
		}

		public bool Save(string fileName)
		{
			XmlTextWriter xmlWriter = new XmlTextWriter(fileName, Encoding.Default);
			xmlWriter.Formatting = Formatting.Indented;
			xmlWriter.Indentation = 3;

			xmlWriter.WriteStartDocument();
			xmlWriter.WriteStartElement("ParticleTemplate");

			// Each effect writes its own element into the same open writer.
			foreach (ParticleEffect effect in effects)
				effect.Save(xmlWriter);

			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndDocument();

			xmlWriter.Close();
			return xmlWriter != null;
		}

		public static ParticleTemplate Load(string fileName)
		{
			XmlTextReader xmlReader = new XmlTextReader(fileName);
			// With no resolver, the reader fetches no external DTDs or entities.
			xmlReader.XmlResolver = null;
			ParticleTemplate template = new ParticleTemplate();

			bool cont = true;
			while (xmlReader.Read() && cont == true)
			{
				switch (xmlReader.NodeType)
				{
					case XmlNodeType.Element:
						// Names are compared in lower case, so ParticleEffect matches in any
						// casing and other elements are skipped. Each match passes the shared
						// reader to ParticleEffect.Load.
						string element = xmlReader.Name.ToLower();
						switch (element)
						{
							case "particleeffect":
								ParticleEffect ef = ParticleEffect.Load(xmlReader);
								if (ef != null)
									template.AddEffect(ef);
								break;
						}
						break;
				}
			}
			xmlReader.Close();
			return template;
		}
	}
}
