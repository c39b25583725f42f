/*
 * Loads every file in one directory as a particle template when constructed, keyed by file name,
 * and exposes those names as a list; the Templates setter can later replace the whole dictionary.
 */
namespace LostEmpire.Battleview {
    using ParticleSystem;
    using System.Collections.Generic;
    using System.IO;

    internal class ParticleEffectManager {
        private Dictionary<string, ParticleTemplate> templates;
        private string path;

        public Dictionary<string, ParticleTemplate> Templates {
            get { return this.templates; }
            set { this.templates = value; }
        }

        public string Path {
            get { return this.path; }
        }

        public ParticleEffectManager(string path) {
            this.path = path;
            this.templates = new Dictionary<string, ParticleTemplate>();
            this.ReadTemplates(this.path);
        }

        private void ReadTemplates(string path) {
            // Backslashes become the platform separator so Windows-style paths resolve elsewhere;
            // subdirectories are not searched.
            string[] files = Directory.GetFiles(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            foreach (string i in files) {
                FileInfo info = new FileInfo(i);
                // Drops the last four characters, assuming a dot plus three-letter extension:
                // "smoke.xml" becomes "smoke".
                string name = info.Name.Remove((info.Name.Length - 4), 4);
                // Add throws on a duplicate key, so "fire.xml" and "fire.png" in one folder would
                // fail.
                this.templates.Add(name, ParticleTemplate.Load(i));
            }
        }

        public List<string> Effects {
            get {
                // A new list each call, so callers can change it without touching the templates.
                List<string> list = new List<string>();
                foreach (string i in this.templates.Keys) {
                    list.Add(i);
                }
                return list;
            }
        }
    }

}
