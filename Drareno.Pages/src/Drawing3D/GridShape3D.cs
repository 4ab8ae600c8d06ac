/*
 * Adds a grid step for shapes whose point lists are sampled around a full 360-degree turn. The
 * step defaults to 15, and changing it drops the point arrays so that they are resized on the next
 * read.
 */
using System;
using Drareno.Util;

namespace Drareno.Drawing3D
{
    public abstract class GridShape3D : Shape3D
    {
        private int _grid;

        public GridShape3D()
            : base()
        {
            _grid = 15;
        }

        public GridShape3D(float x0, float x1, float y0, float y1, float z0, float z1)
            : base(x0, x1, y0, y1, z0, z1)
        {
            _grid = 15;
        }

        // Gitterweite in Grad
        public int GridSize
        {
            get
            {
                return _grid;
            }

            set
            {
                int v = NormGridSize(value);

                if (v != _grid)
                {
                    _grid = v;
                    _valid = false;
                    ResetPoints();
                }
            }
        }

        protected virtual int NormGridSize(int value)
        {
            // Clamps the value to 2..180, then steps down to the nearest divisor of 360: 7 becomes
            // 6, 100 becomes 90, and 0 becomes 2.
            int v = System.Math.Min(System.Math.Max(value, 360/180), 360/2);

            while (360 % v != 0)
            {
                v--;
            }

            return v;
        }
    }
}
