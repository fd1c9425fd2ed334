using System;
using System.Collections.Generic;

namespace Voronoi2
{
    /// <summary>
    /// Voronoi diagram of a set of points by Fortune's sweep, clipped to a box. The sweep line
    /// moves toward +y; the beach line is a list of half-edges between sentinels, and circle
    /// events wait in a list sorted by the height at which they happen.
    /// </summary>
    public class Voronoi
    {
        // A half-edge of an edge either keeps reg[0] on its left (LE) or on its right (RE).
        private const int LE = 0;
        private const int RE = 1;

        private Halfedge _leftEnd;
        private Halfedge _rightEnd;
        private Halfedge _events;
        private Site _bottomSite;
        private List<Edge> _edges;

        public Voronoi()
        {
        }

        /// <summary>
        /// Edges of the diagram of the points (xValues[i], yValues[i]) inside the box; site1 and
        /// site2 are the indices of the two points an edge separates. Repeated points are used
        /// once.
        /// </summary>
        public List<GraphEdge> generateVoronoi(double[] xValues, double[] yValues, double minX, double maxX, double minY, double maxY)
        {
            List<Site> sites = getSortedSites(xValues, yValues);

            _leftEnd = new Halfedge();
            _rightEnd = new Halfedge();
            _leftEnd.ELright = _rightEnd;
            _rightEnd.ELleft = _leftEnd;
            _events = new Halfedge();
            _bottomSite = null;
            _edges = new List<Edge>();

            int nextSite = 0;
            while (true)
            {
                Halfedge circle = _events.PQnext;
                Site site = nextSite < sites.Count ? sites[nextSite] : null;
                if (site != null && (circle == null || site.coord.y < circle.ystar ||
                    (site.coord.y == circle.ystar && site.coord.x < circle.vertex.coord.x)))
                {
                    handleSite(site);
                    nextSite++;
                }
                else if (circle != null)
                {
                    handleCircle(circle);
                }
                else
                {
                    break;
                }
            }

            return clipEdges(minX, maxX, minY, maxY);
        }

        /// <summary>
        /// Sites ordered by y, then x; of several equal points only the first given is kept.
        /// </summary>
        private static List<Site> getSortedSites(double[] xValues, double[] yValues)
        {
            var sites = new List<Site>(xValues.Length);
            for (int i = 0; i < xValues.Length; i++)
            {
                Site site = new Site();
                site.coord.setPoint(xValues[i], yValues[i]);
                site.sitenbr = i;
                sites.Add(site);
            }
            SiteSorterYX sorter = new SiteSorterYX();
            sites.Sort((a, b) =>
            {
                int order = sorter.Compare(a, b);
                return order != 0 ? order : a.sitenbr.CompareTo(b.sitenbr);
            });

            var result = new List<Site>(sites.Count);
            foreach (Site site in sites)
            {
                if (result.Count > 0 && sorter.Compare(result[result.Count - 1], site) == 0)
                {
                    continue;
                }
                result.Add(site);
            }
            return result;
        }

        #region Events

        private void handleSite(Site site)
        {
            if (_bottomSite == null)
            {
                _bottomSite = site;
                return;
            }

            Halfedge leftBound = findLeftBound(site);
            Site arcSite = getArcSiteRightOf(leftBound);
            // The arc is split, so the circle event it was part of can no longer happen.
            removeEvent(leftBound);

            Edge edge = bisect(arcSite, site);
            if (arcSite.coord.y == site.coord.y)
            {
                // Both lie on the sweep line (the lowest row): the new arc only takes over the
                // right part of the old one, and the edge between them is a vertical line.
                Halfedge single = newHalfedge(edge, LE);
                insertAfter(leftBound, single);
                checkEvent(leftBound);
                checkEvent(single);
                return;
            }

            Halfedge left = newHalfedge(edge, LE);
            Halfedge right = newHalfedge(edge, RE);
            insertAfter(leftBound, left);
            insertAfter(left, right);
            checkEvent(leftBound);
            checkEvent(right);
        }

        /// <summary>
        /// The arc between 'left' and its right neighbour shrinks to the vertex: both half-edges
        /// end there and one new half-edge starts between the arcs on either side.
        /// </summary>
        private void handleCircle(Halfedge left)
        {
            Halfedge right = left.ELright;
            Halfedge farLeft = left.ELleft;
            Site vertex = left.vertex;
            Site leftSite = getLeftRegion(left);
            Site rightSite = getRightRegion(right);

            removeEvent(left);
            removeEvent(farLeft);
            removeEvent(right);

            left.ELedge.ep[left.ELpm] = vertex;
            right.ELedge.ep[right.ELpm] = vertex;
            unlink(left);
            unlink(right);

            Edge edge = bisect(leftSite, rightSite);
            // The new half-edge keeps reg[0] on its left, so it runs toward the ep[LE] end and
            // the vertex is its ep[RE] end.
            edge.ep[RE] = vertex;
            Halfedge started = newHalfedge(edge, LE);
            insertAfter(farLeft, started);
            checkEvent(farLeft);
            checkEvent(started);
        }

