/*
 * Loads every .x mesh in a folder as a WeaponMesh, keyed by file name without extension, with the
 * matching texture and a shared shader file. The folder is scanned in the constructor, and the
 * load and unload calls forward device setup and teardown to each mesh. Effects returns the keys
 * as a new list.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX;
using System.IO;
using ParticleSystem;

namespace LostEmpire.Battleview
{
    class WeaponMeshManager
    {
        Dictionary<string, WeaponMesh> weaponMeshes;

        string path;
        string shaderFile;


        public Dictionary<string, WeaponMesh> WeaponMeshes
        {
            get
            {
                return weaponMeshes;
            }
            set
            {
                weaponMeshes = value;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        public string ShaderFile
        {
            get
            {
                return shaderFile;
            }
        }

        public WeaponMeshManager(string path, string shaderFile)
        {
            this.path = path;
            this.shaderFile = shaderFile;

            weaponMeshes = new Dictionary<string, WeaponMesh>();
            // The scan runs right away, so the dictionary is full when the constructor returns.
            ReadWeaponEffects(this.path);
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
       {
           foreach (WeaponMesh mesh in weaponMeshes.Values)
               mesh.LoadGraphicsContent(device, loadAllContent);
       }

       public void UnloadGraphicsContent(bool unloadAllContent)
       {
           foreach (WeaponMesh mesh in weaponMeshes.Values)
               mesh.UnloadGraphicsContent(unloadAllContent);
       }

       private void ReadWeaponEffects(string path)
       {
           // Backslashes are swapped for the platform separator only for the directory listing;
           // the mesh and .dds paths below keep the path as given.
           string[] files = Directory.GetFiles(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));

           foreach (string filename in files)
           {
               FileInfo fileInfo = new FileInfo(filename);
               // The extension test ignores case, so "Laser.X" counts as well.
               if (fileInfo.Extension.ToLower() == ".x")
               {
                   // Strips the two-character ".x" suffix. For example, "Laser.x" gives the key
                   // "Laser".
                   string str = fileInfo.Name.Remove(fileInfo.Name.Length - 2, 2);
                   if (!path.EndsWith("\\")) path += "\\";
                   // A .png beside the mesh is used when present; otherwise the .dds path is used
                   // without checking that it exists.
                   string tex = System.IO.Path.ChangeExtension(filename, ".png");

                   if (!File.Exists(tex))
                   {
                       tex = path + str + ".dds";
                   }

                   WeaponMesh w = new WeaponMesh(path+str + ".x", tex, shaderFile);
                   // Dictionary.Add throws ArgumentException if a key repeats.
                   weaponMeshes.Add(str, w);
               }



           }
       }

       /// <summary>
       /// Builds a fresh list from the dictionary keys on every access, so callers may change it
       /// freely.
       /// </summary>
       public List<string> Effects
       {
           get
           {
               List<string> effects = new List<string>();

               foreach (string str in weaponMeshes.Keys)
               {
                   effects.Add(str); 
               }

               return effects;
           }
       }
    }
}
