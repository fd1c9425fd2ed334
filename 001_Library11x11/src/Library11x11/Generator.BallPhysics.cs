using System;
using System.Collections.Generic;

namespace Library11x11
{
    public partial class Generator
    {
        private partial class TeamOnField
        {
            /// <summary>
            /// Replaces an injured footballer with a bench player, but only when the injured
            /// player's team has substitutions left and a usable substitute exists. Otherwise it
            /// returns without changing anything. The substitute is chosen before the counter is
            /// decremented and removed from the bench, so a failed search costs no substitution.
            /// </summary>
            internal void seriousInjurySubstitution(FootballerOnField injuredFootballer)
            {
                if (injuredFootballer.team.SubstitutionsRemains <= 0)
                    return;

                Footballer bestSubstitute = getBestSubstitute(injuredFootballer);
                if (bestSubstitute == null)
                    return;

                // Decremented only after a substitute has been found, so an empty or
                // goalkeeper-only bench leaves the remaining count unchanged.
                injuredFootballer.team.SubstitutionsRemains--;
                this.substitutes.Remove(bestSubstitute);

                // Запись событий
                GameEvent newGameEvent = new GameEvent(
                    GameEventType.SUBSTITUTION,
                    _generator.CurrentState.getCurrentMatchMinute(),
                    _generator.TimeRecord.IsTimeCompensated,
                    order.TeamType,
                    injuredFootballer.footballer,
                    bestSubstitute
                );
                // Each of the three substitution events goes into the same three lists: the
                // current frame, the period statistics and the period event log. The combined
                // SUBSTITUTION event names both players, while SUBSTITUTION_IN and
                // SUBSTITUTION_OUT name one player each with null as the second.
                _generator.CurrentFrame.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.Stats.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.GameEvents.Add(newGameEvent);

                newGameEvent = new GameEvent(
                    GameEventType.SUBSTITUTION_IN,
                    _generator.CurrentState.getCurrentMatchMinute(),
                    _generator.TimeRecord.IsTimeCompensated,
                    order.TeamType,
                    bestSubstitute,
                    null
                );
                _generator.CurrentFrame.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.Stats.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.GameEvents.Add(newGameEvent);

                newGameEvent = new GameEvent(
                    GameEventType.SUBSTITUTION_OUT,
                    _generator.CurrentState.getCurrentMatchMinute(),
                    _generator.TimeRecord.IsTimeCompensated,
                    order.TeamType,
                    injuredFootballer.footballer,
                    null
                );

                _generator.CurrentFrame.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.Stats.GameEvents.Add(newGameEvent);
                _generator.TimeRecord.GameEvents.Add(newGameEvent);

                // Перестановка футболиста на поле
                FootballerOnField newFootballerOnField = new FootballerOnField(_generator, this, bestSubstitute);
                // The new player inherits the injured player's role: field position, all three
                // tactical anchor points and active zone. This keeps the team shape unchanged.
                newFootballerOnField.position = injuredFootballer.position;
                newFootballerOnField.tacticPositions.attackCoords = injuredFootballer.tacticPositions.attackCoords;
                newFootballerOnField.tacticPositions.startCoords = injuredFootballer.tacticPositions.startCoords;
                newFootballerOnField.tacticPositions.defendCoords = injuredFootballer.tacticPositions.defendCoords;
                newFootballerOnField.activeZone = injuredFootballer.activeZone;
                // The substitute starts at a random point under the tribune and jogs toward the
                // inherited attack anchor instead of appearing at his tactical spot.
                newFootballerOnField.coords = Configuration.UnderTribune.getRandomCoords(_generator.Random).Coords2d;
                newFootballerOnField.setRunningType(RunningType.JOGGING);
                newFootballerOnField.waypoint = newFootballerOnField.tacticPositions.attackCoords;
                newFootballerOnField.isScripted = true; // Теперь этот футболист исключён из дефолтного менеджмента
                // Called with the substitute's own registered position, which can differ from the
                // inherited field position when no same-position player was on the bench.
                updateFootballersPositionOnField(newFootballerOnField.footballer.Position);

                // The player joins the on-field list and the team logic only after all of his
                // fields are set.
                injuredFootballer.team.footballersOnField.Add(newFootballerOnField);
                teamLogic.addFootballer(newFootballerOnField);

                _generator.CurrentState.cornerSideUp = true;
            }

            /// <summary>
            /// Outfield substitutes whose registered position equals the injured player's field
            /// position are preferred. With several matches the most skilful of them is chosen, and
            /// with exactly one he is taken directly. With none, the most skilful outfield player
            /// on the whole bench is used. Goalkeepers are never chosen, so a bench that is empty
            /// or holds only goalkeepers yields null.
            /// </summary>
            private Footballer getBestSubstitute(FootballerOnField injuredFootballer)
            {
                // The capacity of 3 is only an initial size; the list grows if more substitutes
                // match.
                List<Footballer> preferablePositionSubstitutes = new List<Footballer>(3);
                foreach (Footballer substitute in this.substitutes)
                {
                    if (substitute.Position == Positions.GK)
                        continue;
                    if (injuredFootballer.position == substitute.Position)
                        preferablePositionSubstitutes.Add(substitute);
                }

                if (preferablePositionSubstitutes.Count > 1)
                    return getMostSkilfulFootballer(preferablePositionSubstitutes);

                else if (preferablePositionSubstitutes.Count == 1)
                    return preferablePositionSubstitutes[0];

                else if (preferablePositionSubstitutes.Count == 0)
                    return getMostSkilfulFootballer(this.substitutes);

                return null;
            }

            /// <summary>
            /// Linear scan that keeps the first player with the strictly highest SummarySkill, so
            /// ties go to the earlier entry. Example: skills 70, 75, 75 select the second player.
            /// Goalkeepers are skipped, and an empty or goalkeeper-only list returns null.
            /// </summary>
            private Footballer getMostSkilfulFootballer(List<Footballer> footballers)
            {
                Footballer bestFootballer = null;
                foreach (Footballer footballer in footballers)
                {
                    if (footballer.Position == Positions.GK)
                        continue;

                    if (bestFootballer == null || footballer.SummarySkill > bestFootballer.SummarySkill)
                        bestFootballer = footballer;
                }

                return bestFootballer;
            }

            /// <summary>
            /// Takes a snapshot of this team's players in InterceptBallState and returns each one
            /// to the general state for the current possession. That is attacking when this team is
            /// the attacking team, defending otherwise.
            /// </summary>
            public void removeInterceptStates()
            {
                List<FootballerOnField> interceptors = footballersOnField.FindAll(f => f.State is Generator.InterceptBallState);
                foreach (Generator.FootballerOnField f in interceptors)
                {
                    if (this == _generator.CurrentState.teamAttack)
                        f.setAttackingState();

                    else
                        f.setDefendingState();
                }
            }

