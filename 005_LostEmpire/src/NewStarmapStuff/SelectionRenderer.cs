/*
 * Draws Selection markers as textured square quads lying flat in the X/Z plane at each marker's Y
 * height. It batches up to BUFFERSIZE quads per draw call through a dynamic vertex buffer and a
 * shared, prebuilt index buffer. LoadGraphicsContent must run before Render because it creates the
 * effect, vertex declaration, index buffer, texture and vertex buffer. Update stores the game
 * time, and UpdateMesh multiplies it by each selection's rotation speed to spin the quads. The
 * constructor maps each SelectionGraphics value to its UV rectangle in the texture atlas.
 */
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff
{
  /// <summary>
  /// Renders the selections displayed on top of the game/star map.
  /// </summary>
  class SelectionRenderer
  {
    /// <summary>
    /// Maximum number of quads per batch. The vertex buffer holds 4 vertices per quad (400), and
    /// the index buffer holds 6 indices per quad (600).
    /// </summary>
    private const int BUFFERSIZE = 100;

    private class Quad
    {
      private Vector3 position;
      private float size;
      private Colour color;
      private int index;
      private float angle;

      public Quad(Vector3 position, float size, Colour color)
      {
        this.position = position;
        this.size = size;
        this.color = color;
      }

      public int Index
      {
        get { return index; }
        set { index = value; }
      }

      public Vector3 Position
      {
        get { return position; }
        set { position = value; }
      }

      public float Size
      {
        get { return size; }
        set { size = value; }
      }

      public Colour Color
      {
        get { return color; }
        set { color = value; }
      }

      public float Angle
      {
        get { return angle; }
        set { angle = value; }
      }

    }

    private VertexBuffer vBuffer;
    private IndexBuffer iBuffer;
    private VertexDeclaration vDeclaration;
    private ICamera camera;
    private Effect effect;
    private EffectHandle viewProjHandle;
    private EffectHandle textureHandle;
    private EffectHandle alphaHandle;
    private Texture texture;
    /// <summary>
    /// Atlas UV rectangles read from the .tai file, looked up by the lowercase name of a
    /// SelectionGraphics value.
    /// </summary>
    private AtlasTextureCoordinates texCoords = new AtlasTextureCoordinates(@"Content\Starmap\Selections.tai");
    /// <summary>
    /// Indexed by the integer value of SelectionGraphics, so every graphic that gets drawn must map
    /// to 0..3.
    /// </summary>
    private TextureUVInfo[] uvInfs = new TextureUVInfo[4];
    /// <summary>
    /// Negated total game time written by Update. UpdateMesh uses it as the base rotation angle.
    /// </summary>
    private float totalTime;

    /// <summary>
    /// Creates a new SelectionRenderer
    /// </summary>
    /// <param name="camera">The camera that is used for rendering the selections</param>
    public SelectionRenderer(ICamera camera)
    {
      this.camera = camera;

      // The key is the enum name in lower case, for example AttackSelection becomes
      // "attackselection".
      uvInfs[(int)SelectionGraphics.AttackSelection] = this.texCoords.IconInfos[SelectionGraphics.AttackSelection.ToString().ToLower()];
      uvInfs[(int)SelectionGraphics.OrbitSelection1] = this.texCoords.IconInfos[SelectionGraphics.OrbitSelection1.ToString().ToLower()];
      uvInfs[(int)SelectionGraphics.OrbitSelection2] = this.texCoords.IconInfos[SelectionGraphics.OrbitSelection2.ToString().ToLower()];
      uvInfs[(int)SelectionGraphics.SelectFleet] = this.texCoords.IconInfos[SelectionGraphics.SelectFleet.ToString().ToLower()];

    }

    /// <summary>
    /// Updates selections (rotation)
    /// </summary>
    /// <param name="gameTime">Gametime used to update selections</param>
    public void Update(GameTime gameTime)
    {
      // Replaces the value rather than adding to it, so the angle depends only on absolute time.
      // The minus sign reverses the spin direction.
      totalTime = -gameTime.TotalTime;
    }

    /// <summary>
    /// Renders the list of selections
    /// </summary>
    /// <param name="device">Device used to render the selections with</param>
    /// <param name="selections">List of selections</param>
    public void Render(Device device, List<Selection> selections)
    {
      // No culling lets the quads show from either side. Blending on with depth writes off keeps
      // overlapping translucent markers from hiding each other.
      effect.SetValue(textureHandle, texture);
      device.RenderState.CullMode = Cull.None;
      device.Indices = this.iBuffer;
      device.RenderState.AlphaBlendEnable = true;
      device.RenderState.ZBufferWriteEnable = false;
      device.VertexDeclaration = this.vDeclaration;
      device.SetStreamSource(0, this.vBuffer, 0);

      effect.SetValue(viewProjHandle, camera.ViewProjection);
      // Each UpdateMesh call consumes up to 100 selections and advances i through ref. For
      // example, 250 selections produce three draws of 100, 100 and 50 quads. An empty list draws
      // nothing.
      int i = 0;
      while (i < selections.Count)
      {
        // The returned value is a vertex count (4 per quad), so it is passed as the vertex count,
        // and half of it is the triangle count. For example, 50 quads give 200 vertices and 100
        // triangles.
        int primCount = UpdateMesh(selections, ref i);
        effect.Begin(FX.None);
        effect.BeginPass(0);
        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, primCount, 0, primCount / 2);
        effect.EndPass();
        effect.End();
      }

      // Resets to these fixed values, not to whatever state was set before Render.
      device.RenderState.CullMode = Cull.CounterClockwise;
      device.RenderState.AlphaBlendEnable = false;
      device.RenderState.ZBufferWriteEnable = true;
    }

    /// <summary>
    /// Loads the GraphicsContent required for rendering the selections.
    /// </summary>
    /// <param name="device">Device</param>
    /// <param name="loadAllContent">Flag to load all graphics content or only reset the device resources</param>
    public void LoadGraphicsContent(Device device, bool loadAllContent)
    {
      GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: SelectionRenderer - Start");
      // A full load builds every resource. A device reset only restores the effect, because the
      // index buffer and texture live in the managed pool.
      if (loadAllContent)
      {
        this.effect = Effect.FromFile(device, @"Content\shaders\SelectionShader.fx", null, null, ShaderFlags.None, null);
        this.viewProjHandle = this.effect.GetParameter(null, "viewProjection");
        this.textureHandle = this.effect.GetParameter(null, "diffuseTexture");
        this.alphaHandle = this.effect.GetParameter(null, "selectionAlpha");
        this.vDeclaration = new VertexDeclaration(device, SelectionVertex.Elements);
        this.BuildIndicies(device);
        this.texture = TextureLoader.FromFile(device, @"Content\Starmap\Selections.dds");
        // Selection alpha is set once here to full opacity and never changed in this class.
        this.effect.SetValue(alphaHandle, 1);
      }
      else
      {
        this.effect.OnResetDevice();
      }
      // Recreated on both paths because a dynamic default-pool buffer does not survive device
      // loss. It holds 400 vertices.
      vBuffer = new VertexBuffer(typeof(SelectionVertex), BUFFERSIZE * 4, device, Usage.Dynamic | Usage.WriteOnly, SelectionVertex.Format, Pool.Default);

      GameData.gameEventsManager.RaiseEvent(GameEvents.request_writeMainLog, "LoadContent: SelectionRenderer - Done");
    }

    /// <summary>
    /// Unloads the graphics content loaded for the selections
    /// </summary>
    /// <param name="unloadAllContent">Flag to unload all graphics content or only release the device resources</param>
    public void UnloadGraphicsContent(bool unloadAllContent)
    {
      if (unloadAllContent)
      {
        this.iBuffer.Dispose();
        this.vDeclaration.Dispose();
        this.texture.Dispose();
        // Any exception from disposing the effect is discarded, so the vertex buffer below is
        // still released.
        try
        {
          this.effect.Dispose();
        }
        catch (Exception) { }
      }
      else
      {
        this.effect.OnLostDevice();
      }
      // Released on both paths, matching its recreation on both paths of LoadGraphicsContent.
      vBuffer.Dispose();
    }

    /// <summary>
    /// Each quad becomes triangles (0,1,2) and (0,2,3), offset by 4 vertices per quad. For example,
    /// quad 2 gives 8,9,10,8,10,11. The largest index is 399, which fits in a short.
    /// </summary>
    private void BuildIndicies(Device device)
    {
      short[] indicies = new short[600];
      int index = 0;
      short currVertex = 0;
      for (int i = 0; i < BUFFERSIZE; i++)
      {
        indicies[index] = currVertex;
        indicies[index + 1] = (short)(currVertex + 1);
        indicies[index + 2] = (short)(currVertex + 2);
        indicies[index + 3] = currVertex;
        indicies[index + 4] = (short)(currVertex + 2);
        indicies[index + 5] = (short)(currVertex + 3);
        index += 6;
        currVertex += 4;
      }
      // The true flag selects 16-bit indices. The managed pool keeps the buffer across device
      // resets.
      iBuffer = new IndexBuffer(device, sizeof(short) * indicies.Length, Usage.WriteOnly, Pool.Managed, true);
      iBuffer.SetData(indicies, 0, LockFlags.None);
    }

    /// <summary>
    /// quads counts vertices, not quads, and the method returns that count. startIndex is left at
    /// the first selection not yet written.
    /// </summary>
    private int UpdateMesh(List<Selection> sections, ref int startIndex)
    {
      int quads = 0;
      // Each call uploads the whole 400-entry array. Only the first returned-count entries are
      // drawn.
      SelectionVertex[] verts = new SelectionVertex[BUFFERSIZE * 4];
      while (startIndex < sections.Count)
      {
        Selection current = sections[startIndex];
        // With c = cos and s = sin of the angle times Size, r1 = c - s and r2 = c + s. The four
        // corners (r1,r2), (r2,-r1), (-r1,-r2), (-r2,r1) are each turned 90 degrees from the
        // previous one. At angle 0 with size 1 they are (1,1), (1,-1), (-1,-1) and (-1,1), so the
        // half-width equals Size.
        float xValue = ((float)Math.Cos((double)(this.totalTime * current.RotationSpeed))*current.Size);
        float yValue = ((float)Math.Sin((double)(this.totalTime * current.RotationSpeed))*current.Size);
        float r1 = xValue - yValue;
        float r2 = yValue + xValue;

        TextureUVInfo info = uvInfs[(int)current.Type];

        verts[quads] = new SelectionVertex(current.Position.X + r1, current.Position.Y, current.Position.Z + r2, info.uStart, info.vStart, current.Color);
        verts[quads + 1] = new SelectionVertex(current.Position.X + r2, current.Position.Y, current.Position.Z - (r1), info.uEnd, info.vStart, current.Color);
        verts[quads + 2] = new SelectionVertex(current.Position.X - r1, current.Position.Y, current.Position.Z - (r2), info.uEnd, info.vEnd, current.Color);
        verts[quads + 3] = new SelectionVertex(current.Position.X - r2, current.Position.Y, current.Position.Z + (r1), info.uStart, info.vEnd, current.Color);
        quads += 4;
        ++startIndex;

        // Stops as soon as the buffer is full. The caller loops back for the remaining selections.
        if (quads == BUFFERSIZE * 4)
        {
          this.vBuffer.SetData(verts, 0, LockFlags.Discard);
          return quads;
        }
      }

      this.vBuffer.SetData(verts, 0, LockFlags.Discard);
      return quads;
    }

    private struct SelectionVertex
    {
      public const int StrideSize = 6 * sizeof(float);
      public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;

      private Vector3 position;
      private Vector2 texCoords;
      private Colour color;

      public SelectionVertex(float x, float y, float z, float u, float v, Colour color)
      {
        this.position = new Vector3(x, y, z);
        this.texCoords = new Vector2(u, v);
        this.color = color;
      }

      /// <summary>
      /// Position sits at byte offset 0, texture coordinates at 12 and colour at 20, all in stream
      /// 0.
      /// </summary>
      public static readonly VertexElement[] Elements = new VertexElement[]
      {
        new VertexElement(0,0,DeclarationType.Float3,DeclarationMethod.Default,DeclarationUsage.Position,0),
        new VertexElement(0,sizeof(float)*3,DeclarationType.Float2,DeclarationMethod.Default,DeclarationUsage.TextureCoordinate,0),
        new VertexElement(0,sizeof(float)*5,DeclarationType.Color,DeclarationMethod.Default,DeclarationUsage.Color,0),
        VertexElement.VertexDeclarationEnd
      };
    }

  }
}
