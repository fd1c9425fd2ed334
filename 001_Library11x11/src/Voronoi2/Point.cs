/*
 * A mutable 2D coordinate pair; setPoint overwrites both x and y together.
 */
namespace Voronoi2
{
    public class Point
    {
        public double x;
        public double y;
        public Point()
        {
        }
        public void setPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