            public void updateInterceptorFootballer()
            {
                // Throttle: while the countdown is positive, a call only decrements it and keeps
                // the current interceptor. The interceptor is therefore re-evaluated only every
                // few calls.
                if (_countToUpdateInterceptor > 0)
                {
                    _countToUpdateInterceptor--;
                    return;
                } else
                {
                    // The next wait depends on the first-team level gap. A stronger team (positive
                    // difference) waits 0 or 1 calls. Otherwise the gap is made absolute, clamped
                    // to 0..5, and the wait is drawn from 0 to gap+1. Example: levels 3 versus 6
                    // give a gap of 3, so Random.Next(5) yields 0 to 4; equal levels give 0 or 1.
                    int lvlDiff = order.FirstTeamLevel - enemyTeam.order.FirstTeamLevel;
                    if (lvlDiff > 0)
                    {
                        _countToUpdateInterceptor = _generator.Random.Next(2);
                    }
                    else
                    {
                        lvlDiff = Geometry.abs(lvlDiff);
                        Geometry.clamp<int>(ref lvlDiff, 0, 5);
                        _countToUpdateInterceptor = _generator.Random.Next(Geometry.abs(lvlDiff) + 2);
                    }
                }
                // While this team has the ball and a pass receiver is set, the existing
                // interceptor assignments are left untouched.
                if (_generator.CurrentState.teamAttack == this && _generator.CurrentState.ball.passToUnit != null)
                    return;

                // Old interceptors are cleared before the new choice so they do not linger beside
                // the newly chosen one.
                removeInterceptStates();

                // A free ball is chased by intercept time. A scripted flight is matched against
                // its trajectory points, and the code falls back to the free-ball choice when no
                // player can reach any point in time.
                if (!_generator.CurrentState.ball.IsScripted)
                {
                    setParallelInterceptorFootballer();
                    return;
                }
                // Passing true skips players marked isScripted, such as a substitute walking on,
                // when picking the receiver.
                Pair<FootballerOnField, Coords> result = findScriptedBallReceiver(true);
                if (result.First != null)
                {
                    // The chosen player runs to a point jittered around the reachable trajectory
                    // point. With the INTERCEPTOR_MASTER perk his speed is the average running
                    // speed times the perk ratio.
                    result.First.setInterceptorState(true);
                    result.First.waypoint = result.Second;
                    if (result.First.footballer.Perks.Contains(Perk.INTERCEPTOR_MASTER))
                        result.First.setRunningSpeed(Configuration.RunningTypeSpeeds[RunningType.AVERAGE] * Configuration.INTERCEPTOR_MASTER_PERK_SPEED_RATIO);
                } else
                {
                    setParallelInterceptorFootballer();
                }

            }

            /// <summary>
            /// Picks the player of this team who can reach some potential intercept point of the
            /// scripted ball and whose reachable point has the smallest comparison distance.
            /// Scripted players can be skipped. When nobody qualifies, the pair holds a null player
            /// and a default Coords.
            /// </summary>
            public Pair<FootballerOnField, Coords> findScriptedBallReceiver(bool excludeScripted)
            {
                List<Pair<int, Coords3d>> potentialInterceptPoints = _generator.CurrentState.ball.getPotentialInterceptPoints();
                float minimalDistance = float.MaxValue;
                FootballerOnField bestInterceptor = null;
                Coords receivingPoint = new Coords();
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    if (excludeScripted && footballer.isScripted)
                        continue;
                    if (footballer is Goalkeeper)
                    {
                        // The last trajectory waypoint is treated as the shot target, and a
                        // goalkeeper is considered only if canIntercept accepts it. Indexing Count
                        // - 1 requires a non-empty trajectory.
                        Coords goalShotTarget = _generator.CurrentState.ball.Trajectory[_generator.CurrentState.ball.Trajectory.Count - 1].point.Coords2d;
                        if (!(footballer as Goalkeeper).canIntercept(goalShotTarget))
                            continue;
                    }
                    // isPassInterceptor is false here, so the perk bonus does not widen
                    // reachability. The bonus only raises running speed after selection.
                    Pair<Coords, float> result = getReceivingPoint(footballer, potentialInterceptPoints, false);
                    if (result != null)
                    if (minimalDistance > result.Second)
                    {
                        minimalDistance = result.Second;
                        bestInterceptor = footballer;
                        // The target is jittered inside a 0.6 circle around the reachable point.
                        // The shared Random is drawn from each time a new best is found.
                        receivingPoint = Geometry.getRandomCoordsInCircle(_generator.Random, result.First, 0.6f);
                    }
                }
                return new Pair<FootballerOnField, Coords>(bestInterceptor, receivingPoint);
            }

            /// <summary>
            /// Chooses one interceptor for the current ball; nothing happens while the ball is held
            /// in hands or play is stopped. For a scripted ball the player nearest the trajectory's
            /// last point is taken. For a free ball it is the player with the smallest positive
            /// intercept time along the ball's straight path, falling back to closestToBall.
            /// </summary>
            internal void setParallelInterceptorFootballer()
            {
                if (_generator.CurrentState.ball.controlType == BallControlType.HAND || !_generator.CurrentState.matchIsRunning)
                    return;
                FootballerOnField interceptor = null;

                if (_generator.CurrentState.ball.IsScripted)
                {
                    int trajectoryLength = _generator.CurrentState.ball.Trajectory.Count;
                    Coords receiverPosition = _generator.CurrentState.ball.Trajectory[trajectoryLength - 1].point.Coords2d;
                    interceptor = Geometry.getNearestFootballerTo(footballersOnField, receiverPosition, true);
                    if (interceptor != null)
                        interceptor.setInterceptorState(false);
                    return;
                }

                float interceptTime = getEnemyInterceptTime();
                float minimalInterceptTime = float.MaxValue;
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    float footToPointSpeed = footballer.getSpeedByRunningType(RunningType.AVERAGE);
                    // The ball is modelled as moving from its position along one frame of velocity
                    // at its horizontal speed, and the footballer runs at his average speed. Times
                    // that are zero or negative are skipped.
                    float footballerTimeToPoint = Geometry.getInterceptTime(
                        _generator.CurrentState.ball.PhysicCoords.Coords2d,
                        _generator.CurrentState.ball.PhysicCoords.Coords2d + _generator.CurrentState.ball.speed.Coords2d,
                        _generator.CurrentState.ball.getSpeedXY(),
                        footballer.coords,
                        footToPointSpeed);

                    if (footballerTimeToPoint < minimalInterceptTime && footballerTimeToPoint > 0)
                    {
                        // A goalkeeper qualifies only if he arrives no later than the enemy
                        // interceptor. When the enemy has none, getEnemyInterceptTime returns
                        // float.MaxValue, so this never excludes him.
                        if (footballer is Goalkeeper)
                        {
                            if (footballerTimeToPoint > interceptTime)
                                continue;
                        }
                        minimalInterceptTime = footballerTimeToPoint;
                        interceptor = footballer;
                    }
                }

