/*
 * Defines the shapes the match generator reasons with. Flat field figures (circle, rectangle,
 * segment) share the Figure base for random sampling, nearest point, containment, push-out and
 * moving. The Dynamic variants rebuild their position from a given centre plus a fixed shift
 * whenever updateDynamicFigure or moveByCoords is called. Upright rectangles and 3D segments
 * mainly supply random 3D points and report no 2D containment. Object3d splits a quad into two
 * triangles for segment or capsule collision tests, and StadiumGeometry groups such quads with
 * gate segments. All shapes keep their coordinates in mutable public fields, which callers change
 * directly.
 */
using Voronoi2;
using System;
using System.Collections.Generic;

namespace Library11x11
{

	public partial class Generator
	{
		partial class StadiumGeometry
		{
			/// <summary>
			/// The list capacities only presize the lists; nothing here limits how many parts are
			/// added.
			/// </summary>
			public List<Object3d> leftPart =
				new List<Object3d>(6);
			public List<Object3d> rightPart =
				new List<Object3d>(6);
			public List<Object3d> upperPart =
				new List<Object3d>(2);
			/// <summary>
			/// Gate outlines are kept as flat Line figures, not as collision quads.
			/// </summary>
			public List<Line> leftGateSegments =
				new List<Line>(3);
			public List<Line> rightGateSegments =
				new List<Line>(3);
		}
		/// <summary>
		/// A flat quad stored as two triangles for collision tests, tagged with the collision type
		/// that chooses the test.
		/// </summary>
		class Object3d
		{
			public List<Triangle3d> triangles =
				new List<Triangle3d>(2);
			public CollisionType type;
			public Object3d(CollisionType type_, List<Coords3d> points)
			{
				// Exactly four points are required; any other count throws, including more than
				// four.
				if (points.Count != 4)
				{
					throw new Exception("Not enough points to create triangles!");
				}
				// Both triangles share the diagonal from points[0] to points[2], so the points
				// must run in order round the quad for the two halves to cover it.
				Triangle3d triangle1 = new Triangle3d(
					points[0], points[1], points[2]);
				Triangle3d triangle2 = new Triangle3d(
					points[0], points[2], points[3]);
				triangles.Add(triangle1);
				triangles.Add(triangle2);
				type = type_;
			}

			/// <summary>
			/// Gate mesh quads use Geometry's capsule test, while every other type uses the plain
			/// segment test; either helper writes the hit into collisionPoint through the ref.
			/// </summary>
			internal bool getCollision(Coords3d startCoords,
				Coords3d endCoords, ref Coords3d collisionPoint)
			{
				switch(type)
				{
					case CollisionType.GATES_MESH_TOP:
					case CollisionType.GATES_MESH_BACK:
					case CollisionType.GATES_MESH_SIDE:
						{
							return Geometry.getCapsuleTrianglesCollision(
								triangles, startCoords, endCoords, ref collisionPoint);
						}
					default:
						{
							return Geometry.getSegmentTrianglesCollision(
								triangles, startCoords, endCoords, ref collisionPoint);
						}
				}
			}
		}

