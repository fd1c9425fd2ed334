using System;
using System.Collections.Generic;
using System.Linq;

// Geometry for the match: field limits, goal angles, segments and circles, ball collisions, intercepts.
namespace Library11x11
{
    public partial class Generator
    {
        private static partial class Geometry
        {
            #region Debug circles

            // Filled only for drawing; each circle is paired with the radius at the same index.
            internal static List<Coords> circles = new List<Coords>();
            internal static List<float> circlesRadiuses = new List<float>();

            #endregion

            // Slack on segment parameters, so that a crossing exactly at an end point counts.
            private const double PARAMETER_TOLERANCE = 0.000001;
            // Slack on edge tests of a triangle (in squared metres).
            private const double TRIANGLE_EDGE_TOLERANCE = 0.0000001;

            #region Clamping and field limits

            internal static void clamp<T>(ref T value, T min, T max) where T : IComparable<T>
            {
                value = clamp(value, min, max);
            }

            internal static T clamp<T>(T value, T min, T max) where T : IComparable<T>
            {
                if (value.CompareTo(min) < 0)
                {
                    return min;
                }
                if (value.CompareTo(max) > 0)
                {
                    return max;
                }
                return value;
            }

            /// <summary>
            /// A point on a line of the field still counts as inside.
            /// </summary>
            internal static bool isCoordsOutOfField(Coords coords)
            {
                return abs(coords.X) > Configuration.FIELD_WIDTH || abs(coords.Y) > Configuration.FIELD_HEIGHT;
            }

            /// <summary>
            /// Only X and Y are tested; the height does not matter.
            /// </summary>
            internal static bool isCoordsOutOfField(Coords3d coords)
            {
                return isCoordsOutOfField(coords.Coords2d);
            }

            internal static void putCoordsToFieldLimits(ref Coords coords)
            {
                putCoordXToFieldLimits(ref coords.X);
                putCoordYToFieldLimits(ref coords.Y);
            }

            internal static void putCoordXToFieldLimits(ref float x)
            {
                clamp(ref x, -Configuration.FIELD_WIDTH, Configuration.FIELD_WIDTH);
            }

            internal static void putCoordYToFieldLimits(ref float y)
            {
                clamp(ref y, -Configuration.FIELD_HEIGHT, Configuration.FIELD_HEIGHT);
            }

            #endregion

            #region Vectors and segments

            /// <summary>
            /// A zero vector stays zero.
            /// </summary>
            internal static Coords vectorNormalize(Coords vector)
            {
                float length = calcVectorLength(vector);
                if (length == 0)
                {
                    return new Coords(0, 0);
                }
                return new Coords(vector.X / length, vector.Y / length);
            }

            /// <summary>
            /// Rescales the vector to the given length; a negative length also turns it round. A
            /// zero vector stays zero.
            /// </summary>
            internal static Coords3d vectorNormalize(Coords3d vector, float length)
            {
                float currentLength = calcVectorLength(vector);
                if (currentLength == 0)
                {
                    return new Coords3d(0, 0, 0);
                }
                float k = length / currentLength;
                return new Coords3d(vector.X * k, vector.Y * k, vector.Z * k);
            }

            /// <summary>
            /// The horizontal vector turned 90° to the left of the vector's ground direction; a
            /// vertical vector gives zero.
            /// </summary>
            internal static Coords3d getPerpendicularVector(Coords3d vector)
            {
                return new Coords3d(-vector.Y, vector.X, 0);
            }

            /// <summary>
            /// The point reached from (x2, y2) by the segment (x1, y1)-(x2, y2) turned 90° to the
            /// left; null for a zero-length segment.
            /// </summary>
            internal static Coords? getLeftPerpendicularPoint(float x1, float y1, float x2, float y2)
            {
                float dx = x2 - x1;
                float dy = y2 - y1;
                if (dx == 0 && dy == 0)
                {
                    return null;
                }
                return new Coords(x2 - dy, y2 + dx);
            }

