// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Direct3D.Effect. It reads the effect text to know its
// parameters and techniques by name, keeps the values set, and runs no shader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.DirectX.Direct3D
{
    /// <summary>Names a parameter or technique of an effect.</summary>
    public class EffectHandle
    {
        internal readonly string Name;

        internal EffectHandle(string name)
        {
            Name = name;
        }

        public static implicit operator EffectHandle(string name)
        {
            return new EffectHandle(name);
        }
    }

    public class EffectPool
    {
    }

    public class Include
    {
    }

    public struct ParameterDescription
    {
        public int Elements { get; internal set; }
    }

    public class Effect : IDisposable
    {
        private readonly Dictionary<string, int> parameters = new Dictionary<string, int>();   // name -> array elements
        private readonly Dictionary<string, int> techniques = new Dictionary<string, int>();   // name -> passes
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private string technique;

        private Effect(string text)
        {
            Parse(text);
        }

        /// <summary>Reads the effect file; a missing file throws.</summary>
        public static Effect FromFile(Device device, string sourceDataFile, Include includeFile, string skipConstants, ShaderFlags flags, EffectPool pool)
        {
            // The text is only scanned for names and never compiled, so an effect with errors
            // loads here, whereas Direct3D throws when compiling fails.
            return new Effect(ReadWithIncludes(sourceDataFile));
        }

        /// <summary>The file's text with its #include "file" lines replaced by the files they name (beside it).</summary>
        private static string ReadWithIncludes(string file)
        {
            string folder = Path.GetDirectoryName(file);
            return Regex.Replace(File.ReadAllText(file), @"^[ \t]*#include[ \t]*[""<]([^"">]+)["">]",
                m => ReadWithIncludes(Path.Combine(folder, m.Groups[1].Value)), RegexOptions.Multiline);
        }

        public static Effect FromStream(Device device, Stream data, Include includeFile, string skipConstants, ShaderFlags flags, EffectPool pool)
        {
            return new Effect(new StreamReader(data).ReadToEnd());
        }

        /// <summary>The parameter of that name, or null when the effect has none.</summary>
        public EffectHandle GetParameter(EffectHandle parameter, string name)
        {
            // The parent handle is ignored and only top-level names are found; Direct3D looks the
            // name up inside the given parameter when one is passed.
            return parameters.ContainsKey(name) ? new EffectHandle(name) : null;
        }

        public EffectHandle GetTechnique(string name)
        {
            return techniques.ContainsKey(name) ? new EffectHandle(name) : null;
        }

        public EffectHandle Technique
        {
            set { technique = value == null ? null : value.Name; }
        }

        public ParameterDescription GetParameterDescription(EffectHandle parameter)
        {
            int elements;
            parameters.TryGetValue(parameter.Name, out elements);
            // Only Elements is filled; Direct3D also describes the parameter's name, type, class,
            // rows and columns.
            return new ParameterDescription { Elements = elements };
        }

        private void Set(EffectHandle parameter, object value)
        {
            if (parameter != null) values[parameter.Name] = value;
        }

        public void SetValue(EffectHandle parameter, int value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, float value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, float[] value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, Vector4 value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, Vector4[] value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, Matrix value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, Matrix[] value) { Set(parameter, value); }
        public void SetValue(EffectHandle parameter, BaseTexture value) { Set(parameter, value); }

        /// <summary>Starts the current technique; returns its number of passes.</summary>
        public int Begin(FX flags)
        {
            int passes;
            return technique != null && techniques.TryGetValue(technique, out passes) ? passes : 1;
        }

        public void BeginPass(int pass) { }
        public void EndPass() { }
        public void End() { }
        public void CommitChanges() { }
        public void OnLostDevice() { }
        public void OnResetDevice() { }
        public void Dispose() { }

        private static readonly Regex Declaration = new Regex(
            @"^(?:(?:uniform|shared|static|const|extern|volatile|row_major|column_major)\s+)*(\w+)\s+(\w+)\s*(?:\[\s*(\d+)\s*\])?$");

        /// <summary>Finds the top-level variable declarations (name, array size) and techniques (name, passes).</summary>
        private void Parse(string text)
        {
            text = Regex.Replace(text, @"/\*.*?\*/", " ", RegexOptions.Singleline);
            text = Regex.Replace(text, @"//[^\n]*", " ");
            text = Regex.Replace(text, @"^[ \t]*#[^\n]*", " ", RegexOptions.Multiline);
            text = Regex.Replace(text, @"<[^<>{}]*>", " ");  // annotations (their ';' would split declarations)

            StringBuilder statement = new StringBuilder();
            int depth = 0, blockStart = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '{')
                {
                    if (depth++ == 0) blockStart = i;
                    continue;
                }
                if (c == '}')
                {
                    if (--depth == 0)
                    {
                        string header = statement.ToString();
                        Match t = Regex.Match(header, @"\btechnique\w*\s+(\w+)");
                        if (t.Success)
                        {
                            int passes = Regex.Matches(text.Substring(blockStart, i - blockStart), @"\bpass\b").Count;
                            techniques[t.Groups[1].Value] = Math.Max(1, passes);
                            if (technique == null) technique = t.Groups[1].Value;
                        }
                        // A block ends a function, struct or technique; an initializer runs on to its ';'.
                        if (!header.Contains("=")) { Declare(header); statement.Length = 0; }
                    }
                    continue;
                }
                if (depth > 0) continue;
                if (c == ';')
                {
                    Declare(statement.ToString());
                    statement.Length = 0;
                    continue;
                }
                statement.Append(c);
            }
        }

        private void Declare(string statement)
        {
            int cut = statement.IndexOfAny(new[] { '=', ':' });
            if (cut >= 0) statement = statement.Substring(0, cut);
            statement = Regex.Replace(statement.Trim(), @"\s+", " ");
            if (statement.Contains("(")) return;
            Match m = Declaration.Match(statement);
            if (!m.Success) return;
            string type = m.Groups[1].Value;
            if (type == "struct" || type == "typedef" || type.StartsWith("technique") || type == "pass") return;
            parameters[m.Groups[2].Value] = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
        }
    }
}