		class Triangle3d
		{
			public Coords3d point1;
			public Coords3d point2;
			public Coords3d point3;
			public Triangle3d(Coords3d point1_, Coords3d point2_, Coords3d point3_)
			{
				point1 = point1_;
				point2 = point2_;
				point3 = point3_;
			}
		}
		/// <summary>
		/// Common contract for the shapes: most methods work on flat x,y coordinates, and
		/// getRandomCoords and getCenter return 3D points.
		/// </summary>
		abstract class Figure
		{
			public abstract Coords3d getRandomCoords(Random random);
			public abstract Coords getNearestPoint(Coords coords);
			public abstract bool isCoordsIn(Coords coords);
			public abstract Coords pushOut(Coords unitCoords,
				Coords directionCoords);
			public abstract Coords3d getCenter();
			/// <summary>
			/// Returns true at the first footballer whose flat coords are inside the figure and
			/// false for an empty list; VerticalRectangle overrides this to always return false.
			/// </summary>
			internal virtual bool isSomeoneFromListIn(List<FootballerOnField> footballers)
			{
				foreach (FootballerOnField footballer in footballers)
				{
					if (isCoordsIn(footballer.coords))
					{
						return true;
					}
				}
				return false;
			}
			internal abstract void moveByCoords(Coords coords);
		}
		class Circle : Figure
		{
			public float x;
			public float y;
			public float r;
			public Circle(float x_, float y_, float r_)
			{
				x = x_;
				y = y_;
				r = r_;
			}
			public Circle()
			{
				x = 0;
				y = 0;
				r = 0;
			}
			public override Coords3d getRandomCoords(Random random)
			{
				Coords randomCoords = Geometry.getRandomCoordsInCircle(random, x, y, r);
				return new Coords3d(randomCoords);
			}
			/// <summary>
			/// A point strictly inside is returned unchanged; any other point is projected onto the
			/// rim along the ray from the centre. With centre (0,0), r=2 and point (3,4), the angle
			/// is atan2(4,3), giving (1.2,1.6).
			/// </summary>
			public override Coords getNearestPoint(Coords coords)
			{
				float distanceToCenter = Geometry.calcDistance(coords,
					new Coords(x, y));
				if (distanceToCenter < r)
				{
					return coords;
				}
				float disY = coords.Y - y;
				float disX = coords.X - x;
				float angle = (float)Math.Atan2(disY, disX);
				float nx = x + r * (float)Math.Cos(angle);
				float ny = y + r * (float)Math.Sin(angle);
				return new Coords(nx, ny);
			}
			public override bool isCoordsIn(Coords coords)
			{
				// The comparison is strict, so a point lying on the rim counts as outside.
				return r * r > Geometry.calcDistanceToCompare(
					new Coords(coords.X, coords.Y), new Coords(x, y));
			}
			public override Coords pushOut(Coords unitCoords, Coords directionCoords)
			{
				Coords circleCenter = new Coords(x, y);
				List<Coords> intersections = Geometry.getCircleAndSegmentIntersection(
					unitCoords, directionCoords, circleCenter, r);

				// The first intersection of the move segment with the circle is preferred; without
				// one, the point falls back to where the line from the centre through the unit
				// meets the rim.
				if (intersections.Count > 0)
				{
					return intersections[0];
				}
				return Geometry.getCircleAndLineFromCenterIntersection(
					circleCenter, unitCoords, r);
			}
			public override Coords3d getCenter()
			{
				return new Coords3d(x, y, 0);
			}
			internal override void moveByCoords(Coords coords)
			{
				x += coords.X;
				y += coords.Y;
			}
		}

		/// <summary>
		/// Circle whose centre is set absolutely to a given centre plus a fixed shift, not moved by
		/// an offset.
		/// </summary>
		class DynamicCircle : Circle, IUpdatableFigure
		{
			public float shiftX;
			public float shiftY;

			public DynamicCircle(float r_, float shiftX_, float shiftY_)
			{
				x = 0;
				y = 0;
				r = r_;

				shiftX = shiftX_;
				shiftY = shiftY_;
			}

			public DynamicCircle()
			{
				x = 0;
				y = 0;
				r = 0;

				shiftX = 0;
				shiftY = 0;
			}

			/// <summary>
			/// With shift (2,-1) and centre (10,5), the circle is placed at (12,4); the radius is
			/// never changed.
			/// </summary>
			public void updateDynamicFigure(Coords center)
			{
				x = center.X + shiftX;
				y = center.Y + shiftY;
			}
			/// <summary>
			/// Unlike Circle, the argument is treated as the new reference centre, not as a
			/// displacement.
			/// </summary>
			internal override void moveByCoords(Coords coords)
			{
				updateDynamicFigure(coords);
			}
		}