            /// <summary>
            /// As getLeftPerpendicularPoint, turned 90° to the right.
            /// </summary>
            internal static Coords? getRightPerpendicularPoint(float x1, float y1, float x2, float y2)
            {
                float dx = x2 - x1;
                float dy = y2 - y1;
                if (dx == 0 && dy == 0)
                {
                    return null;
                }
                return new Coords(x2 + dy, y2 - dx);
            }

            /// <summary>
            /// True when the closed segments cross; end points count. Parallel segments never
            /// cross. The crossing point is written only on success.
            /// </summary>
            internal static bool segmentsIntersection(Coords a1, Coords a2, Coords b1, Coords b2, ref Coords? intersection)
            {
                double rx = a2.X - a1.X;
                double ry = a2.Y - a1.Y;
                double sx = b2.X - b1.X;
                double sy = b2.Y - b1.Y;
                double denominator = rx * sy - ry * sx;
                if (denominator == 0)
                {
                    return false;
                }
                double qx = b1.X - a1.X;
                double qy = b1.Y - a1.Y;
                double t = (qx * sy - qy * sx) / denominator;
                double u = (qx * ry - qy * rx) / denominator;
                if (t < -PARAMETER_TOLERANCE || t > 1 + PARAMETER_TOLERANCE ||
                    u < -PARAMETER_TOLERANCE || u > 1 + PARAMETER_TOLERANCE)
                {
                    return false;
                }
                t = clamp(t, 0, 1);
                intersection = new Coords((float)(a1.X + t * rx), (float)(a1.Y + t * ry));
                return true;
            }

            /// <summary>
            /// Crossing of the two infinite lines through the given points; null when they are
            /// parallel.
            /// </summary>
            internal static Coords? getIntersectionBetweenLines(Coords a1, Coords a2, Coords b1, Coords b2)
            {
                double rx = a2.X - a1.X;
                double ry = a2.Y - a1.Y;
                double sx = b2.X - b1.X;
                double sy = b2.Y - b1.Y;
                double denominator = rx * sy - ry * sx;
                if (denominator == 0)
                {
                    return null;
                }
                double t = ((b1.X - a1.X) * sy - (b1.Y - a1.Y) * sx) / denominator;
                return new Coords((float)(a1.X + t * rx), (float)(a1.Y + t * ry));
            }

            /// <summary>
            /// The point at the given distance from 'from' toward 'toward'; 'from' itself when the
            /// two are the same point.
            /// </summary>
            internal static Coords setSegmentLength(Coords from, Coords toward, float length)
            {
                float distance = calcDistance(from, toward);
                if (distance == 0)
                {
                    return from;
                }
                float k = length / distance;
                return new Coords(from.X + (toward.X - from.X) * k, from.Y + (toward.Y - from.Y) * k);
            }

            /// <summary>
            /// Moves the end of the segment toward its begin by length, along the segment's line.
            /// A negative length pushes the end further from the begin: (0,0)-(10,0) with -7.5
            /// gives (17.5,0).
            /// </summary>
            internal static Coords extendSegmentOnLength(Coords begin, Coords end, float length)
            {
                float distance = calcDistance(begin, end);
                if (distance == 0)
                {
                    return end;
                }
                float k = -length / distance;
                return new Coords(end.X + (end.X - begin.X) * k, end.Y + (end.Y - begin.Y) * k);
            }

            /// <summary>
            /// True when the point lies within EPS of the segment's line and between its ends.
            /// </summary>
            internal static bool isPointInSegment(Coords begin, Coords end, Coords point)
            {
                double dx = end.X - begin.X;
                double dy = end.Y - begin.Y;
                double px = point.X - begin.X;
                double py = point.Y - begin.Y;
                double length = Math.Sqrt(dx * dx + dy * dy);
                if (length == 0)
                {
                    return Math.Sqrt(px * px + py * py) <= Configuration.EPS;
                }
                double distanceToLine = Math.Abs(dx * py - dy * px) / length;
                if (distanceToLine > Configuration.EPS)
                {
                    return false;
                }
                double along = (dx * px + dy * py) / length;
                return along >= -Configuration.EPS && along <= length + Configuration.EPS;
            }

