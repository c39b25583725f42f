/*
 * Holds the settings of one visual weapon effect (mesh, scale, glow, movement mode, steering
 * thrust and speed cap, three sound names and texture scroll speed) plus three lists of emitter
 * slots, and writes it to or reads it from XML. Save writes one WeaponEffect element. Its scalar
 * settings are attributes, and its slot lists become Emitters, Impacts and Launches child
 * elements, each holding the XML written by EmitterSlot.Save. Load reverses this and must be
 * called with the reader on a WeaponEffect start element. It reads the attributes and builds the
 * object. It then walks the child nodes until the WeaponEffect end tag, sending each EmitterSlot
 * element to the list named by the nearest preceding container element.
 */
namespace LostEmpire.Battleview
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    class WeaponEffect
    {
        /// <summary>
        /// Tracks which list Load is filling. It is set whenever an Emitters, Impacts or Launches
        /// element is met, so the EmitterSlot elements that follow land in that list.
        /// </summary>
        private enum ReadType { Emitters, Impacts, Launches };

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string mesh;
        public string Mesh
        {
            get { return mesh; }
            set { mesh = value; }
        }
        /// <summary>
        /// Slots saved under the Emitters element; AddEmitter appends only to this list.
        /// </summary>
        private List<EmitterSlot> emitters;
        public List<EmitterSlot> Emitters
        {
            get { return emitters; }
            set { emitters = value; }
        }
        /// <summary>
        /// Slots saved under the Impacts element; filled through the property or by Load.
        /// </summary>
        private List<EmitterSlot> impacts;
        public List<EmitterSlot> Impacts
        {
            get { return impacts; }
            set { impacts = value; }
        }
        /// <summary>
        /// Slots saved under the Launches element; filled through the property or by Load.
        /// </summary>
        private List<EmitterSlot> launches;
        public List<EmitterSlot> Launches
        {
            get { return launches; }
            set { launches = value; }
        }

        /// <summary>
        /// Starts at 1, both in the constructor and in Load when the scale attribute is absent.
        /// </summary>
        private float scale;
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        private bool glow;
        public bool Glow
        {
            get { return glow; }
            set { glow = value; }
        }

        /// <summary>
        /// Starts as Move; saved by its enum name so Load can parse it back with Enum.Parse.
        /// </summary>
        private WeaponEffectMode mode;
        public WeaponEffectMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private float thrust;
        /// <summary>
        /// If this weapon has movable particle systems they will use this parameter to determine how fast it modifies
        /// its direction and speed towards the target, used for mid-course corrections. A value of zero makes the weapon 
        /// freely moving that has an initial velocity which doesn't change.
        /// </summary>
        public float Thrust
        {
            get { return thrust; }
            set { thrust = value; }
        }

        private float maxSpeed;
        /// <summary>
        /// This parameter controls the maximum speed of the object, should not concider the initial velocity just the
        /// profiled velocity. If the object moves towards the opponent using a trust parameter this parameter determine 
        /// the limit of its step towards the target.
        /// </summary>
        public float MaxSpeed
        {
            get { return maxSpeed; }
            set { maxSpeed = value; }
        }

        /// <summary>
        /// Sound names start empty rather than null, so Save writes an empty attribute for a sound
        /// that was never set.
        /// </summary>
        private string launchSound = "";
        public string LaunchSound
        {
            get { return launchSound; }
            set { launchSound = value; }
        }
        private string flightSound = "";
        public string FlightSound
        {
            get { return flightSound; }
            set { flightSound = value; }
        }
        private string impactSound = "";
        public string ImpactSound
        {
            get { return impactSound; }
            set { impactSound = value; }
        }

        private float scrollTextureSpeed;
        /// <summary>
        /// This parameter causes the texture of the object to scroll continuouly with this speed 
        /// as updates per second of the uv coords of the object
        /// </summary>
        public float ScrollTextureSpeed
        {
            get { return scrollTextureSpeed; }
            set { scrollTextureSpeed = value; }
        }

        /// <summary>
        /// Leaves thrust, maxSpeed and scrollTextureSpeed at 0 and glow false. Load instead
        /// defaults thrust to 0.1 and maxSpeed to 2 when those attributes are missing.
        /// </summary>
        public WeaponEffect(string name, string mesh)
        {
            this.name = name;
            this.mesh = mesh;
            this.emitters = new List<EmitterSlot>();
            this.impacts = new List<EmitterSlot>();
            this.launches = new List<EmitterSlot>();
            this.scale = 1;
            this.mode = WeaponEffectMode.Move;     
        }

        public void AddEmitter(EmitterSlot emitterSlot)
        {
            emitters.Add(emitterSlot);
        }

        /// <summary>
        /// All attributes must be written before the first child element, which is why the three
        /// slot lists come last. Floats use the invariant culture, so a scale of 1.5 is written as
        /// "1.5" on any machine locale, matching the invariant parsing in Load.
        /// </summary>
        public void Save(XmlTextWriter file)
        {
            file.WriteStartElement("WeaponEffect");

            file.WriteStartAttribute("name");
            file.WriteString(this.name);
            file.WriteEndAttribute();

            file.WriteStartAttribute("mesh");
            file.WriteString(this.mesh);
            file.WriteEndAttribute();

            file.WriteStartAttribute("glow");
            // bool.ToString gives "True" or "False", which Convert.ToBoolean in Load accepts.
            file.WriteString(this.glow.ToString());
            file.WriteEndAttribute();

            file.WriteStartAttribute("mode");
            file.WriteString(this.mode.ToString());
            file.WriteEndAttribute();

            file.WriteStartAttribute("scale");
            file.WriteString(this.scale.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();


            file.WriteStartAttribute("thrust");
            file.WriteString(this.thrust.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("maxSpeed");
            file.WriteString(this.maxSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            //--------- Sound effects
            file.WriteStartAttribute("launchSound");
            file.WriteString(this.launchSound);
            file.WriteEndAttribute();

            file.WriteStartAttribute("flightSound");
            file.WriteString(this.flightSound);
            file.WriteEndAttribute();

            file.WriteStartAttribute("impactSound");
            file.WriteString(this.impactSound);
            file.WriteEndAttribute();

            file.WriteStartAttribute("scrollTextureSpeed");
            file.WriteString(this.scrollTextureSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            // Each container element is written even when its list is empty, giving an empty
            // element that Load still switches on.
            file.WriteStartElement("Emitters");
            foreach (EmitterSlot emitterSlot in emitters)
            {
                emitterSlot.Save(file);
            }
            file.WriteEndElement();
            
            file.WriteStartElement("Impacts");
            foreach (EmitterSlot emitterSlot in impacts)
            {
                emitterSlot.Save(file);
            }
            file.WriteEndElement();
            
            file.WriteStartElement("Launches");
            foreach (EmitterSlot emitterSlot in launches)
            {
                emitterSlot.Save(file);
            }
            file.WriteEndElement();

            // Closes WeaponEffect; Load stops reading at this end tag.
            file.WriteEndElement();
        }

        /// <summary>
        /// Attributes are read with MoveToAttribute relative to the current element, so the reader
        /// must sit on the WeaponEffect element. Every attribute is optional, and a missing one
        /// keeps the default set below. A malformed bool, mode name or number throws from Convert,
        /// Enum.Parse or float.Parse.
        /// </summary>
        public static WeaponEffect Load(XmlTextReader file)
        {
            string loadName = "";
            string loadMesh = "";

            bool load_glow=false;
            WeaponEffectMode load_mode = WeaponEffectMode.Move;
            float load_scale=1;

            // These two defaults differ from the constructor's zeros, so an effect saved without
            // thrust or maxSpeed loads with 0.1 and 2.
            float load_thrust=0.1f;
            float load_maxSpeed= 2f;

            string loadLaunchSound = "";
            string loadFlightSound = "";
            string loadImpactSound = "";

            float load_scrollTextureSpeed = 0f;

            if (file.MoveToAttribute("name"))
                loadName = file.ReadContentAsString();

            if (file.MoveToAttribute("mesh"))
                loadMesh = file.ReadContentAsString();

            if (file.MoveToAttribute("glow"))
                load_glow = Convert.ToBoolean(file.ReadContentAsString());

            if (file.MoveToAttribute("mode"))
                load_mode = (WeaponEffectMode)Enum.Parse(typeof(WeaponEffectMode), file.ReadContentAsString());

            if (file.MoveToAttribute("scale"))
                load_scale = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);

            if (file.MoveToAttribute("thrust"))
                load_thrust = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);

            if (file.MoveToAttribute("maxSpeed"))
                load_maxSpeed = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);


            if (file.MoveToAttribute("launchSound"))
                loadLaunchSound = file.ReadContentAsString();
            if (file.MoveToAttribute("flightSound"))
                loadFlightSound = file.ReadContentAsString();
            if (file.MoveToAttribute("impactSound"))
                loadImpactSound = file.ReadContentAsString();

            if (file.MoveToAttribute("scrollTextureSpeed"))
                load_scrollTextureSpeed = float.Parse(file.ReadContentAsString(), System.Globalization.CultureInfo.InvariantCulture);

            // The constructor creates the three empty lists that the loop below fills.
            WeaponEffect weaponLoaded = new WeaponEffect(loadName, loadMesh);
            weaponLoaded.Glow = load_glow;
            weaponLoaded.Mode = load_mode;
            weaponLoaded.Scale = load_scale;
            weaponLoaded.Thrust = load_thrust;
            weaponLoaded.MaxSpeed = load_maxSpeed;
            weaponLoaded.LaunchSound = loadLaunchSound;
            weaponLoaded.FlightSound = loadFlightSound;
            weaponLoaded.ImpactSound = loadImpactSound;
            weaponLoaded.ScrollTextureSpeed = load_scrollTextureSpeed;

            //Load emitters
            ReadType readNow = ReadType.Emitters;
            bool contLoop = true;
            // file.Read leaves the attribute position and walks the element's descendants in
            // document order, matching element names case-insensitively. Example: Impacts holding
            // one EmitterSlot, then Launches holding one, switches readNow to Impacts and adds a
            // slot there, then switches to Launches and adds a slot there.
            while (file.Read() && contLoop)
            {
                switch (file.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (file.Name.ToLowerInvariant())
                        {
                            case "emitterslot":
                                switch (readNow)
                                {
                                    case ReadType.Emitters:
                                        // EmitterSlot.Load reads the slot from the current reader
                                        // position.
                                        weaponLoaded.Emitters.Add(EmitterSlot.Load(file));
                                        break;
                                    case ReadType.Impacts:
                                        weaponLoaded.Impacts.Add(EmitterSlot.Load(file));
                                        break;
                                    case ReadType.Launches:
                                        weaponLoaded.Launches.Add(EmitterSlot.Load(file));
                                        break;
                                }
                                break;
                            case "emitters":
                                readNow = ReadType.Emitters;
                                break;
                            case "impacts":
                                readNow = ReadType.Impacts;
                                break;
                            case "launches":
                                readNow = ReadType.Launches;
                                break;
                        }
                        break;
                    // Only the WeaponEffect end tag stops the loop. Container end tags are
                    // ignored, so readNow keeps its value until the next container element.
                    case XmlNodeType.EndElement:
                        if (file.Name.ToLower() == "weaponeffect")
                            contLoop = false;
                        break;
                }
            }

            return weaponLoaded;
        }
    }
}
