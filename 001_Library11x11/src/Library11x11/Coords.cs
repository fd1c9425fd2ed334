/*
 * A value-type 2D point with componentwise addition, subtraction and scaling, whose == and Equals
 * share one exact equality.
 */
using System;

namespace Library11x11
{
    /// <summary>
    /// A point or vector on the pitch plane. Equality is exact, component by component.
    /// </summary>
    [Serializable]
    public struct Coords
    {
        public float X;
        public float Y;

        public Coords(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Coords(Coords source)
        {
            X = source.X;
            Y = source.Y;
        }

        public static Coords operator +(Coords a, Coords b)
        {
            return new Coords(a.X + b.X, a.Y + b.Y);
        }

        public static Coords operator -(Coords a, Coords b)
        {
            return new Coords(a.X - b.X, a.Y - b.Y);
        }

        public static Coords operator *(Coords a, float k)
        {
            return new Coords(a.X * k, a.Y * k);
        }

        public static bool operator ==(Coords a, Coords b)
        {
            // Floats are compared exactly with no tolerance, so any difference in either component
            // makes two points unequal.
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Coords a, Coords b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Coords && this == (Coords)obj;
        }

        public override int GetHashCode()
        {
            // The factor 31 makes the hash depend on component order, so (1, 2) and (2, 1) are not
            // forced to collide.
            return X.GetHashCode() * 31 + Y.GetHashCode();
        }
    }
}
