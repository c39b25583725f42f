using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace ParticleSystem
{
	/// <summary>
	/// Interface for a particle camera.
	/// </summary>
	public interface IParticleCamera
	{
		/// <summary>
		/// Gets the view * projection matrix.
		/// </summary>
		Matrix ViewProjection{ get; }
		/// <summary>
		/// Gets the view matrix.
		/// </summary>
		Matrix View{ get; }
		/// <summary>
		/// Gets the projection matrix.
		/// </summary>
		Matrix Projection{ get; }
		/// <summary>
		/// Gets the view inverse matrix (InverseView).
		/// </summary>
		Matrix ViewInverse{ get; }
	}
}