        /// <summary>
        /// Queues the circle event of the half-edge and its right neighbour, if their breakpoints
        /// converge: the three arcs' sites turn counter-clockwise from left to right.
        /// </summary>
        private void checkEvent(Halfedge halfedge)
        {
            if (halfedge.ELedge == null || halfedge.ELright.ELedge == null)
            {
                return;
            }
            Point a = getLeftRegion(halfedge).coord;
            Point b = getRightRegion(halfedge).coord;
            Point c = getRightRegion(halfedge.ELright).coord;

            double abx = a.x - b.x;
            double aby = a.y - b.y;
            double cbx = c.x - b.x;
            double cby = c.y - b.y;
            // The same determinant decides the turn and divides below, so that rounding on
            // nearly collinear sites can never give a turn with a zero divisor.
            double d = 2 * (abx * cby - aby * cbx);
            if (d >= 0)
            {
                return;
            }

            // Circumcentre, relative to b.
            double ab2 = abx * abx + aby * aby;
            double cb2 = cbx * cbx + cby * cby;
            double ux = (cby * ab2 - aby * cb2) / d;
            double uy = (abx * cb2 - cbx * ab2) / d;
            double radius = Math.Sqrt(ux * ux + uy * uy);

            Site vertex = new Site();
            vertex.sitenbr = -1;
            vertex.coord.setPoint(b.x + ux, b.y + uy);
            halfedge.vertex = vertex;
            // The event happens when the sweep line touches the top of the circle. For a far
            // centre below, uy + radius is written as ux² / (radius - uy) to avoid cancellation.
            halfedge.ystar = b.y + (uy >= 0 ? uy + radius : ux * ux / (radius - uy));

            Halfedge previous = _events;
            while (previous.PQnext != null && isEarlier(previous.PQnext, halfedge))
            {
                previous = previous.PQnext;
            }
            halfedge.PQnext = previous.PQnext;
            previous.PQnext = halfedge;
        }

        private static bool isEarlier(Halfedge queued, Halfedge added)
        {
            return queued.ystar < added.ystar ||
                (queued.ystar == added.ystar && queued.vertex.coord.x <= added.vertex.coord.x);
        }

        private void removeEvent(Halfedge halfedge)
        {
            if (halfedge.vertex == null)
            {
                return;
            }
            Halfedge previous = _events;
            while (previous.PQnext != null && previous.PQnext != halfedge)
            {
                previous = previous.PQnext;
            }
            if (previous.PQnext == halfedge)
            {
                previous.PQnext = halfedge.PQnext;
            }
            halfedge.PQnext = null;
            halfedge.vertex = null;
        }

        #endregion

        #region Beach line

        /// <summary>
        /// The half-edge just left of the arc above the site.
        /// </summary>
        private Halfedge findLeftBound(Site site)
        {
            Halfedge halfedge = _leftEnd.ELright;
            while (halfedge != _rightEnd && getBreakpointX(halfedge, site.coord.y) <= site.coord.x)
            {
                halfedge = halfedge.ELright;
            }
            return halfedge.ELleft;
        }

        private Site getArcSiteRightOf(Halfedge halfedge)
        {
            if (halfedge.ELedge != null)
            {
                return getRightRegion(halfedge);
            }
            if (halfedge.ELright.ELedge != null)
            {
                return getLeftRegion(halfedge.ELright);
            }
            return _bottomSite;
        }

        private static Site getLeftRegion(Halfedge halfedge)
        {
            return halfedge.ELedge.reg[halfedge.ELpm == LE ? 0 : 1];
        }

        private static Site getRightRegion(Halfedge halfedge)
        {
            return halfedge.ELedge.reg[halfedge.ELpm == LE ? 1 : 0];
        }

