namespace ParticleSystem
{
	/// <summary>
	/// Defines which way particles face.
	/// </summary>
	public enum Alignment
	{
		/// <summary>
		/// Particles always face the camera.
		/// </summary>
		FaceCamera,
		/// <summary>
		/// Particles align to a user-specified direction.
		/// </summary>
		Free		
	}
}