		class Rectangle : Figure
		{
			public float x1;
			public float y1;
			public float x2;
			public float y2;
			public Rectangle(float x1_, float y1_, float x2_, float y2_)
			{
				x1 = x1_;
				y1 = y1_;
				x2 = x2_;
				y2 = y2_;
			}
			public Rectangle()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;
			}
			public override Coords3d getRandomCoords(Random random)
			{
				// The corners may come in either order, since x1 plus a fraction of (x2 - x1)
				// spans the same range.
				float x = x1 + random.NextFloat() * (x2 - x1);
				float y = y1 + random.NextFloat() * (y2 - y1);
				return new Coords3d(x,y,0);
			}
			public override Coords getNearestPoint(Coords coords)
			{
				// Sorted local copies are used so the clamping below can assume x1 <= x2 and y1 <=
				// y2 without changing the stored corners.
				float x1 = this.x1;
				float y1 = this.y1;
				float x2 = this.x2;
				float y2 = this.y2;
				if (x1 > x2)
				{
					float temp = x1;
					x1 = x2;
					x2 = temp;
				}
				if (y1 > y2)
				{
					float temp = y1;
					y1 = y2;
					y2 = temp;
				}
				Coords nearestPoint = new Coords(coords);
				// The point is clamped to the box on each axis. For the box (0,0)-(10,5), the
				// point (12,-3) gives (10,0), and an inside point keeps its coordinates.
				if (coords.X < x1)
				{
					if (coords.Y > y2)
					{
						nearestPoint = new Coords(x1, y2);
					}
					else if (coords.Y < y1)
					{
						nearestPoint = new Coords(x1, y1);
					}
					else nearestPoint = new Coords(x1, coords.Y);
				}
				else if (x2 < coords.X)
				{
					if (coords.Y > y2)
					{
						nearestPoint = new Coords(x2, y2);
					}
					else if (coords.Y < y1)
					{
						nearestPoint = new Coords(x2, y1);
					}
					else nearestPoint = new Coords(x2, coords.Y);
				}
				else
				{
					if (coords.Y > y2)
					{

						nearestPoint = new Coords(coords.X, y2);
					}
					else if (coords.Y < y1)
					{
						nearestPoint = new Coords(coords.X, y1);
					}
				}
				return nearestPoint;
			}
			public override bool isCoordsIn(Coords coords)
			{
				float x1 = this.x1;
				float y1 = this.y1;
				float x2 = this.x2;
				float y2 = this.y2;
				bool insideX = false;
				// Corner order is handled per axis. The inequalities are strict, so edge points
				// and any box with zero width or height contain nothing.
				if (x2 > x1) 
				{
					insideX = coords.X > x1 && coords.X < x2;
				} 
				else 
				{
					insideX = coords.X > x2 && coords.X < x1;
				}
				bool insideY = false;
				if (y2 > y1)
				{
					insideY = coords.Y > y1 && coords.Y < y2;
				}
				else
				{
					insideY = coords.Y > y2 && coords.Y < y1;
				}
				return insideX && insideY;
			}
			public override Coords pushOut(Coords unitCoords,
				Coords directionCoords)
			{
				// A point outside the box is left as it is.
				if (!isCoordsIn(unitCoords))
				{
					return unitCoords;
				}
				// The move segment from unitCoords to directionCoords is tested against the edges
				// y=y1, x=x2, y=y2 and x=x1 in that order, and the first hit is returned.
				Coords? intersection = new Coords();
				bool res = Geometry.segmentsIntersection(unitCoords,
					directionCoords, new Coords(x1, y1), new Coords(x2, y1),
					ref intersection);
				if (res)
				{
					return intersection.Value;
				}
				res = Geometry.segmentsIntersection(unitCoords,
					directionCoords, new Coords(x2, y1), new Coords(x2, y2),
					ref intersection);
				if (res)
				{
					return intersection.Value;
				}
				res = Geometry.segmentsIntersection(unitCoords,
					directionCoords, new Coords(x2, y2), new Coords(x1, y2),
					ref intersection);
				if (res)
				{
					return intersection.Value;
				}
				res = Geometry.segmentsIntersection(unitCoords,
					directionCoords, new Coords(x1, y2), new Coords(x1, y1),
					ref intersection);
				if (res)
				{
					return intersection.Value;
				}
				// If no edge is crossed, for example when directionCoords is also inside, the unit
				// stays where it is.
				return unitCoords;
			}
			public override Coords3d getCenter()
			{
				return new Coords3d((x1 + x2) / 2, (y1 + y2) / 2, 0);
			}
			internal override void moveByCoords(Coords coords)
			{
				x1 += coords.X;
				y1 += coords.Y;
				x2 += coords.X;
				y2 += coords.Y;
			}
		}
		/// <summary>
		/// Box of half-sizes sizeX and sizeY centred on a given centre plus shift; until the first
		/// update it sits round the origin.
		/// </summary>
		class DynamicRectangle : Rectangle, IUpdatableFigure
		{
			public float sizeX;
			public float sizeY;
			public float shiftX;
			public float shiftY;

			public DynamicRectangle(float sizeX_, float sizeY_, float shiftX_, float shiftY_)
			{
				x1 = -sizeX_;
				y1 = -sizeY_;
				x2 = sizeX_;
				y2 = sizeY_;

				sizeX = sizeX_;
				sizeY = sizeY_;
				shiftX = shiftX_;
				shiftY = shiftY_;
			}

