// Stands in for Managed DirectX 1.1: the D3DX mesh. Mesh.FromFile opens the .x file and reads the meshes of a
// text .x file (positions, normals, texture coordinates, faces) into its vertex and index buffers; it draws nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Microsoft.DirectX.Direct3D
{
    public struct IntersectInformation
    {
        public float Dist { get; internal set; }
    }

    public abstract class BaseMesh : IDisposable
    {
        private VertexBuffer vertexBuffer;
        private IndexBuffer indexBuffer;
        private VertexFormats vertexFormat;
        private int numberFaces;
        private int numberVertices;
        private Device device;

        internal void Create(Device device, VertexFormats format, byte[] vertices, int vertexCount, short[] indices)
        {
            this.device = device;
            vertexFormat = format;
            numberVertices = vertexCount;
            numberFaces = indices.Length / 3;
            vertexBuffer = new VertexBuffer(device, vertices.Length, Usage.None, format, Pool.Managed);
            vertexBuffer.data = vertices;
            indexBuffer = new IndexBuffer(device, indices.Length * 2, Usage.None, Pool.Managed, true);
            indexBuffer.Write(indices, 0);
        }

        internal int Stride { get { return numberVertices == 0 ? 0 : vertexBuffer.data.Length / numberVertices; } }

        internal Vector3 Position(int vertex)
        {
            int at = vertex * Stride;
            byte[] data = vertexBuffer.data;
            return new Vector3(BitConverter.ToSingle(data, at), BitConverter.ToSingle(data, at + 4), BitConverter.ToSingle(data, at + 8));
        }

        internal int Index(int corner)
        {
            return BitConverter.ToUInt16(indexBuffer.data, corner * 2);
        }

        public Device Device { get { return device; } }
        public VertexBuffer VertexBuffer { get { return vertexBuffer; } }
        public IndexBuffer IndexBuffer { get { return indexBuffer; } }
        public VertexFormats VertexFormat { get { return vertexFormat; } }
        public int NumberVertices { get { return numberVertices; } }
        public int NumberFaces { get { return numberFaces; } }

        /// <summary>The vertex elements of the mesh's format, ending with the end marker.</summary>
        public VertexElement[] Declaration
        {
            get
            {
                List<VertexElement> elements = new List<VertexElement>();
                short offset = 0;
                elements.Add(new VertexElement(0, offset, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0));
                offset += 12;
                if ((vertexFormat & VertexFormats.Normal) != 0)
                {
                    elements.Add(new VertexElement(0, offset, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0));
                    offset += 12;
                }
                if ((vertexFormat & VertexFormats.Diffuse) != 0)
                {
                    elements.Add(new VertexElement(0, offset, DeclarationType.Color, DeclarationMethod.Default, DeclarationUsage.Color, 0));
                    offset += 4;
                }
                int textures = ((int)vertexFormat >> 8) & 0xF;
                for (int i = 0; i < textures; i++)
                {
                    elements.Add(new VertexElement(0, offset, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, (byte)i));
                    offset += 8;
                }
                elements.Add(VertexElement.VertexDeclarationEnd);
                return elements.ToArray();
            }
        }

        /// <summary>
        /// The subset is ignored, unlike D3DX, which draws the faces of that attribute.
        /// </summary>
        public void DrawSubset(int attributeID) { }

        /// <summary>A stream over the vertex bytes; what is written stays in the buffer.</summary>
        public GraphicsStream LockVertexBuffer(LockFlags flags)
        {
            return new GraphicsStream(vertexBuffer.data);
        }

        public void UnlockVertexBuffer() { }

        public void SetVertexBufferData(object data, LockFlags flags)
        {
            vertexBuffer.Write(data, 0);
        }

        /// <summary>
        /// The declaration is ignored here, while D3DX changes the mesh's vertex semantics to it.
        /// </summary>
        public void UpdateSemantics(VertexElement[] declaration) { }

        /// <summary>A copy with its own buffers (the format is kept as the code only clones to the same format).</summary>
        public Mesh Clone(MeshFlags options, VertexFormats vertexFormat, Device device)
        {
            short[] indices = new short[numberFaces * 3];
            Buffer.BlockCopy(indexBuffer.data, 0, indices, 0, indices.Length * 2);
            Mesh mesh = new Mesh();
            // The bytes are copied unchanged under the new format and the options are ignored,
            // where D3DX converts the vertices to that format.
            mesh.Create(device, vertexFormat, (byte[])vertexBuffer.data.Clone(), numberVertices, indices);
            return mesh;
        }

        /// <summary>Sets each vertex normal to the normalized sum of the normals of the faces around it.</summary>
        public void ComputeNormals()
        {
            if ((vertexFormat & VertexFormats.Normal) == 0) return;
            Vector3[] normals = new Vector3[numberVertices];
            for (int f = 0; f < numberFaces; f++)
            {
                int a = Index(f * 3), b = Index(f * 3 + 1), c = Index(f * 3 + 2);
                Vector3 pa = Position(a);
                Vector3 n = Vector3.Normalize(Vector3.Cross(Position(b) - pa, Position(c) - pa));
                normals[a] += n;
                normals[b] += n;
                normals[c] += n;
            }
            for (int v = 0; v < numberVertices; v++)
            {
                Vector3 n = Vector3.Normalize(normals[v]);
                int at = v * Stride + 12;
                Buffer.BlockCopy(new[] { n.X, n.Y, n.Z }, 0, vertexBuffer.data, at, 12);
            }
        }

        public void Dispose()
        {
            if (vertexBuffer != null) vertexBuffer.Dispose();
            if (indexBuffer != null) indexBuffer.Dispose();
        }
    }

    public class Mesh : BaseMesh
    {
        internal Mesh()
        {
        }

        /// <summary>Opens the .x file (a missing file throws) and reads the meshes of a text .x file.</summary>
        public static Mesh FromFile(string filename, MeshFlags options, Device device)
        {
            string text = File.ReadAllText(filename);
            List<Vector3> positions = new List<Vector3>();
            List<Vector3> normals = new List<Vector3>();
            List<float[]> uvs = new List<float[]>();
            List<short> indices = new List<short>();
            bool hasNormals = false, hasUvs = false;

            // Only text .x files are read; a binary or compressed .x file gives an empty mesh
            // here, where D3DX loads it.
            if (text.StartsWith("xof ") && text.Length >= 16 && text.Substring(8, 4) == "txt ")
            {
                text = Regex.Replace(text.Substring(16), @"(//|#)[^\n]*", " ");
                foreach (Match block in Regex.Matches(text, @"\bMesh\b\s*\w*\s*\{"))
                {
                    if (text.Substring(0, block.Index).TrimEnd().EndsWith("template")) continue;
                    int body = block.Index + block.Length;
                    int end = BlockEnd(text, body);
                    int first = positions.Count;
                    NumberReader numbers = new NumberReader(text, body, end);
                    int vertexCount = (int)numbers.Next();
                    for (int i = 0; i < vertexCount; i++)
                    {
                        positions.Add(new Vector3(numbers.Next(), numbers.Next(), numbers.Next()));
                        normals.Add(new Vector3());
                        uvs.Add(new float[2]);
                    }
                    List<int[]> faces = ReadFaces(numbers);
                    foreach (int[] face in faces)
                        for (int k = 1; k + 1 < face.Length; k++)
                        {
                            indices.Add((short)(first + face[0]));
                            indices.Add((short)(first + face[k]));
                            indices.Add((short)(first + face[k + 1]));
                        }

                    Match normalBlock = new Regex(@"\bMeshNormals\b\s*\w*\s*\{").Match(text, body, end - body);
                    if (normalBlock.Success)
                    {
                        hasNormals = true;
                        NumberReader n = new NumberReader(text, normalBlock.Index + normalBlock.Length, end);
                        int count = (int)n.Next();
                        Vector3[] list = new Vector3[count];
                        for (int i = 0; i < count; i++) list[i] = new Vector3(n.Next(), n.Next(), n.Next());
                        List<int[]> normalFaces = ReadFaces(n);
                        for (int f = 0; f < normalFaces.Count && f < faces.Count; f++)
                            for (int k = 0; k < faces[f].Length && k < normalFaces[f].Length; k++)
                                normals[first + faces[f][k]] = list[normalFaces[f][k]];
                    }

                    Match uvBlock = new Regex(@"\bMeshTextureCoords\b\s*\w*\s*\{").Match(text, body, end - body);
                    if (uvBlock.Success)
                    {
                        hasUvs = true;
                        NumberReader t = new NumberReader(text, uvBlock.Index + uvBlock.Length, end);
                        int count = (int)t.Next();
                        for (int i = 0; i < count && i < vertexCount; i++) uvs[first + i] = new[] { t.Next(), t.Next() };
                    }
                }
            }

            VertexFormats format = VertexFormats.Position;
            if (hasNormals) format |= VertexFormats.Normal;
            if (hasUvs) format |= VertexFormats.Texture1;
            int stride = 12 + (hasNormals ? 12 : 0) + (hasUvs ? 8 : 0);
            byte[] vertices = new byte[positions.Count * stride];
            for (int v = 0; v < positions.Count; v++)
            {
                List<float> values = new List<float> { positions[v].X, positions[v].Y, positions[v].Z };
                if (hasNormals) values.AddRange(new[] { normals[v].X, normals[v].Y, normals[v].Z });
                if (hasUvs) values.AddRange(uvs[v]);
                Buffer.BlockCopy(values.ToArray(), 0, vertices, v * stride, stride);
            }
            Mesh mesh = new Mesh();
            mesh.Create(device, format, vertices, positions.Count, indices.ToArray());
            return mesh;
        }

        /// <summary>The closest face the ray passes through; Dist is in lengths of rayDirection.</summary>
        public bool Intersect(Vector3 rayPos, Vector3 rayDir, out IntersectInformation closestHit)
        {
            // Only Dist is filled here; D3DX also gives the face index and the barycentric
            // coordinates of the hit.
            closestHit = new IntersectInformation();
            bool hit = false;
            float best = float.MaxValue;
            for (int f = 0; f < NumberFaces; f++)
            {
                Vector3 v0 = Position(Index(f * 3)), v1 = Position(Index(f * 3 + 1)), v2 = Position(Index(f * 3 + 2));
                Vector3 e1 = v1 - v0, e2 = v2 - v0;
                Vector3 p = Vector3.Cross(rayDir, e2);
                float det = Vector3.Dot(e1, p);
                if (det == 0f) continue;
                float inv = 1f / det;
                Vector3 s = rayPos - v0;
                float u = Vector3.Dot(s, p) * inv;
                if (u < 0f || u > 1f) continue;
                Vector3 q = Vector3.Cross(s, e1);
                float v = Vector3.Dot(rayDir, q) * inv;
                if (v < 0f || u + v > 1f) continue;
                float t = Vector3.Dot(e2, q) * inv;
                if (t < 0f || t >= best) continue;
                best = t;
                hit = true;
            }
            if (hit) closestHit.Dist = best;
            return hit;
        }

        private static List<int[]> ReadFaces(NumberReader numbers)
        {
            int faceCount = (int)numbers.Next();
            List<int[]> faces = new List<int[]>(faceCount);
            for (int f = 0; f < faceCount; f++)
            {
                int[] face = new int[(int)numbers.Next()];
                for (int k = 0; k < face.Length; k++) face[k] = (int)numbers.Next();
                faces.Add(face);
            }
            return faces;
        }

        private static int BlockEnd(string text, int start)
        {
            int depth = 1;
            for (int i = start; i < text.Length; i++)
            {
                if (text[i] == '{') depth++;
                else if (text[i] == '}' && --depth == 0) return i;
            }
            return text.Length;
        }

        /// <summary>Reads the numbers of a text .x block in order.</summary>
        private class NumberReader
        {
            private static readonly Regex Number = new Regex(@"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
            private Match match;
            private readonly int end;

            public NumberReader(string text, int start, int end)
            {
                this.end = end;
                match = Number.Match(text, start, end - start);
            }

            public float Next()
            {
                if (!match.Success) throw new InvalidDataException("The .x mesh ends early.");
                float value = float.Parse(match.Value, CultureInfo.InvariantCulture);
                match = match.NextMatch();
                return value;
            }
        }
    }
}
