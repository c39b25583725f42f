namespace ParticleSystem
{
	/// <summary>
	/// Used to identify a specific parameter
	/// </summary>
	internal enum Parameter
	{
		/// <summary>
		/// Indicates the first random number
		/// </summary>
		Begin,
		/// <summary>
		/// Indicates the second random number
		/// </summary>
		End,
		/// <summary>
		/// Indicates the first parameter in a random pair
		/// </summary>
		RandomBegin,
		/// <summary>
		/// Indicates the second parameter in the random pair
		/// </summary>
		RandomEnd
	}
}