                // Fallback when nobody has a positive intercept time. The next line dereferences
                // the result, so closestToBall must be set at this point.
                if (interceptor == null)
                    interceptor = closestToBall;

                interceptor.setInterceptorState(false);
            }

            // Если футболисту хватает времени перехватить мяч в указанной точке
            private Pair<Coords, float> getReceivingPoint(FootballerOnField footballer, List<Pair<int, Coords3d>> potentialInterceptPoints, bool isPassInterceptor)
            {
                // Walks the candidate points in list order and returns the first one the player
                // can reach. Each pair holds an integer count (First) and a point. The reach is
                // (First + 1 - shockCount) times the average running speed, so each shock costs
                // one step of movement. Points with negative reach are skipped.
                foreach (Pair<int, Coords3d> info in potentialInterceptPoints)
                {
                    float footToBallSpeed = (info.First + 1 - footballer.shockCount) * footballer.getSpeedByRunningType(RunningType.AVERAGE);
                    if (footToBallSpeed < 0)
                        continue;

                    float distToCompare = Geometry.calcDistanceToCompare(info.Second.Coords2d, footballer.coords);
                    if (footballer.footballer.Perks.Contains(Perk.INTERCEPTOR_MASTER) && isPassInterceptor)
                    {
                        footToBallSpeed *= Configuration.INTERCEPTOR_MASTER_PERK_SPEED_RATIO;
                    }
                    // The distance value is compared with the squared reach plus 0.6, so it is
                    // used as a squared distance. Example: First = 4, shockCount = 1 and an
                    // average speed of 0.5 give a reach of 2.0 and a threshold of 4.6, so a value
                    // of 4.2 qualifies. The value is returned so callers can rank players.
                    if (distToCompare <= footToBallSpeed * footToBallSpeed + 0.6f)
                    {
                        return new Pair<Coords, float>(info.Second.Coords2d, distToCompare);
                    }
                }

                return null;
            }

            /// <summary>
            /// Builds a single pass point from the ball to the comrade and asks the decision system
            /// to count enemy players able to intercept it, with 1 as the last argument. The result
            /// is true only when that count is exactly 1; zero, two or more give false.
            /// </summary>
            internal bool isPotentialInterceptor(FootballerOnField comrade, float averageSpeed)
            {
                List<PassPoint> comradePoints = new List<PassPoint>();
                comradePoints.Add(new PassPoint(
                   _generator.CurrentState.ball.PhysicCoords.Coords2d,
                   comrade.coords,
                   comrade,
                   _generator.CurrentState)
                );

                _generator.CurrentState.decisionSystem.getPotentialInterceptorsToPoints(comradePoints, enemyTeam.footballersOnField, 1);

                if (comradePoints[0].potentialInterceptors == 1)
                    return true;
                else
                    return false;
            }

            // Координата самого близкого к воротам защитника
            internal float getLastDefenderX()
            {
                // Если слева
                if (this == _generator.CurrentState.TeamLeft)
                {
                    // Left team: smallest X among outfield players. Right team: largest X.
                    // Goalkeepers are ignored. With no outfield players, the seed float.MaxValue
                    // or float.MinValue is returned unchanged.
                    float result = float.MaxValue;
                    foreach (FootballerOnField footballer in footballersOnField)
                    {
                        if (footballer.position != Positions.GK)
                        {
                            if (footballer.coords.X < result)
                                result = footballer.coords.X;
                        }
                    }
                    return result;
                }
                // А если справа
                else
                {
                    float result = float.MinValue;
                    foreach (FootballerOnField footballer in footballersOnField)
                    {
                        if (footballer.position != Positions.GK)
                        {
                            if (footballer.coords.X > result)
                                result = footballer.coords.X;
                        }
                    }
                    return result;
                }
            }

            // Координата игрока, находящегося на максимальном удалении от своих ворот
            internal float getFirstForwardX()
            {
                // Если слева
                if (this == _generator.CurrentState.TeamLeft)
                {
                    // Mirror of getLastDefenderX: the left team's furthest player forward has the
                    // largest X, the right team's the smallest. Goalkeepers are skipped, and the
                    // seed value is returned when no outfield player is on the field.
                    float result = float.MinValue;
                    foreach (FootballerOnField footballer in footballersOnField)
                    {
                        if (footballer.position != Positions.GK)
                        {
                            if (footballer.coords.X > result)
                                result = footballer.coords.X;
                        }
                    }
                    return result;
                }
                // А если справа
                else
                {
                    float result = float.MaxValue;
                    foreach (FootballerOnField footballer in footballersOnField)
                    {
                        if (footballer.position != Positions.GK)
                        {
                            if (footballer.coords.X < result)
                                result = footballer.coords.X;
                        }
                    }
                    return result;
                }
            }

            // Может ли вратарь перехватить мяч
            internal bool isGoalkeeperCanSave()
            {
                // The goal mouth is widened by 0.6 at each post and then mirrored to this team's
                // side by inverseX. The keeper can save when standing inside the triangle formed
                // by the ball and the two widened posts.
                Coords widenedTopPostCoords = Configuration.TOP_POST_COORDS;
                widenedTopPostCoords.Y += 0.6f;
                Coords widenedBottomPostCoords = Configuration.BOTTOM_POST_COORDS;
                widenedBottomPostCoords.Y -= 0.6f;


                _generator.CurrentState.inverseX(ref widenedTopPostCoords.X);
                _generator.CurrentState.inverseX(ref widenedBottomPostCoords.X);
                // The triangle's apex is the ball's current physical position, so the answer
                // changes as the ball moves. The team's goalkeeper must be set.
                return (Geometry.isPointInTriangle(
                                    goalkeeper.coords,
                                    _generator.CurrentState.ball.PhysicCoords.Coords2d,
                                    widenedTopPostCoords,
                                    widenedBottomPostCoords)
                );
            }

