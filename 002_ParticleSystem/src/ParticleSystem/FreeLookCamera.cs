/*
 * Keeps a free-flying camera whose view comes from a position offset plus yaw and pitch angles
 * that mouse drags adjust. Input methods change the angles or the offset, and Update must run
 * afterwards to rebuild the view, its inverse and the view-projection product that renderers read.
 * The movement methods use the inverse from the last Update.
 */
using System;
using Microsoft.DirectX;

namespace ParticleSystem
{
	public class FreeLookCamera : IParticleCamera
	{
		Matrix view;
		Matrix viewInverse;
		Matrix projection;
		Matrix viewProjection;
		Vector3 lookAt;
		Vector3 position;
		float zoom;
		float zoomCurrent;
		float minZoom = 12f;
		float near;
		float far;
		float fieldOfView;
		float aspect;
		float lastMouseX;
		float lastMouseY;
		float pitch;
		float yaw;

		public float Pitch
		{
			get { return pitch; }
			set { pitch = value; }
		}

		public float Yaw
		{
			get { return yaw; }
			set { yaw = value; }
		}

		public FreeLookCamera()
		{
			// The projection is fixed at a 45-degree field of view, a 4:3 aspect and a depth range
			// of 1 to 25000. It is built only by this constructor.
			near = 1;
			far = 25000;
			fieldOfView = (float)(Math.PI / 4.0);
			aspect = 1.3333334f;
			lookAt = new Vector3(0f, 0f, 0f);
			zoom = minZoom;
			zoomCurrent = zoom;
			position = new Vector3(0f, 0f, 0f);
			BuildProjection();
		}

		public void Update()
		{
			Matrix mtxPitch = Matrix.RotationX(pitch);
			Matrix mtxYaw = Matrix.RotationY(yaw);
			// Row-vector order: world points are first shifted by position, then yawed, then
			// pitched. So position acts as an offset on the world rather than as the eye's
			// location.
			view = Matrix.Translation(position) * mtxYaw * mtxPitch;
			viewInverse = Matrix.Invert(view);
			viewProjection = view * projection;
		}

		public void MouseDown(float mouseX, float mouseY)
		{
			lastMouseX = mouseX;
			lastMouseY = mouseY;
		}

		public void MousePressing(float mouseX, float mouseY)
		{
			// Each pixel of drag turns the camera 0.002 radians, so a 100-pixel move to the right
			// lowers yaw by 0.2. MouseDown must have stored the starting coordinates first.
			float diffX = (mouseX - lastMouseX) * 0.002f;
			float diffY = (mouseY - lastMouseY) * 0.002f;
			Yaw -= diffX;
			Pitch -= diffY;
			lastMouseX = mouseX;
			lastMouseY = mouseY;
		}

		public void MoveRight(float amount)
		{
			Vector3 move = new Vector3(-1, 0, 0);
			Vector3 newMove = Vector3.TransformNormal(move, viewInverse);
			newMove.Normalize();
			position += newMove * amount;
		}

		public void MoveForward(float amount)
		{
			// In the view, forward is +Z. The negated axis is carried into the world through the
			// inverse without its translation, because position offsets the world and so must move
			// opposite to the camera.
			Vector3 move = new Vector3(0, 0, -1);
			Vector3 newMove = Vector3.TransformNormal(move, viewInverse);
			newMove.Normalize();
			position += newMove * amount;
		}

		public Vector3 Position
		{
			get { return position; }
			set { position = value; }
		}

		void BuildProjection()
		{
			projection = Matrix.PerspectiveFovLH(fieldOfView, aspect, near, far);
		}

		public Matrix View
		{
			get { return view; }
		}

		public Matrix ViewInverse
		{
			get { return viewInverse; }
		}

		public Matrix Projection
		{
			get { return projection; }
		}

		public Matrix ViewProjection
		{
			get { return viewProjection; }
		}

		public Vector3 LookAt
		{
			get { return lookAt; }
		}
	}
}
