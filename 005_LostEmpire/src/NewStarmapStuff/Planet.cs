/*
 * Places one planet in world space and turns it around its orbit point over time. The constructor
 * converts the raw size to a scale, builds the starting world matrix and keeps a fixed translation
 * to the orbit point; Update rebuilds the world matrix each frame from the elapsed time. Position,
 * X and Y are read back from the translation row of that matrix.
 */
using System;
using Microsoft.DirectX;
using Pollux.MDXEngine;

namespace LostEmpire.NewStarmapStuff
{
    class Planet
    {
        const float ScaleCalibrator = 1.25f;
        const float PlanetScale = 0.003f;

        public Vector3 orbitPoint;
        public float orbitRange;

        private Matrix world;
        private Matrix scale;
        private Matrix trans;
        private int planetType;

        public float size;
        private bool visible = false;

        public Planet(Vector3 orbitPoint, float orbitRange, int planetType, float size)
        {
            this.orbitPoint = orbitPoint;
            this.orbitRange = orbitRange;

            // Size 100 becomes 1.25 + 100 × 0.003 = 1.55.
            this.size = ScaleCalibrator + (size * PlanetScale);
            this.planetType = planetType;

            scale = Matrix.Scaling(this.size, this.size, this.size);
            // Putting orbitRange in the translation row moves the scaled planet out along X, so
            // the Y rotation that follows swings it around the orbit point at that radius.
            scale.M41 = orbitRange;
            world = scale * Matrix.RotationY(orbitRange);
            world *= Matrix.Translation(orbitPoint);
            world *= Matrix.RotationY(0);

            // Create Static Matrix
            trans = Matrix.Translation(orbitPoint);
            world *= Matrix.Translation(0, 0, 0);
        }

        public void Update(GameTime gameTime)
        {
            // The angle grows with TotalTime scaled by 40 / orbitRange, so wider orbits turn more
            // slowly, and orbitRange is added as a starting phase, matching the constructor's
            // initial RotationY(orbitRange).
            world = scale * Matrix.RotationY(gameTime.TotalTime / 10 * (1 / (orbitRange) * 40) + orbitRange);
            world *= trans;
        }

        #region Properties
        public Matrix World
        {
            get{ return world;}
        }

        public Vector3 Position 
        {
            get { return new Vector3(world.M41, world.M42, world.M43); }

            set
            {
            }
        }

        public int X
        {
            get { return (int)world.M41; }
        }

        /// <summary>
        /// Returns world Z, the map's second axis, truncated to int like X.
        /// </summary>
        public int Y
        {
            get { return (int)world.M43; }
        }

        public float Size
        {
            get { return size; }
        }

        public int Type
        {
            get { return planetType; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        #endregion
    }
}
