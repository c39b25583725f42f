/*
 * Starts the test application: creates the engine framework, hands it a ParticleSystemTest game,
 * opens a 1024 by 768 window titled Particle System, and runs it until it ends before disposing
 * the framework.
 */
using System;
using System.Windows.Forms;
using Pollux.MDXEngine;

namespace TestParticleSystem {
    static class Program {
        /// <summary>The main entry point for the application.</summary>
        [STAThread]
        static void Main() {
            using( Framework framework = new Framework() ) {
                ParticleSystemTest game = new ParticleSystemTest(framework);
                framework.Initialize(true, 1024, 768, "Particle System", game);
                framework.Run();
            }
        }
    }
}
