/*
 * Keeps a free-look camera for the battle view. Position, yaw and pitch are set from outside or by
 * mouse drags, and Update turns them into the view, inverse-view and view-projection matrices. The
 * projection is built once in the constructor from a fixed 45-degree field of view and the
 * screen's aspect ratio. MoveRight and MoveForward step the position along axes taken from the
 * inverse view of the latest Update. Update should therefore run once before the first move, and
 * again after each rotation, for moves to follow the current heading.
 */
using System;
using Pollux.MDXEngine;
using Microsoft.DirectX;
using ParticleSystem;

namespace LostEmpire.Battleview
{
    class FreeLookCamera : ICamera, IParticleCamera
    {
     #region FIELDS

        Matrix view;                                //view matrix
        Matrix viewInverse;                         //inverted view matrix
        Matrix projection;                          //projection matrix
        Matrix viewProjection;                      //view * projection matrix

        Vector3 lookAt;                             //target
        Vector3 position;                           //current position 

        /// <summary>
        /// Seeds both zoom and zoomCurrent in the constructor, so a new camera starts 12 units out.
        /// </summary>
        float minZoom = 12f;                         //How far the camera can move towards the target
        float zoom;                                 //How far the camera should be from the lookAt.
        float zoomCurrent;                          //How far away the camera currently is from the target.
        float near;                                 //Near value of frustum.
        float far;                                  //Far value of frustum.
        float fieldOfView;                          //Field of view of frustum.
        float aspect;                               //width/height
        
        float lastMouseX;                           //save last mouseposition in x
        float lastMouseY;                           //save last mouseposition in y

        float pitch;                                //moving around x-axis (using mouse)
        float yaw;                                  //moving around y-axis (using mouse)

        /// <summary>
        /// Size of the random per-frame jitter that Update adds to the position; 0 gives a steady
        /// camera.
        /// </summary>
        float shake;

#endregion

        public float Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                pitch = value;
            }
        }
        
        public float Yaw
        {
            get
            {
                return yaw;
            }
            set
            {
                yaw = value;
            }
        }

        public float Shake
        {
            get
            {
                return shake;
            }
            set
            {
                shake = value;
            }
        }

        /// <summary>
        /// Only the projection is built here; view, viewInverse and viewProjection stay at their
        /// default values until the first Update call. For example, an aspect of 1280/720 gives
        /// about 1.78.
        /// </summary>
        public FreeLookCamera(int screenWidth, int screenHeight)
        {
            near = 1.0f;
            far = 130000f;
            fieldOfView = (float)Math.PI / 4;
            aspect = (float)screenWidth / (float)screenHeight;

            lookAt = new Vector3(0, 0, 0);
            zoom = minZoom;
            zoomCurrent = zoom;
            position = new Vector3(0, 0, 0);

            BuildProjection();
        }

        /// <summary>
        /// Rebuilds every view-dependent matrix from the current position, yaw, pitch and shake.
        /// Call it once per frame after input has changed those values and before the matrices are
        /// read.
        /// </summary>
        public void Update()
        {
            Matrix xRot = Matrix.RotationX(pitch);
            Matrix yRot = Matrix.RotationY(yaw);

            // Each axis gets its own NextDouble() sample scaled by shake, so the jitter changes
            // every frame and leaves the stored position untouched.
            Vector3 offset = new Vector3((float)modInitiate.Random.NextDouble() * shake,
                (float)modInitiate.Random.NextDouble() * shake,
                (float)modInitiate.Random.NextDouble() * shake);

            // With DirectX row-vector matrices the translation is applied first, then the yaw
            // about Y, then the pitch about X. Swapping the rotations would make pitch tilt around
            // a world axis instead of the turned one.
            view = Matrix.Translation(position + offset) * yRot * xRot;

            // MoveRight and MoveForward read this inverse to turn camera-space axes into world
            // space.
            viewInverse = Matrix.Invert(view);
            // Projection goes last so that points run through view, then projection.
            viewProjection = view * projection;
        }

        Vector3 vector;

        public Vector3 Vector
        {
            get
            {
                return vector;
            }
            set
            {
                vector = value;
            }
        }

        /// <summary>
        /// Must be called at the start of a drag so that the first MousePressing delta is measured
        /// from the press point and not from an old position.
        /// </summary>
        public void MouseDown(float mouseX, float mouseY)
        {
            lastMouseX = mouseX;
            lastMouseY = mouseY;
        }

        public void MousePressing(float mouseX, float mouseY)
        {
            // 0.002 radians per pixel. For example, dragging 50 pixels right lowers yaw by 0.1
            // radians.
            float deltaX = (mouseX - lastMouseX) * 0.002f;
            float deltay = (mouseY - lastMouseY) * 0.002f;

            this.Yaw -= deltaX;
            this.Pitch -= deltay;

            // Stored so that each call turns the camera only by the movement since the previous
            // call.
            lastMouseX = mouseX;
            lastMouseY = mouseY;
       }

        public void MoveRight(float amount)
        {
            Vector3 dir = new Vector3(-1, 0, 0);
            // The local -X axis is carried into world space by the inverse view of the latest
            // Update. Normalizing keeps a step equal to amount whatever the matrix scale.
            Vector3 r = Vector3.TransformNormal(dir, viewInverse);
            r.Normalize();
            position += r * amount;
        }

        public void MoveForward(float amount)
        {
            // Same method as MoveRight, using the local -Z axis.
            Vector3 dir = new Vector3(0, 0, -1);
            Vector3 d = Vector3.TransformNormal(dir, viewInverse);
            d.Normalize();
            position += d * amount;
        }

        public Vector3 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        private void BuildProjection()
        {
           // Left-handed perspective with near plane 1 and far plane 130000, matching the DirectX
           // left-handed convention.
           projection = Matrix.PerspectiveFovLH(fieldOfView, aspect, near, far);
        }

        #region Accessor methods
        public Matrix View
        {
            get
            {
                return view;
            }
        }

        public Matrix ViewInverse
        {
            get
            {
                return viewInverse;
            }
        }
        public Matrix Projection
        {
            get
            {
                return projection;
            }
        }
        public Matrix ViewProjection
        {
            get
            {
                return viewProjection;
            }
        }
        public Vector3 LookAt
        {
            get
            {
                return lookAt;
            }
        }
        #endregion
    }
}
