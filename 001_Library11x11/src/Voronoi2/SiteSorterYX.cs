/*
 * Orders sites by y ascending, then by x ascending; equal coordinates compare as 0.
 */
using System.Collections.Generic;

namespace Voronoi2
{
    public class SiteSorterYX : IComparer<Site>
    {
        public int Compare(Site site1, Site site2)
        {
            Point point1 = site1.coord;
            Point point2 = site2.coord;


            // y decides first, so (5, 1) sorts before (0, 2).
            if (point1.y < point2.y) return -1;
            if (point1.y > point2.y) return 1;
            if (point1.x < point2.x) return -1;
            if (point1.x > point2.x) return 1;
            return 0;
        }
    }
}
