/*
 * Simulates individual footballers inside the match generator. It covers how a unit detours around
 * the goal frame, how its effective skills and running speed drop with stamina and off-position
 * play, how it switches behaviour states, and how it passes, crosses, clears, captures and
 * controls the ball. Most methods read and write the shared _generator.CurrentState (ball,
 * attacking team, last toucher, assistant), so reordering those writes changes possession
 * bookkeeping. A pass flows from makeReliablePass through passTo, addInaccuracyInPass and
 * getSuccessPassProbability to one of the ball's send methods. A capture goes through captureBall
 * into handlingBall, which Goalkeeper overrides, and Configuration holds the pitch constants and
 * static tuning values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library11x11
{
    public partial class Generator
    {
        partial class Unit
        {
            #region Logic methods
            /// <summary>
            /// Builds the route to waypoint as one or two legs, both at the _runningSpeed in effect
            /// at call time: first the detour point from getRouteCoords when the straight path
            /// would cross the goal frame, then the original waypoint itself.
            /// </summary>
            internal List<Pair<float, Coords>> makeRouteAroundMesh(Coords waypoint)
            {
                var waypoints = new List<Pair<float, Coords>>();

                Coords? nextWaypoint = getRouteCoords(waypoint);

                if (nextWaypoint.HasValue)
                {
                    waypoints.Add(new Pair<float, Coords>(_runningSpeed, nextWaypoint.Value));
                }
                waypoints.Add(new Pair<float, Coords>(_runningSpeed, waypoint));

                return waypoints;
            }

            /// <summary>
            /// Returns a point to steer through so the straight path from coords to waypoint avoids
            /// the goal frame, or null when no segment is crossed. The list is read in pairs: even
            /// entries are frame segments, and each is followed by an entry whose start coordinates
            /// are added to that segment's start as an offset. The right goal's segments are used
            /// for waypoints with positive X, the left goal's otherwise.
            /// </summary>
            internal Coords? getRouteCoords(Coords waypoint)
            {
                List<Line> gateSegments = waypoint.X > 0 ? Configuration.StadiumGeometry.rightGateSegments :
                                            Configuration.StadiumGeometry.leftGateSegments;

                Coords? result = null;

                // i steps by two because index i + 1 holds the offset entry paired with segment i.
                for (int i = 0; i < gateSegments.Count; i += 2)
                {
                    Line gateSegment = gateSegments[i];
                    Coords segmentBegin = new Coords(gateSegment.x1, gateSegment.y1);
                    Coords segmentEnd = new Coords(gateSegment.x2, gateSegment.y2);
                    Coords? intersectionPoint = new Coords?(new Coords());

                    bool haveIntersection = Geometry.segmentsIntersection(segmentBegin, segmentEnd, coords, waypoint, ref intersectionPoint);
                    // A crossed segment is ignored while the ball lies on it, so no detour is made
                    // in that case.
                    bool pointInBarsSegment = Geometry.isPointInSegment(segmentBegin, segmentEnd, _generator.CurrentState.ball.PhysicCoords.Coords2d);

                    if (haveIntersection && !pointInBarsSegment)
                    {
                        // The detour goes to the negative-Y side only for a non-horizontal segment
                        // crossed below Y = 0; otherwise it takes the positive side.
                        int sign = gateSegment.y1 != gateSegment.y2 && intersectionPoint.Value.Y < 0 ? -1 : +1;

                        Line postSegment = gateSegments[i + 1];

                        // Hypothetical example: segment start (50, 3) with offset entry (1, 1)
                        // gives (51, 4), or (51, -4) with sign -1.
                        Coords? nextGateSegmentPoint = new Coords?(
                                                            new Coords(   gateSegment.x1 + postSegment.x1, 
                                                                        sign * (gateSegment.y1 + postSegment.y1) ) 
                                                        );

                        float d = Geometry.calcDistanceToCompare(nextGateSegmentPoint.Value, coords);

                        // If that point is the target itself or coincides with the unit's
                        // position, the inner variant (start minus offset) is used instead, e.g.
                        // (51, 2) in the example above.
                        if (nextGateSegmentPoint.Value == waypoint || d < Configuration.EPS)
                        {
                            nextGateSegmentPoint = new Coords?(
                                                        new Coords(   gateSegment.x1 + postSegment.x1, 
                                                                    sign * (gateSegment.y1 - postSegment.y1)   ) 
                                                    );
                        }

                        // The detour becomes the new target, and i -= 2 cancels the loop
                        // increment, so the same segment is tested again against the shorter leg
                        // to the detour.
                        waypoint = nextGateSegmentPoint.Value;
                        i -= 2;


                        // When a second detour is found the search stops, and the one closer to
                        // the unit wins; both distances are measured with the same compare
                        // function.
                        if (result.HasValue)
                        {
                            float d1 = Geometry.calcDistanceToCompare(coords, result.Value);
                            float d2 = Geometry.calcDistanceToCompare(coords, nextGateSegmentPoint.Value);
                            return d1 < d2 ? result : nextGateSegmentPoint;
                        }

                        result = nextGateSegmentPoint;
                    }
                }

                return result;
            }

            #endregion

            #region Properties
            /// <summary>
            /// Read-only view of the current behaviour state; passTo uses it to see whether an
            /// opponent is already intercepting.
            /// </summary>
            internal State State {
                get { return _state; }
            }
            #endregion
        }

        /// <summary>
        /// A unit bound to one Footballer record and one TeamOnField, adding stamina, skill, speed,
        /// passing and ball-control rules on top of Unit movement.
        /// </summary>
        class FootballerOnField : Unit
        {
            #region Constants

            /// <summary>
            /// Angle in radians between the running direction and the cross target below which
            /// getRequiredCurveType picks a straight cross.
            /// </summary>
            public const float MAX_ANGLE_TO_DIRECT_CROSS = 0.2f;
            #endregion

            #region Internal vars

            public Footballer footballer; // footballer object data

            public Positions position; // current position on field
            public TeamOnField team; // team link
            public TacticPositions tacticPositions = new TacticPositions(); // for setting state on kick off. each tactic have it's own positions
            /// <summary>
            /// Stays the zero rectangle set in the constructor unless other code changes it;
            /// Goalkeeper fills it from the penalty area.
            /// </summary>
            public Rectangle activeZone; // active zone on field (for ex: defenders can't attack gate)
            /// <summary>
            /// Set by setShock, setShockRatio and knockBallAway; while it is positive, each
            /// goToWaypoint zeroes speed and counts down instead of moving.
            /// </summary>
            public int shockCount; // free iterations cause of shock in last tackling
            public int slowpokeCount; // free iterations cause of slowpoke act
            /// <summary>
            /// Starts at the footballer's Stamina and drops in every moving goToWaypoint call by
            /// _runningSpeed times StaminaLoseRatio, so faster running tires more.
            /// </summary>
            public float stamina; // current stamina on field
            /// <summary>
            /// The link is meant to be mutual; removeOpponent clears the other side only when it
            /// still points back here.
            /// </summary>
            public FootballerOnField opponent; // link to closest opponent (for AI calcs)
            /// <summary>
            /// getTimeOnField turns this count into a 1-based virtual minute for the stamina speed
            /// modifier.
            /// </summary>
            public int decisecondsOnField; // seconds which footballer already on field
            public bool isInjured; // is footballer already injured?
            #endregion

            #region Constructors
            /// <summary>
            /// setDefendingState is virtual and is called here, so a Goalkeeper starts in
            /// DefendingGateState and any other footballer in DefendingState, before the derived
            /// constructor body runs.
            /// </summary>
            public FootballerOnField(
                   TimeGenerator generator,
                   TeamOnField team_,
                   Footballer footballer_
            ) : base(generator)
            {
                _generator = generator;
                team = team_;

                footballer = footballer_;
                position = footballer_.CurrentPositionOnField;

                shockCount = 0;
                slowpokeCount = 0;
                stamina = footballer.Stamina;

                activeZone = new Rectangle(0, 0, 0, 0);
                // basic tactic positions shift. (applyes only when we set attacking state)
                this.tacticPositions.shiftFromPositionCoords = new Coords();
                // default state
                setDefendingState();

                decisecondsOnField = 0;
            }
            #endregion

            #region Skill methods
            /// <summary>
            /// Calcs current skill with stamina mod
            /// </summary>
            /// <param name="skill">Skill</param>
            /// <param name="weight">Weight of skill</param> 
            /// <returns>Skill assessment</returns>
            internal float getCurrentSkill(Skill skill, float weight = 0.8f)
            {
                // player on non-main position, kills weight on 3
                float additionalSkillRate =
                    Position.GetPrimaryPosition(footballer.CurrentPositionOnField) == footballer.Position ||
                    Position.GetPrimaryPosition(footballer.CurrentPositionOnField) == footballer.CombinationPosition ?
                             0 : 3;

                // stamina K-coefficient
                float koeff = SkillMods.getSkillReduceByCurrentStamina(stamina);

                // The named skill takes weight of the score, and the remaining 1 - weight is split
                // evenly over every other skill; e.g. skills 10, 20, 30, 40 with the first chosen
                // and weight 0.8 give 8 + 0.2 / 3 × 90 = 14.
                float result = 0;
                List<Pair<Skill, int>> skills = footballer.getSkillsList();

                for (int i = 0; i < skills.Count; i++)
                {
                    if (skills[i].First == skill)
                    {
                        result += weight * skills[i].Second;
                    }
                    else
                    {
                        result += (1 - weight) / (skills.Count - 1) * skills[i].Second;
                    }
                }

                // The off-position penalty (3) and the stamina coefficient are then subtracted,
                // and the result is floored at 1: e.g. 14 off-position with a coefficient of 2
                // gives 9, and anything below 1 becomes 1.
                return Geometry.clamp(result - additionalSkillRate - koeff, 1, float.MaxValue);
            }

            /// <summary>
            /// Averages getCurrentSkill over all skills with weight 1, so each term is that single
            /// skill less the same penalties, each floored at 1; handlingBall uses it for ball
            /// control.
            /// </summary>
            private float getCurrentAverageSkill()
            {
                List<Pair<Skill, int>> skills = footballer.getSkillsList();
                float averageSkill = 0;
                for (int i = 0; i < skills.Count; i++)
                {
                    // Casting the index to Skill means the terms cover Skill values 0 through
                    // Count - 1.
                    averageSkill += getCurrentSkill((Skill)i, 1);
                }
                return averageSkill / skills.Count;
            }
            #endregion

            #region State methods
            /// <summary>
            /// Ignores null and ignores a new state of the same type as the current one, so
            /// repeated calls keep the existing state instance and its data.
            /// </summary>
            internal override void setState(State newState)
            {
                if (newState == null)
                {
                    return;
                }

                if (_state == null || _state.GetType() != newState.GetType())
                {
                    // Moving from defending to attacking clears the mutual marking link via
                    // removeOpponent; other transitions keep it.
                    if (_state is DefendingState && newState is AttackingState)
                    {
                        removeOpponent();
                    }

                    base.setState(newState);
                }
            }

            /// <summary>
            /// The ball owner attacks in WithBallState, any other footballer in AttackingState.
            /// </summary>
            internal void setAttackingState()
            {
                if (this == _generator.CurrentState.ball.ownerUnit)
                {
                    setState(new WithBallState(_generator, this));
                }
                else
                {
                    setState(new AttackingState(_generator, this));
                }
            }

            internal virtual void setDefendingState()
            {
                setState(new DefendingState(_generator, this));
            }
            #endregion

            #region Running speed methods
            /// <summary>
            /// Effective speed = configured speed for the type × stamina modifier (stamina and
            /// virtual minute) × athleticism modifier. The result is stored in _runningSpeed, which
            /// goToWaypoint and stamina loss use.
            /// </summary>
            internal override void setRunningType(RunningType runningType)
            {
                float speed = Configuration.RunningTypeSpeeds[runningType];

                int timeOnField = getTimeOnField();

                float staminaMod = SkillMods.getSpeedModByCurrentStamina(stamina, timeOnField);
                float physicalMod = SkillMods.getSpeedModByCurrentPhysicalSkill(getCurrentSkill(Skill.ATHLETICISM));

                _runningSpeed = speed * staminaMod * physicalMod;
            }

            /// <summary>
            /// Same formula as setRunningType, but with the raw percentage value as the base speed.
            /// </summary>
            internal override void setRunningSpeed(float percentage)
            {
                float speed = percentage;

                int timeOnField = getTimeOnField();

                float staminaMod = SkillMods.getSpeedModByCurrentStamina(stamina, timeOnField);
                float physicalMod = SkillMods.getSpeedModByCurrentPhysicalSkill(getCurrentSkill(Skill.ATHLETICISM));

                _runningSpeed = speed * staminaMod * physicalMod;
            }

            /// <summary>
            /// Same product as setRunningType, returned without changing _runningSpeed.
            /// </summary>
            internal override float getSpeedByRunningType(RunningType runningType)
            {
                float speed = Configuration.RunningTypeSpeeds[runningType];

                int timeOnField = getTimeOnField();

                float staminaMod = SkillMods.getSpeedModByCurrentStamina(stamina, timeOnField);
                float physicalMod = SkillMods.getSpeedModByCurrentPhysicalSkill(getCurrentSkill(Skill.ATHLETICISM));

                return speed * staminaMod * physicalMod;
            }

            private int getTimeOnField()
            {
                // decisecondsOnField / 600 is integer division before the cast, then 1 is added: 0
                // to 599 deciseconds is minute 1, and 1250 is minute 3.
                return (int) (Math.Truncate((double)(this.decisecondsOnField / Configuration.DECISECONDS_IN_VIRTUAL_MINUTE)) + 1);
            }
            #endregion

            #region Other methods
            /// <summary>
            /// While shocked the unit stands still and spends no stamina; slowpoke only counts down
            /// here and does not stop movement.
            /// </summary>
            internal override void goToWaypoint()
            {
                if (shockCount > 0) // if in shock
                {
                    speed.X = 0;
                    speed.Y = 0;
                    this.shockCount--;
                }
                else
                {
                    if (slowpokeCount > 0)
                    {
                        this.slowpokeCount--;
                    }

                    base.goToWaypoint();
                    // Charged per call in proportion to _runningSpeed, not to the distance
                    // actually covered.
                    stamina -= this._runningSpeed * Configuration.StaminaLoseRatio;
                }
            }

            /// <summary>
            /// Aims at where the ball would meet the receiver at CROSS_SPEED, raised to hand
            /// height, and curves it according to the crosser's running direction.
            /// </summary>
            internal void crossTo(FootballerOnField footballer)
            {
                Coords3d target = new Coords3d(_generator.CurrentState.ball.getCrossCoordsWithUnit(footballer, Configuration.CROSS_SPEED));
                target.Z = Configuration.FOOTBALLER_HANDS_HEIGHT;

                CurveType curveType = getRequiredCurveType(target);
                _generator.CurrentState.ball.sendBallByAirTo(target, Configuration.CROSS_SPEED, curveType);

                // The crosser's shock is cleared and it is marked scripted after the ball is sent.
                shockCount = 0;
                isScripted = true;
            }

            /// <summary>
            /// Compares the direction from coords to the target (alpha1) with the running direction
            /// (alpha2). E.g. running along +X (alpha2 = 0) with the target straight up at +Y
            /// (alpha1 = π/2): the difference 1.57 exceeds 0.2 and the sine is 1, so the result is
            /// RIGHT; a target below gives LEFT.
            /// </summary>
            private CurveType getRequiredCurveType(Coords3d crossCoords)
            {
                float alpha1 = (float)Math.Atan2(crossCoords.Y - coords.Y, crossCoords.X - coords.X);
                float alpha2 = (float)Math.Atan2(speed.Y, speed.X);

                if (Math.Abs(alpha1 - alpha2) < MAX_ANGLE_TO_DIRECT_CROSS)
                {
                    return CurveType.DIRECT;
                }

                // A positive sine means the target lies counter-clockwise of the running
                // direction.
                if (Math.Sin(alpha1 - alpha2) > 0)
                {
                    return CurveType.RIGHT;
                }

                return CurveType.LEFT;
            }

            /// <summary>
            /// Sends to explicit coordinates at CROSS_SPEED without touching shockCount or
            /// isScripted.
            /// </summary>
            internal void crossTo(Coords3d crossCoords)
            {
                CurveType curveType = getRequiredCurveType(crossCoords);
                _generator.CurrentState.ball.sendBallByAirTo(crossCoords, Configuration.CROSS_SPEED, curveType);
            }

            /// <summary>
            /// Recomputes Voronoi edges of the attacking team's opponents and stores them on that
            /// team's logic before rating passes. It then tries the reliability rating, falls back
            /// to the distance-to-goal rating, and clears the ball with knockBallAway when neither
            /// yields a positive rating.
            /// </summary>
            internal void makeReliablePass()
            {
                _generator.CurrentState.teamAttack.teamLogic.voronoiEdges =
                    _generator.CurrentState.decisionSystem.calcVoronoiForAllField(
                                                   _generator.CurrentState.teamAttack.enemyTeam.footballersOnField);

                PassDecision reliablePass = _generator.CurrentState.decisionSystem.getPassByEvaluatingFunction(
                                                               this,
                                                               _generator.CurrentState.decisionSystem.ratePassPointByReliability
                                                      );

                // A null decision and a rating of zero or less are treated the same.
                if (reliablePass == null || reliablePass.Rating <= 0)
                {
                    PassDecision basketballPass = _generator.CurrentState.decisionSystem.getPassByEvaluatingFunction(
                                                                this,
                                                                _generator.CurrentState.decisionSystem.ratePassPointByDistanceToGate);

                    if (basketballPass == null || basketballPass.Rating <= 0)
                    {
                        knockBallAway();
                        return;
                    }

                    reliablePass = basketballPass;
                }

                passTo(reliablePass);
            }

            /// <summary>
            /// Plays a decided pass: logs the PASS event, fixes the receiver, optionally skews the
            /// target, sends the receiver running to it, redirects the passer's marker and chooses
            /// how the ball travels.
            /// </summary>
            internal void passTo(PassDecision passDecision)
            {
                _generator.EventSystem.handleBallEvent(GameEventType.PASS);

                Coords target2d = passDecision.PassPoint.coords;
                // The receiver is set before the inaccuracy check, which spares passes to the goalkeeper.
                _generator.CurrentState.ball.passToUnit = passDecision.ComradeToPass;

                // PLAYMAKER gives an exact pass on a 50% draw, never while a script trigger runs;
                // the perk event goes to both the current frame and the time record.
                bool perkPlayMaker = footballer.Perks.Contains(Perk.PLAYMAKER) && _generator.Random.Next(2) == 0 
                    && !_generator.ScriptManager.IsTriggerRunning;

                if (perkPlayMaker)
                {
                    PerkEvent perkEvent = new PerkEvent(this.footballer, Perk.PLAYMAKER);
                    _generator.CurrentFrame.GameEvents.Add(perkEvent);
                    _generator.TimeRecord.GameEvents.Add(perkEvent);
                }
                else
                {
                    addInaccuracyInPass(
                            ref target2d, 
                            passDecision.ComradeToPass.coords,
                            passDecision.PassPoint.distance
                     );
                }
                    
                // priority of passing is always Middle
                passDecision.ComradeToPass.waypoint = target2d;
                passDecision.ComradeToPass.setRunningType(RunningType.AVERAGE);

                // The receiver is put into receiving intercept state, which first clears intercept
                // states in its team, and any shock is cancelled so it can move at once.
                passDecision.ComradeToPass.setInterceptorState(receiving: true);
                passDecision.ComradeToPass.shockCount = 0;

                // The passer's marker switches to covering the passer unless it is already
                // intercepting the ball.
                if (opponent != null)
                {
                    if (!(opponent.State is InterceptBallState))
                    {
                        opponent.setState(new CoveringState(_generator, opponent, this));
                    }
                }

                // A ball already above the ground always continues by air; from the ground, passes
                // under 15 roll and longer ones bounce, e.g. 12 rolls and 20 bounces.
                if (passDecision.PassPoint.passByAir || _generator.CurrentState.ball.coords.Z > 0)
                {
                    _generator.CurrentState.ball.sendBallByAirTo(
                                new Coords3d(target2d), 
                                passDecision.PassPoint.passSpeed, 
                                CurveType.DIRECT);
                }
                else
                {
                    if (passDecision.PassPoint.distance < Configuration.MAX_DIST_TO_LOW_PASS)
                    {
                        _generator.CurrentState.ball.sendBallByGroundTo(target2d, passDecision.PassPoint.passSpeed);
                    }
                    else
                    {
                        _generator.CurrentState.ball.sendBallWithBouncesTo(
                                    new Coords3d(target2d), 
                                    passDecision.PassPoint.passSpeed
                         );
                    }
                }

                // Counted for the receiver's team whether or not inaccuracy moved the target.
                _generator.TimeRecord.Stats.AllPasses.AddScoreTo(passDecision.ComradeToPass.footballer.TeamType);
            }

            /// <summary>
            /// Builds a direct pass: speed from the receiver's distance to the ball, target where
            /// the ball meets the moving receiver, then the full passTo path.
            /// </summary>
            internal void passTo(FootballerOnField footballer)
            {
                float distance = Geometry.calcDistance(footballer.coords, _generator.CurrentState.ball.coords.Coords2d);
                float passSpeed = Configuration.getPassSpeedByDistance(distance);

                Coords target2d = _generator.CurrentState.ball.getCrossCoordsWithUnit(footballer, passSpeed);

                PassDecision passDecision = new PassDecision(new PassPoint(_generator.CurrentState.ball.coords.Coords2d, target2d,
                                                                            footballer, _generator.CurrentState));
                passTo(passDecision);
            }

            /// <summary>
            /// Returns unchanged during a trigger or when the receiver set by passTo is a
            /// goalkeeper. Otherwise a miss moves target2d to radius r + dr around the comrade, 2.4
            /// to 3.4 beyond the target's present distance from it.
            /// </summary>
            private void addInaccuracyInPass(ref Coords target2d, Coords comradeCoords, float passDistance)
            {
                if (_generator.ScriptManager.IsTriggerRunning
                || (_generator.CurrentState.ball.passToUnit != null && _generator.CurrentState.ball.passToUnit.position == Positions.GK))// no inaccuracy passes to GK
                    return;

                float passSuccessProbability = getSuccessPassProbability(target2d, passDistance);

                // The pass succeeds when the uniform draw falls below the probability; e.g. with
                // probability 0.7, draws from 0.7 upward fail.
                float rand = _generator.Random.NextFloat();
                bool passCorrectly = rand < passSuccessProbability;

                if (!passCorrectly)
                {
                    float dr = 2.4f + _generator.Random.NextFloat();
                    float r = Geometry.calcDistance(comradeCoords, target2d);
                                           
                    target2d = Geometry.getCircleAndLineFromCenterIntersection(comradeCoords, target2d, r + dr);
                    // The shifted point is also appended to Geometry's circle lists with radius 1.
                    Geometry.circles.Add(target2d);
                    Geometry.circlesRadiuses.Add(1);
                }

            }

            /// <summary>
            /// Skill-based chance from the magic formula (passing against the enemy's average
            /// tackling), plus a distance term 0.75 × (1 - d / 45), clamped to [0, 1]. At 9 the
            /// term is 0.6, at 45 it is zero, and beyond 45 it is negative.
            /// </summary>
            internal float getSuccessPassProbability(Coords passCenter, float passDistance)
            {
                float passingSkill = getCurrentSkill(Skill.PASSING);
                float averageTacklingSkill = this.team.enemyTeam.getAverageSkill(Skill.TACKLING);

                float minP = 0.25F;
                float M = 0.9F;
                float k = 0.1F;

                float successProbability = (float)CurrentStateOnField.calcMagicProbabilityFormula(
                                                    minP, M, k, passingSkill, averageTacklingSkill
                                                  );

                successProbability += (1 - minP) * (1 - passDistance / 45);

                Geometry.clamp(ref successProbability, 0, 1);
                return successProbability;
            }

            /// <summary>
            /// Capture needs no shock, a free ball and no running trigger; then the ball must be
            /// within the compared radius 0.36 (0.6 squared, the value of ACTION_RADIUS) and no
            /// higher than FOOTBALLER_HEIGHT.
            /// </summary>
            internal bool canCaptureBall()
            {
                if (shockCount > 0 || _generator.CurrentState.ball.ownerUnit != null 
                    || _generator.ScriptManager.IsTriggerRunning)
                {
                    return false;
                }

                float distanceToCompare = Geometry.calcDistanceToCompare(coords, _generator.CurrentState.ball.PhysicCoords.Coords2d);
                float controlRadiusToCompare = 0.36f;

                if (distanceToCompare - controlRadiusToCompare < Configuration.EPS
                    && _generator.CurrentState.ball.PhysicCoords.Z <= Configuration.FOOTBALLER_HEIGHT)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Takes possession. It logs INTERCEPTOR_MASTER when the ball was passed to the other
            /// team, clears intercept states on both teams, stops the script trigger, resolves
            /// control in handlingBall and updates the touch chain.
            /// </summary>
            internal virtual void captureBall()
            {
                if (footballer.Perks.Contains(Perk.INTERCEPTOR_MASTER) 
                    && _generator.CurrentState.ball.passToUnit != null 
                    && _generator.CurrentState.ball.passToUnit.team != this.team)
                {
                    PerkEvent interceptorMasterEvent = new PerkEvent(this.footballer, Perk.INTERCEPTOR_MASTER);
                    _generator.CurrentFrame.GameEvents.Add(interceptorMasterEvent);
                    _generator.TimeRecord.GameEvents.Add(interceptorMasterEvent);
                }

                team.enemyTeam.removeInterceptStates();
                team.removeInterceptStates();
                _generator.ScriptManager.stopTrigger();

                handlingBall();

                // The assistant changes only when the toucher changes, so repeated touches by one
                // player keep the earlier assistant.
                if (_generator.CurrentState.lastTouchPlayer != this)
                {
                    _generator.CurrentState.assistant = _generator.CurrentState.lastTouchPlayer;
                    _generator.CurrentState.lastTouchPlayer = this;
                }
            }

            /// <summary>
            /// Calcs success result of ball handling
            /// </summary>
            protected virtual void handlingBall()
            {
                // change ball move mode
                if (_generator.CurrentState.teamAttack != team)
                {
                    // On a change of possession, ballLoss is called with the new team's type
                    // before teamAttack and teamLastTouch are switched to it.
                    _generator.CurrentState.ballLoss(team.order.TeamType);
                    _generator.CurrentState.teamAttack = team;
                    _generator.CurrentState.teamLastTouch = team;
                }

                // The control chance compares this player's average current skill with the enemy
                // team's average technical skill.
                double successHandlingChest = CurrentStateOnField.calcMagicProbabilityFormula(1, 1, 0.5f, 0.6f, 0.9f, 0.3f,
                                               getCurrentAverageSkill(), this.team.enemyTeam.getAverageCurrentSkill(Skill.TECHNICAL));
                double rand = _generator.Random.NextFloat();
                // Only a ball higher than about 0.6 can be mishandled; a lower ball is always
                // controlled, whatever the draw.
                if (rand > successHandlingChest && _generator.CurrentState.ball.coords.Z > 0.59999996f)
                {
                    _generator.CurrentState.ball.failHandling(this);
                }
                else
                {
                    // On success the ball is held at the foot, owned by this unit, and the unit
                    // enters WithBallState.
                    _generator.CurrentState.ball.release(BallControlType.FOOT);
                    _generator.CurrentState.ball.ownerUnit = this;
                    setState(new WithBallState(_generator, this));
                }
            }

            internal void setShock(int newShockCount)
            {
                shockCount = newShockCount;
            }

            internal void setShockRatio(byte shockCountRatio)
            {
                // Shock shrinks with technical skill: ratio 20 at technical 50 gives 20 / 1.645 ≈
                // 12.2, rounded to 12 iterations.
                shockCount = (int)Math.Round(shockCountRatio / Math.Pow(1.01, footballer.getSkill(Skill.TECHNICAL)));
            }

            /// <summary>
            /// Clears the team's intercept states first, then sets this unit intercepting at
            /// AVERAGE speed.
            /// </summary>
            internal override void setInterceptorState(bool receiving)
            {
                team.removeInterceptStates();

                setState(new InterceptBallState(_generator, this, receiving));
                setRunningType(RunningType.AVERAGE);
            }

            /// <summary>
            /// Does nothing while a slowpoke count is still running. Otherwise the count is 4 /
            /// 1.05^tackling rounded, plus 0 or 1 at random: tackling 10 gives 4 / 1.63 ≈ 2.5,
            /// rounded to 2, so 2 or 3; tackling 30 gives 1, so 1 or 2.
            /// </summary>
            internal void setSlowpokeCount()
            {
              if (slowpokeCount > 0)
              {
                return;
              }
              int baseSlowpokeCount = (int) Math.Round(4 / Math.Pow(1.05, footballer.getSkill(Skill.TACKLING)));
              slowpokeCount = _generator.Random.Next(2) + baseSlowpokeCount;
            }

            /// <summary>
            /// Breaks the marking link; the opponent's own link is cleared only if it points back
            /// here, so a link to a third player survives.
            /// </summary>
            internal void removeOpponent()
            {
                if (opponent != null)
                {
                    if (opponent.opponent == this)
                    {
                        opponent.opponent = null;
                    }

                    opponent = null;
                }
            }

            /// <summary>
            /// Treats the levels as ordered PASSIVE &lt; NORMAL &lt; ACTIVE and answers whether the
            /// requested one is within tacticPositions.maxAvailableOpeningType; PASSIVE is always
            /// allowed and an unknown value throws.
            /// </summary>
            internal bool isAvailableOpeningType(OpeningType openingType)
            {
                switch (openingType)
                {
                    case OpeningType.ACTIVE:
                        return tacticPositions.maxAvailableOpeningType == OpeningType.ACTIVE;
                    case OpeningType.NORMAL:
                        return tacticPositions.maxAvailableOpeningType == OpeningType.NORMAL 
                        || tacticPositions.maxAvailableOpeningType == OpeningType.ACTIVE;
                    case OpeningType.PASSIVE:
                        return true;
                    default:
                        throw new Exception("Unknown OpeningType");
                }
            }

            /// <summary>
            /// ACTIVE maps to the same NormalOpeningState as NORMAL; any other value leaves the
            /// state unchanged.
            /// </summary>
            internal void setMaxAvailableOpeningState()
            {
                switch (tacticPositions.maxAvailableOpeningType)
                {
                    case OpeningType.PASSIVE:
                        setState(new PassiveOpeningState(_generator, this));
                        break;
                    case OpeningType.NORMAL:
                    case OpeningType.ACTIVE:
                        setState(new NormalOpeningState(_generator, this));
                        break;
                }
            }
            /// <summary>
            /// Checks conditions to make one-on-one trigger
            /// </summary>
            /// <returns>Result of check</returns>
            internal bool checkOneOnOneConditions()
            {

                // The enemy player closest to the ball must be more than the compared 0.36 away,
                // i.e. outside control range.
                float distanceToCompare = Geometry.calcDistanceToCompare(this.team.enemyTeam.closestToBall.coords,
                                                                         this._generator.CurrentState.ball.coords.Coords2d);

                // inverseX is applied to the ball X before it is compared with
                // MIN_X_COORD_TO_ONE_ON_ONE_TRIGGER (30).
                float x = this._generator.CurrentState.ball.coords.X;
                this._generator.CurrentState.inverseX(ref x);
                
                // situation, when ball is very close to enemys gates and enemy lost opening with ball
                if (x > Configuration.MIN_X_COORD_TO_ONE_ON_ONE_TRIGGER 
                    && distanceToCompare > 0.36f)
                {
                    bool isGoalkeeperCanSave = this.team.enemyTeam.isGoalkeeperCanSave();

                    if (isGoalkeeperCanSave)
                    {
                        // The check passes when this player is nearer to the closest point of the
                        // defending goal than every enemy outfield player; the goalkeeper is
                        // skipped. With no outfield enemies, the minimum stays float.MaxValue and
                        // the check passes.
                        Coords nearestPoint = Geometry.getNearestPointInDefendingGates(this.coords, this._generator.CurrentState);
                        float distanceToGate = Geometry.calcDistanceToCompare(this.coords, nearestPoint);

                        float minCompareDistance = float.MaxValue;
                        foreach (FootballerOnField defenderOnField in this.team.enemyTeam.footballersOnField)
                        {
                            if (defenderOnField.position == Positions.GK)
                                continue;

                            float curDistancetoCompare = Geometry.calcDistanceToCompare(defenderOnField.coords, nearestPoint);
                            if (curDistancetoCompare < minCompareDistance)
                            {
                                minCompareDistance = curDistancetoCompare;
                            }

                        }

                        if (distanceToGate < minCompareDistance)
                        {
                            return true;
                        }
                    }

                }
                return false;
            }

            /// <summary>
            /// Clears the ball towards the defending goal: the heading is randomised by up to ±π/12
            /// (15°), the elevation is π/5 ± π/20 (27° to 45°), and a vector of length SHOT_SPEED
            /// is split into X, Y and Z parts.
            /// </summary>
            internal void knockBallAway()
            {
                float alphaXY = Geometry.getAngleToDefendingGate(this.coords, this._generator.CurrentState);
                alphaXY += (float)(Math.PI/6 * (_generator.Random.NextFloat() - 0.5f));

                float alphaZ = (float) (Math.PI/5 + (this._generator.Random.NextFloat()*Math.PI/10 - Math.PI/20));

                // At 45° the vertical and horizontal parts are each 7.5 × 0.707 ≈ 5.3.
                float z = (float) (Configuration.SHOT_SPEED * Math.Sin(alphaZ));
                float x = (float) (Configuration.SHOT_SPEED * Math.Cos(alphaZ) * Math.Cos(alphaXY));
                float y = (float) (Configuration.SHOT_SPEED * Math.Cos(alphaZ) * Math.Sin(alphaXY));

                Coords3d newWaypoint = new Coords3d(x, y, z);

                this._generator.EventSystem.handleBallEvent(GameEventType.CROSS);

                this._generator.CurrentState.ball.sendBallByAirTo(newWaypoint);
                // One shock iteration makes the clearing player stand still on its next
                // goToWaypoint.
                this.shockCount = 1;
            }

            /// <summary>
            /// Sets the dribble target and the WITH_BALL speed, with stamina and athleticism
            /// modifiers applied.
            /// </summary>
            internal void dribblingTo(DribblingDecision dribblingDecision)
            {
                this.waypoint = dribblingDecision.CoordsToDribbling;
                setRunningType(RunningType.WITH_BALL);
            }

            /// <summary>
            /// Candidate for a pass: not offside, on the Y = 0 side of the ball (below a ball with
            /// positive Y, at or above one otherwise), within 6 in Y, 5 to 31 in X from the ball,
            /// and passing team.isPotentialInterceptor with 2. The single &amp; evaluates every
            /// condition.
            /// </summary>
            internal bool isTeammateToLastPass()
            {
                if (this._generator.CurrentState.isCoordsInOffside(this.coords))
                {
                    return false;
                }
                bool sameSides = (this.coords.Y < this._generator.CurrentState.ball.coords.Y) == (0 < this._generator.CurrentState.ball.coords.Y);
                bool onDistanceY = Math.Abs(this.coords.Y - this._generator.CurrentState.ball.coords.Y) < 6.0f;
                float distanceX = Math.Abs(this.coords.X - this._generator.CurrentState.ball.coords.X);
                bool onDistanceX = distanceX > 5.0f && distanceX < 31.0f;
                bool inBunch = this.team.isPotentialInterceptor(this, 2f);
                return sameSides & inBunch & onDistanceY & onDistanceX;
            }

            internal bool canCross()
            {
                return this.isRunningToDefendingGates();
            }

            /// <summary>
            /// Shooting is allowed anywhere inside the penalty area, and elsewhere only when
            /// running towards the defending goal.
            /// </summary>
            internal bool canShoot()
            {
                if (_generator.CurrentState.isCoordsInFigure(Configuration.PenaltyArea, coords))
                {
                    return true;
                }
                return isRunningToDefendingGates();
            }

            /// <summary>
            /// True when the running direction is within 90° of the direction to the defending goal
            /// (cosine above zero); a standing unit gets Atan2(0, 0) = 0, the +X direction.
            /// </summary>
            internal bool isRunningToDefendingGates()
            {
                float alpha1 = Geometry.getAngleToDefendingGate(coords, _generator.CurrentState);
                float alpha2 = (float)Math.Atan2(speed.Y, speed.X);
                return Math.Cos(alpha1 - alpha2) > 0;
            }
            #endregion

        }

        /// <summary>
        /// Defends from DefendingGateState, takes the ball into its hands inside its penalty area
        /// and restarts play through a script trigger.
        /// </summary>
        class Goalkeeper : FootballerOnField
        {
            public Goalkeeper (TimeGenerator generator, TeamOnField team_, Footballer footballer_) :
                base (generator, team_, footballer_)
            {
            }

            /// <summary>
            /// PenaltyArea is used as stored for the right-hand team; the left team gets it
            /// mirrored by negating X, with Y kept.
            /// </summary>
            internal void setActiveZone()
            {
                if (team == _generator.CurrentState.TeamLeft) // team 1
                {
                    activeZone.x1 = -Configuration.PenaltyArea.x1;
                    activeZone.x2 = -Configuration.PenaltyArea.x2;

                    activeZone.y1 = Configuration.PenaltyArea.y1;
                    activeZone.y2 = Configuration.PenaltyArea.y2;
                }
                else // team 2
                {
                    activeZone.x1 = Configuration.PenaltyArea.x1;
                    activeZone.x2 = Configuration.PenaltyArea.x2;

                    activeZone.y1 = Configuration.PenaltyArea.y1;
                    activeZone.y2 = Configuration.PenaltyArea.y2;
                }
            }

            internal bool canIntercept(Coords interceptCoords)
            {
                bool isInActiveZone = activeZone.isCoordsIn(interceptCoords);
                // Interceptions also need the ball below 3, which is above the 2.44 bar height.
                bool isBallLowEnough = _generator.CurrentState.ball.PhysicCoords.Z < 3f;

                return isInActiveZone && isBallLowEnough;
            }

            /// <summary>
            /// Unlike the base version, there is no random failure and no WithBallState: possession
            /// switches if needed, the ball is placed, and the goalkeeper throw-in trigger starts.
            /// </summary>
            protected override void handlingBall()
            {
                if (_generator.CurrentState.teamAttack != team)
                {
                    this._generator.CurrentState.ballLoss(team.order.TeamType);

                    _generator.CurrentState.teamAttack = team;
                }

                Coords curBallCoords = _generator.CurrentState.ball.coords.Coords2d;

                // Hands are used only when the last touch was by the other team and the ball is in
                // the active zone; a ball last played by a teammate, or caught outside the zone,
                // is taken at the foot at ground level.
                if (_generator.CurrentState.teamLastTouch != team && activeZone.isCoordsIn(curBallCoords))
                {
                    _generator.CurrentState.ball.coords.Z = Configuration.FOOTBALLER_HANDS_HEIGHT;
                    _generator.CurrentState.ball.release(BallControlType.HAND);
                }
                else
                {
                    _generator.CurrentState.ball.coords.Z = 0;
                    _generator.CurrentState.ball.release(BallControlType.FOOT);
                }

                _generator.CurrentState.ball.ownerUnit = this;

                _generator.CurrentState.teamLastTouch = team;
                // teamLastTouch is updated here in every case, not only on a change of possession
                // as in the base version.
                _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.goalkeeperThrowInTrigger);
            }

            /// <summary>
            /// Also called from the FootballerOnField constructor, so goalkeepers start in
            /// DefendingGateState.
            /// </summary>
            internal override void setDefendingState()
            {
                setState(new DefendingGateState(_generator, this));
            }
        }

        partial class Configuration
        {
            #region Constants

            internal const byte CALCS_PER_VIRTUAL_MINUTE = 10;
            internal const int CALCS_PER_REAL_SECOND = 10;
            /// <summary>
            /// 600 deciseconds per virtual minute and 60 per iteration give 10 iterations per
            /// virtual minute, matching CALCS_PER_VIRTUAL_MINUTE.
            /// </summary>
            internal const short DECISECONDS_IN_VIRTUAL_MINUTE = 60 * 10;
            internal const short DECISECONDS_IN_ITERATION = 60;


            /// <summary>
            /// Tolerance used in distance comparisons such as those in getRouteCoords and
            /// canCaptureBall.
            /// </summary>
            internal const float EPS = 0.0001f;
            internal const float OUT_COORDS_Y_RATIO = 1.05f;

            internal const float FOOTBALLER_HANDS_HEIGHT = 1.2f;
            internal const float FOOTBALLER_HEIGHT = 1.8f;

            internal const float PASS_MIN_SPEED = 2;
            internal const float PASS_MAX_SPEED = 5;
            internal const float SHOT_SPEED = 7.5f;
            internal const float TERRIBLE_SHOT_SPEED = 9;
            internal const float CROSS_SPEED = 4;
            internal const float CHIP_SHOT_SPEED = 3.3f;

            internal const float REFEREE_SHIFT = 15;

            internal const float ACTION_RADIUS = 0.6f;

            internal const float TACKLING_DISTANCE = 1.08f;
            /// <summary>
            /// 52.5 and 34 are half of a 105 by 68 pitch; code above tells the two ends apart by
            /// the sign of X.
            /// </summary>
            internal const float FIELD_WIDTH = 52.5f;
            internal const float FIELD_HEIGHT = 34;

            /// <summary>
            /// POST_Y is half of FOOTBALL_GOAL_WIDTH (7.32).
            /// </summary>
            internal const float POST_Y = 3.66f;
            internal const float BAR_Z = 2.44f;

            internal const float CENTRAL_RING_RADIUS = 9.15f;

            internal const float FOOTBALLER_WIDTH = 0.5f;
            internal const float FOOTBALLER_RADIUS = FOOTBALLER_WIDTH / 2;

            internal const int MAX_FOOTBALLERS_IN_WALL = 6;
            internal const float FOOTBALL_GOAL_WIDTH = 7.32f; // 8 yards
            internal const float LOWER_STADIUM_BORDER = -39;

            internal const float MIN_DIST_TO_PASS = 5;
            internal const float MIN_DIST_TO_RELIABLE_PASS = 9;
            internal const float MAX_DIST_TO_LOW_PASS = 15;
            /// <summary>
            /// 45 is also the distance at which the distance term in getSuccessPassProbability
            /// reaches zero.
            /// </summary>
            internal const float MAX_DIST_TO_PASS = 45;
            internal const float MAX_DIST_TO_BOUNCED_PASS = 31;
            internal const float MIN_X_COORD_TO_ONE_ON_ONE_TRIGGER = 30;
            internal const float COVER_RADIUS = 2;
            internal const float TERRIBLE_SHOT_PERK_CHANCE = 0.1f;
            internal const float INTERCEPTOR_MASTER_PERK_SPEED_RATIO = 1.4f;
            internal const float PERK_PLAYMAKER_PASS_RATIO = 1.1f;

            internal const float REBOUND_FROM_FOOTBALLER = 0.8f;

            internal const float DANGEROUS_DISTANCE = 10;

            internal const int MAX_FOOTBALLERS_IN_TEAM_ON_FIELD = 11;
            internal const int MIN_FOOTBALLERS_IN_TEAM_ON_FIELD = 7;

            #endregion

            #region Game config params

            // minor injury stats ratio
            public static float MinorInjuryFallStatsRatio;
            
            public static int MaxDifferenceInFirstTime;

            // stamina lose ratio
            public static float StaminaLoseRatio;

            // const var for gate cross
            public static float GoalkeeperInnerProtectionRadius;
            public static float GoalkeeperProtectionRadius;
            public static float FootballerProtectionRadius;

            public static float GoalkeeperInnerCrossRate;
            public static float GoalkeeperCrossRate;
            public static float FootballerCrossRate;

            // shot accuracy angles:
            public static float ShotAngle;
            public static float TerribleShotAngle;

            // field tactic positioning params
            public static float MaxDefensive_defend;
            public static float MaxDefensive_attack;
            public static float MaxAttacking_defend;
            public static float MaxAttacking_attack;

            public static float DistanceBetweenLines;
            public static float AttackingLineRatio;
            #endregion

            #region Constructors
            /// <summary>
            /// Every construction runs all five setup steps in this order; the params above are
            /// static, so their values are shared by all code rather than held per instance.
            /// </summary>
            public Configuration()
            {
                parseConfig();
                calcImpossibleInterceptionSectionsTable();
                addMultFunctionsToDict();
                parseMults();
                parseTriggers();
            }
            #endregion
        }
    }
}