            // Может ли хоть кто-то из защитников перехватить мяч
            internal List<FootballerOnField> getDefendersCanSave()
            {
                // Same widened posts as isGoalkeeperCanSave. Here the ball's apex is pushed 7.5
                // further along the line from the goal-line point at Y=0, which widens the danger
                // triangle.
                Coords widenedTopPostCoords = Configuration.TOP_POST_COORDS;
                widenedTopPostCoords.Y += 0.6f;
                Coords widenedBottomPostCoords = Configuration.BOTTOM_POST_COORDS;
                widenedBottomPostCoords.Y -= 0.6f;

                _generator.CurrentState.inverseX(ref widenedTopPostCoords.X);
                _generator.CurrentState.inverseX(ref widenedBottomPostCoords.X);

                List<FootballerOnField> result = new List<FootballerOnField>();
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    // The goalkeeper is left out here; his check is isGoalkeeperCanSave.
                    if (footballer == goalkeeper)
                        continue;
                    // The base point uses the top post's mirrored X with Y = 0. It does not depend
                    // on the footballer, so the same apex is produced on every pass of the loop.
                    Coords belowCoords = new Coords(
                        widenedTopPostCoords.X,
                        0
                        );
                    Coords3d ballPhysCoords = _generator.CurrentState.ball.PhysicCoords;
                    Coords deeperCoords = Geometry.extendSegmentOnLength(belowCoords, ballPhysCoords.Coords2d, -7.5f); // Разыгрывание мяча может быть опасно не только у самых ворот

                    if (
                        Geometry.isPointInTriangle(
                                    footballer.coords,
                                    deeperCoords,
                                    widenedTopPostCoords, widenedBottomPostCoords)
                        )
                        result.Add(footballer);
                }

