using System;
using System.Collections.Generic;
using Microsoft.DirectX;

namespace LostEmpire.Battleview
{
    /// <summary>
    /// Lays out one row of ships for the start of a battle: a block across the line of battle,
    /// facing the enemy, centred on the given position.
    /// </summary>
    class ShipPlacement
    {
        /// <summary>
        /// Room between two neighbours, on top of their sizes.
        /// </summary>
        private const float gap = 10.0f;

        /// <summary>
        /// Places the ships in a block centred on position, facing forward. shape.X and shape.Y
        /// give the block's width and height relative to each other (1, 0.25: four times as wide
        /// as high; 1, 0.05: nearly one line). Returns how far the next row has to start behind
        /// this one: the block's depth against forward, or nothing for an empty list.
        /// </summary>
        public Vector3 PlaceShips(Vector3 position, Vector3 forward, Vector3 shape, List<BattleShip> ships)
        {
            if (ships.Count == 0)
            {
                return new Vector3(0, 0, 0);
            }

            forward.Normalize();
            Vector3 right = Vector3.Cross(new Vector3(0, 1, 0), forward);
            right.Normalize();
            Vector3 up = Vector3.Cross(forward, right);

            float cell = 0;
            foreach (BattleShip ship in ships)
            {
                cell = Math.Max(cell, ship.Size * 2 + gap);
            }

            // Columns and lines follow the shape: n ships in c columns and l lines with c:l close
            // to shape.X:shape.Y. A flat shape gives one line.
            int columns = ships.Count;
            if (shape.Y > 0 && shape.X > 0)
            {
                columns = (int)Math.Ceiling(Math.Sqrt(ships.Count * shape.X / shape.Y));
                columns = Math.Min(Math.Max(columns, 1), ships.Count);
            }
            int lines = (ships.Count + columns - 1) / columns;

            float yaw = (float)Math.Atan2(forward.X, forward.Z);

            for (int i = 0; i < ships.Count; i++)
            {
                int column = i % columns;
                int line = i / columns;
                Vector3 place = position
                    + right * ((column - (columns - 1) / 2.0f) * cell)
                    + up * ((line - (lines - 1) / 2.0f) * cell);

                ships[i].Position = place;
                ships[i].PositionLast = place;
                ships[i].Yaw = yaw;
                ships[i].YawLast = yaw;
            }

            return forward * -cell;
        }
    }
}
