/*
 * Holds where a particle emitter sits (position, rotation, uniform scale) and which particle
 * template it uses, and keeps a cached world matrix in step with that placement. The constructor
 * and the Position, Rotation and Scale setters all call UpdateMatrix, so World is current after
 * any of them. Save writes the slot as one XML element with invariant-culture attributes, and Load
 * reads those attributes back into a new slot. Copy builds a separate slot with the same values.
 */
using Microsoft.DirectX;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Globalization;

namespace LostEmpire.Battleview
{
    class EmitterSlot
    {
        private Vector3 position;
        /// <summary>
        /// X is pitch, Y is yaw and Z is roll, as the Save attribute names and the argument order
        /// in UpdateMatrix show.
        /// </summary>
        private Vector3 rotation;
        private float scale;
        
        private string particleTemplate;
        
        /// <summary>
        /// Only UpdateMatrix recomputes this cache, so setting ParticleTemplate leaves it
        /// unchanged.
        /// </summary>
        Matrix world;

        public EmitterSlot(Vector3 position, Vector3 rotation, float scale, string particleTemplate)
        {
            this.position = position;
            this.rotation = rotation;
            this.scale = scale;
            this.particleTemplate = particleTemplate;

            UpdateMatrix();
        }

        public Vector3 Position
        {
            get { return position; }
            set
            {
                position = value;
                UpdateMatrix();
            }
        }
        public Vector3 Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
                UpdateMatrix();
            }
        }
        public float Scale
        {
            get { return scale; }
            set
            {
                scale = value;
                UpdateMatrix();
            }
        }

        public string ParticleTemplate
        {
            get { return particleTemplate; }
            set { particleTemplate = value; }
        }


        public Matrix World
        {
            get { return world; }
        }

        /// <summary>
        /// Scaling is applied first, then rotation, then translation. With scale 2, no rotation and
        /// position (10,0,0), the local point (1,0,0) becomes (2,0,0) and then (12,0,0).
        /// RotationYawPitchRoll takes yaw, pitch and roll, so the components are passed in the
        /// order Y, X, Z.
        /// </summary>
        private void UpdateMatrix()
        {
            world = Matrix.Scaling(scale, scale, scale) * Matrix.RotationYawPitchRoll(rotation.Y, rotation.X, rotation.Z) * Matrix.Translation(position);
        }

        /// <summary>
        /// Going through the constructor also builds the world matrix for the copy.
        /// </summary>
        public EmitterSlot Copy()
        {
            return new EmitterSlot(new Vector3(Position.X, Position.Y, Position.Z), new Vector3(Rotation.X, Rotation.Y, Rotation.Z),
                this.scale, this.particleTemplate);
        }

        /// <summary>
        /// Writes both the start and the end of the element, so the caller chooses where in the
        /// document the slot goes. Invariant culture keeps "." as the decimal separator on every
        /// locale, which matches the parsing in Load. particleTemplate must not be null, because
        /// ToString is called on it.
        /// </summary>
        internal void Save(XmlTextWriter file)
        {
            file.WriteStartElement("EmitterSlot");

            file.WriteStartAttribute("positionX");
            file.WriteString(position.X.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("positionY");
            file.WriteString(position.Y.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();


            file.WriteStartAttribute("positionZ");
            file.WriteString(position.Z.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();


            file.WriteStartAttribute("rotationPitch");
            file.WriteString(rotation.X.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("rotationYaw");
            file.WriteString(rotation.Y.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("rotationRoll");
            file.WriteString(rotation.Z.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("scale");
            file.WriteString(scale.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteStartAttribute("particleTemplate");
            file.WriteString(particleTemplate.ToString(CultureInfo.InvariantCulture));
            file.WriteEndAttribute();

            file.WriteEndElement();
        }
        /// <summary>
        /// The reader must already be on the EmitterSlot element, because MoveToAttribute only
        /// searches the attributes of the current node. A value that is not a valid number makes
        /// float.Parse throw a FormatException.
        /// </summary>
        public static EmitterSlot Load(XmlTextReader file)
        {
            float posX, posY, posZ;
            float pitch, yaw, roll;
            float scale;

            string particleTemplate;

            // Any attribute that is missing keeps its default: zero position and rotation, scale 1
            // and an empty template name.
            posX = posY = posZ = pitch = yaw = roll = 0;

            scale = 1;
            particleTemplate = "";
            
            if (file.MoveToAttribute("positionX"))
                posX = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("positionY"))
                posY = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("positionZ"))
                posZ = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("rotationPitch"))
                pitch = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("rotationYaw"))
                yaw = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("rotationRoll"))
                roll = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("scale"))
                scale = float.Parse(file.ReadContentAsString(), CultureInfo.InvariantCulture);
            if (file.MoveToAttribute("particleTemplate"))
                particleTemplate = file.ReadContentAsString();

            // pitch, yaw and roll go back into X, Y and Z, the same mapping Save used.
            return new EmitterSlot(new Vector3(posX, posY, posZ), new Vector3(pitch, yaw, roll), scale, particleTemplate);
        }
    }
}
