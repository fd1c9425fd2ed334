/*
 * A segment from (x1, y1) to (x2, y2), tagged with two integer site numbers.
 */
namespace Voronoi2
{
    public class GraphEdge
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;
        public int site1;
        public int site2;

        public GraphEdge()
        {

        }
    }
}