            internal static Coords getPointOnSegmentNearestToThis(Coords begin, Coords end, Coords point)
            {
                double dx = end.X - begin.X;
                double dy = end.Y - begin.Y;
                double lengthSquared = dx * dx + dy * dy;
                if (lengthSquared == 0)
                {
                    return begin;
                }
                double t = ((point.X - begin.X) * dx + (point.Y - begin.Y) * dy) / lengthSquared;
                t = clamp(t, 0, 1);
                return new Coords((float)(begin.X + t * dx), (float)(begin.Y + t * dy));
            }

            /// <summary>
            /// The waypoint whose point is nearest to the given coordinates; null for an empty
            /// list.
            /// </summary>
            internal static BallWaypoint getClosestWaypointToThis(List<BallWaypoint> waypoints, Coords3d coords)
            {
                BallWaypoint result = null;
                float minDistance = float.MaxValue;
                foreach (BallWaypoint waypoint in waypoints)
                {
                    float distance = calcDistanceToCompare(waypoint.point, coords);
                    if (result == null || distance < minDistance)
                    {
                        result = waypoint;
                        minDistance = distance;
                    }
                }
                return result;
            }

            /// <summary>
            /// The first argument is the tested point; points on an edge count as inside.
            /// </summary>
            internal static bool isPointInTriangle(Coords point, Coords a, Coords b, Coords c)
            {
                double d1 = cross(a, b, point);
                double d2 = cross(b, c, point);
                double d3 = cross(c, a, point);
                bool hasNegative = d1 < 0 || d2 < 0 || d3 < 0;
                bool hasPositive = d1 > 0 || d2 > 0 || d3 > 0;
                return !(hasNegative && hasPositive);
            }

            private static double cross(Coords origin, Coords a, Coords b)
            {
                return (double)(a.X - origin.X) * (b.Y - origin.Y) - (double)(a.Y - origin.Y) * (b.X - origin.X);
            }

            /// <summary>
            /// Quadratic Bezier curve from start to end bent toward control; t runs from 0 to 1.
            /// </summary>
            internal static Coords beziersInterpolation(Coords start, Coords end, Coords control, float t)
            {
                float u = 1 - t;
                float x = u * u * start.X + 2 * u * t * control.X + t * t * end.X;
                float y = u * u * start.Y + 2 * u * t * control.Y + t * t * end.Y;
                return new Coords(x, y);
            }

            /// <summary>
            /// A uniform point on the segment, on the ground. One draw from the given Random.
            /// </summary>
            internal static Coords3d getRandomCoordsInLine(Random random, float x1, float y1, float x2, float y2)
            {
                // A near-zero X extent is drawn along Y, so the X extent is never divided by.
                if (abs(x2 - x1) < Configuration.EPS)
                {
                    float y = y1 + random.NextFloat() * (y2 - y1);
                    return new Coords3d(x1, y, 0);
                }
                float x = x1 + random.NextFloat() * (x2 - x1);
                float cf = (x - x1) / (x2 - x1);
                return new Coords3d(x, y1 + cf * (y2 - y1), 0);
            }

            #endregion

            #region Circles

            /// <summary>
            /// The point at distance radius from the centre on the ray toward the given point; it
            /// may lie beyond that point. When the two coincide the ray runs along +X.
            /// </summary>
            internal static Coords getCircleAndLineFromCenterIntersection(Coords center, Coords point, float radius)
            {
                float distance = calcDistance(center, point);
                if (distance == 0)
                {
                    return new Coords(center.X + radius, center.Y);
                }
                return new Coords(center.X + (point.X - center.X) / distance * radius,
                    center.Y + (point.Y - center.Y) / distance * radius);
            }