                // May be empty; players inside the triangle appear in on-field list order.
                return result;
            }

            // Возвращает коэффициент значения максимальной скорости атакующего из-за стиля атаки
            internal float getAttackStyleModificator()
            {
                // Any style not listed falls back to 0.5, the same value as BALL_CONTROL.
                switch (order.Tactic.AttackStyle)
                {
                    case AttackStyle.BALL_CONTROL:
                        return 0.5f;
                    case AttackStyle.BALANCED:
                        return 1.0f;
                    case AttackStyle.FAST_ATTACKS:
                        return 1.5f;
                }
                return 0.5f;
            }

            // Возвращает коэффициент значения максимальной скорости игроков в обороне из-за стиля обороны
            internal float getTacklingStyleModificator()
            {
                // Any style not listed falls back to 0.5, the same value as BALANCED.
                switch (order.Tactic.TacklingStyle)
                {
                    case TacklingStyle.CAREFUL_TACKLING:
                        return 0f;
                    case TacklingStyle.BALANCED:
                        return 0.5f;
                    case TacklingStyle.PRESSING:
                        return 1f;
                }
                return 0.5f;
            }

            // Возвращает максимальную скорость среди игроков, находящихся на поле, вычисленную для состояния среднего бега
            internal float getMaxEnemySpeed()
            {
                // Scans the opponent's players at average running speed. Returns float.MinValue
                // when the opponent has nobody on the field.
                float result = float.MinValue;
                foreach (FootballerOnField footballer in enemyTeam.footballersOnField)
                {
                    float footSpeed = footballer.getSpeedByRunningType(RunningType.AVERAGE);
                    if (footSpeed > result)
                        result = footSpeed;
                }
                return result;
            }

            // Возвращает минимальную скорость среди игроков, находящихся на поле, вычисленную для состояния среднего бега
            internal float getMinEnemySpeed()
            {
                // Scans the opponent's players at average running speed. Returns float.MaxValue
                // when the opponent has nobody on the field.
                float result = float.MaxValue;
                foreach (FootballerOnField footballer in enemyTeam.footballersOnField)
                {
                    float footSpeed = footballer.getSpeedByRunningType(RunningType.AVERAGE);
                    if (footSpeed < result)
                        result = footSpeed;
                }
                return result;
            }

            // Возвращает ожидаемое время перехвата мяча перехватчиком вражеской команды
            internal float getEnemyInterceptTime()
            {
                // Only the first enemy player found in InterceptBallState is used. His time
                // follows the same straight-line model as setParallelInterceptorFootballer, so the
                // two times can be compared. Returns float.MaxValue when the enemy has no
                // interceptor.
                FootballerOnField enemyInterceptor = enemyTeam.footballersOnField.Find(f => f.State is InterceptBallState);
                if (enemyInterceptor != null)
                {
                    return Geometry.getInterceptTime(
                            _generator.CurrentState.ball.PhysicCoords.Coords2d,
                            _generator.CurrentState.ball.PhysicCoords.Coords2d + _generator.CurrentState.ball.speed.Coords2d,
                            _generator.CurrentState.ball.getSpeedXY(),
                            enemyInterceptor.coords,
                            enemyInterceptor.getSpeedByRunningType(RunningType.AVERAGE));
                }
                else
                    return float.MaxValue;
            }

            // Средний уровень параметра навыка у футболистов команды (подразумевается, что для каждого игрока для этого параметра передаётся определённое значение)
            internal float getAverageSkill(Skill skill)
            {
                // Zero values count as unset and are excluded from both sum and count. Example:
                // 60, 0 and 80 average to 70, not 46.67. The integer sum is cast before dividing,
                // so fractions are kept. With no non-zero values the result is 0f/0, which is NaN.
                int result = 0;
                int count = 0;
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    int curParam = footballer.footballer.getSkill(skill);
                    if (curParam == 0)
                        continue;
                    result += curParam;
                    count++;
                }
                return (float)result / count;
            }

            // Средний уровень параметра навыка у футболистов команды по актуальному значению
            internal float getAverageCurrentSkill(Skill skill)
            {
                float result = 0f;
                int count = 0;
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    // The base skill only decides inclusion. The value actually averaged is
                    // getCurrentSkill with 0.8 as its second argument.
                    int curParam = footballer.footballer.getSkill(skill);
                    if (curParam == 0)
                        continue;
                    result += footballer.getCurrentSkill(skill, 0.8f);
                    count++;
                }
                return result / count;
            }
        }

        /// <summary>
        /// One point of a precomputed ball flight, together with the surface the ball touches there
        /// (NONE by default). moveByScriptedPath copies the point into the ball's physical position
        /// and raises the event matching the collision type.
        /// </summary>
        private class BallWaypoint
        {
            internal CollisionType collisionType;
            internal Coords3d point;

            internal BallWaypoint(Coords3d point_, CollisionType collisionType_ = CollisionType.NONE)
            {
                collisionType = collisionType_;
                point = point_;
            }
            internal BallWaypoint(float x, float y, float z, CollisionType collisionType_ = CollisionType.NONE)
            {
                collisionType = collisionType_;
                point = new Coords3d(x, y, z);
            }
            internal BallWaypoint()
            {
                collisionType = CollisionType.NONE;
                point = new Coords3d();
            }
        }
        private partial class Ball
        {
            private TimeGenerator _generator;
            /// <summary>
            /// Static physics constants are shared by every Ball. In the per-frame step, gravity is
            /// added to vertical speed, and windage (in the air) or friction (on the ground) scales
            /// horizontal speed. Elasticity scales the reversed vertical speed on a bounce.
            /// </summary>
            public static float gravity;
            public static float elasticity;
            public static float meshElasticity;
            public static float windage;
            public static float friction;

            private const float SPIN_CURLER_BALL = 15f;
            private const float SPIN_RANDOM = 10f;

            /// <summary>
            /// Tells a ball at the foot from a ball in hands while an owner exists; the two are
            /// moved differently by moveWithUnit.
            /// </summary>
            public BallControlType controlType;
            public Coords3d speed = new Coords3d();
            /// <summary>
            /// coords is the position published for the frame. It equals _physicCoords except on
            /// collision frames, when it is the ground contact point. oldCoords keeps the previous
            /// published position so checkOut can test the last frame's path. storedCoords receives
            /// the boundary crossing point.
            /// </summary>
            public Coords3d coords = new Coords3d();
            public Coords3d oldCoords = new Coords3d();
            public Coords3d storedCoords = new Coords3d();
            public Coords3d spin = new Coords3d();
            /// <summary>
            /// When ownerUnit is set, calcNewPosition moves the ball with that player. A non-null
            /// passToUnit on the attacking team freezes interceptor choice in
            /// updateInterceptorFootballer.
            /// </summary>
            public Unit ownerUnit = null;
            public FootballerOnField passToUnit = null;
            /// <summary>
            /// _collisionCoords and _isCollisionFrame carry a ground contact found during physics
            /// to the end of calcNewPosition. That method publishes the contact point once and
            /// clears the flag.
            /// </summary>
            private Coords3d _collisionCoords = new Coords3d();
            private Coords3d _physicCoords = new Coords3d();
            private bool _isCollisionFrame = false;
            /// <summary>
            /// When _isScripted is set, the ball follows _trajectory through _trajectoryIterator,
            /// whose Current is the waypoint used this frame. _teleportOnNextFrame requests
            /// teleportToOut on an update where nobody owns the ball.
            /// </summary>
            private bool _isScripted = false;
            private bool _teleportOnNextFrame = false;
            private IEnumerator<BallWaypoint> _trajectoryIterator;
            private List<BallWaypoint> _trajectory = new List<BallWaypoint>();
            
            public Ball(TimeGenerator generator) {
                _generator = generator;
            }

            /// <summary>
            /// Counts as rolling when the ball is lower than its radius and its vertical speed is
            /// no larger in magnitude than one frame of gravity. Rolling switches motion from
            /// windage and gravity to ground friction.
            /// </summary>
            private bool isRollingOnGround
            {
                get
                {
                    return Geometry.abs(_physicCoords.Z) < Generator.Ball.radius && Geometry.abs(speed.Z) <= Geometry.abs(Generator.Ball.gravity);
                }
            }

            public Coords3d PhysicCoords
            {
                get { return _physicCoords; }
            }

            ////////////////////////////////////////////////////////
            // Обновление физических координат мяча
            public void calcNewPosition()
            {
                // The branch order sets priority. A scripted flight wins over everything, and a
                // pending teleport applies only to an unowned ball. An owned ball follows its
                // owner and cancels the teleport. Only a free ball uses physics.
                if (_isScripted)
                    moveByScriptedPath();

                else if (_teleportOnNextFrame && ownerUnit == null) {
                    teleportToOut(coords);

                } else if (ownerUnit != null)
                {
                    _teleportOnNextFrame = false;
                    moveWithUnit();
                }
                else
                {
                    moveByPhysics();
                    // When an interceptor of either team stops the free ball, isFootballerOnWay
                    // has already moved _physicCoords onto his reach circle. A pending ground
                    // contact is then dropped, so the stopped position is published instead.
                    if (isFootballerOnWay(_generator.CurrentState.teamAttack) || isFootballerOnWay(_generator.CurrentState.teamAttack.enemyTeam))
                        _isCollisionFrame = false;
                }
                // oldCoords is saved before coords is replaced, so checkOut sees the movement of
                // this frame.
                oldCoords = coords;
                if(_isCollisionFrame)
                {
                    // On a collision frame the contact point is published instead of the physical
                    // position and spin is reset from speed. The flag is cleared so the contact is
                    // used only once, and BALL_HITS_GROUND is raised.
                    coords = _collisionCoords;
                    setSpinBySpeed(speed);
                    _isCollisionFrame = false;
                    _generator.EventSystem.handleBallEvent(new object[] { GameEventType.BALL_HITS_GROUND });
                } else
                {
                    coords = _physicCoords;
                }
                // Runs every frame after coords is updated, whichever movement branch ran.
                checkGoalOrOut();
            }

            /// <summary>
            /// speed becomes the offset from the ball to its owner, so adding it snaps the ball
            /// onto the owner. A ball at the foot is pushed 0.6 further in the owner's running
            /// direction. Example: an owner moving along +X gives atan2 = 0, so the ball sits 0.6
            /// ahead in X; a standing owner also gives atan2(0,0) = 0. A ball in hands is held at
            /// hand height with no spin, and speed.Z is not touched.
            /// </summary>
            private void moveWithUnit()
            {
                _isCollisionFrame = false;
                speed.X = ownerUnit.coords.X - _physicCoords.Coords2d.X;
                speed.Y = ownerUnit.coords.Y - _physicCoords.Coords2d.Y;
                if (controlType == BallControlType.FOOT)
                {
                    float ownerRad = (float)Math.Atan2(ownerUnit.speed.Y, ownerUnit.speed.X);
                    speed.X += (float)(0.6f * Math.Cos(ownerRad));
                    speed.Y += (float)(0.6f * Math.Sin(ownerRad));
                    _physicCoords.Z = 0;

                    setSpinBySpeed(speed);
                } else if(controlType == BallControlType.HAND)
                {
                    _physicCoords.Z = Configuration.FOOTBALLER_HANDS_HEIGHT;
                    spin.X = spin.Y = spin.Z = 0f;
                }
                _physicCoords.X += speed.X;
                _physicCoords.Y += speed.Y;
            }
            private void moveByScriptedPath()
            {
                _isCollisionFrame = false;
                // speed is the step from the previous physical position to the current waypoint,
                // with half of gravity added to Z. The ball is then placed exactly on the
                // waypoint, and spin is updated only while it is below its radius.
                speed = getCurrentWaypointSpeed();
                _physicCoords = _trajectoryIterator.Current.point;
                if (_physicCoords.Z < Generator.Ball.radius)
                    setSpinBySpeed(speed);

                // Only ground, goal-mesh and billboard collisions raise events; other collision
                // types pass without one.
                switch (_trajectoryIterator.Current.collisionType)
                {
                    case CollisionType.GROUND:
                        _generator.EventSystem.handleBallEvent(new object[] { GameEventType.BALL_HITS_GROUND });
                        break;
                    case CollisionType.GATES_MESH_TOP:
                    case CollisionType.GATES_MESH_BACK:
                    case CollisionType.GATES_MESH_SIDE:
                        _generator.EventSystem.handleBallEvent(new object[] { GameEventType.BALL_HITS_MESH });
                        break;
                    case CollisionType.BILLBOARD_LEFT:
                    case CollisionType.BILLBOARD_RIGHT:
                    case CollisionType.BILLBOARD_UPPER:
                        _generator.EventSystem.handleBallEvent(new object[] { GameEventType.BALL_HITS_BOARD });
                        break;
                }

                // The iterator is advanced after its waypoint is used, so it must already sit on
                // the first waypoint when scripting starts. When the trajectory runs out, the ball
                // leaves scripted mode.
                if (!_trajectoryIterator.MoveNext()) {
                    unscript();
                }
            }

            /// <summary>
            /// Spin is a vector perpendicular to the velocity, normalised with 1/radius² as the
            /// coefficient. For a radius of 0.5 that coefficient is 4.
            /// </summary>
            private void setSpinBySpeed(Coords3d speed)
            {
                spin = Geometry.getPerpendicularVector(speed);
                float modulusCoeff = 1/(radius*radius);
                spin = Geometry.vectorNormalize(spin, modulusCoeff);
            }

            private void moveByPhysics()
            {
                // Next speed is computed first because the next position is derived from it. A
                // predicted position outside the field goes to stadium collision handling, and one
                // inside goes to ground handling.
                Coords3d nextSpeed = getNextSpeed();
                Coords3d nextCoords = getNextPhysCoords(nextSpeed);
                // Проверка, что новые координаты за бортом - если да, то нужно найти РЕАЛЬНЫЕ координаты по траектории и скорректировать траекторию движения
                if (Geometry.isCoordsOutOfField(nextCoords.Coords2d))
                {
                    checkCollisionsWithStadiumGeometry(nextCoords, nextSpeed);
                }
                else // Проверка, что мяч упал на землю до достижения новых координат
                {
                    checkCollisionWithGround(nextCoords, nextSpeed);
                }
            }

            private void simpleMoveByPhysics(Coords3d newCoords, Coords3d newSpeed)
            {
                _physicCoords = newCoords;
                speed = newSpeed;
            }

            private void checkCollisionWithGround(Coords3d newCoords, Coords3d newSpeed)
            {
                // A rolling ball is only moved and spun along its new velocity; no ground contact
                // is searched.
                if (isRollingOnGround)
                {
                    setSpinBySpeed(newSpeed);
                    simpleMoveByPhysics(newCoords, newSpeed);
                } else
                {
                    Coords3d collisionCoords = new Coords3d();
                    float collisionFrameTime = 0f;

                    Coords3d collisionSpeed = new Coords3d();
                    // The helper reports whether the ground is reached inside this step. It also
                    // returns the contact point, the speed at contact, and collisionFrameTime, the
                    // fraction of the step spent before contact.
                    bool isCollisionFrame = Geometry.getCollisionPointWithGround(_physicCoords, newSpeed, ref collisionSpeed, ref collisionCoords, ref collisionFrameTime);

                    if (isCollisionFrame) // Если коллизия произошла в этом кадре
                    {
                        // This branch lays the ball on the ground with Z = 0 and vertical speed 0,
                        // and applies friction horizontally. Example: collisionFrameTime 0.25
                        // moves the ball 0.25 of the step at full speed and 0.75 at contact speed
                        // times friction.
                        if (collisionSpeed.Z * Generator.Ball.elasticity >= Generator.Ball.gravity) // Если скорость отскока больше ускорения, с которым влилияет гравитация => мяч останется в воздухе
                        {
                            _physicCoords.X += newSpeed.X * collisionFrameTime + collisionSpeed.X * (1 - collisionFrameTime) * Generator.Ball.friction;
                            _physicCoords.Y += newSpeed.Y * collisionFrameTime + collisionSpeed.Y * (1 - collisionFrameTime) * Generator.Ball.friction;
                            _physicCoords.Z = 0;
                            speed.X = newSpeed.X * Generator.Ball.friction;
                            speed.Y = newSpeed.Y * Generator.Ball.friction;
                            speed.Z = 0;
                            setSpinBySpeed(speed);
                        } else // Если от мяча отскочить не может с текущей скоростью
                        {
                            // Если будет ещё одна точка коллизии с землёй
                            bool isNextColFrame = _physicCoords.Z + (newSpeed.Z + Generator.Ball.gravity / 2) / 2 > 0;
                            // When Z + (vz + gravity/2)/2 is still positive, the contact point is
                            // handed to calcNewPosition and published this frame; otherwise the
                            // bounced position is shown directly.
                            if (isNextColFrame)
                            {
                                _collisionCoords = collisionCoords;
                                _isCollisionFrame = true;
                            }

                            // Rebound: horizontal speed is scaled by friction, and vertical speed
                            // is reversed and scaled by elasticity. The ball then flies from the
                            // contact point for the rest of the step. Example: contact at 0.4
                            // leaves 0.6, so Z = vz·0.6 + gravity·0.36/2.
                            speed.X = newSpeed.X * Generator.Ball.friction;
                            speed.Y = newSpeed.Y * Generator.Ball.friction;
                            speed.Z = -newSpeed.Z * Generator.Ball.elasticity;

                            _physicCoords.X = collisionCoords.X + speed.X * (1 - collisionFrameTime);
                            _physicCoords.Y = collisionCoords.Y + speed.Y * (1 - collisionFrameTime);
                            _physicCoords.Z = speed.Z * (1 - collisionFrameTime) + Generator.Ball.gravity * (1 - collisionFrameTime) * (1 - collisionFrameTime) / 2f;
                        }
                    } else // Если в этом кадре ещё не столкнётся с землёй
                    {
                        // With no contact in this step the ball moves normally. The code then
                        // looks one step ahead, so a contact in that step is published at its
                        // exact point.
                        simpleMoveByPhysics(newCoords, newSpeed);
                        checkCollisionWithGroundOnNextFrame();
                    }
                }
            }

            /// <summary>
            /// Predicts the following step without changing the ball's position. It returns early
            /// for a rolling ball and for a predicted position outside the field.
            /// </summary>
            private void checkCollisionWithGroundOnNextFrame()
            {
                if (isRollingOnGround)
                {
                    return;
                }
                Coords3d nextSpeed = getNextSpeed();
                Coords3d nextCoords = getNextPhysCoords(nextSpeed);
                if (Geometry.isCoordsOutOfField(nextCoords))
                {
                    return;
                }

                // Если будет на следующем кадре столкновение с землёй
                bool isNextColFrame = _physicCoords.Z + (nextSpeed.Z + Generator.Ball.gravity / 2) / 2 < 0;
                if (isNextColFrame)
                {
                    // Решение b*t + gt^2/2 + Zp = 0
                    double underSqrt = nextSpeed.Z * nextSpeed.Z;
                    double completeSqrt = underSqrt - 2 * Generator.Ball.gravity * _physicCoords.Z;
                    double first = (-nextSpeed.Z - Math.Sqrt(completeSqrt)) / Generator.Ball.gravity;
                    double second = (-nextSpeed.Z + Math.Sqrt(completeSqrt)) / Generator.Ball.gravity;
                    // The first root is taken when it is non-negative, otherwise the second.
                    // Example: height 1, vertical speed 0 and gravity -2 give roots 1 and -1, so t
                    // = 1. The contact point is the current position plus the horizontal next
                    // speed times t, and the flag makes calcNewPosition publish it.
                    float t = (first >= 0) ? (float)first : (float)second;
                    _collisionCoords.X = _physicCoords.X + nextSpeed.X * t;
                    _collisionCoords.Y = _physicCoords.Y + nextSpeed.Y * t;
                    _collisionCoords.Z = 0;
                    _isCollisionFrame = true;
                }
            }

            public Coords3d getCurrentWaypointSpeed()
            {
                return new Coords3d()
                {
                    X = _trajectoryIterator.Current.point.X - _physicCoords.X,
                    Y = _trajectoryIterator.Current.point.Y - _physicCoords.Y,
                    Z = _trajectoryIterator.Current.point.Z - _physicCoords.Z + Generator.Ball.gravity / 2
                };
            }

            public Coords3d getNextSpeed()
            {
                // A ball lying exactly at Z = 0 while still moving downward first has its speed
                // reflected off the ground. Because speed is passed by ref, this can change the
                // ball's own speed field.
                if (_physicCoords.Z == 0 && speed.Z < 0)
                    Generator.StadiumGeometry.reflectSegment(CollisionType.GROUND, _physicCoords, ref speed);
                return getNextSpeed(_physicCoords, speed);
            }

            private Coords3d getNextSpeed(Coords3d curCoords, Coords3d curSpeed)
            {
                float nextSpeedX = 0;
                float nextSpeedY = 0;
                float nextSpeedZ = 0;
                // On the ground only friction scales horizontal speed and vertical speed becomes
                // zero. In the air windage scales horizontal speed and gravity is added once to
                // vertical speed. Example: speed (2, 0, 1) with windage 0.9 and gravity -0.2
                // becomes (1.8, 0, 0.8).
                if (isRollingOnGround)
                {
                    nextSpeedX = curSpeed.X * Generator.Ball.friction;
                    nextSpeedY = curSpeed.Y * Generator.Ball.friction;
                    nextSpeedZ = 0;
                }
                else
                {
                    nextSpeedX = curSpeed.X * Generator.Ball.windage;
                    nextSpeedY = curSpeed.Y * Generator.Ball.windage;
                    nextSpeedZ = curSpeed.Z + Generator.Ball.gravity;
                }
                return new Coords3d(nextSpeedX, nextSpeedY, nextSpeedZ);
            }

            /// <summary>
            /// This overload reads the current scripted waypoint and needs a positioned iterator.
            /// </summary>
            public Coords3d getNextPhysCoords()
            {
                return _trajectoryIterator.Current.point;
            }
            public Coords3d getNextPhysCoords(Coords3d newSpeed)
            {
                return getNextPhysCoords(_physicCoords, newSpeed);
            }
            public Coords3d getNextPhysCoords(Coords3d curCoords, Coords3d newSpeed)
            {
                // Horizontal position always advances by one step of speed. Height stays 0 for a
                // rolling ball; otherwise it is z + vz + gravity/2, then corrected for a ground
                // contact within the step. Example: z = 2, vz = -1 and gravity -0.2 give 0.9.
                float nextPhysCoordsX = curCoords.X + newSpeed.X;
                float nextPhysCoordsY = curCoords.Y + newSpeed.Y;
                Coords3d nextPhysCoords = new Coords3d(nextPhysCoordsX, nextPhysCoordsY, 0);
                if (!isRollingOnGround)
                {
                    nextPhysCoords.Z = curCoords.Z + newSpeed.Z + Generator.Ball.gravity / 2f;
                    checkNextPhysCoordsForCollisions(curCoords, newSpeed, ref nextPhysCoords);
                }
                return nextPhysCoords;
            }


            /// <summary>
            ///  Координаты следующей точки, в которой можно будет совершить столкновение с землёй на следующем кадре
            /// </summary>
            private void checkNextPhysCoordsForCollisions(Coords3d curCoords, Coords3d newSpeed, ref Coords3d nextCoords)
            {
                // Mirrors the airborne part of checkCollisionWithGround but writes only
                // nextCoords, not the ball's own position or speed fields. Without a contact in
                // this step, nextCoords keeps the plain projectile value.
                Coords3d collisionCoords = new Coords3d();
                float collisionFrameTime = 0f;

                Coords3d collisionSpeed = new Coords3d();
                bool isCollisionFrame = Geometry.getCollisionPointWithGround(curCoords, newSpeed, ref collisionSpeed, ref collisionCoords, ref collisionFrameTime);

                if (isCollisionFrame) // Если коллизия произошла в этом кадре
                {
                    if (collisionSpeed.Z * Generator.Ball.elasticity >= Generator.Ball.gravity) // Если скорость отскока больше ускорения, с которым влилияет гравитация => мяч останется в воздухе
                    {
                        nextCoords.X = curCoords.X + newSpeed.X * collisionFrameTime + collisionSpeed.X * (1 - collisionFrameTime) * Generator.Ball.friction;
                        nextCoords.Y = curCoords.Y + newSpeed.Y * collisionFrameTime + collisionSpeed.Y * (1 - collisionFrameTime) * Generator.Ball.friction;
                        nextCoords.Z = 0;
                    } else // Если от мяча отскочить не может с текущей скоростью
                    {
                        // Same rebound rule as checkCollisionWithGround, applied to newSpeed so
                        // the predicted point follows the same bounce.
                        newSpeed.X = newSpeed.X * Generator.Ball.friction;
                        newSpeed.Y = newSpeed.Y * Generator.Ball.friction;
                        newSpeed.Z = -newSpeed.Z * Generator.Ball.elasticity;

                        nextCoords.X = collisionCoords.X + newSpeed.X * (1 - collisionFrameTime);
                        nextCoords.Y = collisionCoords.Y + newSpeed.Y * (1 - collisionFrameTime);
                        nextCoords.Z = newSpeed.Z * (1 - collisionFrameTime) + Generator.Ball.gravity * (1 - collisionFrameTime) * (1 - collisionFrameTime) / 2;
                    }
                }
            }

            /// Проверка, что стоит из тех футболистов, которые перехватывают мяч
            private bool isFootballerOnWay(TeamOnField team)
            {
                // Interception is possible only while both the published and the physical ball are
                // no higher than a footballer, so a higher ball passes over.
                if (coords.Z > Configuration.FOOTBALLER_HEIGHT || _physicCoords.Z > Configuration.FOOTBALLER_HEIGHT)
                    return false;

                FootballerOnField interceptor = team.footballersOnField.Find(f => f.State is InterceptBallState);
                if (interceptor != null)
                {
                    // An interceptor with a positive shockCount cannot stop the ball.
                    if (interceptor.shockCount == 0)
                    {
                        // The ball is stopped where this frame's path enters a circle of radius
                        // 0.6 around the interceptor, the crossing nearer to where the ball starts.
                        List<Coords> intersections = Geometry.getCircleAndSegmentIntersection(coords.Coords2d, _physicCoords.Coords2d, interceptor.coords, Configuration.ACTION_RADIUS);
                        // Only the horizontal position is replaced; speed and height stay as they
                        // were. Returning true tells calcNewPosition to drop a pending ground
                        // contact.
                        if (intersections.Count > 0)
                        {
                            if (intersections.Count == 1)
                                _physicCoords.Coords2d = intersections[0];
                            else
                            {
                                float firstDist = Geometry.calcDistanceToCompare(coords.Coords2d, intersections[0]);
                                float secondDist = Geometry.calcDistanceToCompare(coords.Coords2d, intersections[1]);
                                if (firstDist < secondDist)
                                    _physicCoords.Coords2d = intersections[0];
                                else
                                    _physicCoords.Coords2d = intersections[1];
                            }
                            return true;
                        }
                    }
                }
                return false;
            }

            /// Мяч отрезал игроку, соответственно, начинает событие вброса
            private void startOutTrigger(Trigger trigger)
            {
                // Play stops first and the owner is released. Possession then goes to the opponent
                // of the last team to touch the ball, so the trigger starts from that state.
                _generator.CurrentState.matchIsRunning = false;
                _generator.CurrentState.ball.releaseOwner();
                _generator.CurrentState.teamAttack = _generator.CurrentState.teamLastTouch.enemyTeam;

                _generator.ScriptManager.startTriggerAndIterate(trigger);
            }

            /// Дефолтный выброс - вызывается, когда игрок отрезал мяч
            private void startOut()
            {
                // Same steps as startOutTrigger, run with the common out trigger.
                _generator.CurrentState.matchIsRunning = false;
                _generator.CurrentState.ball.releaseOwner();
                _generator.CurrentState.teamAttack = _generator.CurrentState.teamLastTouch.enemyTeam;
                _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.outTrigger);
            }

            /// Мяч влетел в ворота, соответственно, начинает событие гола
            private void startGoal()
            {
                // A shot and a shot on goal are recorded only when a team is attacking and the
                // scorer belongs to that team. Each event carries the opponent's team type, while
                // the statistic is credited to the attacking team.
                if (_generator.CurrentState.IsTeamAttack)
                {
                    if (CurrentStateOnField.getScoredPlayer(_generator).team == _generator.CurrentState.teamAttack)
                    {
                        GameEvent newGameEvent = new GameEvent(
                            GameEventType.SHOT,
                            _generator.CurrentState.getCurrentMatchMinute(),
                            _generator.CurrentState.teamAttack.enemyTeam.order.TeamType
                        );
                        _generator.CurrentFrame.GameEvents.Add(newGameEvent);
                        _generator.TimeRecord.GameEvents.Add(newGameEvent);
                        _generator.TimeRecord.Stats.Shots.AddScoreTo(_generator.CurrentState.teamAttack.order.TeamType);
                        newGameEvent = new GameEvent(
                            GameEventType.SHOT_ON_GOAL,
                            _generator.CurrentState.getCurrentMatchMinute(),
                            _generator.CurrentState.teamAttack.enemyTeam.order.TeamType
                        );
                        _generator.CurrentFrame.GameEvents.Add(newGameEvent);
                        _generator.TimeRecord.GameEvents.Add(newGameEvent);
                        _generator.TimeRecord.Stats.ShotsOnGoal.AddScoreTo(_generator.CurrentState.teamAttack.order.TeamType);
                    }
                }
                // After every goal play stops. A ball with negative X gives possession to the team
                // opposite TeamLeft, otherwise to TeamLeft, and then the celebration trigger runs.
                _generator.CurrentState.matchIsRunning = false;
                if (_physicCoords.X < 0)
                    _generator.CurrentState.teamAttack = _generator.CurrentState.TeamLeft.enemyTeam;
                else
                    _generator.CurrentState.teamAttack = _generator.CurrentState.TeamLeft;

                _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.celebrationTrigger);
            }

            /// Проверка, что мяч вылетел за пределы поля
            private bool checkOut(Coords firstCorner, Coords secondCorner)
            {
                // The boundary segment between the two corners is intersected with the path the
                // published ball took this frame, oldCoords to coords. On a crossing, the point is
                // stored with Y scaled by OUT_COORDS_Y_RATIO and height 0, and the default out
                // restart begins. Without a crossing nothing changes and false is returned.
                Coords? crossPoint = new Coords();
                bool isCrossed = Geometry.segmentsIntersection(firstCorner, secondCorner, oldCoords.Coords2d, coords.Coords2d, ref crossPoint);
                if (isCrossed)
                {
                    storedCoords.Coords2d = crossPoint.Value;
                    storedCoords.Y *= Configuration.OUT_COORDS_Y_RATIO;
                    storedCoords.Z = 0;
                    startOut();
                    return true;
                }
                return false;
            }
        }
    }
}
