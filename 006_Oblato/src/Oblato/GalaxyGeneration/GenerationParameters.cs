/*
 * Holds the settings that drive galaxy generation and saves them as XML. Scalar settings are
 * written as XML attributes, while the four localized GalaxyDescription objects and the player
 * positioning array become child elements; LoadFromXML and SaveToXML both make sure that all four
 * descriptions exist. GalaxyDescription's default texts mark a field as untranslated, and
 * GetDescription replaces such fields with the English text. The English name also shows whether a
 * galaxy is random and what its star range is, which GetRandomStarLimits parses.
 */
namespace Oblato.GalaxyGeneration
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Drawing;
    using Microsoft.DirectX;

    [Serializable]
    public class GalaxyDescription
    {
        /// <summary>
        /// GetDescription compares against these exact default strings to detect an untranslated
        /// field, so changing them changes that detection.
        /// </summary>
        public string description = "blah blah!";
        public string descriptionName = "name";
    }
	
    [Serializable]
    public class GenerationParameters
    {
        [XmlAttribute]
        public float attractionAmountAtZeroDistance;
        [XmlAttribute]
        public float attractionMaxDistance;
        [XmlAttribute]
        public float densityNarrowing;
        public GalaxyDescription descriptionDE;
        public GalaxyDescription descriptionEN_UK;
        public GalaxyDescription descriptionIT;
        public GalaxyDescription descriptionES;
        [XmlAttribute]
        public float distanceNarrowing;
        [XmlAttribute]
        public float fractionInCenter;
        [XmlAttribute]
        public uint height;
        [XmlAttribute]
        public float minimumPlayerDistance;
        [XmlAttribute]
        public float minimumRaceDistance;
        [XmlAttribute]
        public float minimumSystemDistance;
        [XmlAttribute]
        public uint numberOfSpirals;
        [XmlAttribute]
        public uint numberOfSystems;
        public PlayerPositioningParameters[] playerParameters;
        [XmlAttribute]
        public float randomSystemDistance;
        [XmlAttribute]
        public float shift;
        [XmlAttribute]
        public float spiralA;
        [XmlAttribute]
        public float spiralB;
        [XmlAttribute]
        public float spiralRotation;
        [XmlAttribute]
        public uint width;
        [XmlAttribute]
        public string bitmapFile;
        [XmlAttribute]
        public uint bitmapWidth;
        [XmlAttribute]
        public uint bitmapHeight;
        [XmlAttribute]
        public string colorBitmapFile;

        /// <summary>
        /// Not written to or read from XML; no shown code reads these two fields.
        /// </summary>
        [XmlIgnore]
        public string randomGPChosenLast;
        [XmlIgnore]
        public int randomGenCount;

        // Constructor

        public GenerationParameters()
        {
            // XmlSerializer creates objects through this constructor, so these defaults stay in
            // place for attributes that are missing from a file.
            this.bitmapFile = "";
            this.bitmapHeight = 0;
            this.bitmapWidth = 0;
            this.randomGPChosenLast = "";
            this.randomGenCount = 0;
            this.colorBitmapFile = "";
        }

        // Returns the first number of stars to be generated in a random galaxy
        // If this number is below 0 this is no random galaxy
        public Point GetRandomStarLimits()
        {
            if (descriptionEN_UK == null)
            {
                return new Point( -1, -1 );
            }
            // Example: "Random Galaxy (50-200 stars)" passes here; a null descriptionName would
            // throw on StartsWith.
            if (!this.descriptionEN_UK.descriptionName.StartsWith("Random Galaxy ("))
            {
                return new Point( -1, -1 );
            }
            
            // 15 is the length of the prefix "Random Galaxy (", so the search and the substring
            // both start right after it.
            int endIndex = this.descriptionEN_UK.descriptionName.IndexOf(" stars)", 15);
            if (endIndex == -1 )
            {
                return new Point( -1, -1 );
            }

            // the indices are { min - max }			
            string[] indices = this.descriptionEN_UK.descriptionName.Substring(15, endIndex - 15).Split(new char[] { '-' }, 2);
            // Split is limited to two parts, so "1-2-3" becomes "1" and "2-3", and the parse of
            // "2-3" then throws.
            if( indices == null || indices.Length != 2 )
            {
                return new Point( -1, -1 );
            }
            
            // int.Parse throws for text that is not a number, e.g. "ten"; only a missing prefix, a
            // missing suffix or a missing dash yields (-1, -1).
            int startStars = int.Parse(indices[0]);
            int endStars = int.Parse(indices[1]);
            return new Point(startStars, endStars);
        }
        
        public bool IsRandomGalaxy
        {
            get
            {
                Point p = GetRandomStarLimits();
                // Needs a non-negative minimum and a maximum strictly above it; "50-50" gives
                // false.
                return p.X >= 0 && p.Y > 0 && p.Y > p.X;
            }
        }

        /// <summary>
        /// The German, Italian and Spanish descriptions stay null here, and the colour bitmap is
        /// cleared; the description argument becomes the English one.
        /// </summary>
        public GenerationParameters(uint height, uint width, uint numberOfSpirals, float spiralA, float spiralB, float shiftX, float distanceNarrowing, float densityNarrowing, float spiralRotation, uint numberOfSystems, float fractionInCenter, float minimumSystemDistance, float randomSystemDistance, PlayerPositioningParameters[] playerPositioning, float attractionMaxDistance, float attractionAmountAtZeroDistance, GalaxyDescription description, string pBitmapFile, uint bitmapWidth, uint bitmapHeight)
        {
            this.height = height;
            this.width = width;
            this.numberOfSpirals = numberOfSpirals;
            this.spiralA = spiralA;
            this.spiralB = spiralB;
            this.shift = shiftX;
            this.distanceNarrowing = distanceNarrowing;
            this.densityNarrowing = densityNarrowing;
            this.spiralRotation = spiralRotation;
            this.numberOfSystems = numberOfSystems;
            this.fractionInCenter = fractionInCenter;
            this.minimumSystemDistance = minimumSystemDistance;
            this.randomSystemDistance = randomSystemDistance;
            this.playerParameters = playerPositioning;
            this.attractionMaxDistance = attractionMaxDistance;
            this.attractionAmountAtZeroDistance = attractionAmountAtZeroDistance;
            // No separate arguments exist for these two limits, so both take
            // minimumSystemDistance.
            this.minimumPlayerDistance = minimumSystemDistance;
            this.minimumRaceDistance = minimumSystemDistance;
	
            descriptionEN_UK = description;
            bitmapFile = pBitmapFile;
            this.bitmapHeight = bitmapHeight;
            this.bitmapWidth = bitmapWidth;

            this.colorBitmapFile = "";
        }

        /// <summary>
        /// Chord between adjacent players on the first entry's circle: radius 100 with 4 players
        /// gives (100,0) to (0,100), length 141.4, cast to 141, then the larger of that and
        /// minimumPlayerDistance. playerParameters needs at least one entry.
        /// </summary>
        public int CalcPlayerDistance()
        {
            Vector2 vector = new Vector2(this.playerParameters[0].playerCircleRadius, 0f);
            Vector2 vector2 = new Vector2();
            float num = (float) (6.2831853071795862 / ((double) this.playerParameters[0].numberOfPlayers));
            vector2.X = (float) (this.playerParameters[0].playerCircleRadius * Math.Cos((double) num));
            vector2.Y = (float) (this.playerParameters[0].playerCircleRadius * Math.Sin((double) num));
            return Math.Max((int) Vector2.Length(vector - vector2), (int) this.playerParameters[0].minimumPlayerDistance);
        }

        /// <summary>
        /// Codes other than "DE", "ES" and "IT" get English. A missing entry becomes a default
        /// description, and when English exists each default field is replaced by the English text
        /// in a new object, so stored descriptions are never changed.
        /// </summary>
        public GalaxyDescription GetDescription(string currentLanguage)
        {
            GalaxyDescription d = null;
            if(currentLanguage == "DE")
            {
                d = this.descriptionDE;
            }
            else if(currentLanguage == "ES")
            {
                d = this.descriptionES;
            }
            else if(currentLanguage == "IT")
            {
		        d = this.descriptionIT;
            }
            else
            {
		        d = this.descriptionEN_UK;
            }
	        if(d == null)
	        {
		        d = new GalaxyDescription();
	        }
	        // Example: German name "Spirale" with description "blah blah!" returns "Spirale" with
	        // the English description text.
	        if(this.descriptionEN_UK != null && d != this.descriptionEN_UK)
	        {
		        if(d.description == "blah blah!" || d.descriptionName == "name")
		        {
			        GalaxyDescription newD = new GalaxyDescription();
			        newD.descriptionName = ( d.descriptionName == "name" ? this.descriptionEN_UK.descriptionName : d.descriptionName);
			        newD.description = ( d.description == "blah blah!" ? this.descriptionEN_UK.description : d.description);
                    d = newD;
		        }
            }
            return d;
        }

        /// <summary>
        /// File and format exceptions from opening or deserializing pass straight to the caller;
        /// the object created first is discarded by the assignment.
        /// </summary>
        public static GenerationParameters LoadFromXML(string fileName)
        {
            GenerationParameters parameters = new GenerationParameters();
            XmlSerializer deserializer = new XmlSerializer(typeof(GenerationParameters));
            // Both handlers are empty, so unknown elements and attributes are skipped and the rest
            // of the file still loads.
            deserializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            deserializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            using (Stream stream = File.OpenRead(fileName))
            {
                parameters = (GenerationParameters) deserializer.Deserialize(stream);
            }
	        // Fills in missing descriptions so that callers, and GetDescription's fallback, never
	        // see null for any language.
	        if(parameters.descriptionDE == null)
            {
                parameters.descriptionDE = new GalaxyDescription();
            }
            if (parameters.descriptionIT == null)
            {
                parameters.descriptionIT = new GalaxyDescription();
            }
            if (parameters.descriptionES == null)
            {
                parameters.descriptionES = new GalaxyDescription();
            }
            if (parameters.descriptionEN_UK == null)
            {
                parameters.descriptionEN_UK = new GalaxyDescription();
            }
            return parameters;
        }

        static  void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
        }

        static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
        }

        /// <summary>
        /// Fills in null descriptions first, so all four description elements are always written.
        /// </summary>
        public void SaveToXML(string fileName)
        {
	        if(this.descriptionEN_UK == null)
	        {
		        this.descriptionEN_UK = new GalaxyDescription();
	        }
	        if(this.descriptionDE == null)
	        {
		        this.descriptionDE = new GalaxyDescription();
	        }
	        if(this.descriptionIT == null)
	        {
		        this.descriptionIT = new GalaxyDescription();
	        }
	        if(this.descriptionES == null)
	        {
		        this.descriptionES = new GalaxyDescription();
	        }
            XmlSerializer serializer = new XmlSerializer(typeof(GenerationParameters));
            // StreamWriter creates the file or overwrites an existing one.
            TextWriter writer = new StreamWriter(fileName);
            serializer.Serialize(writer, this);
            writer.Close();
        }
    }
}
