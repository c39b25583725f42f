namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
	using System;
	using Microsoft.DirectX;
	using Microsoft.DirectX.Direct3D;

	/// <summary>
	/// Represents the type of
	///picking system used to select different
	/// objects from the 3d scene
	/// </summary>
	internal static class Picking
	{

		// Calculate pick ray
		public static Ray CalculatePickRay(int mouseX, int mouseY, Viewport viewport, ICamera camera)
		{
			// Screen depth 0 and 1 unproject to the near and far clip planes. The identity world
			// matrix gives the result in world space.
			Vector3 near = new Vector3(mouseX, mouseY, 0);
			Vector3 far = new Vector3(mouseX, mouseY, 1);

			Vector3 start = Vector3.Unproject(near, viewport, camera.Projection, camera.View,
				Matrix.Identity);
			Vector3 end = Vector3.Unproject(far, viewport, camera.Projection, camera.View,
				Matrix.Identity);

			Vector3 pickRayDirection = end - start;
			// Normalised, so a distance along the ray is measured in world units.
			pickRayDirection.Normalize();

			return new Ray(start, pickRayDirection);
		}
	}

	/// <summary>
	///		Represents a selected object.
	/// </summary>
	/// <typeparam name="T">Type of the object.</typeparam>
	internal class PickedItem<T> where T : IVolume
	{
		private T item;
		private float distanceToPicker;

		public PickedItem(T item, float distanceToPicker)
		{
			this.item = item;
			this.distanceToPicker = distanceToPicker;
		}

		public T Item
		{
			get { return this.item; }
		}

		public float DistanceToPicker
		{
			get { return this.distanceToPicker; }
	}
  }
}