        /// <summary>
        /// X of the breakpoint between the half-edge's left and right arcs when the sweep line
        /// is at the given y.
        /// </summary>
        private static double getBreakpointX(Halfedge halfedge, double sweepY)
        {
            Point left = getLeftRegion(halfedge).coord;
            Point right = getRightRegion(halfedge).coord;
            if (left.y == right.y)
            {
                return (left.x + right.x) / 2;
            }
            // A site on the sweep line is a vertical ray, so the breakpoint is at its x.
            if (left.y >= sweepY)
            {
                return left.x;
            }
            if (right.y >= sweepY)
            {
                return right.x;
            }
            // With the left site moved to the origin, the two parabolas meet where
            // dy·x² - 2·l·dx·x + l·(dx² + dy² - l·dy) = 0; the breakpoint with the left site's arc
            // on its left is the root (l·dx - √D) / dy, written here without cancellation.
            double dx = right.x - left.x;
            double dy = right.y - left.y;
            double l = sweepY - left.y;
            double root = Math.Sqrt(l * (l - dy) * (dx * dx + dy * dy));
            double x;
            if (dx > 0)
            {
                x = l * (dx * dx + dy * dy - l * dy) / (l * dx + root);
            }
            else
            {
                x = (l * dx - root) / dy;
            }
            return left.x + x;
        }

        private static Halfedge newHalfedge(Edge edge, int side)
        {
            Halfedge halfedge = new Halfedge();
            halfedge.ELedge = edge;
            halfedge.ELpm = side;
            return halfedge;
        }

        private static void insertAfter(Halfedge position, Halfedge halfedge)
        {
            halfedge.ELleft = position;
            halfedge.ELright = position.ELright;
            position.ELright.ELleft = halfedge;
            position.ELright = halfedge;
        }

        private static void unlink(Halfedge halfedge)
        {
            halfedge.ELleft.ELright = halfedge.ELright;
            halfedge.ELright.ELleft = halfedge.ELleft;
            halfedge.deleted = true;
        }

        /// <summary>
        /// The bisector a·x + b·y = c of the two sites, with (a, b) pointing from reg[0] to reg[1].
        /// Walking along (-b, a), reg[0] is on the left.
        /// </summary>
        private Edge bisect(Site first, Site second)
        {
            Edge edge = new Edge();
            edge.reg[0] = first;
            edge.reg[1] = second;
            edge.a = second.coord.x - first.coord.x;
            edge.b = second.coord.y - first.coord.y;
            edge.c = (second.coord.x * second.coord.x + second.coord.y * second.coord.y -
                first.coord.x * first.coord.x - first.coord.y * first.coord.y) / 2;
            edge.edgenbr = _edges.Count;
            _edges.Add(edge);
            return edge;
        }

        #endregion

        #region Clipping

        /// <summary>
        /// Each edge runs along (-b, a) from its ep[RE] end to its ep[LE] end; a missing end goes
        /// to infinity. The part inside the box is kept when it has a length.
        /// </summary>
        private List<GraphEdge> clipEdges(double minX, double maxX, double minY, double maxY)
        {
            var result = new List<GraphEdge>();
            foreach (Edge edge in _edges)
            {
                Point first = edge.reg[0].coord;
                Point second = edge.reg[1].coord;
                double mx = (first.x + second.x) / 2;
                double my = (first.y + second.y) / 2;
                double dx = -edge.b;
                double dy = edge.a;
                double length2 = dx * dx + dy * dy;

                double from = double.NegativeInfinity;
                double to = double.PositiveInfinity;
                if (edge.ep[RE] != null)
                {
                    from = ((edge.ep[RE].coord.x - mx) * dx + (edge.ep[RE].coord.y - my) * dy) / length2;
                }
                if (edge.ep[LE] != null)
                {
                    to = ((edge.ep[LE].coord.x - mx) * dx + (edge.ep[LE].coord.y - my) * dy) / length2;
                }

                if (!clipRange(-dx, mx - minX, ref from, ref to) || !clipRange(dx, maxX - mx, ref from, ref to) ||
                    !clipRange(-dy, my - minY, ref from, ref to) || !clipRange(dy, maxY - my, ref from, ref to) ||
                    !(from < to))
                {
                    continue;
                }

                GraphEdge graphEdge = new GraphEdge();
                graphEdge.x1 = mx + from * dx;
                graphEdge.y1 = my + from * dy;
                graphEdge.x2 = mx + to * dx;
                graphEdge.y2 = my + to * dy;
                graphEdge.site1 = edge.reg[0].sitenbr;
                graphEdge.site2 = edge.reg[1].sitenbr;
                result.Add(graphEdge);
            }
            return result;
        }

        /// <summary>
        /// Narrows [from, to] to the t with p·t ≤ q; false when nothing is left.
        /// </summary>
        private static bool clipRange(double p, double q, ref double from, ref double to)
        {
            if (p == 0)
            {
                return q >= 0;
            }
            double t = q / p;
            if (p < 0)
            {
                from = Math.Max(from, t);
            }
            else
            {
                to = Math.Min(to, t);
            }
            return from <= to;
        }

        #endregion
    }
}