            /// <summary>
            /// The points where the closed segment meets the circle, in order from begin (the
            /// entry first). A tangent gives one point; a zero-length segment gives none.
            /// </summary>
            internal static List<Coords> getCircleAndSegmentIntersection(Coords begin, Coords end, Coords center, float radius)
            {
                var result = new List<Coords>(2);
                double dx = end.X - begin.X;
                double dy = end.Y - begin.Y;
                double fx = begin.X - center.X;
                double fy = begin.Y - center.Y;
                double a = dx * dx + dy * dy;
                if (a == 0)
                {
                    return result;
                }
                // |begin + t·d - center|² = r², with halfB the half of the linear coefficient.
                double halfB = dx * fx + dy * fy;
                double c = fx * fx + fy * fy - (double)radius * radius;
                double discriminant = halfB * halfB - a * c;
                if (discriminant < 0)
                {
                    return result;
                }
                double root = Math.Sqrt(discriminant);
                addPointOnSegment(result, begin, dx, dy, (-halfB - root) / a);
                if (root > 0)
                {
                    addPointOnSegment(result, begin, dx, dy, (-halfB + root) / a);
                }
                return result;
            }

            private static void addPointOnSegment(List<Coords> points, Coords begin, double dx, double dy, double t)
            {
                if (t < -PARAMETER_TOLERANCE || t > 1 + PARAMETER_TOLERANCE)
                {
                    return;
                }
                t = clamp(t, 0, 1);
                points.Add(new Coords((float)(begin.X + t * dx), (float)(begin.Y + t * dy)));
            }

            #endregion

            #region Ball collisions

            /// <summary>
            /// Crossing of the segment with the unbounded plane through the three points; end
            /// points count, a segment parallel to the plane never crosses.
            /// </summary>
            internal static bool getIntersectionSegmentAndPlane(Coords3d startCoords, Coords3d endCoords,
                Coords3d planePoint1, Coords3d planePoint2, Coords3d planePoint3, ref Coords3d intersection)
            {
                double ux = planePoint2.X - planePoint1.X;
                double uy = planePoint2.Y - planePoint1.Y;
                double uz = planePoint2.Z - planePoint1.Z;
                double vx = planePoint3.X - planePoint1.X;
                double vy = planePoint3.Y - planePoint1.Y;
                double vz = planePoint3.Z - planePoint1.Z;
                double nx = uy * vz - uz * vy;
                double ny = uz * vx - ux * vz;
                double nz = ux * vy - uy * vx;

                double mx = endCoords.X - startCoords.X;
                double my = endCoords.Y - startCoords.Y;
                double mz = endCoords.Z - startCoords.Z;
                double denominator = nx * mx + ny * my + nz * mz;
                if (denominator == 0)
                {
                    return false;
                }
                double t = (nx * (planePoint1.X - startCoords.X) + ny * (planePoint1.Y - startCoords.Y) +
                    nz * (planePoint1.Z - startCoords.Z)) / denominator;
                if (t < -PARAMETER_TOLERANCE || t > 1 + PARAMETER_TOLERANCE)
                {
                    return false;
                }
                t = clamp(t, 0, 1);
                intersection = new Coords3d((float)(startCoords.X + t * mx), (float)(startCoords.Y + t * my),
                    (float)(startCoords.Z + t * mz));
                return true;
            }

            /// <summary>
            /// A segment that comes down from above the ground hits it where it reaches Z = 0. A
            /// segment starting on the ground never does, so bounce chains end.
            /// </summary>
            internal static bool getCollisionPointWithGround(Coords3d startCoords, Coords3d endCoords, BallWaypoint groundCollision)
            {
                if (!(startCoords.Z > 0 && endCoords.Z <= 0))
                {
                    return false;
                }
                float t = startCoords.Z / (startCoords.Z - endCoords.Z);
                groundCollision.point = new Coords3d(startCoords.X + (endCoords.X - startCoords.X) * t,
                    startCoords.Y + (endCoords.Y - startCoords.Y) * t, 0);
                groundCollision.collisionType = CollisionType.GROUND;
                return true;
            }

