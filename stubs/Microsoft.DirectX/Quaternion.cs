// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Quaternion (read by Matrix.RotationQuaternion,
// made from yaw, pitch and roll as D3DX does).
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

        /// <summary>Turns by roll about Z, then pitch about X, then yaw about Y, as Matrix.RotationYawPitchRoll.</summary>
        public static Quaternion RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            double cy = Math.Cos(yaw / 2), sy = Math.Sin(yaw / 2);
            double cp = Math.Cos(pitch / 2), sp = Math.Sin(pitch / 2);
            double cr = Math.Cos(roll / 2), sr = Math.Sin(roll / 2);
            Quaternion q;
            q.X = (float)(cy * sp * cr + sy * cp * sr);
            q.Y = (float)(sy * cp * cr - cy * sp * sr);
            q.Z = (float)(cy * cp * sr - sy * sp * cr);
            q.W = (float)(cy * cp * cr + sy * sp * sr);
            return q;
        }
    }
}
