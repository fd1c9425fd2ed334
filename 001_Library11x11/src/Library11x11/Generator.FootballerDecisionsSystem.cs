/*
 * Scores a footballer's options: shots, passes, runs into space and dribbles. It also moves the
 * ball when it hits the ground or stadium objects. For passes, candidate points are built from the
 * team's Voronoi edges that fall inside a reachability circle. getPotentialInterceptorsToPoints
 * then counts the enemies who could reach each point. A function matching EvaluatingFunction turns
 * each point into a rating. Shots are rated by how much of the goal's angular width a fixed-width
 * scatter cone can cover without being blocked. calcBestScatter must run before its result is read
 * from the shared bestScatter field. Every calculation reads the ball and players from
 * _generator.CurrentState, and debug frames also collect circles and lines for drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Voronoi2;

namespace Library11x11
{
    public partial class Generator
    {
        #region FootballerDecisionsSystem
        private partial class FootballerDecisionsSystem
        {
            #region Potential Interceptor Calculation

            
            /// <summary>
            /// Per-enemy values computed once per call, so the pass-point loop does not repeat the
            /// atan2 and speed work for every point.
            /// </summary>
            private struct EnemyInfo
            {
                /// <summary>
                /// The enemy footballer these values belong to.
                /// </summary>
                public FootballerOnField enemy;
                /// <summary>
                /// Direction from the ball to this enemy in radians, as returned by Math.Atan2, so
                /// it lies in (-π, π].
                /// </summary>
                public float angleToEnemy;
                /// <summary>
                /// Enemy's average running speed multiplied by 1.3.
                /// </summary>
                public float speed;
            }

            /// <summary>
            /// Adds one to potentialInterceptors of a pass point for each enemy that passes
            /// isEnemyPotentialInterceptor. Counts are added to whatever the points already hold
            /// and are not reset here. The method returns the list it was given, so the cost is
            /// points × enemies checks.
            /// </summary>
            internal List<PassPoint> getPotentialInterceptorsToPoints(List<PassPoint> allPassPoints, List<FootballerOnField> enemies, int numberOfPassRating)
            {
                var enemiesInfo = new List<EnemyInfo>(enemies.Count);
                foreach (var enemy in enemies)
                {
                    var enemyInfo = new EnemyInfo();

                    enemyInfo.enemy = enemy;
                    // Math.Atan2(dy, dx) with the ball as origin gives the bearing of the enemy as
                    // seen from the passer.
                    enemyInfo.angleToEnemy = (float)Math.Atan2(enemy.coords.Y - _generator.CurrentState.ball.coords.Y,
                                                                     enemy.coords.X - _generator.CurrentState.ball.coords.X);
                    // The enemy's average running speed is raised by 30% before every interception
                    // test.
                    enemyInfo.speed = enemy.getSpeedByRunningType(RunningType.AVERAGE) * 1.3f;

                    enemiesInfo.Add(enemyInfo);
                }

                for (int i = 0; i < allPassPoints.Count; i++)
                {
                    PassPoint passPoint = allPassPoints[i];
                    foreach (var enemy in enemiesInfo)
                    {
                        // A single enemy adds at most one to a given point.
                        if (isEnemyPotentialInterceptor(enemy, passPoint))
                        {
                            passPoint.potentialInterceptors++;
                        }
                    }
                }

                return allPassPoints;
            }

            /// <summary>
            /// Cone test followed by distance tests. The pass direction must lie within
            /// ±atan(enemySpeed / ballSpeed) of the enemy's bearing. For example, enemy speed 6 and
            /// ball speed 20 give atan(0.3) ≈ 0.29 rad. Inside that cone the enemy counts if it can
            /// reach the relevant stretch of the pass. With a lofted section, only the start and
            /// end stretches on the ground are checked.
            /// </summary>
            private bool isEnemyPotentialInterceptor(EnemyInfo enemyInfo, PassPoint passPoint)
            {
                //angles
                var diff = (float)Math.Atan(enemyInfo.speed / passPoint.realAverageSpeed);
                float minAngle = enemyInfo.angleToEnemy - diff;
                float maxAngle = enemyInfo.angleToEnemy + diff;

                float actualAngle = passPoint.angle;
                minAngle += (float)(2 * Math.PI);
                maxAngle += (float)(2 * Math.PI);
                actualAngle += (float)(2 * Math.PI);

                // The bounds are strict: a pass angle exactly on the edge of the cone is not
                // counted.
                if (actualAngle > minAngle && actualAngle < maxAngle)
                {
                    // Returns a pair of distances along the pass line (First, Second). A First of
                    // exactly 1f selects the ground-only checks; any other value means the ball is
                    // airborne between First and Second.
                    var withAir = _generator.Config.getImpossibleInterceptionSection(passPoint.distance);
                    //without Air
                    float time = passPoint.distance / passPoint.realAverageSpeed;
                    float distOfInterception = time * enemyInfo.speed;

                    // Squared distances are compared with the squared interception radius, which
                    // avoids taking a square root.
                    bool isClosestToEnd = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, passPoint.coords) < distOfInterception * distOfInterception;
                    // True when the enemy stands closer to the ball than the pass length.
                    bool isClosestToBegin = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, this._generator.CurrentState.ball.coords.Coords2d) < passPoint.distance * passPoint.distance;

                    // Exact float comparison against 1f; any other value goes to the lofted-pass
                    // branch.
                    if (withAir.First == 1f)
                    {
                        if (isClosestToBegin || isClosestToEnd)
                            return true;
                    }
                    else
                    {

                        // A ground pass that would be cut out is flagged to go by air. The checks
                        // go on, because the ground stretches of an air pass can still be reached.
                        if (isClosestToBegin || isClosestToEnd)
                            passPoint.passByAir = true;

                        //with Air
                        Coords artificialCoords = new Coords((float)(_generator.CurrentState.ball.coords.X + (withAir.First) * Math.Cos(passPoint.angle)),
                            (float)(_generator.CurrentState.ball.coords.Y + (withAir.First) * Math.Sin(passPoint.angle)));
                        // Time for the ball to reach the point at distance First along the pass
                        // direction, where it leaves the ground.
                        time = withAir.First / passPoint.realAverageSpeed;
                        float distOfInterceptionAir = time * enemyInfo.speed;

                        // Same two tests as above, but for the stretch before the ball lifts,
                        // ending at the artificial point.
                        isClosestToEnd = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, artificialCoords) < distOfInterceptionAir * distOfInterceptionAir;
                        isClosestToBegin = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, _generator.CurrentState.ball.coords.Coords2d) < withAir.First * withAir.First;

                        // The enemy can meet the ball before it leaves the ground.
                        if (isClosestToBegin || isClosestToEnd)
                            return true;

                        //without Air2
                        Coords artificialCoords2 = new Coords((float)(_generator.CurrentState.ball.coords.X + (withAir.Second) * Math.Cos(passPoint.angle)),
                            (float)(_generator.CurrentState.ball.coords.Y + (withAir.Second) * Math.Sin(passPoint.angle)));
                        // Second marks where the ball comes down. The stretch from there to the
                        // target is checked next.
                        time = withAir.Second / passPoint.realAverageSpeed;
                        float distOfInterception2 = time * enemyInfo.speed;

                        // Enemy reaches the landing point in the time the ball needs to get there.
                        bool isClosestToEnd2 = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, artificialCoords2) < distOfInterception2 * distOfInterception2;
                        // Reuses the full-pass interception radius from the ground check, measured
                        // around the target point.
                        bool isClosestToEnd1 = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, passPoint.coords) < distOfInterception * distOfInterception;
                        float distanceToBallSquared = Geometry.calcDistanceToCompare(enemyInfo.enemy.coords, _generator.CurrentState.ball.coords.Coords2d);
                        // The enemy's distance from the ball must fall in the ring between Second
                        // and the pass length, that is, alongside the grounded end of the pass.
                        bool isClosestToBegin2 = distanceToBallSquared > withAir.Second * withAir.Second && distanceToBallSquared < passPoint.distance * passPoint.distance;

                        // Any one of the three end-stretch tests makes this enemy a potential
                        // interceptor.
                        if (isClosestToEnd2 || isClosestToEnd1 || isClosestToBegin2)
                            return true;
                    }                    
                }

                // Reached when the pass direction is outside the cone or no test matched.
                return false;
            }


            #endregion


            #region ShotCalculation

            /// <summary>
            /// A footballer who cannot shoot gets rating 0. Otherwise the best unblocked share of a
            /// shot cone is scaled by how close the shooter is to goal. For example, being 21 from
            /// the gate gives (105 − 21) / 105 = 0.8.
            /// </summary>
            private ShotDecision calcShotDecision(FootballerOnField footballer)
            {
                if (!footballer.canShoot())
                    return new ShotDecision(footballer, 0);

                // Fills the bestScatter field, which is read and then changed on the next lines.
                // The order of these calls matters.
                calcBestScatter(footballer);

                var nearnessToGoal = (105f - Geometry.getDistanceToDefendingGate(footballer.coords, _generator.CurrentState)) / 105f;
                // Scales the stored field in place, so bestScatter keeps the scaled rating
                // afterwards.
                bestScatter.Second *= nearnessToGoal;
                return new ShotDecision(footballer, bestScatter.Second);
            }

            /// <summary>
            /// Builds a list of angle boundaries, each paired with a weight factor, from the
            /// goalkeeper and the outfield enemies. getBestScatter then picks the shot cone with
            /// the highest weighted open share.
            /// </summary>
            public void calcBestScatter(FootballerOnField footballer)
            {
                var angles = new List<Pair<float, float>>();
                goalkeeperAngles(angles, footballer);
                calcEnemyAngles(angles, footballer);
                // goalkeeperAngles and calcEnemyAngles both wrap the list in post entries. After
                // sorting, the first pair sits in place, so removing the outer entries leaves one
                // entry per post.
                angles.RemoveAt(0);
                angles.RemoveAt(angles.Count - 1);

                // A TERRIBLE_SHOT perk switches to a different scatter width.
                float shotAngle = footballer.footballer.Perks.Contains(Perk.TERRIBLE_SHOT) ? Configuration.TerribleShotAngle : Configuration.ShotAngle;
                bestScatter = getBestScatter(angles, shotAngle);
            }

            /// <summary>
            /// Adds the goalkeeper's blocking cones for two protection radii, then wraps the list
            /// with the two post angles at weight 1.
            /// </summary>
            public void goalkeeperAngles(List<Pair<float, float>> angles, FootballerOnField footballer)
            {
                Coords postAngles = Geometry.getDefendingGatesPostAngles(footballer.coords, _generator.CurrentState);

                Coords blockingAngles = Geometry.getBlockingAngles(postAngles.X, postAngles.Y, footballer.coords, footballer.team.enemyTeam.goalkeeper.coords, Configuration.GoalkeeperProtectionRadius);
                // A zero in either blocking angle is treated as no block, and the cone is skipped.
                if (blockingAngles.X != 0 && blockingAngles.Y != 0)
                {
                    // The outer cone uses the plain cross rate.
                    addAngles(angles, blockingAngles, Configuration.GoalkeeperCrossRate);
                }

                blockingAngles = Geometry.getBlockingAngles(postAngles.X, postAngles.Y, footballer.coords, footballer.team.enemyTeam.goalkeeper.coords, Configuration.GoalkeeperInnerProtectionRadius);
                if (blockingAngles.X != 0 && blockingAngles.Y != 0)
                {
                    // The inner cone's factor is Inner / Cross. getAngleRate multiplies factors as
                    // it crosses boundaries, so inside both cones the product is Cross × Inner /
                    // Cross = Inner. For example, 0.5 and 0.2 give an inner factor of 0.4 and a
                    // combined 0.2.
                    addAngles(angles, blockingAngles, Configuration.GoalkeeperInnerCrossRate / Configuration.GoalkeeperCrossRate);
                }

                // Posts carry weight 1, so crossing them leaves the running factor unchanged.
                angles.Insert(0, new Pair<float, float>(postAngles.X, 1f));
                angles.Add(new Pair<float, float>(postAngles.Y, 1f));
            }

            /// <summary>
            /// Adds blocking cones for outfield enemies who are nearer the field end than the
            /// shooter. It then sorts every boundary, goalkeeper ones included, by angle and wraps
            /// the list with the posts.
            /// </summary>
            public void calcEnemyAngles(List<Pair<float, float>> angles, FootballerOnField footballer)
            {
                Coords postAngles = Geometry.getDefendingGatesPostAngles(footballer.coords, _generator.CurrentState);
                float distanceToFieldEnd = Geometry.getDistanceToFieldEnd(footballer.coords, _generator.CurrentState);

                foreach (var enemy in footballer.team.enemyTeam.footballersOnField)
                {
                    float enemyDistanceToFieldEnd = Geometry.getDistanceToFieldEnd(enemy.coords, _generator.CurrentState);
                    // Goalkeepers are skipped here because goalkeeperAngles handles them. Only
                    // enemies with a smaller distance to the field end than the shooter can block.
                    if (enemy.position != Positions.GK && distanceToFieldEnd > enemyDistanceToFieldEnd)
                    {
                        Coords blockingAngles = Geometry.getBlockingAngles(postAngles.X, postAngles.Y, footballer.coords, enemy.coords, Configuration.FootballerProtectionRadius);
                        if (blockingAngles.X != 0 && blockingAngles.Y != 0)
                        {
                            addAngles(angles, blockingAngles, Configuration.FootballerCrossRate);
                        }
                    }
                }

                // Must run before the posts are inserted, so that the two posts stay at the ends
                // of the list.
                sortAngles(angles);
                angles.Insert(0, new Pair<float, float>(postAngles.X, 1f));
                angles.Add(new Pair<float, float>(postAngles.Y, 1f));
            }

            /// <summary>
            /// In-place exchange sort by angle, largest first, O(n²). Entries with equal angles may
            /// change their relative order.
            /// </summary>
            private static void sortAngles(List<Pair<float, float>> angles)
            {
                for (int i = 0; i < angles.Count; i++)
                {
                    for (int j = i + 1; j < angles.Count; j++)
                    {
                        if (angles[i].First < angles[j].First)
                        {
                            var tmp = angles[i];
                            angles[i] = angles[j];
                            angles[j] = tmp;
                        }
                    }
                }
            }

            /// <summary>
            /// Slides a window of width shotAngle across the sorted boundaries and keeps the one
            /// with the highest getAngleRate. Windows start at each boundary, first going downward
            /// and then, on the reversed list, upward. For example, with posts at 0.3 and −0.3 and
            /// a width of 0.2, the first window is 0.3 → 0.1. The downward loop stops once a window
            /// would end below −0.3.
            /// </summary>
            private Pair<Coords, float> getBestScatter(List<Pair<float, float>> angles, float shotAngle)
            {
                // True when the scatter is wider than the goal's angular width, so no window fits
                // between the posts.
                bool scatterOutsideGate = shotAngle > Geometry.abs(angles[0].First - angles[angles.Count - 1].First);
                float bestRate = 0;
                Coords best = new Coords();

                for (int i = 0; i < angles.Count; i++)
                {
                    float angle = angles[i].First;
                    // Boundaries fall as i grows, so after the first window that would pass the
                    // far post none later can fit. i == 0 is always rated, so even a scatter that
                    // is too wide gets a rate.
                    if (angle - shotAngle >= angles[angles.Count - 1].First || i == 0)
                    {
                        var scatter = new Coords(angle, angle - shotAngle);
                        float rate = getAngleRate(scatter, shotAngle, angles, scatterOutsideGate);
                        if (rate > bestRate)
                        {
                            bestRate = rate;
                            best = scatter;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (!scatterOutsideGate)
                {
                    // Reverses the caller's list in place. After this the last entry is the post
                    // where the first loop started.
                    angles.Reverse();
                    for (int i = 0; i < angles.Count; i++)
                    {
                        float angle = angles[i].First;
                        // Upward windows must end at or before that post.
                        if (angle + shotAngle <= angles[angles.Count - 1].First)
                        {
                            var scatter = new Coords(angle, angle + shotAngle);
                            float rate = getAngleRate(scatter, shotAngle, angles, scatterOutsideGate);
                            if (rate > bestRate)
                            {
                                bestRate = rate;
                                best = scatter;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Draws the window rated at i == 0 before best is widened to the full span
                    // between the posts. The rate from that window is kept.
                    drawDebugScatter(best);
                    best.X = angles[0].First;
                    best.Y = angles[angles.Count - 1].First;
                }

                return new Pair<Coords, float>(best, bestRate);
            }

            /// <summary>
            /// Walks the boundaries in list order while keeping a running weight factor. Each gap
            /// inside the window adds factor × gap / scatterAngle, so a fully open window scores 1.
            /// Example: window 0.3 → 0.1 (width 0.2) with a cone entered at 0.2 (×0.5) and left at
            /// 0.15 (×2). The gaps give 0.5 + 0.125, and the tail to 0.1 adds 0.25, for 0.875.
            /// </summary>
            public static float getAngleRate(Coords scatter, float scatterAngle, List<Pair<float, float>> angles, bool scatterOutsideGate)
            {
                float rate = 0;
                float coef = 1;
                float lastAngle = scatter.X;
                bool inScatter = false;
                // A descending window multiplies by each boundary's factor; an ascending one
                // multiplies by its reciprocal, so the same cone darkens the window in both
                // directions.
                bool isDescending = scatter.X > scatter.Y;

                foreach (var angle in angles)
                {
                    // The window ends are inclusive whichever end is larger.
                    if ((scatter.X >= angle.First && angle.First >= scatter.Y) || (scatter.X <= angle.First && angle.First <= scatter.Y))
                    {
                        inScatter = true;
                        // A boundary at the same angle as the last counted one adds nothing.
                        if (lastAngle != angle.First)
                        {
                            float delta = Geometry.abs(lastAngle - angle.First);
                            rate += coef * delta / scatterAngle;
                            lastAngle = angle.First;
                        }
                    }
                    else if (inScatter)
                    {
                        // Boundaries are sorted, so once the walk has been inside the window and
                        // left it, no later boundary can fall inside.
                        break;
                    }

                    // The factor is also updated for boundaries before the window, so a cone that
                    // begins outside the window still reduces the weight within it.
                    coef *= isDescending ? angle.Second : 1f / angle.Second;
                }

                // Adds the stretch from the last boundary to the window end. This is skipped for
                // scatters wider than the gate.
                if (lastAngle != scatter.Y && !scatterOutsideGate)
                {
                    float delta = Geometry.abs(lastAngle - scatter.Y);
                    rate += coef * delta / scatterAngle;
                }

                return rate;
            }

            /// <summary>
            /// The entering edge gets coef and the leaving edge 1/coef. Crossing a whole cone
            /// therefore brings the running factor back to what it was.
            /// </summary>
            private static void addAngles(List<Pair<float, float>> angles, Coords blockingAngles, float coef)
            {
                angles.Add(new Pair<float, float>(blockingAngles.X, coef));
                angles.Add(new Pair<float, float>(blockingAngles.Y, 1f / coef));
            }

            /// <summary>
            /// Only in debug frames: appends two segments from the ball owner to each end of the
            /// shot line on goal. debugLines holds start and end points in pairs.
            /// </summary>
            private void drawDebugScatter(Coords bestScatter)
            {
                if (_generator.CurrentFrame.IsDebug)
                {
                    Line shotLine = Geometry.getShotLineOnGoal(_generator.CurrentState.ball.ownerUnit.coords, bestScatter, _generator.CurrentState);
                    var debugFrame = _generator.CurrentFrame as DebugFrame;
                    debugFrame.debugLines.Add(_generator.CurrentState.ball.ownerUnit.coords);
                    debugFrame.debugLines.Add(new Coords(shotLine.x1, shotLine.y1));
                    debugFrame.debugLines.Add(_generator.CurrentState.ball.ownerUnit.coords);
                    debugFrame.debugLines.Add(new Coords(shotLine.x2, shotLine.y2));
                }
            }

            #endregion


            #region Pass&Dribbling Calculation

            #region PassCalc

            /// <summary>
            /// Drops the ball owner and any teammate whose position is offside.
            /// </summary>
            private List<FootballerOnField> getPassAvailableComradesForPass(List<FootballerOnField> comrades, FootballerOnField ballOwner)
            {
                var result = new List<FootballerOnField>(10);
                foreach (var comrade in comrades)
                {
                    if ((comrade == ballOwner) || _generator.CurrentState.isCoordsInOffside(comrade.coords))
                        continue;

                    result.Add(comrade);
                }

                return result;
            }

            /// <summary>
            /// For each teammate, works out a pass speed from distance, builds the circle of points
            /// the teammate can reach no later than the ball, and collects candidate points on it.
            /// Points already produced by an earlier teammate are skipped, so the first teammate
            /// owns a shared point. Points at or beyond MAX_DIST_TO_PASS are dropped.
            /// </summary>
            private List<PassPoint> getAllPassPoints(List<FootballerOnField> comradesToPass)
            {
                var result = new List<PassPoint>();
                HashSet<Coords> coordsToTest = new HashSet<Coords>();
                foreach (var comrade in comradesToPass)
                {
                    float passSpeed = Configuration.getPassSpeedByDistance(Geometry.calcDistance(comrade.coords, _generator.CurrentState.ball.coords.Coords2d));

                    var passZone = getPassZoneForComrade(_generator.CurrentState.ball.coords.Coords2d, comrade, passSpeed);

                    List<Coords> passPointCoords = getPassPointsForComrade(passZone, comrade);
                    foreach(var coords in passPointCoords)
                    {
                        // Duplicate detection depends on how Coords implements equality and
                        // hashing.
                        if (!coordsToTest.Contains(coords))
                        {
                            var distanceToPassPoint = Geometry.calcDistance(_generator.CurrentState.ball.coords.Coords2d, coords);
                            if (distanceToPassPoint < Configuration.MAX_DIST_TO_PASS)
                            {
                                var passPoint = new PassPoint(_generator.CurrentState.ball.coords.Coords2d, coords, comrade, distanceToPassPoint, _generator.CurrentState);

                                result.Add(passPoint);
                                // Only accepted points are recorded. A point rejected as too far
                                // is tested again if another teammate produces it.
                                coordsToTest.Add(coords);
                            }
                        }
                    }
                }

                return result;
            }

            /// <summary>
            /// Calculate coords of pass zone for footballer. Centers at Apoloniy's circle center. Passer is one of Apoloniy's circle points.
            /// </summary>
            /// <param name="ballCoords">Coords from which ball moves. Is on the Apoloniy's circle.</param>
            /// <param name="comrade">Teammate who could get ball.</param>
            /// <param name="speed">Speed, in which ball moves</param>
            /// <returns>Circle: center is the circle center; radius is the measure from center and to any of the Apoloniy's circle points</returns>
            private Circle getPassZoneForComrade(Coords ballCoords, FootballerOnField comrade, float speed)
            {
                // Apollonius circle for the speed ratio t. dk = d / (t² − 1) is how far the center
                // lies beyond the teammate, and rk = dk × t is its radius. Example: d = 20 and t =
                // 2 give dk ≈ 6.67 and rk ≈ 13.33. The near crossing is then 13.33 from the ball
                // and 6.67 from the teammate, a ratio of 2. t must not be 1, since that makes the
                // denominator zero.
                float d1d2 = Geometry.calcDistance(ballCoords, comrade.coords);
                float t = speed / comrade.getSpeedByRunningType(RunningType.AVERAGE);
                float dk = d1d2 / (t * t - 1);

                var d1d2Vec = comrade.coords - ballCoords;
                var normalized = Geometry.vectorNormalize(d1d2Vec);

                // The center lies on the ball-to-teammate line, past the teammate, when t is above
                // 1.
                Coords ck = comrade.coords + normalized * dk;
                float rk = dk * t;

                if (_generator.CurrentFrame.IsDebug)
                {
                    Geometry.circles.Add(ck);
                    Geometry.circlesRadiuses.Add(rk);
                }

                return new Circle(ck.X, ck.Y, rk);
            }

        

            /// <summary>
            /// A circle around the footballer whose radius is the distance covered with the ball in
            /// dribblingDuration. For example, 3 × 5 gives 15.
            /// </summary>
            private Circle getDribblingZoneForComrade(FootballerOnField comrade, int dribblingDuration)
            {
                float radius = dribblingDuration * comrade.getSpeedByRunningType(RunningType.WITH_BALL);

                if (_generator.CurrentFrame.IsDebug)
                {
                    Geometry.circles.Add(comrade.coords);
                    Geometry.circlesRadiuses.Add(radius);
                }

                return new Circle(comrade.coords.X, comrade.coords.Y, radius);
            }

            /// <summary>
            /// Returns 0, and stores it, for passes that are too long, shorter than 9, or aimed at
            /// an offside teammate. Otherwise it returns (105 − distanceToGate) / 105 without
            /// storing it; for example, 42 gives 0.6.
            /// </summary>
            internal float ratePassPointByDistanceToGate(PassPoint passPoint, FootballerOnField comrade, float passSpeed)
            {
                if (passPoint.distance > Configuration.MAX_DIST_TO_PASS || passPoint.distance < 9 || _generator.CurrentState.isCoordsInOffside(comrade.coords))
                {
                    passPoint.rating = 0;
                    return passPoint.rating;
                }

                return (105f - passPoint.distanceToGate) / 105f;
            }

            internal float ratePassPointByReliability(PassPoint passPoint, FootballerOnField comrade, float passSpeed)
            {
                // These rejections store −105, which sits below any rating the other two branches
                // return when the distance to the gate stays within 105.
                if (passPoint.distance > Configuration.MAX_DIST_TO_PASS || passPoint.distance < Configuration.MIN_DIST_TO_RELIABLE_PASS || _generator.CurrentState.isCoordsInOffside(passPoint.coords) || Geometry.getDistanceToAttackingGate(passPoint.coords, _generator.CurrentState) < 20)
                {
                    passPoint.rating = -105f;
                    return passPoint.rating;
                }

                if (passPoint.potentialInterceptors > 0)
                {
                    // With an interceptor, the rating is minus the point's distance to the
                    // defending gate.
                    return -Geometry.getDistanceToDefendingGate(passPoint.coords, _generator.CurrentState);
                }
                else
                {
                    // An uncontested pass scores higher the shorter it is.
                    return 105f - passPoint.distance;
                }
            }

            /// <summary>
            /// Piecewise rating of the point's nearness to goal. A contested point uses a curve
            /// scaled by the attack-style factor K. An uncontested point uses a rising line that is
            /// capped at EVALUATING_MAX. Goalkeeper passes and long passes are then penalized. The
            /// result is stored in passPoint.rating and also returned.
            /// </summary>
            internal float ratePassPointBySmartEvaluator(PassPoint passPoint, FootballerOnField comrade, float passSpeed)
            {
                if (passPoint.distance > Configuration.MAX_DIST_TO_PASS || passPoint.distance < Configuration.MIN_DIST_TO_PASS)
                {
                    passPoint.rating = 0;
                    return passPoint.rating;
                }

                var distanceToGateSummand = getDistanceToGateSummand(passPoint.coords);
                var unnormalizedResult = (105f - distanceToGateSummand);
                var normalizedDistanceToGateSummand = unnormalizedResult / 105f;

                float K = 0;
                // Any attack style other than the three listed leaves K at 0, which makes every
                // contested point worth 0.
                switch (comrade.team.order.Tactic.AttackStyle)
                {
                    case AttackStyle.BALL_CONTROL:
                        K = 0f;
                        break;
                    case AttackStyle.BALANCED:
                        K = 0.5f;
                        break;
                    case AttackStyle.FAST_ATTACKS:
                        K = 1.0f;
                        break;
                }
                
                if (passPoint.potentialInterceptors > 0)
                {
                    if (normalizedDistanceToGateSummand < EVALUATING_X1)
                    {
                        passPoint.rating = 0;
                    }
                    else if (normalizedDistanceToGateSummand < EVALUATING_X2)
                    {
                        // With K = 0 (BALL_CONTROL), every contested point rates 0; FAST_ATTACKS
                        // keeps the full curve.
                        passPoint.rating = K * (normalizedDistanceToGateSummand - 0.25f);
                    }
                    else if (normalizedDistanceToGateSummand < EVALUATING_X3)
                    {
                        passPoint.rating = K * ((4f/7) * normalizedDistanceToGateSummand + (4f/35));
                    }
                    else
                    {
                        passPoint.rating = K * EVALUATING_K3;
                    }
                }
                else
                {
                    if (normalizedDistanceToGateSummand < EVALUATING_X3)
                    {
                        passPoint.rating = (16f/17) * normalizedDistanceToGateSummand;
                    }
                    else
                    {
                        passPoint.rating = EVALUATING_MAX;
                    }
                }

                if (comrade.position == Positions.GK)
                {
                    passPoint.rating *= GOALKEEPER_PASS_PENALTY;
                }

                // The debug frame records the rating before the distance penalty below.
                if (_generator.CurrentFrame.IsDebug)
                {
                    (_generator.CurrentFrame as DebugFrame).openingPoints.Add(new Pair<Coords, float>(passPoint.coords, passPoint.rating));
                }

                var attackStyleModificator = comrade.team.getAttackStyleModificator();
                // Longer passes lose up to 0.1 × (2 − modifier). For example, a modifier of 1 and
                // a pass half the maximum length subtract 0.05.
                passPoint.rating -= 0.1f * (2 - attackStyleModificator) * (passPoint.distance / Configuration.MAX_DIST_TO_PASS);

                return passPoint.rating;
            }

            /// <summary>
            /// Farther than 25 from the field end, this returns that distance unchanged. Closer in,
            /// it returns the distance to the nearest point of a gate whose width grows with the
            /// square root of the distance to the end. At 0 the width is POST_Y; at 4 it is 1.2136
            /// × 2 + POST_Y ≈ 2.43 + POST_Y.
            /// </summary>
            private float getDistanceToGateSummand(Coords coords)
            {
                float distanceToFieldEnd = Geometry.getDistanceToFieldEnd(coords, _generator.CurrentState);
                float nearZone = 25f;
                if (distanceToFieldEnd > nearZone)
                {
                    return distanceToFieldEnd;
                }

                float gateWidth = (float)(30.34f / nearZone * Math.Sqrt(nearZone * distanceToFieldEnd) + Configuration.POST_Y);
                Coords nearestGatePoint = Geometry.getNearestPointInDefendingGates(coords, _generator.CurrentState, gateWidth);
                return Geometry.calcDistance(coords, nearestGatePoint);
            }

            #endregion

            #region OpeningPoints Calculation

            /// <summary>
            /// Candidate points are Voronoi edge endpoints inside the circle, without repeats, plus
            /// edge crossings of the circle. Two more points are always added where the circle
            /// meets rays from its center toward the field end: one at the teammate's height and
            /// one toward y = 0. Both are clamped to the field, so the list always holds at least
            /// two points.
            /// </summary>
            internal List<Coords> getPassPointsForComrade(Circle circle, FootballerOnField comrade)
            {
                var radiusSquared = circle.r * circle.r;
                var result = new List<Coords>();
                foreach (GraphEdge edge in comrade.team.teamLogic.voronoiEdges)
                {
                    var x1y1 = new Coords((float)edge.x1, (float)edge.y1);
                    var x2y2 = new Coords((float)edge.x2, (float)edge.y2);
                    var circleCenter = new Coords(circle.x, circle.y);

                    bool start = Geometry.calcDistanceToCompare(x1y1, circleCenter) < radiusSquared;
                    bool end = Geometry.calcDistanceToCompare(x2y2, circleCenter) < radiusSquared;

                    if (start && !result.Contains(x1y1))
                        result.Add(x1y1);
                    if (end && !result.Contains(x2y2))
                        result.Add(x2y2);

                    // When both endpoints are inside, the segment cannot cross the circle. These
                    // crossing points are added without the duplicate check.
                    if (!(start && end))
                    {
                        List<Coords> intersections = Geometry.getCircleAndSegmentIntersection(x1y1, x2y2, new Coords(circle.x, circle.y), circle.r);
                        result.AddRange(intersections);
                    }
                }

                float bestX = Configuration.FIELD_WIDTH;
                // inverseX may mirror bestX for the current state.
                _generator.CurrentState.inverseX(ref bestX);

                Coords bestFirstPoint = Geometry.getCircleAndLineFromCenterIntersection(new Coords(circle.x, circle.y), new Coords(bestX, comrade.coords.Y), circle.r);
                Geometry.putCoordsToFieldLimits(ref bestFirstPoint);
                result.Add(bestFirstPoint);

                Coords bestSecondPoint = Geometry.getCircleAndLineFromCenterIntersection(new Coords(circle.x, circle.y), new Coords(bestX, 0f), circle.r);
                Geometry.putCoordsToFieldLimits(ref bestSecondPoint);
                result.Add(bestSecondPoint);

                return result;
            }

            /// <summary>
            /// Same edge scan as getPassPointsForComrade, with two differences. Endpoints are
            /// tested against the circle at their original position but stored after being moved
            /// out of offside. Only the ray at the teammate's height is added, so the list is never
            /// empty.
            /// </summary>
            internal List<Coords> getOpeningPointsForComrade(Circle circle, FootballerOnField comrade)
            {
                var radiusSquared = circle.r * circle.r;
                var result = new List<Coords>();
                foreach (GraphEdge edge in comrade.team.teamLogic.voronoiEdges)
                {
                    var x1y1 = new Coords((float)edge.x1, (float)edge.y1);
                    var x2y2 = new Coords((float)edge.x2, (float)edge.y2);
                    var circleCenter = new Coords(circle.x, circle.y);

                    bool start =  Geometry.calcDistanceToCompare(x1y1, circleCenter) < radiusSquared;
                    // The move happens after the inside test. The Contains check and the crossing
                    // calculation both use the moved point.
                    _generator.CurrentState.moveCoordsFromOffside(ref x1y1);
                    bool end = Geometry.calcDistanceToCompare(x2y2, circleCenter) < radiusSquared;
                    _generator.CurrentState.moveCoordsFromOffside(ref x2y2);

                    if (start && !result.Contains(x1y1))
                        result.Add(x1y1);
                    if (end && !result.Contains(x2y2))
                        result.Add(x2y2);

                    if (!(start && end))
                    {
                        List<Coords> intersections = Geometry.getCircleAndSegmentIntersection(x1y1, x2y2, new Coords(circle.x, circle.y), circle.r);
                        result.AddRange(intersections);
                    }
                }

                float bestX = Configuration.FIELD_WIDTH;
                _generator.CurrentState.inverseX(ref bestX);

                Coords bestFirstPoint = Geometry.getCircleAndLineFromCenterIntersection(new Coords(circle.x, circle.y), new Coords(bestX, comrade.coords.Y), circle.r);
                Geometry.putCoordsToFieldLimits(ref bestFirstPoint);
                _generator.CurrentState.moveCoordsFromOffside(ref bestFirstPoint);
                result.Add(bestFirstPoint);

                return result;
            }

            /// <summary>
            /// Closer to goal is better: minus getDistanceToGateSummand. A bonus of twice the gap
            /// to the nearest teammate is added, capped at 16 (32 points). For example, a summand
            /// of 30 with a teammate 10 away gives −30 + 20 = −10.
            /// </summary>
            private float rateOpeningPoint(Coords openingPoint, FootballerOnField comrade)
            {
                var nearestComrade = comrade.team.getNearestFootballerTo(openingPoint, comrade);
                float distanceToComrade = Geometry.calcDistance(nearestComrade.coords, openingPoint);
                float distanceToGateRating = -getDistanceToGateSummand(openingPoint);

                return distanceToGateRating + 2f * Geometry.clamp<float>(distanceToComrade, 0f, 16f);
            }

            /// <summary>
            /// Picks the highest-rated opening point. On a tie the earlier point wins, because only
            /// a strictly greater rating replaces it.
            /// </summary>
            internal Coords getBestOpeningCoords(FootballerOnField comrade, Coords circleCoords, float radius)
            {
                var openingPoints = getOpeningPointsForComrade(new Circle(circleCoords.X, circleCoords.Y, radius), comrade);

                float bestRating = float.MinValue;
                Coords bestOpeningPoint = new Coords();
                foreach (var openingPoint in openingPoints)
                {
                    float rating = rateOpeningPoint(openingPoint, comrade);
                    if (rating > bestRating)
                    {
                        bestOpeningPoint = openingPoint;
                        bestRating = rating;
                    }
                }

                return bestOpeningPoint;
            }

            /// <summary>
            /// Turns the circle's candidate points into pass points from the ball, counts enemies
            /// who could intercept each, and returns the coordinates of the one point that
            /// getNBestPoints chooses with the smart evaluator.
            /// </summary>
            internal Coords getBestOpeningCoordsToPass(FootballerOnField comrade, Coords circleCoords, float radius)
            {
                List<PassPoint> passPoints = new List<PassPoint>();
                var openingPoints = getPassPointsForComrade(new Circle(circleCoords.X, circleCoords.Y, radius), comrade);
                foreach(var coords in openingPoints)
                {
                    passPoints.Add(new PassPoint(_generator.CurrentState.ball.coords.Coords2d, coords, comrade, _generator.CurrentState));
                }
                var updated = getPotentialInterceptorsToPoints(passPoints, comrade.team.enemyTeam.footballersOnField, 1);
                var bestOps = getNBestPoints(ratePassPointBySmartEvaluator, updated, 1);

                return bestOps[0].coords;
            }

            /// <summary>
            /// Shared signature of the three pass-point rating methods, so any of them can be
            /// handed to getNBestPoints.
            /// </summary>
            public delegate float EvaluatingFunction(PassPoint openingPoint, FootballerOnField comrade, float passSpeed);

            #endregion

            #region DribblingCalc

            /// <summary>
            /// Picks the highest-rated point to dribble toward inside the reachable circle. If the
            /// list is empty, the decision holds default coordinates and float.MinValue.
            /// </summary>
            internal DribblingDecision calcDribblingDecision(FootballerOnField footballer, int dribblingDuration)
            {
                var dribblingZone = getDribblingZoneForComrade(footballer, dribblingDuration);
                var keyPoints = getPassPointsForComrade(dribblingZone, footballer);
                // Drops candidates within 0.01 of the footballer (squared distance below 0.0001),
                // since moving to them would not be a dribble.
                keyPoints.RemoveAll(p => Geometry.calcDistanceToCompare(p, footballer.coords) < 0.0001f);

                if (_generator.CurrentFrame.IsDebug)
                {
                    Geometry.circles.Add(footballer.coords);
                    Geometry.circlesRadiuses.Add(dribblingZone.r);
                }

                float bestRating = float.MinValue;
                Coords bestTurningPoint = new Coords();
                foreach (var point in keyPoints)
                {
                    if(point == footballer.coords)
                    {
                        if(keyPoints.Count == 1)
                        {
                            bestRating = 0;
                        }
                        continue;
                    }
                    float rating = rateDribblingPoint(footballer, point, dribblingDuration);
                    if (rating > bestRating)
                    {
                        bestRating = rating;
                        bestTurningPoint = point;
                    }
                }

                return new DribblingDecision(bestTurningPoint, bestRating);
            }

            /// <summary>
            /// Finds the earliest positive time at which any enemy can intercept the run to the
            /// point. If that comes before 1.1 × dribblingTime, the contested curve is used,
            /// otherwise the free curve; for example, a time of 3 gives a cutoff of 3.3. Above
            /// EVALUATING_X3, a free point gains the goal's angular width / 100.
            /// </summary>
            private float rateDribblingPoint(FootballerOnField footballer, Coords dribblingPoint, int dribblingTime)
            {
                float firstEnemyTime = float.MaxValue;
                foreach (var enemy in footballer.team.enemyTeam.footballersOnField)
                {
                    var interceptTime = Geometry.getInterceptTime(footballer.coords, dribblingPoint, footballer.getSpeedByRunningType(RunningType.WITH_BALL),
                                                         enemy.coords, enemy.getSpeedByRunningType(RunningType.AVERAGE));
                    // Non-positive times are ignored, which leaves float.MaxValue when no enemy
                    // can intercept.
                    if (interceptTime < firstEnemyTime && interceptTime > 0)
                    {
                        firstEnemyTime = interceptTime;
                    }
                }

                var distanceToGateSummand = 105 - getDistanceToGateSummand(dribblingPoint);
                var normalizedDistanceToGateSummand = distanceToGateSummand / 105;

                // Unlike the pass evaluator, the contested curve here is not scaled by an
                // attack-style factor.
                if (firstEnemyTime > 0 && firstEnemyTime < dribblingTime * 1.1f)
                {
                    if (normalizedDistanceToGateSummand < EVALUATING_X1)
                    {
                        return 0;
                    }
                    else if (normalizedDistanceToGateSummand < EVALUATING_X2)
                    {
                        return normalizedDistanceToGateSummand - 0.25f;
                    }
                    else if (normalizedDistanceToGateSummand < EVALUATING_X3)
                    {
                        return (4f / 7) * normalizedDistanceToGateSummand + (4f / 35);
                    }
                    else
                    {
                        return EVALUATING_K3;
                    }
                }
                else
                {
                    if (normalizedDistanceToGateSummand < EVALUATING_X3)
                    {
                        return (16f / 17) * normalizedDistanceToGateSummand;
                    }
                    else
                    {
                        return EVALUATING_MAX + calcFootballerGateAngle(dribblingPoint) / 100;
                    }
                }
            }

            /// <summary>
            /// Angle between the two posts as seen from the point; it is larger in front of goal.
            /// </summary>
            private float calcFootballerGateAngle(Coords footballerCoords)
            {
                var postAngles = Geometry.getDefendingGatesPostAngles(footballerCoords, _generator.CurrentState);
                return Math.Abs(postAngles.X - postAngles.Y);
            }

            #endregion

            #endregion

            #region DelaunayUtils

            /// <summary>
            /// Bounds are a 105 × 68 rectangle centered at the origin, shrunk by 1.2 on every side.
            /// </summary>
            internal List<GraphEdge> calcVoronoiForAllField(List<FootballerOnField> enemies)
            {
                double minX = -52.5 + 1.2f;
                double maxX = 52.5 - 1.2f;
                double minY = -34.0 + 1.2f;
                double maxY = 34.0 - 1.2f;

                return getVoronoiDiagram(enemies, minX, maxX, minY, maxY);
            }

            private List<GraphEdge> getVoronoiDiagram(List<FootballerOnField> defenders, double minX, double maxX, double minY, double maxY)
            {
                // Parallel arrays: index i in both holds footballer i's position, which is the
                // input generateVoronoi takes.
                double[] xValues = new double[defenders.Count];
                double[] yValues = new double[defenders.Count];

                for (int i = 0; i < defenders.Count; i++)
                {
                    xValues[i] = defenders[i].coords.X;
                    yValues[i] = defenders[i].coords.Y;
                }

                return _voronoi.generateVoronoi(xValues, yValues, minX, maxX, minY, maxY);
            }

            #endregion
        }
        #endregion

        #region StadiumGeometry

        private partial class StadiumGeometry
        {
            /// <summary>
            /// Gathers a ground hit, if the segment reaches the ground, and every object the
            /// start-to-end segment hits. It returns the hit closest to the start, so the first
            /// obstacle along the path wins.
            /// </summary>
            internal static BallWaypoint getCollisionPoint(List<Object3d> stadiumPart, Coords3d startCoords, Coords3d endCoords)
            {
                List<BallWaypoint> collisions = new List<BallWaypoint>();
                BallWaypoint groundCollision = new BallWaypoint();
                bool fallenDown = Geometry.getCollisionPointWithGround(startCoords, endCoords, groundCollision);
                if (fallenDown)
                {
                    collisions.Add(groundCollision);
                }

                foreach (var obj in stadiumPart)
                {
                    Coords3d tempCollisionPoint = new Coords3d();
                    if (obj.getCollision(startCoords, endCoords, ref tempCollisionPoint))
                    {
                        collisions.Add(new BallWaypoint(tempCollisionPoint, obj.type));
                    }
                }

                return Geometry.getClosestWaypointToThis(collisions, startCoords);
            }

            /// <summary>
            /// Changes the velocity passed by ref to match the surface that was hit, and returns
            /// the position one step of that new velocity away. The component normal to the surface
            /// flips and is scaled by elasticity; the others are scaled by friction.
            /// </summary>
            internal static Coords3d reflectSegment(CollisionType collisionType, Coords3d coords, ref Coords3d newSpeed)
            {
                switch (collisionType)
                {
                    case CollisionType.BILLBOARD_LEFT:
                    case CollisionType.BILLBOARD_RIGHT:
                        newSpeed.X = -newSpeed.X * Ball.elasticity;
                        newSpeed.Y = newSpeed.Y * Ball.friction;
                        newSpeed.Z = newSpeed.Z * Ball.friction;
                        return coords + newSpeed;
                    case CollisionType.BILLBOARD_UPPER:
                        newSpeed.Y = -newSpeed.Y * Ball.elasticity;
                        newSpeed.X = newSpeed.X * Ball.friction;
                        newSpeed.Z = newSpeed.Z * Ball.friction;
                        return coords + newSpeed;
                    // The goal net stops every motion except a damped rebound along X, using the
                    // weaker mesh elasticity.
                    case CollisionType.GATES_MESH_BACK:
                        newSpeed.Z = 0;
                        newSpeed.X = -newSpeed.X * Ball.meshElasticity;
                        newSpeed.Y = 0;
                        return coords + newSpeed;
                    case CollisionType.GATES_MESH_SIDE:
                        newSpeed.Z = 0;
                        newSpeed.Y = -newSpeed.Y * Ball.meshElasticity;
                        newSpeed.X = 0;
                        return coords + newSpeed;
                    case CollisionType.GATES_MESH_TOP:
                        newSpeed.Z = -newSpeed.Z * Ball.elasticity;
                        newSpeed.X = newSpeed.X * Ball.friction;
                        newSpeed.Y = newSpeed.Y * Ball.friction;
                        return coords + newSpeed;
                    case CollisionType.GROUND:
                        // Near ground level with a vertical speed below gravity's size, the ball
                        // stops bouncing and rolls.
                        bool startsRolling = Geometry.abs(coords.Z) < Ball.radius && Geometry.abs(newSpeed.Z) < Geometry.abs(Ball.gravity);
                        if (startsRolling)
                        {
                            newSpeed.Z = 0;
                        }
                        else
                        {
                            newSpeed.Z = -newSpeed.Z * Ball.elasticity;
                        }
                        newSpeed.X = newSpeed.X * Ball.friction;
                        newSpeed.Y = newSpeed.Y * Ball.friction;
                        return coords + newSpeed;
                    // Types not listed keep their velocity unchanged.
                    default:
                        return coords + newSpeed;
                }
            }
        }

        #endregion
    }
}