            /// <summary>
            /// Within one frame the height is z + vz·t + g·t²/2 and X, Y move linearly. On the
            /// first landing with t in (0, 1] this gives the frame fraction, the ground point and
            /// the velocity at impact.
            /// </summary>
            internal static bool getCollisionPointWithGround(Coords3d coords, Coords3d speed, ref Coords3d collisionSpeed,
                ref Coords3d collisionCoords, ref float collisionFrameTime)
            {
                double g = Ball.gravity;
                double z = coords.Z;
                double vz = speed.Z;
                double t = -1;
                if (g == 0)
                {
                    if (vz < 0)
                    {
                        t = -z / vz;
                    }
                }
                else
                {
                    double discriminant = vz * vz - 2 * g * z;
                    if (discriminant >= 0)
                    {
                        double root = Math.Sqrt(discriminant);
                        double first = (-vz - root) / g;
                        double second = (-vz + root) / g;
                        if (first > second)
                        {
                            double tmp = first;
                            first = second;
                            second = tmp;
                        }
                        // Only a root where the ball is on its way down is a landing.
                        if (first > 0 && vz + g * first <= 0)
                        {
                            t = first;
                        }
                        else if (second > 0 && vz + g * second <= 0)
                        {
                            t = second;
                        }
                    }
                }
                if (!(t > 0 && t <= 1))
                {
                    return false;
                }
                collisionFrameTime = (float)t;
                collisionCoords = new Coords3d((float)(coords.X + speed.X * t), (float)(coords.Y + speed.Y * t), 0);
                collisionSpeed = new Coords3d(speed.X, speed.Y, (float)(vz + g * t));
                return true;
            }

            /// <summary>
            /// The hit of the bare segment nearest to its start, over all triangles.
            /// </summary>
            internal static bool getSegmentTrianglesCollision(List<Triangle3d> triangles, Coords3d startCoords,
                Coords3d endCoords, ref Coords3d collisionPoint)
            {
                return getTrianglesCollision(triangles, startCoords, endCoords, 0, ref collisionPoint);
            }

            /// <summary>
            /// As getSegmentTrianglesCollision for the ball as a sphere: the point is the ball's
            /// centre when its surface touches a triangle's face.
            /// </summary>
            internal static bool getCapsuleTrianglesCollision(List<Triangle3d> triangles, Coords3d startCoords,
                Coords3d endCoords, ref Coords3d collisionPoint)
            {
                return getTrianglesCollision(triangles, startCoords, endCoords, Ball.radius, ref collisionPoint);
            }

            private static bool getTrianglesCollision(List<Triangle3d> triangles, Coords3d startCoords,
                Coords3d endCoords, float radius, ref Coords3d collisionPoint)
            {
                double bestTime = double.MaxValue;
                foreach (Triangle3d triangle in triangles)
                {
                    double time;
                    if (getTriangleHitTime(triangle, startCoords, endCoords, radius, out time) && time < bestTime)
                    {
                        bestTime = time;
                    }
                }
                if (bestTime == double.MaxValue)
                {
                    return false;
                }
                collisionPoint = new Coords3d(
                    (float)(startCoords.X + (endCoords.X - startCoords.X) * bestTime),
                    (float)(startCoords.Y + (endCoords.Y - startCoords.Y) * bestTime),
                    (float)(startCoords.Z + (endCoords.Z - startCoords.Z) * bestTime));
                return true;
            }

