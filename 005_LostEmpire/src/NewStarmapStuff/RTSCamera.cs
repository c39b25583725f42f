using System;
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectInput;

namespace LostEmpire.NewStarmapStuff {
    /// <summary>
    /// Star map camera that eases toward its targets: callers set Position, Zoom and Rotation, and
    /// each Update moves the current values 40% of the remaining distance toward them, then
    /// rebuilds View, ViewInverse and ViewProjection.
    /// </summary>
    internal class RTSCamera : ICamera {
        //public View Matrix
        private Matrix view;
        public Matrix View {
            get { return view; }
        }

        //Invert of..
        private Matrix viewInverse;
        public Matrix ViewInverse {
            get { return viewInverse; }
        }
        //..these Matrices are used for calculating ViewProjection
        private Matrix projection;
        public Matrix Projection {
            get { return projection; }
        }

        private Matrix viewProjection;
        public Matrix ViewProjection {
            get { return viewProjection; }
        }

        //Point the camera looks at
        private Vector3 lookAt;
        public Vector3 LookAt {
            get { return lookAt; }
            set { lookAt = value; }
        }

        //..normal calculations to get  view matrix are made with
        //position + lookAt direction + Some clever matrix math for the up vector (no need to understand this)
        private Vector3 position;
        public Vector3 Position {
            get { return position; }
            set { position = value; }
        }

        // rotation about the Y axis centered on the object
        /// <summary>
        /// Rotation in Radians
        /// </summary>
        private float rotation;
        public float Rotation {
            get { return rotation; }
            set { rotation = value; }
        }

        private float rotationCurrent;

        /// <summary>
        /// Zoom factor for the Camera
        /// </summary>
        private float zoom;
        /// <summary>
        /// Setter clamps to [minZoom, maxZoom], so event-driven zoom steps can never push past the
        /// limits; the field itself is written directly in the constructor and SetStartBehavior
        /// without clamping.
        /// </summary>
        public float Zoom {
            get { return zoom; }
            set {
                zoom = value;
                if (zoom < minZoom)
                    zoom = minZoom;
                else if (zoom > maxZoom)
                    zoom = maxZoom;
            }
        }

        private float maxZoom = 1000;
        /// <summary>
        /// We Can't Set Zoom further than defined amount
        /// </summary>
        public float MaxZoom {
            get { return maxZoom; }
            set { maxZoom = value; }
        }

        private float minZoom = 10;

        //use this for smoother zoom's moves
        private float zoomCurrent;

        //Distance from the Camera to objects should Render
        private float near; // see BuildProjection()
        private float far;

        //Zoom
        private float fieldOfView; // see BuildProjection()
        //Width/Height ratio of the Client Window - Used for Rendering Calculations
        private float aspect; // see BuildProjection()

        private int dragMouseX;
        private int dragMouseY;
        private Vector3 dragPosition;
        private float dragZoom;

        /// <summary>
        /// Projection is built once from the given size, so Aspect does not follow later window
        /// resizes. Example: 1024x768 gives aspect 1.333.
        /// </summary>
        public RTSCamera(int width, int height) {
            near = 115;
            far = 250000;
            fieldOfView = (float)(Math.PI / 4);
            aspect = (float)width / (float)height;

            lookAt = new Vector3(0, 0, 0);
            zoom = minZoom;
            zoomCurrent = zoom;

            position = new Vector3(0, 0, 0);

            BuilProjection();

            // Both zoom events go to zoomReg, whose payload must be a boxed float or the cast
            // throws.
            GameData.gameEventsManager.Register(GameEvents.starMap_ZoomedIn, new GameEvent(zoomReg));
            GameData.gameEventsManager.Register(GameEvents.starMap_ZoomedOut, new GameEvent(zoomReg));
        }

        /// <summary>
        /// Zoomed-in subtracts the payload and zoomed-out adds it, because a smaller zoom means a
        /// lower, closer camera.
        /// </summary>
        public void zoomReg(GameEvents gameEvent, object data) {
            if (gameEvent == GameEvents.starMap_ZoomedIn) {
                Zoom -= (float)data;
            } else if (gameEvent == GameEvents.starMap_ZoomedOut) {
                Zoom += (float)data;
            }
        }


