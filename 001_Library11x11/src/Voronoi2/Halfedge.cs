/*
 * Data node with left and right links, an edge, a vertex, a ystar value and a PQnext link that
 * starts null.
 */
namespace Voronoi2
{
    public class Halfedge
    {
        public Halfedge ELleft, ELright;
        public Edge ELedge;
        public bool deleted;
        public int ELpm;
        public Site vertex;
        public double ystar;
        public Halfedge PQnext;

        public Halfedge()
        {
            PQnext = null;
        }
    }
}