            /// <summary>
            /// The segment fraction at which a sphere of the given radius moving along the segment
            /// first touches the triangle's face. Only a path moving toward the face can hit it, so
            /// a path that has just bounced off a face leaves it freely; a bare segment (radius 0)
            /// starting on the face is ignored too.
            /// </summary>
            private static bool getTriangleHitTime(Triangle3d triangle, Coords3d startCoords, Coords3d endCoords,
                float radius, out double time)
            {
                time = 0;
                Coords3d p1 = triangle.point1;
                Coords3d p2 = triangle.point2;
                Coords3d p3 = triangle.point3;
                double e1x = p2.X - p1.X, e1y = p2.Y - p1.Y, e1z = p2.Z - p1.Z;
                double e2x = p3.X - p1.X, e2y = p3.Y - p1.Y, e2z = p3.Z - p1.Z;
                double nx = e1y * e2z - e1z * e2y;
                double ny = e1z * e2x - e1x * e2z;
                double nz = e1x * e2y - e1y * e2x;
                double normalLength = Math.Sqrt(nx * nx + ny * ny + nz * nz);
                if (normalLength == 0)
                {
                    return false;
                }
                nx /= normalLength;
                ny /= normalLength;
                nz /= normalLength;

                // Signed distances of the ends from the plane, counted positive on the start's side.
                double d0 = nx * (startCoords.X - p1.X) + ny * (startCoords.Y - p1.Y) + nz * (startCoords.Z - p1.Z);
                double d1 = nx * (endCoords.X - p1.X) + ny * (endCoords.Y - p1.Y) + nz * (endCoords.Z - p1.Z);
                if (d0 < 0)
                {
                    d0 = -d0;
                    d1 = -d1;
                }
                if (radius <= 0 && d0 <= Configuration.EPS)
                {
                    return false;
                }
                if (d1 >= d0)
                {
                    return false;
                }
                // The centre is within radius of the plane between 'from' and 'to'.
                double approach = d0 - d1;
                double from = (d0 - radius) / approach;
                double to = (d0 + radius) / approach;

                // The centre's projection must lie inside the triangle: each edge test is linear in t.
                Coords3d[] corners = { p1, p2, p3 };
                for (int i = 0; i < 3; i++)
                {
                    Coords3d a = corners[i];
                    Coords3d b = corners[(i + 1) % 3];
                    double f0 = edgeSide(a, b, startCoords, nx, ny, nz) + TRIANGLE_EDGE_TOLERANCE;
                    double f1 = edgeSide(a, b, endCoords, nx, ny, nz) + TRIANGLE_EDGE_TOLERANCE;
                    double slope = f1 - f0;
                    if (slope == 0)
                    {
                        if (f0 < 0)
                        {
                            return false;
                        }
                        continue;
                    }
                    double border = -f0 / slope;
                    if (slope > 0)
                    {
                        from = Math.Max(from, border);
                    }
                    else
                    {
                        to = Math.Min(to, border);
                    }
                }
                if (from > to)
                {
                    return false;
                }
                time = Math.Max(from, 0);
                return time <= 1 && time <= to;
            }

            /// <summary>
            /// Which side of the edge a-b the point lies on, seen along the given normal; the
            /// sign is the same for all three edges when the point is inside.
            /// </summary>
            private static double edgeSide(Coords3d a, Coords3d b, Coords3d point, double nx, double ny, double nz)
            {
                double ex = b.X - a.X, ey = b.Y - a.Y, ez = b.Z - a.Z;
                double px = point.X - a.X, py = point.Y - a.Y, pz = point.Z - a.Z;
                double cx = ey * pz - ez * py;
                double cy = ez * px - ex * pz;
                double cz = ex * py - ey * px;
                return cx * nx + cy * ny + cz * nz;
            }

            #endregion

            #region Goals and field ends

            // The defending gate is the goal that the attacking team shoots at: +52.5 when the
            // left team attacks, otherwise -52.5. The attacking gate is the other one.
            private static float getDefendingGateX(CurrentStateOnField state)
            {
                float gateX = Configuration.FIELD_WIDTH;
                state.inverseX(ref gateX);
                return gateX;
            }

            internal static Coords getDefendingGatesCenter(CurrentStateOnField state)
            {
                return new Coords(getDefendingGateX(state), 0);
            }

            internal static float getDistanceToDefendingGate(Coords coords, CurrentStateOnField state)
            {
                return calcDistance(coords, getDefendingGatesCenter(state));
            }

            internal static float getDistanceToDefendingGateCenterToCompare(Coords coords, CurrentStateOnField state)
            {
                return calcDistanceToCompare(coords, getDefendingGatesCenter(state));
            }

            internal static float getDistanceToAttackingGate(Coords coords, CurrentStateOnField state)
            {
                return calcDistance(coords, new Coords(-getDefendingGateX(state), 0));
            }