			public DynamicRectangle()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;

				sizeX = 0;
				sizeY = 0;
				shiftX = 0;
				shiftY = 0;
			}

			/// <summary>
			/// Each corner is clamped to the field limits on its own, so near a touchline the box
			/// shrinks rather than slides. For example, sizeX=5 and centre x=50 give 45..55 before
			/// x2 is clamped.
			/// </summary>
			public virtual void updateDynamicFigure(Coords center)
			{
				x1 = center.X - sizeX + shiftX;
				y1 = center.Y - sizeY + shiftY;
				x2 = center.X + sizeX + shiftX;
				y2 = center.Y + sizeY + shiftY;
				Geometry.putCoordXToFieldLimits(ref x1);
				Geometry.putCoordXToFieldLimits(ref x2);
				Geometry.putCoordYToFieldLimits(ref y1);
				Geometry.putCoordYToFieldLimits(ref y2);
			}
			internal override void moveByCoords(Coords coords)
			{
				updateDynamicFigure(coords);
			}
		}
		class Line : Figure
		{
			public float x1;
			public float y1;
			public float x2;
			public float y2;
			public Line(float x1_, float y1_, float x2_, float y2_)
			{
				x1 = x1_;
				y1 = y1_;
				x2 = x2_;
				y2 = y2_;
			}
			public Line()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;
			}

			/// <summary>
			/// Works in a mirrored frame built from absolute ball coordinates, so the goal is
			/// always taken at +FieldHalfWidth. The wall length is one footballer width times the
			/// largest wall size.
			/// </summary>
			internal void createWallLine(Coords ballCoords)
			{
				float wallLength =
					Configuration.getFootballerWidth() *
					Configuration.getMaxFootballersInWall();

				float ballAbsX = Geometry.abs(ballCoords.X);
				float ballAbsY = Geometry.abs(ballCoords.Y);

				float goalPosX = Configuration.getFieldHalfWidth();
				
				Coords goalCoords = new Coords(goalPosX, 0);
				// This is the point at central-ring-radius distance from the ball on the line
				// toward the goal centre; the wall is built through it.
				Coords? circlePoint = Geometry.getCircleAndLineFromCenterIntersection(
					new Coords(ballAbsX, ballAbsY),
					goalCoords,
					Generator.getCentralRingRadius());
				
				// A zero Y on the circle point means the ball is level with the goal centre, so
				// the wall is a plain vertical segment of length wallLength centred on the axis.
				if (circlePoint.Value.Y == 0)
				{
					x1 = ballAbsX + Generator.getCentralRingRadius();
					y1 = wallLength/2;
					x2 = ballAbsX + Generator.getCentralRingRadius();
					y2 = -wallLength/2;
				}
				else
				{
					// Two points on the perpendicular to the ball-to-circle-point direction define
					// the wall's line.
					Coords? perp1 = Geometry.getLeftPerpendicularPoint(
						ballAbsX, ballAbsY, circlePoint.Value.X, circlePoint.Value.Y);
					Coords? perp2 = Geometry.getRightPerpendicularPoint(
						ballAbsX, ballAbsY, circlePoint.Value.X, circlePoint.Value.Y);

					// The wall's line is cut by the lines from the ball to each post, at +POST_Y
					// (p1) and -POST_Y (p2).
					goalCoords = new Coords(goalPosX, Configuration.POST_Y);
					Coords? p1 = Geometry.getIntersectionBetweenLines(
						perp1.Value, perp2.Value, new Coords(ballAbsX, ballAbsY),
						goalCoords);

					goalCoords = new Coords(goalPosX, -Configuration.POST_Y);
					Coords? p2 = Geometry.getIntersectionBetweenLines(
						perp1.Value, perp2.Value, new Coords(ballAbsX, ballAbsY),
						goalCoords);

					float disX = p2.Value.X - p1.Value.X;
					float disY = p2.Value.Y - p1.Value.Y;
					float dis = (float)Math.Sqrt(disX * disX + disY * disY);

					// When the span between the posts is longer than the wall, the end farther
					// from its post is pulled in. It moves to where the radius-3 circle round the
					// other end meets the line between them. With equal distances, neither end is
					// moved.
					if (dis> wallLength)
					{
						disX = goalPosX - p1.Value.X;
						disY = Configuration.POST_Y - p1.Value.Y;
						float dis1 = (float)Math.Sqrt(disX * disX + disY * disY);
						disX = goalPosX - p2.Value.X;
						disY = -Configuration.POST_Y - p2.Value.Y;
						float dis2 = (float)Math.Sqrt(disX * disX + disY * disY);

						if (dis1 < dis2)
						{
							p2 = Geometry.getCircleAndLineFromCenterIntersection(
								p1.Value, p2.Value, 3);
						}
						else if (dis1 > dis2)
						{
							p1 = Geometry.getCircleAndLineFromCenterIntersection(
								p2.Value, p1.Value, 3);
						}
					}

					// The stored segment stays in the mirrored frame built above.
					x1 = p1.Value.X;
					y1 = p1.Value.Y;
					x2 = p2.Value.X;
					y2 = p2.Value.Y;
				}
			}

			public override Coords3d getRandomCoords(Random random)
			{
				return Geometry.getRandomCoordsInLine(random, x1,y1,x2,y2);
			}

			public override Coords getNearestPoint(Coords coords) 
			{
				return Geometry.getPointOnSegmentNearestToThis(new Coords(x1,y1),
					new Coords(x2,y2),coords);
			}
			/// <summary>
			/// This is a bounding-box test with inclusive ends, not a test that the point lies on
			/// the segment. For example, (1,0) counts as inside for the segment (0,0)-(2,2).
			/// </summary>
			public override bool isCoordsIn(Coords coords)
			{
				bool xpart = (x1 <= coords.X && coords.X <= x2)
					|| (x1 >= coords.X && coords.X >= x2);
				bool ypart = (y1 <= coords.Y && coords.Y <= y2)
					|| (y1 >= coords.Y && coords.Y >= y2);
				return xpart && ypart;
			}
			/// <summary>
			/// A segment never displaces a unit.
			/// </summary>
			public override Coords pushOut(Coords unitCoords,
				Coords directionCoords)
			{
				return unitCoords;
			}
			public override Coords3d getCenter()
			{
				return new Coords3d((x1 + x2)/2,(y1 + y2)/2,0);
			}
			internal override void moveByCoords(Coords coords)
			{
				x1 += coords.X;
				y1 += coords.Y;
				x2 += coords.X;
				y2 += coords.Y;
			}
		}
		/// <summary>
		/// Segment from center+shift-size to center+shift+size, with each end clamped to the field
		/// limits the same way as DynamicRectangle.
		/// </summary>
		class DynamicLine : Line, IUpdatableFigure
		{
			public float sizeX;
			public float sizeY;
			public float shiftX;
			public float shiftY;

			public DynamicLine(float sizeX_, float sizeY_, float shiftX_, float shiftY_)
			{
				x1 = -sizeX_;
				y1 = -sizeY_;
				x2 = sizeX_;
				y2 = sizeY_;

				sizeX = sizeX_;
				sizeY = sizeY_;
				shiftX = shiftX_;
				shiftY = shiftY_;
			}

			public DynamicLine()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;

				sizeX = 0;
				sizeY = 0;
				shiftX = 0;
				shiftY = 0;
			}

			public virtual void updateDynamicFigure(Coords center)
			{
				x1 = center.X - sizeX + shiftX;
				y1 = center.Y - sizeY + shiftY;
				x2 = center.X + sizeX + shiftX;
				y2 = center.Y + sizeY + shiftY;
				Geometry.putCoordXToFieldLimits(ref x1);
				Geometry.putCoordXToFieldLimits(ref x2);
				Geometry.putCoordYToFieldLimits(ref y1);
				Geometry.putCoordYToFieldLimits(ref y2);
			}
			internal override void moveByCoords(Coords coords)
			{
				updateDynamicFigure(coords);
			}
		}
		/// <summary>
		/// Upright wall standing on the base segment (x1,y1)-(x2,y2) and spanning heights z1 to z2;
		/// it takes no part in flat containment or pushing.
		/// </summary>
		class VerticalRectangle : Figure
		{
			public float x1;
			public float y1;
			public float x2;
			public float y2;
			public float z1;
			public float z2;
			public VerticalRectangle(
				float x1_, float y1_, float x2_, float y2_, float z1_, float z2_)
			{
				x1 = x1_;
				y1 = y1_;
				x2 = x2_;
				y2 = y2_;
				z1 = z1_;
				z2 = z2_;
			}
			public VerticalRectangle()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;
				z1 = 0;
				z2 = 0;
			}
			public override Coords3d getRandomCoords(Random random)
			{
				// When the base is nearly parallel to the y axis, x is fixed and y is drawn on its
				// own. This avoids dividing by a near-zero x2 - x1 below.
				if (Geometry.abs(x2 - x1) < Configuration.EPS)
				{
					float x = x1;
					float y = y1 + random.NextFloat() * (y2 - y1);
					float z = z1 + random.NextFloat() * (z2 - z1);
					return new Coords3d(x, y, z);
				}
				else
				{
					// y is interpolated from the random x so the point lies on the base segment,
					// and the height is drawn independently.
					float x = x1 + random.NextFloat() * (x2 - x1);
					float cf = (x - x1) / (x2 - x1);
					float y = y1 + cf * (y2 - y1);
					float z = z1 + random.NextFloat() * (z2 - z1);
					return new Coords3d(x, y, z);
				}
			}
			public override Coords getNearestPoint(Coords coords)
			{
				return new Coords();
			}
			public override bool isCoordsIn(Coords coords)
			{
				return false;
			}
			public override Coords pushOut(Coords unitCoords,
				Coords directionCoords)
			{
				return unitCoords;
			}
			public override Coords3d getCenter()
			{
				return new Coords3d((x1 + x2) / 2, (y1 + y2) / 2, (z1 + z2) / 2);
			}

			internal override bool isSomeoneFromListIn(List<FootballerOnField> team)
			{
				return false;
			}
			/// <summary>
			/// Only the base is translated; heights z1 and z2 stay put.
			/// </summary>
			internal override void moveByCoords(Coords coords)
			{
				x1 += coords.X;
				y1 += coords.Y;
				x2 += coords.X;
				y2 += coords.Y;
			}
		}
		/// <summary>
		/// Segment in 3D; like VerticalRectangle, it answers flat queries with fixed defaults.
		/// </summary>
		class Line3d : Figure
		{
			public float x1;
			public float y1;
			public float z1;
			public float x2;
			public float y2;
			public float z2;
			public Line3d(float x1_, float y1_, float z1_,
				float x2_, float y2_, float z2_)
			{
				x1 = x1_;
				y1 = y1_;
				x2 = x2_;
				y2 = y2_;
				z1 = z1_;
				z2 = z2_;
			}
			public Line3d()
			{
				x1 = 0;
				y1 = 0;
				x2 = 0;
				y2 = 0;
				z1 = 0;
				z2 = 0;
			}
			public override Coords3d getRandomCoords(Random random)
			{
				if (Geometry.abs(x2 - x1) < Configuration.EPS)
				{
					float x = x1;
					float y = y1 + random.NextFloat() * (y2 - y1);
					float z = z1 + random.NextFloat() * (z2 - z1);
					return new Coords3d(x, y, z);
				}
				else
				{
					// x, y and z all use the same fraction cf, so the sample lies on the segment.
					// In the near-vertical branch above, y and z are drawn independently.
					float x = x1 + random.NextFloat() * (x2 - x1);
					float cf = (x - x1) / (x2 - x1);
					float y = y1 + cf * (y2 - y1);
					float z = z1 + cf * (z2 - z1);
					return new Coords3d(x, y, z);
				}
			}
			public override Coords getNearestPoint(Coords coords)
			{
				return new Coords();
			}
			public override bool isCoordsIn(Coords coords)
			{
				return false;
			}
			public override Coords pushOut(Coords unitCoords,
				Coords directionCoords)
			{
				return unitCoords;
			}
			public override Coords3d getCenter()
			{
				return new Coords3d((x1 + x2) / 2, (y1 + y2) / 2, (z1 + z2) / 2);
			}
			/// <summary>
			/// Only x and y move; z1 and z2 keep their values.
			/// </summary>
			internal override void moveByCoords(Coords coords)
			{
				x1 += coords.X;
				y1 += coords.Y;
				x2 += coords.X;
				y2 += coords.Y;
			}
		}

		/// <summary>
		/// A figure that is placed anew round a given centre, as the dynamic figures are.
		/// </summary>
		interface IUpdatableFigure
		{
			void updateDynamicFigure(Coords center);
		}
	}
}
