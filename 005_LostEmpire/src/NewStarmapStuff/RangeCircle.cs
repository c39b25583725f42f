/*
 * A value type holding a circle's centre (X, Y) and radius; the constructor only assigns these.
 */
using System;

namespace LostEmpire.NewStarmapStuff
{
    struct RangeCircle
    {
        public Single X; 
        public Single Y;
        public Single Radius;

        public RangeCircle(Single x, Single y, Single radius)
        {
            X = x;
            Y = y;
            Radius = radius;
        }
    }
}
