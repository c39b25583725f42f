/*
 * Pairs a ParticleBehavior with the timing of its emission: particle lifetime, particles per
 * burst, time between bursts, number of bursts and delay before the first burst. Save writes a
 * ParticleEffect element whose attributes hold these numbers and whose child is the behaviour's
 * own element. Load reads the same attributes, falling back to defaults for missing ones, then
 * scans forward for that child and returns null if it finds none. Copy duplicates the behaviour as
 * well, so the copy can be edited on its own.
 */
using System;
using System.Xml;
using System.Globalization;

namespace ParticleSystem {
    public class ParticleEffect {
        //########################################################################################
        //# Fields
        //########################################################################################
        private ParticleBehavior particleBehavior;
        private float particleLifeTime;
        private float emitFrequency;
        private int emitQuantity;
        private int emitCycles;
        private float startDelay;

        //########################################################################################
        //# Property(ies)
        //########################################################################################
        public ParticleBehavior ParticleBehavior {
            get { return particleBehavior; }
            set { particleBehavior = value; }
        }
        public float ParticleLifeTime {
            get { return particleLifeTime; }
            set { particleLifeTime = value; }
        }
        public float EmitFrequency {
            get { return emitFrequency; }
            set { emitFrequency = value; }
        }
        public int EmitQuantity {
            get { return emitQuantity; }
            set { emitQuantity = value; }
        }
        public int EmitCycles {
            get { return emitCycles; }
            set { emitCycles = value; }
        }
        public float StartDelay {
            get { return startDelay; }
            set { startDelay = value; }
        }


        //########################################################################################
        //# Constructor(s)
        //########################################################################################
        public ParticleEffect( ParticleBehavior particleBehavior, float particleLifeTime, int emitQuantity, float emitFrequency, int emitCycles, float startDelay ) {
            this.particleBehavior = particleBehavior;
            this.particleLifeTime = particleLifeTime;
            this.emitQuantity = emitQuantity;
            this.emitFrequency = emitFrequency;
            this.emitCycles = emitCycles;
            this.startDelay = startDelay;
        }


        //########################################################################################
        //# Method(s)
        //########################################################################################
        /// <summary>Saves this instance.</summary>
        /// <param name="file">The file.</param>
        public void Save( XmlTextWriter file ) {
            // The numbers go out as attributes before the behaviour is saved, because an XML
            // writer accepts attributes only before any child element is started.
            file.WriteStartElement( "ParticleEffect" );
            file.WriteStartAttribute( "particleLifeTime" );
            file.WriteString( particleLifeTime.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
            file.WriteEndAttribute();
            file.WriteStartAttribute( "emitQuantity" );
            file.WriteString( emitQuantity.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
            file.WriteEndAttribute();
            file.WriteStartAttribute( "emitFrequency" );
            file.WriteString( emitFrequency.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
            file.WriteEndAttribute();
            file.WriteStartAttribute( "emitCycles" );
            file.WriteString( emitCycles.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
            file.WriteEndAttribute();
            file.WriteStartAttribute( "startDelay" );
            file.WriteString( startDelay.ToString( System.Globalization.CultureInfo.InvariantCulture ) );
            file.WriteEndAttribute();
            // Writes the behaviour's element as a child of the still-open effect element, which is
            // the nesting Load searches for. A null behaviour throws here.
            particleBehavior.Save( file );
            file.WriteEndElement();
        }

        /// <summary>Loads the specified file.</summary>
        /// <param name="file">The file.</param>
        public static ParticleEffect Load( XmlTextReader file ) {

            // Defaults used for absent attributes: lifetime and frequency of 1, one particle per
            // burst, one burst and no start delay.
            float particleLifeTime = 1;
            int emitQuantity = 1;
            float emitFrequency = 1;
            int emitCycles = 1;
            float startDelay = 0;
            if( file.MoveToAttribute( "particleLifeTime" ) )
                particleLifeTime = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
            if( file.MoveToAttribute( "emitQuantity" ) )
                emitQuantity = Convert.ToInt32( file.ReadContentAsString() );
            if( file.MoveToAttribute( "emitFrequency" ) )
                emitFrequency = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );
            if( file.MoveToAttribute( "emitCycles" ) )
                emitCycles = Convert.ToInt32( file.ReadContentAsString() );
            if( file.MoveToAttribute( "startDelay" ) )
                startDelay = float.Parse( file.ReadContentAsString(), CultureInfo.InvariantCulture );

            // Attributes are read first, then the reader walks forward node by node. Element names
            // are lower-cased before comparing, so ParticleBehavior matches in any letter case.
            ParticleBehavior particleBehavior = null;
            Boolean done = false;

            // file.Read() is evaluated before done, so once done is set the reader still advances
            // one more node before the loop stops. The loop also ends when the reader runs out of
            // nodes.
            while( file.Read() && done == false ) {
                switch( file.NodeType ) {
                    case XmlNodeType.Element:
                        switch( file.Name.ToLower() ) {
                            case "particlebehavior":
                                // ParticleBehavior.Load reads the attributes of the current
                                // element, so it has to be called while the reader sits on this
                                // start tag.
                                particleBehavior = ParticleBehavior.Load( file );
                                done = true;
                                break;
                        }//switch
                        break;
                    case XmlNodeType.EndElement:
                        // The effect's own end tag: it has no ParticleBehavior.
                        if( file.Name.ToLower() == "particleeffect" )
                            done = true;
                        break;
                }//switch
            }//while
            // When no behaviour was found the result is null rather than an effect, so callers
            // must check it before use.
            if( particleBehavior != null ) {
                return new ParticleEffect( particleBehavior, particleLifeTime, emitQuantity, emitFrequency, emitCycles, startDelay );
            }
            return null;
        }

        /// <summary>
        /// ParticleBehavior.Copy gives the copy its own arrays; the five numbers are plain values.
        /// Throws if the behaviour is null.
        /// </summary>
        public ParticleEffect Copy() {
            return new ParticleEffect( ParticleBehavior.Copy(), particleLifeTime, emitQuantity, emitFrequency, emitCycles, startDelay );
        }
    }
}
