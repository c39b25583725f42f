/*
 * Holds a particle template's emission, timing and scale settings, which ParticleTemplate.Load
 * fills from XML.
 */
namespace ParticleSystem
{
	/// <summary>
	/// Summary description for ParticleOptions.
	/// </summary>
	public class ParticleOptions
	{
		private string systemName;
		private int emissionLowRange;
		private int emissionHighRange;
		private int ticksToGenerate;
		private int ticksRepeat;
		private float scale;

		/// <summary>
		/// XmlSerializer calls this constructor before it reads any elements, so these values stay
		/// in effect for any element the file omits: 1 to 10 emitted, 100 generation ticks, no
		/// repeat and unit scale.
		/// </summary>
		public ParticleOptions()
		{
			this.systemName = "DefaultSystem";
			this.emissionLowRange = 1;
			this.emissionHighRange = 10;
			this.ticksToGenerate = 100;
			this.ticksRepeat = 0;
			this.scale = 1.0f;
		}

		public string SystemName
		{
			get{ return systemName; }
			set{ systemName = value; }
		}

		public int EmissionLowRange
		{
			get{ return emissionLowRange; }
			set{ emissionLowRange = value; }
		}

		public int EmissionHighRange
		{
			get{ return emissionHighRange; }
			set{ emissionHighRange = value; }
		}
		public int TicksToGenerate
		{
			get{ return ticksToGenerate; }
			set{ ticksToGenerate = value; }
		}

		public int TicksRepeat
		{
			get{ return ticksRepeat; }
			set{ ticksRepeat = value; }
		}

		public float Scale
		{
			get{ return scale; }
			set{ scale = value; }
		}
	}
}
