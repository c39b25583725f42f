/*
 * Pairs two DirectX Vector2 values, a position and a look-at point, held in public mutable fields.
 */
using Microsoft.DirectX;

namespace LostEmpire.GameLogic.Tutorials
{
    class PointerEventData
    {
        public Vector2 position;
        public Vector2 lookAt;

        public PointerEventData(Vector2 position, Vector2 lookAt)
        {
            this.position = position;
            this.lookAt = lookAt;
        }
    }
}
