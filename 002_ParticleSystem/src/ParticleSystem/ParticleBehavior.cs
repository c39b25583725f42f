/*
 * Describes how one kind of particle looks and moves: an image name, an alignment mode, and a
 * four-slot array for each of size, rotation, colour, position, velocity, frame and alignment
 * rotation. Slots 0 to 3 pair with the attribute prefixes start, end, randomStart and randomEnd.
 * Save writes the whole description as attributes of one ParticleBehavior XML element, Load
 * rebuilds an instance from the attributes of the element the reader is on using the same names,
 * and Copy gives an independent deep copy. The properties hand out the arrays themselves, so a
 * caller changing an element changes this behaviour.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using System.Xml;
using System.Globalization;

namespace ParticleSystem {
    public class ParticleBehavior {
        //######################################################################
        //# Field(s)
        //######################################################################
        private string image;
        private Alignment alignment;
        /// <summary>
        /// Save, Load and Copy index these arrays directly, up to slot 3, so an array set through a
        /// property must keep at least four elements or those methods throw.
        /// </summary>
        private float[] size = new float[4];
        private float[] rotation = new float[4];
        private Color[] color = new Color[4];
        private Vector3[] position = new Vector3[4];
        private Vector3[] velocity = new Vector3[4];
        private int[] frame = new int[4];
        private Vector3[] alignmentRotation = new Vector3[4];

        //######################################################################
        //# Constructor(s)
        //######################################################################
        public ParticleBehavior( string image, Alignment alignment ) {
            this.image = image;
            this.alignment = alignment;
            // Only the start and end slots get set here: size 1, opaque white and zero alignment
            // rotation. The random slots and every other array keep the zero values of a newly
            // created array.
            size[0] = 1;
            size[1] = 1;
            color[0] = new Color(255,255,255,255);
            color[1] = new Color( 255, 255, 255, 255 );
            alignmentRotation[0] = new Vector3( 0, 0, 0 );
            alignmentRotation[1] = new Vector3( 0, 0, 0 );
        }

        //######################################################################
        //# Property(ies)
        //######################################################################
        public string Image {
            get { return image; }
            set { image = value; }
        }
        public Alignment Alignment {
            get { return alignment; }
            set { alignment = value; }
        }
        public float[] Size {
            get { return size; }
            set { size = value; }
        }
        public float[] Rotation {
            get { return rotation; }
            set { rotation = value; }
        }
        public Color[] Color {
            get { return color; }
            set { color = value; }
        }
        public Vector3[] Position {
            get { return position; }
            set { position = value; }
        }
        public Vector3[] Velocity {
            get { return velocity; }
            set { velocity = value; }
        }
        public int[] Frame {
            get { return frame; }
            set { frame = value; }
        }
        public Vector3[] AlignmentRotation {
            get { return alignmentRotation; }
            set { alignmentRotation = value; }
        }

        //######################################################################
        //# Method(s)
        //######################################################################
        public void Save( XmlTextWriter file ) {
            // Slot index s picks the prefix, so slot 3 of the colour array is written as
            // randomEndColorR, randomEndColorG and so on. Load uses the same list, so the two
            // lists must stay in step.
            string[] alterations = new string[] { "start", "end", "randomStart", "randomEnd" };

            // All values go out as attributes of a single element with no child content.
            // ParticleEffect.Save calls this while its own element is still open, which makes this
            // element a child of it.
            file.WriteStartElement( "ParticleBehavior" );
            file.WriteStartAttribute( "image" );
            file.WriteString( image );
            file.WriteEndAttribute();
            file.WriteStartAttribute( "alignment" );
            file.WriteString( alignment.ToString() );
            file.WriteEndAttribute();

            // Alignment rotation is saved for the start and end slots only, so its random slots do
            // not survive a save and load, although Copy keeps them.
            for( int s = 0; s < 2; s++ ) {
                file.WriteStartAttribute( alterations[s] + "AlignmentRotationX" );
                file.WriteString( alignmentRotation[s].X.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "AlignmentRotationY" );
                file.WriteString( alignmentRotation[s].Y.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "AlignmentRotationZ" );
                file.WriteString( alignmentRotation[s].Z.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }

            // Invariant culture keeps the decimal separator a dot whatever the machine's locale,
            // so a startSize of 1.5 is written as 1.5 and float.Parse in Load reads it back the
            // same way.
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "Size" );
                file.WriteString( size[s].ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "Rotation" );
                file.WriteString( rotation[s].ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "ColorR" );
                file.WriteString( color[s].R.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "ColorG" );
                file.WriteString( color[s].G.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "ColorB" );
                file.WriteString( color[s].B.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "ColorA" );
                file.WriteString( color[s].A.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "PositionX" );
                file.WriteString( position[s].X.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "PositionY" );
                file.WriteString( position[s].Y.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "PositionZ" );
                file.WriteString( position[s].Z.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "VelocityX" );
                file.WriteString( velocity[s].X.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "VelocityY" );
                file.WriteString( velocity[s].Y.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
                file.WriteStartAttribute( alterations[s] + "VelocityZ" );
                file.WriteString( velocity[s].Z.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            for( int s = 0; s < 4; s++ ) {
                file.WriteStartAttribute( alterations[s] + "Frame" );
                file.WriteString( frame[s].ToString( System.Globalization.CultureInfo.InvariantCulture ) );
                file.WriteEndAttribute();
            }
            file.WriteEndElement();
        }



        /// <summary>Loads the specified file.</summary>
        /// <param name="file">The file.</param>
        public static ParticleBehavior Load( XmlTextReader file ) {
            // Starts from constructor defaults and overwrites only what the element supplies. An
            // absent attribute leaves the default in place, while a malformed number, byte or
            // alignment name throws rather than being skipped.
            ParticleBehavior particleBehavior = new ParticleBehavior( "", global::ParticleSystem.Alignment.FaceCamera );
            string[] alterations = new string[] { "start", "end", "randomStart", "randomEnd" };

            if( file.MoveToAttribute( "image" ) ) {
                particleBehavior.Image = file.ReadContentAsString();
            }
            if( file.MoveToAttribute( "alignment" ) ) {
                // Enum.Parse here is case-sensitive and throws on a name that is not an Alignment
                // member; Save writes the member name with ToString, which it accepts.
                particleBehavior.Alignment = (Alignment)Enum.Parse( typeof( Alignment ), file.ReadContentAsString() );
            }
            // Slots 2 and 3 of alignmentRotation are never read, so they stay zero as created.
            for( int s = 0; s < 2; s++ ) {
                float AlignmentRotationX = 0;
                float AlignmentRotationY = 0;
                float AlignmentRotationZ = 0;
                if( file.MoveToAttribute( alterations[s] + "AlignmentRotationX" ) )
                    AlignmentRotationX = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "AlignmentRotationY" ) )
                    AlignmentRotationY = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "AlignmentRotationZ" ) )
                    AlignmentRotationZ = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                particleBehavior.alignmentRotation[s] = new Vector3( AlignmentRotationX, AlignmentRotationY, AlignmentRotationZ );
            }
            // A missing size keeps the constructor's value: 1 for start and end, 0 for the random
            // slots. Missing rotation and frame values stay 0.
            for( int s = 0; s < 4; s++ ) {
                if( file.MoveToAttribute( alterations[s] + "Size" ) )
                    particleBehavior.Size[s] = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
            }
            for( int s = 0; s < 4; s++ ) {
                if( file.MoveToAttribute( alterations[s] + "Rotation" ) )
                    particleBehavior.Rotation[s] = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
            }
            // Unlike size, a missing colour channel falls back to 255 rather than the constructor
            // value, so an element with no randomStart colour attributes loads that slot as opaque
            // white, not the zeroed colour a new instance holds.
            for( int s = 0; s < 4; s++ ) {
                byte ColorR = 255;
                byte ColorG = 255;
                byte ColorB = 255;
                byte ColorA = 255;

                if( file.MoveToAttribute( alterations[s] + "ColorR" ) )
                    ColorR = Convert.ToByte( file.ReadContentAsString() );
                if( file.MoveToAttribute( alterations[s] + "ColorG" ) )
                    ColorG = Convert.ToByte( file.ReadContentAsString() );
                if( file.MoveToAttribute( alterations[s] + "ColorB" ) )
                    ColorB = Convert.ToByte( file.ReadContentAsString() );
                if( file.MoveToAttribute( alterations[s] + "ColorA" ) )
                    ColorA = Convert.ToByte( file.ReadContentAsString() );
                particleBehavior.Color[s] = new Color( ColorR, ColorG, ColorB, ColorA );
            }
            for( int s = 0; s < 4; s++ ) {
                // Missing position and velocity components read as 0 in every slot.
                float positionX = 0;
                float positionY = 0;
                float positionZ = 0;
                if( file.MoveToAttribute( alterations[s] + "PositionX" ) )
                    positionX = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "PositionY" ) )
                    positionY = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "PositionZ" ) )
                    positionZ = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                particleBehavior.Position[s] = new Vector3( positionX, positionY, positionZ );
            }
            for( int s = 0; s < 4; s++ ) {
                float velocityX = 0;
                float velocityY = 0;
                float velocityZ = 0;
                if( file.MoveToAttribute( alterations[s] + "VelocityX" ) )
                    velocityX = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "VelocityY" ) )
                    velocityY = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                if( file.MoveToAttribute( alterations[s] + "VelocityZ" ) )
                    velocityZ = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
                particleBehavior.Velocity[s] = new Vector3( velocityX, velocityY, velocityZ );
            }
            for( int s = 0; s < 4; s++ ) {
                if( file.MoveToAttribute( alterations[s] + "Frame" ) )
                    particleBehavior.Frame[s] = Convert.ToInt32( file.ReadContentAsString() );
            }
            return particleBehavior;
        }

        /// <summary>
        /// Builds fresh arrays through the constructor and copies all four slots of every array,
        /// including the alignment-rotation random slots that Save leaves out. Later edits to
        /// either instance's arrays therefore never reach the other.
        /// </summary>
        public ParticleBehavior Copy() {
            ParticleBehavior particleBehavior = new ParticleBehavior( image, alignment );
            for( int s = 0; s < 4; s++ ) {
                particleBehavior.Size[s] = Size[s];
                particleBehavior.Rotation[s] = Rotation[s];
                particleBehavior.Frame[s] = Frame[s];
                particleBehavior.Color[s] = new Color( Color[s].R, Color[s].G, Color[s].B, Color[s].A );
                particleBehavior.Position[s] = new Vector3( Position[s].X, Position[s].Y, Position[s].Z );
                particleBehavior.Velocity[s] = new Vector3( Velocity[s].X, Velocity[s].Y, Velocity[s].Z );
                particleBehavior.AlignmentRotation[s] = new Vector3( AlignmentRotation[s].X, AlignmentRotation[s].Y, AlignmentRotation[s].Z );
            }
            return particleBehavior;
        }
    }
}