            /// <summary>
            /// Distance along X to the end line that the attacking team attacks.
            /// </summary>
            internal static float getDistanceToFieldEnd(Coords coords, CurrentStateOnField state)
            {
                return abs(getDefendingGateX(state) - coords.X);
            }

            /// <summary>
            /// The nearest point of the defending goal line within halfWidth of its centre.
            /// </summary>
            internal static Coords getNearestPointInDefendingGates(Coords coords, CurrentStateOnField state,
                float halfWidth = Configuration.POST_Y)
            {
                return new Coords(getDefendingGateX(state), clamp(coords.Y, -halfWidth, halfWidth));
            }

            /// <summary>
            /// Heading in radians from the point to the defending gate centre.
            /// </summary>
            internal static float getAngleToDefendingGate(Coords coords, CurrentStateOnField state)
            {
                return (float)Math.Atan2(-coords.Y, getDefendingGateX(state) - coords.X);
            }

            /// <summary>
            /// Headings to the two posts of the defending gate, larger in X. Both are taken within
            /// π of the heading to the gate centre, so they never jump across ±π: for the gate at
            /// -52.5 they lie near π, for example 3.0 and 3.3.
            /// </summary>
            internal static Coords getDefendingGatesPostAngles(Coords coords, CurrentStateOnField state)
            {
                float gateX = getDefendingGateX(state);
                double center = Math.Atan2(-coords.Y, gateX - coords.X);
                double first = center + wrapAngle(Math.Atan2(Configuration.POST_Y - coords.Y, gateX - coords.X) - center);
                double second = center + wrapAngle(Math.Atan2(-Configuration.POST_Y - coords.Y, gateX - coords.X) - center);
                return new Coords((float)Math.Max(first, second), (float)Math.Min(first, second));
            }

            /// <summary>
            /// The sector (upper in X, lower in Y) that a disc of the given radius round the
            /// blocker hides from the shooter, cut to the post angles and in the same convention
            /// as getDefendingGatesPostAngles. A blocker touching the shooter hides the whole
            /// mouth; (0, 0) means it hides nothing of it.
            /// </summary>
            internal static Coords getBlockingAngles(float postAngleX, float postAngleY, Coords shooter, Coords blocker, float radius)
            {
                float distance = calcDistance(shooter, blocker);
                double upper = postAngleX;
                double lower = postAngleY;
                if (distance > radius)
                {
                    double middle = (postAngleX + postAngleY) / 2.0;
                    double direction = Math.Atan2(blocker.Y - shooter.Y, blocker.X - shooter.X);
                    direction = middle + wrapAngle(direction - middle);
                    double halfWidth = Math.Asin(radius / distance);
                    upper = Math.Min(direction + halfWidth, postAngleX);
                    lower = Math.Max(direction - halfWidth, postAngleY);
                }
                if (upper <= lower)
                {
                    return new Coords(0, 0);
                }
                return new Coords((float)upper, (float)lower);
            }

            /// <summary>
            /// For drawing: where the rays from the shooter at the two scatter angles meet the
            /// defending goal line.
            /// </summary>
            internal static Line getShotLineOnGoal(Coords shooter, Coords scatter, CurrentStateOnField state)
            {
                float gateX = getDefendingGateX(state);
                float dx = gateX - shooter.X;
                float y1 = shooter.Y + dx * (float)Math.Tan(scatter.X);
                float y2 = shooter.Y + dx * (float)Math.Tan(scatter.Y);
                return new Line(gateX, y1, gateX, y2);
            }

            private static double wrapAngle(double angle)
            {
                return angle - 2 * Math.PI * Math.Round(angle / (2 * Math.PI));
            }

            #endregion

            #region Intercepts and nearest players

