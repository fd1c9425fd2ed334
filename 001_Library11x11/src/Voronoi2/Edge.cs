/*
 * Data holder with coefficients a, b, c and two-slot Site arrays ep and reg, allocated on
 * construction.
 */
namespace Voronoi2
{
    public class Edge
    {
        public double a= 0.0, b= 0.0, c= 0.0;
        public Site[] ep;
        public Site[] reg;
        public int edgenbr;

        public Edge()
        {
            ep = new Site[2];
            reg = new Site[2];
        }
    }
}
