/*
 * Read-only camera matrices: view, projection, combined view-projection, and inverse view.
 */
using Microsoft.DirectX;

namespace LostEmpire
{
    interface ICamera
    {
        Matrix ViewProjection { get; }
        Matrix View { get; }
        Matrix Projection { get; }
        Matrix ViewInverse { get; }
    }
}