            /// <summary>
            /// Frames until the interceptor, running straight at its speed, can meet a target that
            /// moves from targetStart along the ray through targetDirection at targetSpeed per
            /// frame. The ray is not cut at targetDirection. float.MaxValue when it never can.
            /// </summary>
            internal static float getInterceptTime(Coords targetStart, Coords targetDirection, float targetSpeed,
                Coords interceptor, float interceptorSpeed)
            {
                double wx = targetStart.X - interceptor.X;
                double wy = targetStart.Y - interceptor.Y;
                double c = wx * wx + wy * wy;
                if (c == 0)
                {
                    return 0;
                }
                double vx = 0;
                double vy = 0;
                float directionLength = calcDistance(targetStart, targetDirection);
                if (directionLength > 0)
                {
                    vx = (targetDirection.X - targetStart.X) / (double)directionLength * targetSpeed;
                    vy = (targetDirection.Y - targetStart.Y) / (double)directionLength * targetSpeed;
                }
                // |w + v·t| = u·t gives (v·v - u²)·t² + 2(w·v)·t + w·w = 0.
                double u = interceptorSpeed;
                double a = vx * vx + vy * vy - u * u;
                double halfB = wx * vx + wy * vy;
                double time = double.MaxValue;
                if (Math.Abs(a) <= 0.000000001 * (vx * vx + vy * vy + u * u))
                {
                    if (halfB < 0)
                    {
                        time = -c / (2 * halfB);
                    }
                }
                else
                {
                    double discriminant = halfB * halfB - a * c;
                    if (discriminant >= 0)
                    {
                        double q = -(halfB + (halfB < 0 ? -1 : 1) * Math.Sqrt(discriminant));
                        if (q != 0)
                        {
                            double t1 = q / a;
                            double t2 = c / q;
                            if (t1 > 0)
                            {
                                time = t1;
                            }
                            if (t2 > 0 && t2 < time)
                            {
                                time = t2;
                            }
                        }
                    }
                }
                if (time >= float.MaxValue)
                {
                    return float.MaxValue;
                }
                return (float)time;
            }

            /// <summary>
            /// The point on the target's path where the unit first meets it; the target moves by
            /// targetNext - target every frame. When it cannot be caught, targetNext.
            /// </summary>
            internal static Coords getWaypointToInterceptTarget(Coords unit, float unitSpeed, Coords target, Coords targetNext)
            {
                float targetSpeed = calcDistance(target, targetNext);
                float time = getInterceptTime(target, targetNext, targetSpeed, unit, unitSpeed);
                if (time == float.MaxValue)
                {
                    return targetNext;
                }
                return new Coords(target.X + (targetNext.X - target.X) * time, target.Y + (targetNext.Y - target.Y) * time);
            }

            /// <summary>
            /// Where two units running at each other meet: the first covers the share v1/(v1+v2)
            /// of the distance.
            /// </summary>
            internal static Coords getMeetingPoint(Coords first, float firstSpeed, Coords second, float secondSpeed)
            {
                float share = firstSpeed + secondSpeed == 0 ? 0.5f : firstSpeed / (firstSpeed + secondSpeed);
                return new Coords(first.X + (second.X - first.X) * share, first.Y + (second.Y - first.Y) * share);
            }

            /// <summary>
            /// The nearest footballer, leaving out exceptUnit and, when asked, scripted ones; null
            /// when none is left.
            /// </summary>
            internal static FootballerOnField getNearestFootballerTo(List<FootballerOnField> footballers, Coords coords,
                bool excludeScripted, Unit exceptUnit = null)
            {
                FootballerOnField nearest = null;
                float nearestDistance = float.MaxValue;
                foreach (FootballerOnField footballer in footballers)
                {
                    if (footballer == exceptUnit || (excludeScripted && footballer.isScripted))
                    {
                        continue;
                    }
                    float distance = calcDistanceToCompare(coords, footballer.coords);
                    if (nearest == null || distance < nearestDistance)
                    {
                        nearest = footballer;
                        nearestDistance = distance;
                    }
                }
                return nearest;
            }

            /// <summary>
            /// Up to count footballers, nearest first; ties keep the list order.
            /// </summary>
            internal static List<FootballerOnField> getNearestFootballersTo(List<FootballerOnField> footballers, Coords coords, int count)
            {
                return footballers.OrderBy(f => calcDistanceToCompare(coords, f.coords)).Take(count).ToList();
            }

            #endregion
        }
    }
}
