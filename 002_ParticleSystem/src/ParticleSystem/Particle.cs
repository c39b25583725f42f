/*
 * Simulates one particle by interpolating its size, rotation, colour, local position, velocity,
 * animation frame and alignment between start and end values over its lifetime. Each of those
 * arrays holds the current value at index 0, the start at 1 and the end at 2. The Behavior setter
 * fills slots 1 and 2 from the behaviour plus one random offset, and Update writes slot 0 from the
 * age fraction. The world position starts at the emitter-placed start point and then moves by the
 * interpolated velocity, and the texture rectangle is refreshed when the frame changes.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using System.Windows.Forms;

namespace ParticleSystem
{
	class Particle
	{
		ParticleImage image;
		Vector3 initialPosition;
		int lastFrame;
		float[] size = new float[3];
		float[] rotation = new float[3];
		Color[] color = new Color[3];
		Vector3[] position = new Vector3[3];
		Vector3[] velocity = new Vector3[3];
		int[] frame = new int[3];
		Vector3[] alignmentRotation = new Vector3[3];
		float age;
		float lifeTime;
		ParticleBehavior behavior;
		Random random;
		ParticleEmitter emitter;
		/// <summary>
		/// Holds the left and right U, and the top and bottom V, of the current frame's cell.
		/// </summary>
		float[] uCoord = new float[2];
		float[] vCoord = new float[2];
		/// <summary>
		/// This multiplier is applied only by Size, so SizeLocal stays unscaled.
		/// </summary>
		float scale;

		public ParticleImage Image
		{
			get { return image; }
			set { image = value; }
		}

		public float Size
		{
			get
			{
				return size[0] * scale;
			}
		}

		public float SizeLocal
		{
			get { return size[0]; }
		}

		public float Rotation
		{
			get { return rotation[0]; }
		}

		public Color Color
		{
			get { return color[0]; }
		}

		public Vector3 Position
		{
			// Returns the moving world position, not the interpolated local position that
			// PositionLocal gives.
			get { return initialPosition; }
		}

		public Vector3 PositionLocal
		{
			get { return position[0]; }
		}

		public Vector3 Velocity
		{
			get { return velocity[0]; }
		}

		public int Frame
		{
			get { return frame[0]; }
		}

		public float Age
		{
			get { return age; }
			set { age = value; }
		}

		public float LifeTime
		{
			get { return lifeTime; }
			set { lifeTime = value; }
		}

		public Vector3 AlignmentRotation
		{
			get { return alignmentRotation[0]; }
		}

		public ParticleBehavior Behavior
		{
			get { return behavior; }
			set
			{
				behavior = value;
				// Behaviour arrays hold the start, the end, then the low and high bounds of a
				// random offset. One draw is added to both start and end, so the particle keeps
				// that offset all its life. For example, sizes 2 and 6 with bounds 0 and 1 and a
				// draw of 0.5 give a start of 2.5 and an end of 6.5.
				float varSize = behavior.Size[2] + ((behavior.Size[3]) - (behavior.Size[2])) * (float)random.NextDouble();
				size[1] = behavior.Size[0] + varSize;
				size[2] = behavior.Size[1] + varSize;

				float varRotate = behavior.Rotation[2] + ((behavior.Rotation[3]) - (behavior.Rotation[2])) * (float)random.NextDouble();
				rotation[1] = behavior.Rotation[0] + varRotate;
				rotation[2] = behavior.Rotation[1] + varRotate;

				color[1] = behavior.Color[0];
				color[2] = behavior.Color[1];

				Vector3 var = new Vector3(0, 0, 0);
				var.X = behavior.Position[2].X + ((behavior.Position[3].X) - (behavior.Position[2].X)) * (float)random.NextDouble();
				var.Y = behavior.Position[2].Y + ((behavior.Position[3].Y) - (behavior.Position[2].Y)) * (float)random.NextDouble();
				var.Z = behavior.Position[2].Z + ((behavior.Position[3].Z) - (behavior.Position[2].Z)) * (float)random.NextDouble();
				position[1] = behavior.Position[0] + var;
				position[2] = behavior.Position[1] + var;

				var = new Vector3(0, 0, 0);
				var.X = behavior.Velocity[2].X + ((behavior.Velocity[3].X) - (behavior.Velocity[2].X)) * (float)random.NextDouble();
				var.Y = behavior.Velocity[2].Y + ((behavior.Velocity[3].Y) - (behavior.Velocity[2].Y)) * (float)random.NextDouble();
				var.Z = behavior.Velocity[2].Z + ((behavior.Velocity[3].Z) - (behavior.Velocity[2].Z)) * (float)random.NextDouble();
				velocity[1] = behavior.Velocity[0] + var;
				velocity[2] = behavior.Velocity[1] + var;

				// Velocities go into world space through the emitter's matrix without its
				// translation, so they follow the emitter's rotation and scale.
				velocity[1] = Vector3.TransformNormal(velocity[1], emitter.World);
				velocity[2] = Vector3.TransformNormal(velocity[2], emitter.World);

				frame[1] = behavior.Frame[0];
				frame[2] = behavior.Frame[1];

				var = new Vector3(0, 0, 0);
				var.X = behavior.AlignmentRotation[2].X + ((behavior.AlignmentRotation[3].X) - (behavior.AlignmentRotation[2].X)) * (float)random.NextDouble();
				var.Y = behavior.AlignmentRotation[2].Y + ((behavior.AlignmentRotation[3].Y) - (behavior.AlignmentRotation[2].Y)) * (float)random.NextDouble();
				var.Z = behavior.AlignmentRotation[2].Z + ((behavior.AlignmentRotation[3].Z) - (behavior.AlignmentRotation[2].Z)) * (float)random.NextDouble();
				alignmentRotation[1] = behavior.AlignmentRotation[0] + var;
				alignmentRotation[2] = behavior.AlignmentRotation[1] + var;
			}
		}

		public float[] UCoord
		{
			get { return uCoord; }
		}

		public float[] VCoord
		{
			get { return vCoord; }
		}

		public ParticleEmitter Emitter
		{
			get { return emitter; }
		}

		public Particle(ParticleEmitter emitter, float scale, ParticleImage image, ParticleBehavior behavior, float lifeTime, Random random)
		{
			this.emitter = emitter;
			this.scale = scale;
			this.image = image;
			this.random = random;
			// This is assigned through the property only after emitter and random are stored,
			// because the setter draws random offsets and reads the emitter's matrix.
			Behavior = behavior;
			age = 0;
			this.lifeTime = lifeTime;
			CalculateUVCoords();
			if (behavior.Alignment == Alignment.Free)
				behavior.Alignment = behavior.Alignment;

			// The starting world position is the start local position placed through the emitter's
			// full world matrix, translation included.
			initialPosition = Vector3.TransformCoordinate(position[1], emitter.World);
		}

		public void Update(float elapsedTime)
		{
			age += elapsedTime;
			// Percent is not clamped, so once age passes lifeTime every value carries on past its
			// end value.
			float percent = age / lifeTime;

			size[0] = size[1] + ((size[2]) - (size[1])) * percent;
			rotation[0] = rotation[1] + ((rotation[2]) - (rotation[1])) * percent;
			// Channels are interpolated as floats and truncated to bytes. For example, red going
			// from 255 to 0 reads 127 at the halfway point.
			color[0] = new Color(
				(byte)(color[1].R + (((float)color[2].R) - (float)(color[1].R)) * percent),
				(byte)(color[1].G + (((float)color[2].G) - (float)(color[1].G)) * percent),
				(byte)(color[1].B + (((float)color[2].B) - (float)(color[1].B)) * percent),
				(byte)(color[1].A + (((float)color[2].A) - (float)(color[1].A)) * percent));
			position[0] = position[1] + ((position[2]) - (position[1])) * percent;
			velocity[0] = velocity[1] + ((velocity[2]) - (velocity[1])) * percent;
			alignmentRotation[0] = alignmentRotation[1] + ((alignmentRotation[2]) - (alignmentRotation[1])) * percent;

			// World position integrates velocity over elapsed time; the interpolated local
			// position takes no part in it.
			initialPosition += velocity[0] * elapsedTime;

			// Rounded to the nearest frame, so the last frame shows from halfway between the last two.
			frame[0] = (int)(frame[1] + (((float)frame[2]) - (float)(frame[1])) * percent + 0.5f);
			// UVs are recomputed only when the frame changes, which saves a cell lookup on every
			// update.
			if (frame[0] != lastFrame)
				CalculateUVCoords();
			lastFrame = frame[0];
		}

		void CalculateUVCoords()
		{
			ParticleImage.ImageCell frameThis = image.GetFrame(frame[0]);

			uCoord[0] = frameThis.X;
			uCoord[1] = frameThis.X + frameThis.Width;
			vCoord[0] = frameThis.Y;
			vCoord[1] = frameThis.Y + frameThis.Height;
		}
	}
}
