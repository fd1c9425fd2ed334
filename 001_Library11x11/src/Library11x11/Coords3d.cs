using System;

namespace Library11x11
{
    /// <summary>
    /// A point or vector in space; Z is the height above the pitch.
    /// </summary>
    [Serializable]
    public struct Coords3d
    {
        public float X;
        public float Y;
        public float Z;

        public Coords3d(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// A point on the ground: Z is 0.
        /// </summary>
        public Coords3d(Coords coords)
        {
            X = coords.X;
            Y = coords.Y;
            Z = 0;
        }

        /// <summary>
        /// The projection onto the pitch; setting it moves X and Y and keeps Z.
        /// </summary>
        public Coords Coords2d
        {
            get { return new Coords(X, Y); }
            set
            {
                X = value.X;
                Y = value.Y;
            }
        }

        public static Coords3d operator +(Coords3d a, Coords3d b)
        {
            return new Coords3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Coords3d operator -(Coords3d a, Coords3d b)
        {
            return new Coords3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }
}
