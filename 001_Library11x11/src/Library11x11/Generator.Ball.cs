/*
 * Moves the match ball. It launches the ball along precomputed frame-by-frame waypoint paths:
 * straight air flight, curved flight, ground roll or a bouncing pass. It also detects the frame on
 * which the ball leaves the field, decides between goal, corner and goal kick, and turns
 * collisions with stadium parts into reflected paths. Every launch method clears _trajectory,
 * fills it with BallWaypoints, sets _isScripted, advances _trajectoryIterator to the first
 * waypoint and sets speed to the step from _physicCoords to it; unscript clears the flag and the
 * list so free physics takes over again. Out-of-field handling writes the crossing point and then
 * the restart position into storedCoords, which teleportToOut later moves the ball to, and a
 * tribune hit sets _teleportOnNextFrame instead of continuing the path.
 */
using System;
using System.Collections.Generic;

namespace Library11x11 {

    public partial class Generator {

        private partial class Ball {
            /// <summary>
            /// Ball radius; calcCollisionWithStadiumPart treats a first waypoint lower than this as
            /// a ball on the ground and recomputes spin. It is a public static field, so a change
            /// applies to every Ball.
            /// </summary>
            public static float radius = 0.4f;

            /// <summary>
            /// Tests whether the segment from oldCoords to coords crosses the vertical plane over
            /// the line between the two given corners. On a crossing it stores the result in
            /// storedCoords, starts a goal or an out trigger and returns true; with no crossing it
            /// changes no ball state and returns false, so checkGoalOrOut goes on to the next line.
            /// </summary>
            private bool checkFrontLineCrossing(Coords firstCorner, Coords secondCorner) {
                var coordsOfIntercept = new Coords3d();
                var bottomLeftCorner = new Coords3d(firstCorner.X, firstCorner.Y, 0);
                var topRightCorner = new Coords3d(secondCorner.X, secondCorner.Y, 0);
                var topLeftCorner = new Coords3d(firstCorner.X, firstCorner.Y, 1);
                // The third point lies one unit straight above the first corner, so the three
                // points span a vertical plane; the intercept comes back through ref in
                // coordsOfIntercept.
                var hasIntercept = Geometry.getIntersectionSegmentAndPlane(oldCoords, coords, bottomLeftCorner, topRightCorner, topLeftCorner, ref coordsOfIntercept);
                if (hasIntercept) {
                    // The crossing point is stored first so the post and bar test below uses where
                    // the ball actually crossed; on an out it is overwritten by the restart
                    // position.
                    storedCoords = coordsOfIntercept;
                    // A goal needs Y strictly between -POST_Y and POST_Y and Z strictly below
                    // BAR_Z; a crossing exactly at a post or at bar height falls to the out
                    // branch.
                    if (-Configuration.POST_Y < storedCoords.Y && storedCoords.Y < Configuration.POST_Y && storedCoords.Z < Configuration.BAR_Z) {
                        startGoal();
                    } else {
                        var isLeftTeamLastTouch = _generator.CurrentState.TeamLeft == _generator.CurrentState.teamLastTouch;
                        var isLeftSideCrossing = storedCoords.X < 0;
                        // Records whether the ball crossed at positive Y; it is set for goal kicks
                        // as well as corners.
                        _generator.CurrentState.cornerSideUp = storedCoords.Y > 0;
                        // Example: the left team touched last and the ball crossed at X < 0, so
                        // true == true gives a corner; the right team touching last on that same
                        // line gives false == true, a goal kick.
                        if (isLeftTeamLastTouch == isLeftSideCrossing) {
                            startOutTrigger(Configuration.CommonTriggers.cornerTrigger);
                            // The restart spot is a random point of the configured corner area,
                            // then adjusted in place by CurrentState.inverseCoords; the goal kick
                            // branch does the same with its own area.
                            storedCoords = Configuration.TeleportCornerArea.getRandomCoords(_generator.Random);
                            _generator.CurrentState.inverseCoords(ref storedCoords);
                        } else {
                            startOutTrigger(Configuration.CommonTriggers.goalKickTrigger);
                            storedCoords = Configuration.TeleportGoalkickArea.getRandomCoords(_generator.Random);
                            _generator.CurrentState.inverseCoords(ref storedCoords);
                        }
                        // The restart position always lies on the ground, whatever Z the area or
                        // the inversion produced.
                        storedCoords.Z = 0;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Runs only while the match is running. The four lines are tried in a fixed order: the
            /// touchline at +FIELD_HEIGHT, the one at -FIELD_HEIGHT, the goal line at -FIELD_WIDTH
            /// and the one at +FIELD_WIDTH. The first line that reports a crossing ends the search.
            /// </summary>
            private void checkGoalOrOut() {
                if (_generator.CurrentState.matchIsRunning) {
                    bool isBallWasOnTheField = !Geometry.isCoordsOutOfField(oldCoords);
                    bool isBallMoveOutsideField = Geometry.isCoordsOutOfField(coords);
                    //проверяем что мяч только что пересек линию поля
                    if (isBallWasOnTheField && isBallMoveOutsideField) {
                        // Each line is passed as its two end points; the touchlines run along Y =
                        // ±FIELD_HEIGHT from X = -FIELD_WIDTH to +FIELD_WIDTH.
                        var bottomLeftCorner = new Coords(-Configuration.FIELD_WIDTH, Configuration.FIELD_HEIGHT);
                        var topRightCorner = new Coords(Configuration.FIELD_WIDTH, Configuration.FIELD_HEIGHT);

                        if (checkOut(bottomLeftCorner, topRightCorner)) {
                            return;
                        }
                        bottomLeftCorner = new Coords(-Configuration.FIELD_WIDTH, -Configuration.FIELD_HEIGHT);
                        topRightCorner = new Coords(Configuration.FIELD_WIDTH, -Configuration.FIELD_HEIGHT);
                        if (checkOut(bottomLeftCorner, topRightCorner)) {
                            return;
                        }
                        // For the goal lines the two points are the ends of X = ±FIELD_WIDTH,
                        // running from Y = +FIELD_HEIGHT to -FIELD_HEIGHT, whatever the variable
                        // names say.
                        bottomLeftCorner = new Coords(-Configuration.FIELD_WIDTH, Configuration.FIELD_HEIGHT);
                        topRightCorner = new Coords(-Configuration.FIELD_WIDTH, -Configuration.FIELD_HEIGHT);
                        if (checkFrontLineCrossing(bottomLeftCorner, topRightCorner)) {
                            return;
                        }
                        bottomLeftCorner = new Coords(Configuration.FIELD_WIDTH, Configuration.FIELD_HEIGHT);
                        topRightCorner = new Coords(Configuration.FIELD_WIDTH, -Configuration.FIELD_HEIGHT);
                        if (checkFrontLineCrossing(bottomLeftCorner, topRightCorner)) {
                            return;
                        }
                    }
                }
            }

            /// <summary>
            /// Chooses one stadium part from where newCoords lies. X is tested before Y, so a point
            /// beyond both an end line and a touchline is handled by the left or right part. The
            /// negative-Y side goes to checkCollisionWithLowerPart instead of a geometry list, and
            /// a point inside the field needs no handling here.
            /// </summary>
            private void checkCollisionsWithStadiumGeometry(Coords3d newCoords, Coords3d newSpeed) {
                if (newCoords.X < -Configuration.FIELD_WIDTH) {
                    calcCollisionWithStadiumPart(Configuration.StadiumGeometry.leftPart, newCoords, newSpeed);
                } else if (newCoords.X > Configuration.FIELD_WIDTH) {
                    calcCollisionWithStadiumPart(Configuration.StadiumGeometry.rightPart, newCoords, newSpeed);
                } else if (newCoords.Y > Configuration.FIELD_HEIGHT) {
                    calcCollisionWithStadiumPart(Configuration.StadiumGeometry.upperPart, newCoords, newSpeed);
                } else if (newCoords.Y < -Configuration.FIELD_HEIGHT) {
                    checkCollisionWithLowerPart(newCoords, newSpeed);
                }

            }

            /// <summary>
            /// Replaces free physics for this frame with a collision path. The recursion fills
            /// _trajectory from _physicCoords towards newCoords, the ball jumps to the first
            /// waypoint with speed equal to that step, and the event matching that waypoint's
            /// collision type is raised. Any remaining waypoints are played later through
            /// _trajectoryIterator.
            /// </summary>
            private void calcCollisionWithStadiumPart(List<Object3d> stadiumPart, Coords3d newCoords, Coords3d newSpeed) {
                _trajectory.Clear();
                getBallWaypointByCollisions(stadiumPart, _physicCoords, newCoords, newSpeed);
                if (_trajectory.Count > 0) {
                    _isScripted = true;
                    _trajectoryIterator = _trajectory.GetEnumerator();
                    _trajectoryIterator.MoveNext();
                    speed = _trajectoryIterator.Current.point - _physicCoords;
                    _physicCoords = _trajectoryIterator.Current.point;
                    // Only ground, goal-mesh and billboard hits raise an event here; NONE and
                    // TRIBUNE waypoints raise none, because the tribune case already added its
                    // teleport event during the recursion.
                    switch (_trajectoryIterator.Current.collisionType) {
                        case CollisionType.GROUND:
                            _generator.EventSystem.handleBallEvent(GameEventType.BALL_HITS_GROUND);
                            break;
                        case CollisionType.GATES_MESH_TOP:
                        case CollisionType.GATES_MESH_BACK:
                        case CollisionType.GATES_MESH_SIDE:
                            _generator.EventSystem.handleBallEvent(GameEventType.BALL_HITS_MESH);
                            break;
                        case CollisionType.BILLBOARD_LEFT:
                        case CollisionType.BILLBOARD_RIGHT:
                        case CollisionType.BILLBOARD_UPPER:
                            _generator.EventSystem.handleBallEvent(GameEventType.BALL_HITS_BOARD);
                            break;
                    }
                    //если мяч был идет по земле (z~0), бьем, и мяч начинает подниматься, нужно пересчитать спин
                    if (_physicCoords.Z < radius) {
                        setSpinBySpeed(speed);
                    }
                    // With no second waypoint the path is finished, so the flag and list are
                    // cleared and free physics continues from the speed set above.
                    if (!_trajectoryIterator.MoveNext()) {
                        unscript();
                    }
                } else {
                    simpleMoveByPhysics(newCoords, newSpeed);
                    unscript();
                }
            }

            //возможно коллизий много и нужно рассчитать их все, 
            //поэтому рекурсивно
            private void getBallWaypointByCollisions(List<Object3d> stadiumPart, Coords3d startCoords, Coords3d endCoords, Coords3d newSpeed) {
                // Each call adds exactly one waypoint. A null result means the segment has no
                // collision, and its end point closes the path; a tribune hit ends the path and
                // schedules a teleport. Any other hit reflects the rest of the motion and recurses
                // from the collision point, so the recursion stops only on a collision-free
                // segment or a tribune.
                var waypoint = StadiumGeometry.getCollisionPoint(stadiumPart, startCoords, endCoords);
                if (waypoint == null) {
                    _trajectory.Add(new BallWaypoint(endCoords, CollisionType.NONE));
                    return;
                } else if (waypoint.collisionType == CollisionType.TRIBUNE) {
                    _trajectory.Add(waypoint);
                    // The same GameEvent instance is added to both the current frame and the time
                    // record.
                    _teleportOnNextFrame = true;
                    var @event = new GameEvent(GameEventType.BALL_TELEPORTATION);
                    _generator.CurrentFrame.GameEvents.Add(@event);
                    _generator.TimeRecord.GameEvents.Add(@event);
                } else {
                    _trajectory.Add(waypoint);
                    //если одна точка столкновения пропала, нужно искать новое столкновение заново
                    //из-за этого случая разлетания при ударах по мячу
                    var distanceToPreviousCoords = Geometry.calcDistanceToCompare(startCoords, waypoint.point);
                    var distanceToNewCoords = Geometry.calcDistanceToCompare(endCoords, waypoint.point);
                    // The reflected step takes the longer of the two pieces of the segment. With
                    // the start at X = 0, the end at X = 10 and a hit at X = 8, the start is
                    // farther, so newSpeed becomes the 8-unit approach vector; with a hit at X = 2
                    // it becomes the 8-unit remainder.
                    if (distanceToPreviousCoords > distanceToNewCoords) {
                        newSpeed = waypoint.point - startCoords;
                    } else {
                        newSpeed = endCoords - waypoint.point;
                    }
                    startCoords = waypoint.point;
                    // reflectSegment mirrors newSpeed in place according to the surface type, and
                    // the next segment runs from the collision point along the reflected vector.
                    StadiumGeometry.reflectSegment(waypoint.collisionType, waypoint.point, ref newSpeed);
                    endCoords = startCoords + newSpeed;
                    speed = newSpeed;
                    getBallWaypointByCollisions(stadiumPart, startCoords, endCoords, newSpeed);
                }
            }

            /// <summary>
            /// Finishes a pending teleport: the flag is cleared, the path is emptied and the ball
            /// is placed at storedCoords with zero speed and spin. The single waypoint is added
            /// after unscript, so the list holds just that point while _isScripted stays false.
            /// </summary>
            private void teleportToOut(Coords3d lastCoords) {
                _teleportOnNextFrame = false;
                unscript();
                _trajectory.Add(new BallWaypoint(storedCoords, CollisionType.NONE));
                _physicCoords = storedCoords;
                setZeroSpeed();
            }

            /// <summary>
            /// Past LOWER_STADIUM_BORDER the ball stops dead, clamped to that border's Y and to the
            /// ground; closer to the field only a ground collision is checked.
            /// </summary>
            private void checkCollisionWithLowerPart(Coords3d newCoords, Coords3d newSpeed) {
                if (newCoords.Y < Configuration.LOWER_STADIUM_BORDER) {
                    setZeroSpeed();
                    _physicCoords = newCoords;
                    _physicCoords.Y = Configuration.LOWER_STADIUM_BORDER;
                    setZeroZ();
                } else {
                    checkCollisionWithGround(newCoords, newSpeed);
                }
            }

            /// <summary>
            /// Builds a curved flight as a quadratic Bezier curve in the XY plane from coords to
            /// target. The control point is the midpoint moved sideways by 12% of the distance:
            /// RIGHT turns the heading by -90 degrees and gives positive Z spin, LEFT turns it by
            /// +90 degrees with negative spin. For a 20-unit kick the control point sits 2.4 units
            /// off the straight line.
            /// </summary>
            private void calcPathOfCurlerBall(Coords3d target, int iterations, CurveType crossType) {
                var distance = Geometry.calcDistance(_generator.CurrentState.ball.coords.Coords2d, target.Coords2d);
                var xOffset = (float)(distance * 0.12);
                var middleBallTargetCoords = new Coords((target.X + coords.X) / 2, (target.Y + coords.Y) / 2);
                var angle = (float)Math.Atan2(target.Y - coords.Y, target.X - coords.X);
                if (crossType == CurveType.RIGHT) {
                    angle -= (float)(Math.PI / 2);
                    spin = new Coords3d(0, 0, SPIN_CURLER_BALL);
                } else if (crossType == CurveType.LEFT) {
                    angle += (float)(Math.PI / 2);
                    spin = new Coords3d(0, 0, -SPIN_CURLER_BALL);
                }
                var middleBCoords = middleBallTargetCoords;
                middleBCoords.X += (float)(xOffset * Math.Cos(angle));
                middleBCoords.Y += (float)(xOffset * Math.Sin(angle));
                // The initial vertical speed is chosen so that after iterations steps of constant
                // gravity the height reaches target.Z: n·v + gravity·n(n-1)/2 = dz. With dz = 0
                // and 4 iterations it starts at -1.5·gravity, and Z runs -1.5g, -2g, -1.5g before
                // the target point at 0.
                var airSpeed = (target.Z - coords.Z) / iterations - gravity * (iterations - 1) / 2;
                var currentZ = coords.Z;
                var interpolatedCoords = new Coords(coords.X, coords.Y);
                // Produces iterations-1 intermediate waypoints; the target itself is appended
                // after the loop, so the path has exactly iterations points when iterations is at
                // least 1.
                for (int i = 1; i < iterations; i++) {
                    interpolatedCoords = Geometry.beziersInterpolation(coords.Coords2d, target.Coords2d, middleBCoords, (float)i / iterations);
                    currentZ += airSpeed;
                    airSpeed += gravity;
                    _trajectory.Add(new BallWaypoint(interpolatedCoords.X, interpolatedCoords.Y, currentZ, CollisionType.NONE));
                }
                BallWaypoint waypoint;
                // A target on the ground marks the last waypoint as a GROUND hit; any other height
                // ends the path with NONE.
                if (target.Z == 0) {
                    waypoint = new BallWaypoint(target, CollisionType.GROUND);
                } else {
                    waypoint = new BallWaypoint(target, CollisionType.NONE);
                }
                _trajectory.Add(waypoint);
            }

            /// <summary>
            /// Straight flight to target in iterations frames. Horizontal steps shrink by windage
            /// each frame, and asb is the geometric sum 1 + windage + … + windage^(n-1), so the
            /// first step is distance/asb and all steps add up to the distance; windage must differ
            /// from 1. Example: windage 0.5, 3 iterations and 7 units give asb = 1.75 and steps of
            /// 4, 2, 1.
            /// </summary>
            private void calcPathOfAirBall(Coords3d target, int iterations) {
                var asb = (float)(Math.Pow(windage, iterations) - 1) / (windage - 1);
                var xOffset = (target.X - coords.X) / asb;
                var yOffset = (target.Y - coords.Y) / asb;
                var zOffset = 0f;
                if (iterations > 1) {
                    // Vertical start speed such that steps of zOffset + gravity/2, with zOffset
                    // growing by gravity each frame, sum to dz after n frames: n·z0 + gravity·n²/2
                    // = dz. With a single iteration no loop step runs, and zOffset only sets the
                    // spin direction.
                    zOffset = (target.Z - coords.Z) / iterations - gravity * iterations / 2;
                } else {
                    zOffset = target.Z - coords.Z;
                }
                // Spin is perpendicular to the first-step vector, with a random magnitude derived
                // from SPIN_RANDOM.
                spin = Geometry.getPerpendicularVector(new Coords3d(xOffset, yOffset, zOffset));
                spin = Geometry.vectorNormalize(spin, _generator.Random.NextFloat() * SPIN_RANDOM - 5);

                var currentX = coords.X;
                var currentY = coords.Y;
                var currentZ = coords.Z;
                var degradation = 1f;
                BallWaypoint waypoint;
                for (int i = 0; i < iterations - 1; i++) {
                    currentX += xOffset * degradation;
                    currentY += yOffset * degradation;
                    currentZ += zOffset + gravity / 2;
                    _trajectory.Add(new BallWaypoint(new Coords3d(currentX, currentY, currentZ), CollisionType.NONE));
                    zOffset += gravity;
                    degradation *= windage;
                }
                if (target.Z == 0) {
                    waypoint = new BallWaypoint(target, CollisionType.GROUND);
                } else {
                    waypoint = new BallWaypoint(target, CollisionType.NONE);
                }
                _trajectory.Add(waypoint);
            }

            /// <summary>
            /// Flight from an initial velocity vector instead of a target. The frame count is the
            /// larger magnitude of the two times at which Z(t) = coords.Z + vz·t + gravity·t²/2
            /// reaches 0, truncated to an integer. Horizontal steps decay by windage as in the
            /// targeted overload. No final waypoint is appended, so the path has iterations-1
            /// waypoints and ends at the last computed point.
            /// </summary>
            private void calcPathOfAirBall(Coords3d newVector) {
                var tmin = (int)Geometry.abs((float)(newVector.Z - Math.Sqrt(newVector.Z * newVector.Z - 2 * gravity * coords.Z)) / gravity);
                var tmax = (int)Geometry.abs((float)(newVector.Z + Math.Sqrt(newVector.Z * newVector.Z - 2 * gravity * coords.Z)) / gravity);
                var iterations = Math.Max(tmin, tmax);
                var xOffset = newVector.X;
                var yOffset = newVector.Y;
                var zOffset = newVector.Z;
                spin = Geometry.getPerpendicularVector(new Coords3d(xOffset, yOffset, zOffset));
                spin = Geometry.vectorNormalize(spin, _generator.Random.NextFloat() * SPIN_RANDOM - 5);
                var currentX = coords.X;
                var currentY = coords.Y;
                var currentZ = coords.Z;
                var degradation = 1f;

                for (int i = 0; i < iterations - 1; i++) {
                    currentX += xOffset * degradation;
                    currentY += yOffset * degradation;
                    currentZ += zOffset + gravity / 2;
                    _trajectory.Add(new BallWaypoint(currentX, currentY, currentZ, CollisionType.NONE));
                    zOffset += gravity;
                    degradation *= windage;
                }
            }

            /// <summary>
            /// Rolling pass using the same geometric scheme as the air flight, with friction as the
            /// per-frame decay. Each step is friction times the previous one, and all steps sum to
            /// the distance. Every waypoint has Z = 0, and the last one is exactly target, which
            /// absorbs any rounding left by the loop.
            /// </summary>
            private void calcPathOfGroundBall(Coords target, int iterations) {
                var asb = (float)(Math.Pow(friction, iterations) - 1) / (friction - 1);
                var xOffset = (target.X - coords.X) / asb;
                var yOffset = (target.Y - coords.Y) / asb;
                var zOffset = 0f;
                var currentX = coords.X;
                var currentY = coords.Y;
                var degradation = 1f;
                for (int i = 0; i < iterations - 1; i++) {
                    currentX += xOffset * degradation;
                    currentY += yOffset * degradation;
                    _trajectory.Add(new BallWaypoint(currentX, currentY, zOffset, CollisionType.NONE));
                    degradation *= friction;
                }
                _trajectory.Add(new BallWaypoint(target.X, target.Y, 0, CollisionType.NONE));
            }

            /// <summary>
            /// The frame count comes from the 2D distance between the current ball position and the
            /// target: truncated distance/averageSpeed plus one, so it is at least 1. For example,
            /// 25 units at 10 per frame gives 2.5, so 3 frames.
            /// </summary>
            public void sendBallByAirTo(Coords3d target, float averageSpeed, CurveType curveType = CurveType.DIRECT) {
                float distance = Geometry.calcDistance(_generator.CurrentState.ball.coords.Coords2d, target.Coords2d);
                float airTimeOfFlight = distance / averageSpeed;
                var time = (int)Math.Truncate(airTimeOfFlight) + 1;
                sendBallByAirTo(target, time, curveType);
            }

            /// <summary>
            /// Launch sequence: the ball becomes scripted with an empty path, loses its owner and
            /// control type, and gets its path. The iterator is then moved onto the first waypoint,
            /// so speed is the first frame's step. The trajectory must be complete before
            /// GetEnumerator, because changing a List afterwards invalidates its enumerator.
            /// </summary>
            public void sendBallByAirTo(Coords3d target, int iterations, CurveType curveType = CurveType.DIRECT) {
                _isScripted = true;
                _trajectory.Clear();
                controlType = BallControlType.NONE;
                releaseOwner();
                switch (curveType) {
                    case CurveType.DIRECT:
                        calcPathOfAirBall(target, iterations);
                        break;
                    case CurveType.RIGHT:
                    case CurveType.LEFT:
                        calcPathOfCurlerBall(target, iterations, curveType);
                        break;
                }
                _trajectoryIterator = _trajectory.GetEnumerator();
                _trajectoryIterator.MoveNext();
                speed = _trajectoryIterator.Current.point - _physicCoords;
            }

            public void sendBallByAirTo(Coords target, float averageSpeed, CurveType curveType = CurveType.DIRECT) {
                sendBallByAirTo(new Coords3d(target), averageSpeed, curveType);
            }

            /// <summary>
            /// Launches by an initial velocity vector; the path length comes from the time the ball
            /// needs to fall back to Z = 0.
            /// </summary>
            public void sendBallByAirTo(Coords3d speedVector) {
                _isScripted = true;
                _trajectory.Clear();
                controlType = BallControlType.NONE;
                releaseOwner();
                calcPathOfAirBall(speedVector);
                _trajectoryIterator = _trajectory.GetEnumerator();
                _trajectoryIterator.MoveNext();
                speed = _trajectoryIterator.Current.point - _physicCoords;
            }

            /// <summary>
            /// Same rounding as the air overload: truncated distance/averageSpeed plus one frame,
            /// measured in the XY plane from the current ball position.
            /// </summary>
            public void sendBallByGroundTo(Coords target, float averageSpeed) {
                float distance = Geometry.calcDistance(_generator.CurrentState.ball.coords.Coords2d, target);
                float groundTimeOfFlight = distance / averageSpeed;
                var time = (int)Math.Truncate(groundTimeOfFlight) + 1;
                sendBallByGroundTo(target, time);
            }

            /// <summary>
            /// Same launch sequence as sendBallByAirTo, with a ground roll as the path.
            /// </summary>
            public void sendBallByGroundTo(Coords target, int iterations) {
                _isScripted = true;
                _trajectory.Clear();
                controlType = BallControlType.NONE;
                releaseOwner();
                calcPathOfGroundBall(target, iterations);
                _trajectoryIterator = _trajectory.GetEnumerator();
                _trajectoryIterator.MoveNext();
                speed = _trajectoryIterator.Current.point - _physicCoords;
            }

            /// <summary>
            /// Unlike the air overload, the frame count here uses the full 3D distance between
            /// coords and target, height difference included.
            /// </summary>
            public void sendBallWithBouncesTo(Coords3d target, float averageSpeed, int bounces) {
                var square = Math.Pow(target.X - coords.X, 2) + Math.Pow(target.Y - coords.Y, 2) + Math.Pow(target.Z - coords.Z, 2);
                var iterations = (int)Math.Truncate(Math.Sqrt(square) / averageSpeed)+1;
                sendBallWithBouncesTo(target, iterations, bounces);
            }

            /// <summary>
            /// A bounced pass: one bounce on the way to the target.
            /// </summary>
            public void sendBallWithBouncesTo(Coords3d target, float averageSpeed) {
                sendBallWithBouncesTo(target, averageSpeed, 1);
            }

            public void sendBallWithBouncesTo(Coords target, float averageSpeed, int bounces) {
                sendBallWithBouncesTo(new Coords3d(target), averageSpeed, bounces);
            }

            /// <summary>
            /// Bouncing flight: the time is split into bounces+1 arcs, each lasting elasticity
            /// times the previous one, so fullTime (the first arc) satisfies fullTime·(1 + e + … +
            /// e^bounces) = iterations. Example: 9 iterations, elasticity 0.5 and one bounce give
            /// fullTime = 6 and bounceTimes = 0, 6, 9.
            /// </summary>
            public void sendBallWithBouncesTo(Coords3d target, int iterations, int bounces) {
                _trajectory.Clear();
                var bounceTimes = new List<double>(bounces + 1);
                var startZSpeeds = new List<double>(bounces + 1);

                var fullTime = iterations * (elasticity - 1) / (Math.Pow(elasticity, bounces + 1) - 1);
                bounceTimes.Add(0);
                bounceTimes.Add(fullTime);
                // An arc of length T that leaves and lands at Z = 0 starts with vertical speed
                // -gravity·T/2. Each later arc has this speed scaled by elasticity^i, which scales
                // its duration by the same factor. In the example the first arc starts at
                // -3·gravity and the second at -1.5·gravity.
                var maxZSpeed = -gravity * fullTime / 2;
                startZSpeeds.Add(maxZSpeed);
                for (int i = 1; i <= bounces; i++) {
                    var coef = (float)Math.Pow(elasticity, i);
                    bounceTimes.Add(bounceTimes[i] + fullTime * coef);
                    startZSpeeds.Add(maxZSpeed * coef);
                }
                // sigma is the sum of all per-frame horizontal step factors over the whole flight,
                // so dividing the distance by it gives the first-frame step.
                var sigma = getSigma(iterations, bounces, bounceTimes);
                // скорости мяча по земле
                var xOffset = (target.X - coords.X) / sigma;
                var yOffset = (target.Y - coords.Y) / sigma;

                // Positions start from _physicCoords, while the offsets were computed from coords.
                var currentX = _physicCoords.X;
                var currentY = _physicCoords.Y;
                var currentZ = _physicCoords.Z;

                bool skipFirstIteration = false;
                // The outer loop walks the arcs; the inner loop walks the whole frames after an
                // arc's start time, up to its truncated end time. In the example that is frames 1
                // to 6, then 7 to 9.
                for (int a = 0; a <= bounces; a++) {
                    for (int i = (int)Math.Truncate(bounceTimes[a]) + 1; i <= (int)Math.Truncate(bounceTimes[a + 1]); i++) {
                        if (skipFirstIteration) {
                            skipFirstIteration = false;
                        } else if (Math.Truncate(bounceTimes[a]) > 0 && i == (int)Math.Truncate(bounceTimes[a] + 1)) {
                            _trajectory.Add(new BallWaypoint(currentX, currentY, currentZ, CollisionType.NONE));
                            xOffset *= windage;
                            yOffset *= windage;
                        } else {
                            // Ordinary frame: the height comes from the arc formula at delta
                            // frames since the arc began, the horizontal step uses the current
                            // offsets, and those offsets then decay by windage.
                            var delta = (float)(i - bounceTimes[a]);
                            currentZ = (float)startZSpeeds[a] * delta + gravity * delta * delta / 2;
                            currentX += (float)xOffset;
                            currentY += (float)yOffset;
                            xOffset *= windage;
                            yOffset *= windage;
                            _trajectory.Add(new BallWaypoint(currentX, currentY, currentZ, CollisionType.NONE));
                        }
                    }
                    // Between arcs, the frame holding the bounce is split at the fraction
                    // deltaBouncePoint. The ball moves to the bounce point with savedXOffset, the
                    // step the next frame would have had without a bounce, and a GROUND waypoint
                    // is placed there. The rest of the frame uses the friction-reduced step and
                    // the next arc's height.
                    if (a < bounces) {
                        xOffset /= windage;
                        yOffset /= windage;
                        var deltaBouncePoint = (float)(bounceTimes[a + 1] - Math.Truncate(bounceTimes[a + 1]));
                        var savedXOffset = (float)(xOffset * windage);
                        var newXOffset = savedXOffset * friction;
                        var savedYOffset = (float)(yOffset * windage);
                        var newYOffset = savedYOffset * friction;
                        xOffset = newXOffset;
                        yOffset = newYOffset;
                        currentX += savedXOffset * deltaBouncePoint;
                        currentY += savedYOffset * deltaBouncePoint;
                        // The GROUND waypoint takes the place of the nearer whole frame, so there
                        // stays one waypoint per frame. A bounce in the first half of a frame
                        // replaces the previous frame's waypoint; otherwise the next frame's
                        // waypoint is skipped.
                        if (deltaBouncePoint < 0.5f) {
                            _trajectory.RemoveAt(_trajectory.Count - 1);
                        } else {
                            skipFirstIteration = true;
                        }
                        _trajectory.Add(new BallWaypoint(currentX, currentY, 0, CollisionType.GROUND));
                        currentX += newXOffset * (1 - deltaBouncePoint);
                        currentY += newYOffset * (1 - deltaBouncePoint);
                        currentZ = (float)startZSpeeds[a + 1] * (1 - deltaBouncePoint) + gravity * (1 - deltaBouncePoint) * (1 - deltaBouncePoint) / 2;
                    }
                }
                // Ownership is released only after the path is built, and the attacking team is
                // recorded as the last to touch.
                controlType = BallControlType.NONE;
                releaseOwner();
                _generator.CurrentState.teamLastTouch = _generator.CurrentState.teamAttack;
                _isScripted = true;
                _trajectory.RemoveAt(_trajectory.Count - 1);//удаляем предыдущую точку, которая игнорирует время полета из-за округлений
                _trajectory.Add(new BallWaypoint(target, CollisionType.NONE));//добавляем новую точку, где игнорируется влияние препятствий
                _trajectoryIterator = _trajectory.GetEnumerator();
                _trajectoryIterator.MoveNext();
                speed = _trajectoryIterator.Current.point - _physicCoords;
            }

            /// <summary>
            /// Sum of horizontal step factors for the bouncing flight. The whole frames of the
            /// first arc form the geometric sum (1 - w^n)/(1 - w), plus windage^n times the
            /// fraction of the frame before the first bounce. Each later arc adds its partial
            /// frames at both ends and its whole frames, with windage powers continuing from the
            /// global frame index, and that arc's total is scaled by friction^bounce.
            /// </summary>
            private double getSigma(int iterations, int bounces, List<double> bounceTimes) {
                var sigma = (1 - Math.Pow(windage, Math.Truncate(bounceTimes[1]))) / (1 - windage);
                var lastBounce = bounceTimes[1] % 1;
                sigma += Math.Pow(windage, Math.Truncate(bounceTimes[1])) * lastBounce;

                for (int bounce = 1; bounce <= bounces; bounce++) {
                    var velocityDegradation = Math.Pow(friction, bounce);
                    lastBounce = (1 - (bounceTimes[bounce] % 1));
                    var sigmaBounce = Math.Pow(windage, Math.Truncate(bounceTimes[bounce])) * lastBounce;

                    var iterationInTime = (int)(Math.Truncate(bounceTimes[bounce]) + 1);
                    var iterationOutTime = (int)Math.Truncate(bounceTimes[bounce + 1]);
                    var range = iterationOutTime - iterationInTime;
                    for (int i = 1; i <= range; i++) {
                        sigmaBounce += Math.Pow(windage, Math.Truncate(bounceTimes[bounce]) + i);
                    }
                    lastBounce = bounceTimes[bounce + 1] % 1;
                    sigmaBounce += Math.Pow(windage, Math.Truncate(bounceTimes[bounce + 1]) + 1) * lastBounce;

                    sigma += velocityDegradation * sigmaBounce;
                }
                return sigma;
            }

            //установка нового направления мяча, с учетом замедления после рикошета
            public void changeDirection(float beta, float gamma, float damping) {
                // The new speed drives free physics because the path is dropped right after; both
                // teams then pick a new parallel interceptor.
                setNewSpeedByAnglesAndDamping(beta, gamma, damping);
                unscript();
                _generator.CurrentState.teamAttack.setParallelInterceptorFootballer();
                _generator.CurrentState.teamAttack.enemyTeam.setParallelInterceptorFootballer();
            }

            /// <summary>
            /// The ball spills off a footballer after a failed touch. It goes to free physics at a
            /// fixed elevation of PI/3, in a random horizontal direction, at speed 1.5. The
            /// footballer gets shockCount 2 and a non-receiving interceptor state, and the team
            /// opposite teamAttack picks a parallel interceptor.
            /// </summary>
            public void failHandling(FootballerOnField footballer) {
                _generator.CurrentState.ball.IsScripted = false;
                _generator.CurrentState.ball.Trajectory.Clear();
                var angleBetaLittleOffset = (float)(Math.PI / 3);
                var angleGammaOffset = (float)(_generator.Random.NextFloat() * 2 * Math.PI);
                footballer.shockCount = 2;
                setNewSpeedAndAngles(angleBetaLittleOffset, angleGammaOffset, 1.5f);
                unscript();
                footballer.setInterceptorState(false);
                _generator.CurrentState.teamAttack.enemyTeam.setParallelInterceptorFootballer();
            }

            /// <summary>
            /// X and Z use the full 3D speed length times damping, projected by the angles. Y uses
            /// the horizontal speed length times damping times sin(gamma), without a cos(beta)
            /// factor. Example: speed (3, 0, 4), damping 0.5, beta 0 and gamma 0 give (2.5, 0, 0).
            /// </summary>
            public void setNewSpeedByAnglesAndDamping(float beta, float gamma, float damping) {
                var oldSpeed = Geometry.calcVectorLength(speed);
                var newSpeed = oldSpeed * damping;
                var newSpeedX = newSpeed * (float)(Math.Cos(gamma) * Math.Cos(beta));
                var speedXY = getSpeedXY();
                var newSpeedY = speedXY * damping * (float)Math.Sin(gamma);
                var newSpeedZ = newSpeed * (float)Math.Sin(beta);
                speed.X = newSpeedX;
                speed.Y = newSpeedY;
                speed.Z = newSpeedZ;
            }

            /// <summary>
            /// Sets speed from spherical angles: beta is the elevation above the XY plane and gamma
            /// the heading within it. With beta = PI/3 and newSpeed 1.5, Z is about 1.3 and the
            /// horizontal part 0.75.
            /// </summary>
            public void setNewSpeedAndAngles(float beta, float gamma, float newSpeed) {
                var newSpeedX = newSpeed * (float)(Math.Cos(gamma) * Math.Cos(beta));
                var newSpeedY = newSpeed * (float)(Math.Sin(gamma) * Math.Cos(beta));
                var newSpeedZ = newSpeed * (float)Math.Sin(beta);
                speed.X = newSpeedX;
                speed.Y = newSpeedY;
                speed.Z = newSpeedZ;
            }

            /// <summary>
            /// Вычисляет координаты для перехвата мяча игроком.
            /// </summary>
            /// <param name="unit">footballer</param>
            /// <param name="ballSpeed">scalar value of ball speed along the XY</param>
            /// <returns>Coords on XY plane</returns>
            internal Coords getCrossCoordsWithUnit(Unit unit, float ballSpeed) {
                // A standing unit is met where it is. Otherwise the unit's position is projected
                // along its heading to the waypoint for interceptTime, capped at the waypoint.
                if (unit.isStands()) {
                    return unit.coords;
                } else {
                    var unitSpeed = unit.RunningSpeed;
                    var interceptTime = Geometry.getInterceptTime(
                        unit.coords, unit.waypoint, unitSpeed, coords.Coords2d, ballSpeed);
                    float currentUnitX = unit.coords.X;
                    float currentUnitY = unit.coords.Y;
                    var angle = (float)Math.Atan2(unit.waypoint.Y - currentUnitY, unit.waypoint.X - currentUnitX);
                    Coords result = new Coords();
                    {
                        result.X = (float)(currentUnitX + interceptTime * unitSpeed * Math.Cos(angle));
                        result.Y = (float)(currentUnitY + interceptTime * unitSpeed * Math.Sin(angle));
                        var result_dist = Geometry.calcDistanceToCompare(unit.coords, result);
                        var wp_dist = Geometry.calcDistanceToCompare(unit.coords, unit.waypoint);
                        if (result_dist > wp_dist) {
                            result = unit.waypoint;
                        } else {
                            // The time is then rounded up to the next whole frame and the point
                            // projected again, still capped at the waypoint; an interceptTime of
                            // 2.3 at running speed 1 gives a point 3 units along the heading.
                            var roundedInterceptTime = (int)Math.Truncate(interceptTime) + 1;
                            result.X = (float)(currentUnitX + roundedInterceptTime * unitSpeed * Math.Cos(angle));
                            result.Y = (float)(currentUnitY + roundedInterceptTime * unitSpeed * Math.Sin(angle));
                            var rounded_dist = Geometry.calcDistanceToCompare(unit.coords, result);
                            if (rounded_dist > wp_dist) {
                                result = unit.waypoint;
                            }
                        }
                    }
                    return result;
                }
            }

            /// <summary>
            /// Angle of the speed in the XZ plane, ignoring Y; it equals the beta given to
            /// setNewSpeedAndAngles only when that gamma was 0.
            /// </summary>
            public float getBeta() {
                return (float)Math.Atan2(speed.Z, speed.X);
            }

            /// <summary>
            /// Heading of the speed in the XY plane, in radians from the X axis.
            /// </summary>
            public float getGamma() {
                return (float)Math.Atan2(speed.Y, speed.X);
            }

            public float getSpeedXY() {
                return (float)(Math.Sqrt(speed.X * speed.X + speed.Y * speed.Y));
            }

            //---------------------------------properties---------------------------------
            public bool IsScripted {
                get {
                    return _isScripted;
                }
                set {
                    _isScripted = value;
                }
            }
            /// <summary>
            /// Read by Unit.setRunningTypeStanding, which predicts the ball at storedCoords while a
            /// teleport is pending.
            /// </summary>
            public bool IsTeleportOnNextFrame {
                get {
                    return _teleportOnNextFrame;
                }
                set {
                    _teleportOnNextFrame = value;
                }
            }
            /// <summary>
            /// Clears the spin together with the speed.
            /// </summary>
            public void setZeroSpeed() {
                speed.X = 0;
                speed.Y = 0;
                speed.Z = 0;
                spin.X = spin.Y = spin.Z = 0;
            }

            public bool isZeroSpeed() {
                // This tests the sum of the component sizes, so only a ball at rest counts as zero.
                var sum = Geometry.abs(speed.X) + Geometry.abs(speed.Y) + Geometry.abs(speed.Z);
                if (Geometry.abs(sum) < 0.0003f) {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Returns the list itself rather than a copy, so callers such as failHandling clear
            /// the live path.
            /// </summary>
            public List<BallWaypoint> Trajectory {
                get { return _trajectory; }
            }

            /// <summary>
            /// Syncs the physics position to coords; the launch methods measure their first step
            /// from _physicCoords.
            /// </summary>
            public void setPhysicCoords() {
                _physicCoords = coords;
            }

            /// <summary>
            /// Rebound towards targetCoords. The frame count is the distance divided by the current
            /// speed length times elasticity, truncated, plus one: distance 10, speed 4 and
            /// elasticity 0.5 give 10/2 = 5, so 6 frames. The team opposite teamAttack is recorded
            /// as the last to touch, and unlike the send methods this does not release the owner.
            /// </summary>
            public void reflectTo(Coords3d targetCoords) {
                var distance = Geometry.calcDistance(targetCoords, coords);
                var speedLength = (float)Math.Sqrt(speed.X * speed.X + speed.Y * speed.Y + speed.Z * speed.Z);
                var meanSpeed = speedLength * elasticity;
                var time = (int)Math.Truncate(distance / meanSpeed) + 1;
                _isScripted = true;
                _trajectory.Clear();
                _generator.CurrentState.teamLastTouch = _generator.CurrentState.teamAttack.enemyTeam;
                calcPathOfAirBall(targetCoords, time);
                _trajectoryIterator = _trajectory.GetEnumerator();
                _trajectoryIterator.MoveNext();
                speed = _trajectoryIterator.Current.point - _physicCoords;
            }

            public void setZeroZ() {
                _physicCoords.Z = 0;
            }

            /// <summary>
            /// Pairs the index in _trajectory with the point for every waypoint lower than
            /// FOOTBALLER_HEIGHT, in path order; an empty path gives an empty list.
            /// </summary>
            public List<Pair<int, Coords3d>> getPotentialInterceptPoints() {
                var result = new List<Pair<int, Coords3d>>();
                for (int i = 0; i < _trajectory.Count; i++) {
                    if (_trajectory[i].point.Z < Configuration.FOOTBALLER_HEIGHT) {
                        result.Add(new Pair<int, Coords3d>(i, _trajectory[i].point));
                    }
                }
                return result;
            }

            /// <summary>
            /// The control type is set last because releaseOwner resets it to NONE.
            /// </summary>
            public void release(BallControlType type) {
                unscript();
                releaseOwner();
                controlType = type;
            }

            /// <summary>
            /// An owner that is a footballer and not scripted has its opening state reset to the
            /// maximum available and gets shockCount 1; the owner is then dropped.
            /// </summary>
            public void releaseOwner() {
                if (ownerUnit is FootballerOnField) {
                    if (!ownerUnit.isScripted) {
                        (ownerUnit as FootballerOnField).setMaxAvailableOpeningState();
                        (ownerUnit as FootballerOnField).shockCount = 1;
                    }

                }
                ownerUnit = null;
                controlType = BallControlType.NONE;
            }

            /// <summary>
            /// Returns the ball to free physics by clearing the flag and the path; the iterator is
            /// left as it is, and each launch method creates a new one.
            /// </summary>
            private void unscript() {
                _isScripted = false;
                _trajectory.Clear();
            }

        }

    }

}