        /// <summary>
        /// Call once per frame; the easing factor is per call, so smoothing speed depends on frame
        /// rate. Example: zoom jumping from 10 to 20 gives zoomCurrent 14, then 16.4, then 17.84.
        /// </summary>
        public void Update() {

            //Chanding Values of looking at, zoom, rotation
            lookAt += (position - lookAt) * 0.4f;
            // Offset distance behind the look-at point is min(50 + zoom*50, 5000) - 350; at zoom
            // 10 that is 200, and once zoom reaches 99 it stays at 4650. Height is zoom squared,
            // so zoom 10 puts the camera 100 up.
            zoomCurrent += (this.zoom - this.zoomCurrent) * 0.4f;
            rotationCurrent += (rotation - rotationCurrent) * 0.4f;

            // Create the rotation matrix from the current rotation - Makes Rotating around the centralised point
            Matrix RotationMatrix = Matrix.RotationY(rotationCurrent);
            // get the offset from the camera look at the object - Positioning The Camera to look at object
            Vector3 cameraOffset = Vector3.TransformNormal(new Vector3(0, 0, 1), RotationMatrix) * -(System.Math.Min(50.0f + zoomCurrent * 50.0f, 5000.0f) - 350);

            // the camera height grows with the square of the zoom
            Vector3 cameraPosition = new Vector3(lookAt.X, zoomCurrent * zoomCurrent, lookAt.Z);

            // plus the offset in the direction of the rotation
            cameraPosition += cameraOffset;

            //create a lookat and up vector- This creates Up vectors for the Camera
            Vector3 up = Vector3.Cross(cameraPosition - lookAt, new Vector3(1, 0, 0));
            // This up vector is not used below; LookAtLH always receives the world Y axis.
            up.Normalize();

            //creating this up vectors we can create a lookat position for the camera
            view = Matrix.LookAtLH(cameraPosition, lookAt, new Vector3(0, 1, 0));
            // ViewInverse is read by MoveRight and MoveForward, so those take the camera
            // orientation from the last Update.
            viewInverse = Matrix.Invert(view);
            //..and at the end we build the viewProjection Matrix - its projection and view at the same time
            viewProjection = view * projection;
        }

        //Move Right
        public void MoveRight(float amount) {
            //calculate Right vector - vector  pointing directly to the right, but we want to move the Player Sideways..
            //so pointing the object sideways - we do it with the inverted view-matrix
            Vector3 s = new Vector3(1f, 0.0f, 0.0f);
            // Screen right expressed in world space. Y is zeroed and the vector renormalised so
            // panning stays on the map plane whatever the pitch; step size scales with
            // zoomCurrent*10, so panning covers more ground when zoomed out.
            Vector3 right = Vector3.TransformNormal(s, viewInverse);
            //keep the movement on the map plane - we cant move upwards or downwards
            right.Y = 0f;
            right.Normalize();

            //move the position
            position += right * amount * (zoomCurrent * 10f);
        }

        //Move Forward - explanation is above in Move Right
        public void MoveForward(float amount) {
            // Same as MoveRight, using the view's forward axis; normalising fails to a zero or NaN
            // vector only if the camera looks straight down.
            Vector3 s = new Vector3(0f, 0.0f, 1f);
            Vector3 forward = Vector3.TransformNormal(s, viewInverse);
            forward.Y = 0;
            forward.Normalize();

            position += forward * amount * (zoomCurrent * 10f);
        }

        /// <summary>
        /// Records the mouse position and camera target at the start of a drag; DragMove always
        /// measures from here, not from the previous move event.
        /// </summary>
        public void DragStart(int mX, int mY) {
            this.dragMouseX = mX;
            this.dragMouseY = mY;
            this.dragPosition = position;
			this.dragZoom = zoom;
		}

        /// <summary>
        /// Mouse delta is rotated by the eased rotation so dragging follows the screen orientation,
        /// and scaled by 0.0015*zoom squared. Example: 100 px at zoom 10 moves 15 units; at zoom
        /// 20, 60 units.
        /// </summary>
        public void DragMove(int mX, int mY) {
            float moveX = mX - this.dragMouseX;
            float moveY = mY - this.dragMouseY;

            // take the rotation into account and move in the direction of 
            // where the object is facing

            // Create the rotation matrix from the current rotation
            Matrix rotationMatrix = Matrix.RotationY(rotationCurrent);

            Vector3 movement = Vector3.TransformNormal(new Vector3(-moveX, 0, moveY), rotationMatrix);

            // turn the mouse movement into in-game terms
            position = dragPosition + (movement * 0.0015f * (zoomCurrent * zoomCurrent));
        }

        private void BuilProjection() {
            projection = Matrix.PerspectiveFovLH(fieldOfView, aspect, near, far);
        }

        /// <summary>
        /// Snaps the look-at point and zoom with no easing so the first frame starts in place; zoom
        /// becomes 15.
        /// </summary>
        public void SetStartBehavior() {
            lookAt = position;
            zoom = minZoom * 1.5f;
            zoomCurrent = zoom;
        }
    }
}
