/*
 * A Point coordinate created at construction, plus an integer site number.
 */
namespace Voronoi2
{
    public class Site
    {
        public Point coord;
        public int sitenbr;

        public Site()
        {
            coord = new Point();
        }
    }
}
