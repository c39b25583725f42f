using System.Collections.Generic;

namespace GameUI.Rendering
{
    /// <summary>
    /// IGuiRenderer
    /// <para>
    /// Propably the most important part of the entire system because it's the renderer.
    /// This is how the graphical hardware draws the actual graphics
    /// to the display.
    /// </para>
    /// </summary>
        public interface IGuiRenderer
        {
            /// <summary>
            /// drawCalls mark the vertex index at which each texture switch begins, as recorded
            /// through AddDrawCall during Render.
            /// </summary>
            void DrawVertices(VPositionColorTexture[] verticesToDraw, List<DrawCall> drawCalls);
            float XScale { set; }
            float YScale { set; }
        }
}
