// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Quaternion (read by Matrix.RotationQuaternion).
using System;

namespace Microsoft.DirectX
{
    [Serializable]
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;
    }
}
