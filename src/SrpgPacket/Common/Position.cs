/*
 * Grid position with a side flag and X, Y coordinates, plus a value comparer for use as a
 * dictionary or set key.
 */
using System.Collections.Generic;

namespace SrpgPacket.Common
{
    public class Position
    {
        public bool Right;
        public int X;
        public int Y;

        public Position()
        {
        }

        public Position(bool right, int x, int y)
        {
            Right = right;
            X = x;
            Y = y;
        }

        public Position(Position pos)
        {
            Right = pos.Right;
            X = pos.X;
            Y = pos.Y;
        }

        /// <summary>
        /// Compares all three fields. The hash XORs the side bit with X and Y, so positions with X
        /// and Y swapped, such as (1,2) and (2,1) on the same side, share a hash and are told apart
        /// only by Equals.
        /// </summary>
        public class Compairer : System.Collections.Generic.IEqualityComparer<Position>
        {
            public Compairer() { }

            public bool Equals(Position a, Position b)
            {
                return (a.Right == b.Right) && (a.X == b.X) && (a.Y == b.Y);
            }

            public int GetHashCode(Position x)
            {
                return (x.Right ? 0x1 : 0x0) ^ x.X ^ x.Y;
            }
        }

    }
}
