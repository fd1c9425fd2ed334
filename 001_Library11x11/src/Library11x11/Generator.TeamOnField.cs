/*
 * Models the live match state and the two teams on the field. CurrentStateOnField holds match-wide
 * flags and references: whether the match and clock run, which team attacks, which team is on the
 * left, and the corner side. Each iteration it resolves ball captures, advances the clock, decides
 * when a time ends and moves every unit toward its waypoint. Its inverse methods mirror
 * coordinates by comparing TeamLeft with teamAttack and reading cornerSideUp, so figures and
 * positions written for one orientation serve both teams; changing either team reference flips
 * that mirror. TeamOnField builds a team from an Order, sets set-piece takers and per-line opening
 * limits from the tactic, and hands roles on when a footballer leaves. The static getters return
 * boxed doubles, with flags given as 1d or 0d.
 */
namespace Library11x11
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class Generator
    {

        /// <summary>
        /// Represents current state on field.
        /// </summary>
        private partial class CurrentStateOnField
        {
            static internal object getIsOneOnOne(TimeGenerator generator)
            {
                // With nobody in possession there is no one-on-one, so the result is 0d without
                // any distance work.
                FootballerOnField playerWithBall = getPlayerWithBall(generator);
                if (playerWithBall == null)
                {
                    return 0d;
                }
                else
                {
                    // The holder's and the nearest defender's distances are both measured to this
                    // same gates centre, so the test is only about who is closer to goal.
                    Coords gatesCenter = Geometry.getDefendingGatesCenter(generator.CurrentState);
                    float BetweenPlayerWithBallAndGatesDist =
                        Geometry.calcDistance(playerWithBall.coords, gatesCenter);
                    // The enemy goalkeeper is handed to the search as well, so the result is
                    // whichever enemy footballer Geometry.getNearestFootballerTo picks under those
                    // arguments.
                    FootballerOnField nearestDefender =
                        Geometry.getNearestFootballerTo(
                            playerWithBall.team.enemyTeam.footballersOnField,
                            gatesCenter,
                            false,
                            playerWithBall.team.enemyTeam.goalkeeper
                            );
                    float nearestDefenderDist =
                        Geometry.calcDistance(nearestDefender.coords, gatesCenter);
                    // The comparison is strict, so a tie counts as no one-on-one. For example, a
                    // holder 15 units from the gates with the nearest defender at 20 gives 1d; at
                    // 20 and 20 it gives 0d.
                    if (BetweenPlayerWithBallAndGatesDist < nearestDefenderDist)
                    {
                        return 1d;
                    }
                    else
                    {
                        return 0d;
                    }
                }
            }

            static internal object getIsTutorialTime(TimeGenerator generator)
            {
                // The tutorial flag is returned as 1d or 0d, which keeps it the same shape as the
                // other boxed numeric getters here.
                return generator.TimeRecord.IsTutorial ? 1d : 0d;
            }

            static internal object getDistanceToNearestComrade(TimeGenerator generator)
            {
                // Two attackers nearest the ball are requested. Assuming the list comes back
                // nearest first, taking index 1 skips the one closest to the ball and measures to
                // the next. This needs at least two attacking footballers on the field.
                var comradesList = generator.CurrentState.teamAttack.getNearestFootballersTo(generator.CurrentState.ball.coords.Coords2d, 2);
                FootballerOnField comrade = comradesList[1];
                return (double)Geometry.calcDistance(generator.CurrentState.ball.coords.Coords2d, comrade.coords);
            }

            static internal object getDefendTeamAverageAthleticismSkill(TimeGenerator generator)
            {
                // The defending side is reached as the enemy of the attacking team, so the value
                // follows whichever team attacks at the moment of the call.
                return (double)generator.CurrentState.teamAttack.enemyTeam.getAverageSkill(Skill.ATHLETICISM);
            }

            /// <summary>
            /// Runs the capture check for one iteration. It refreshes each team's footballer
            /// nearest the ball, then asks both whether they can capture it. If both can, a
            /// struggle trigger is run and a struggle event is raised. If only one can, that one
            /// captures, and an intercept event may be raised. Any capture also settles a pending
            /// pass.
            /// </summary>
            internal void checkCollisionWithBall()
            {
                // While the match is stopped nobody can take the ball, so closestToBall is not
                // refreshed either.
                if (!matchIsRunning)
                {
                    return;
                }
                // Both teams must be refreshed before either is read, because the capture checks
                // below compare the two current nearest players.
                teamHome.calcClosestFootballersToBall();
                teamGuest.calcClosestFootballersToBall();
                FootballerOnField playerHome = teamHome.closestToBall;
                FootballerOnField playerGuest = teamGuest.closestToBall;

                bool homeCanCapture = playerHome.canCaptureBall();
                bool guestCanCapture = playerGuest.canCaptureBall();
                if (homeCanCapture && guestCanCapture)
                {//"Struggle"
                    // The attacker is saved before the trigger runs, because iterating the trigger
                    // can change teamAttack. The event then receives both the old attacker and the
                    // attack team's nearest player after the struggle.
                    Footballer attackerBeforeStruggle = teamAttack.closestToBall.footballer;
                    _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.struggleTrigger);
                    _generator.EventSystem.handleStruggleEvent(attackerBeforeStruggle.TeamType, attackerBeforeStruggle,
                        _generator.CurrentState.teamAttack.closestToBall.footballer);
                }
                else if (homeCanCapture || guestCanCapture)
                {
                    if (homeCanCapture)
                    {
                        playerHome.captureBall();
                    }
                    else
                    {
                        playerGuest.captureBall();
                    }
                    // The intercept event is raised for lastTouchPlayer's team only when a pass
                    // target is set and differs from lastTouchPlayer.
                    if (ball.passToUnit != null && ball.passToUnit != lastTouchPlayer)
                    {
                        _generator.EventSystem.handleInterceptEvent(lastTouchPlayer.footballer.TeamType);
                    }
                }
                // A pending pass is settled on any capture, the struggle case included. It is
                // counted as accurate only when its target is lastTouchPlayer, and passToUnit is
                // cleared either way, so one pass is never scored twice.
                if ((homeCanCapture || guestCanCapture) && ball.passToUnit != null)
                {
                    if (ball.passToUnit == lastTouchPlayer)
                    {
                        _generator.TimeRecord.Stats.AccuratePasses.AddScoreTo(lastTouchPlayer.footballer.TeamType);
                    }
                    ball.passToUnit = null;
                }
            }
            internal void setMatchRunning(bool newState)
            {
                // Setting the flag to true only changes the flag. Stopping also frees the ball and
                // puts both sides back into their base states.
                matchIsRunning = newState;
                if (!matchIsRunning)
                {
                    ball.releaseOwner();
                    // The attacking side is reset to the attacking state and its enemy to the
                    // defending state, so the roles match teamAttack as it stands when play stops.
                    foreach(var unit in teamAttack.footballersOnField)
                    {
                        unit.setAttackingState();
                    }
                    foreach (var unit in teamAttack.enemyTeam.footballersOnField)
                    {
                        unit.setDefendingState();
                    }
                }
            }
            internal void moveUnitsToWaypoints()
            {
                // Every footballer of both teams moves toward its waypoint, followed by the
                // referee.
                foreach (var unit in teamHome.footballersOnField)
                {
                    unit.goToWaypoint();
                }
                foreach (var unit in teamGuest.footballersOnField)
                {
                    unit.goToWaypoint();
                }
                referee.goToWaypoint();
            }
            internal bool checkPenaltyShootoutEnds(bool teamHomeBegins, int teamBeginsShootoutLeft, int teamEndsShootoutLeft)
            {
                // The two remaining-kick counts arrive in kicking order and are mapped to home and
                // guest here. For example, if home begins with 2 kicks left and the other side has
                // 3, home gets 2 and guest gets 3.
                int homeShootoutLeft = teamHomeBegins? teamBeginsShootoutLeft : teamEndsShootoutLeft;
                int guestShootoutLeft = teamHomeBegins ? teamEndsShootoutLeft : teamBeginsShootoutLeft;

                // A side wins once its frame score is above the other side's score in the time
                // record stats plus that side's remaining kicks. For example, home 4 against guest
                // 2 with 1 guest kick left gives 4 > 3, so home wins.
                bool homeWins = _generator.CurrentFrame.scores.Home > guestShootoutLeft + _generator.TimeRecord.Stats.Scores.Guest;
                bool guestWins = _generator.CurrentFrame.scores.Guest > homeShootoutLeft + _generator.TimeRecord.Stats.Scores.Home;
                // If both conditions held, home would be chosen. The winner becomes teamAttack
                // before the end trigger starts.
                if(homeWins || guestWins)
                {
                    teamAttack = homeWins ? teamHome : teamGuest;
                    _generator.ScriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutEndTrigger);
                    return true;
                }
                return false;
            }
            internal void setCurrentLeftTeam(TeamOnField currentAttackTeam, bool penaltyToLeftGate)
            {
                teamAttack = currentAttackTeam;
                // A kick at the left gate means the defending side stands on the left, so TeamLeft
                // is the attacker's enemy. This choice drives every mirror in inverseX and
                // inverseCoords.
                if (penaltyToLeftGate)
                {
                    TeamLeft = teamAttack.enemyTeam;
                }
                else
                {
                    TeamLeft = teamAttack;
                }
            }
            internal void setCurrentPenaltist(IEnumerator<FootballerOnField> penaltyShootoutPlayersEnumerator,
                TeamOnField currentAttackTeam, bool penaltyToLeftGate)
            {
                setCurrentLeftTeam(currentAttackTeam, penaltyToLeftGate);
                // The enumerator wraps around. When every taker has kicked, Reset followed by
                // MoveNext starts again from the first taker, so sudden-death rounds never run out
                // of kickers.
                if (!penaltyShootoutPlayersEnumerator.MoveNext())
                {
                    penaltyShootoutPlayersEnumerator.Reset();
                    penaltyShootoutPlayersEnumerator.MoveNext();
                }
                // The taker is stored on the attacking team only after setCurrentLeftTeam, so it
                // goes to the team just made teamAttack.
                teamAttack.penalty = penaltyShootoutPlayersEnumerator.Current;
            }
            internal void checkTimeEnd(TimeRecord timeRecord)
            {
                // Once the clock passes the time's nominal length, compensation minutes are added
                // once, guarded by IsTimeCompensated.
                if(gameDeciseconds >= TimeType.getTimeDurationInMinutes(timeRecord.TimeNumber) * Configuration.DECISECONDS_IN_VIRTUAL_MINUTE && !timeRecord.IsTimeCompensated)
                {
                    timeRecord.addCompensateMinutes();
                }
                // The end of a time is held back while a script trigger runs or the ball is in the
                // dangerous zone, so play can run past the limit until an attack ends.
                if (!_generator.ScriptManager.IsTriggerRunning && !isDangerousAttack())
                {
                    bool firstExtraTime = isFirstExtraTime(timeRecord);
                    int minutes = TimeType.getTimeDurationInMinutes(timeRecord.TimeNumber);
                    // In the first extra half the configured duration is halved. For example, a
                    // 30-minute extra time with 1 added minute ends the first half at 16 virtual
                    // minutes times DECISECONDS_IN_VIRTUAL_MINUTE.
                    if (firstExtraTime) minutes /= 2;
                    // Because timeIsRunning is part of the condition and is cleared at once, the
                    // end is handled only once per time.
                    if (gameDeciseconds >= (minutes + timeRecord.AddedMinutes) * Configuration.DECISECONDS_IN_VIRTUAL_MINUTE && timeIsRunning)
                    {
                        timeIsRunning = false;
                        matchIsRunning = false;
                        // After the first extra half the match moves straight into the second
                        // without the end-of-time trigger.
                        if (firstExtraTime)
                        {
                            startSecondExtra(timeRecord as ExtraTimeRecord);
                        }
                        else
                        {
                            _generator.ScriptManager.startTrigger(Configuration.CommonTriggers.endTimeTrigger);
                        };
                    };
                };
            }
            internal bool isFirstExtraTime(TimeRecord timeRecord)
            {
                // Any record that is not an ExtraTimeRecord counts as not being the first extra
                // time.
                if (timeRecord is ExtraTimeRecord)
                {
                    if ((timeRecord as ExtraTimeRecord).IsFirstExtraTime)
                    {
                        return true;
                    }
                }
                return false;
            }
            private bool isDangerousAttack()
            {
                // X is mirrored into the attacking team's frame, so one positive threshold works
                // whichever side the attackers occupy.
                float x = ball.coords.X;
                inverseX(ref x);
                return x > Configuration.DANGEROUS_DISTANCE;
            }
            /// <summary>
            /// Swaps sides for the second extra half. TeamLeft is flipped first, so that
            /// inverseBackLine below acts on the team now on the left. The team that did not begin
            /// the time kicks off. Both teams get inverted position coordinates. The
            /// START_SECOND_EXTRA event is stored in both the current frame and the time record.
            /// </summary>
            private void startSecondExtra(ExtraTimeRecord timeRecord)
            {
                timeRecord.IsFirstExtraTime = false;
                TeamLeft = TeamLeft.enemyTeam;
                teamAttack = teamBeginsTime == TeamType.HOME ? teamGuest : teamHome;
                _generator.CurrentState.teamHome.teamLogic.setInversedPositionCoords();
                _generator.CurrentState.teamGuest.teamLogic.setInversedPositionCoords();
                TeamLeft.teamLogic.inverseBackLine();
                _generator.ScriptManager.startTrigger(Configuration.CommonTriggers.startTrigger);
                GameEvent gameEvent = new GameEvent(GameEventType.START_SECOND_EXTRA);
                _generator.CurrentFrame.GameEvents.Add(gameEvent);
                _generator.TimeRecord.GameEvents.Add(gameEvent);
            }
            internal void incDeciseconds()
            {
                // The clock and each player's field time only grow while time runs, so stoppages
                // do not count.
                if (timeIsRunning)
                {
                    short decisecondsForSteps = 0;
                    // Normal play advances by DECISECONDS_IN_ITERATION per iteration and slow mode
                    // by 4. The same step is added to every footballer's decisecondsOnField.
                    if (!slowMode)
                    {
                        decisecondsForSteps += Configuration.DECISECONDS_IN_ITERATION;
                    }
                    else
                    {
                        decisecondsForSteps += 4;
                    }
                    gameDeciseconds += decisecondsForSteps;
                    foreach (FootballerOnField footballer in teamHome.footballersOnField)
                    {
                        footballer.decisecondsOnField += decisecondsForSteps;
                    }
                    foreach (FootballerOnField footballer in teamGuest.footballersOnField)
                    {
                        footballer.decisecondsOnField += decisecondsForSteps;
                    }
                }
            }
            /// <summary>
            /// Mirrors a point: Y is negated when the corner side is not up, and X is negated when
            /// the left team is not the attacker. Each flip is its own inverse, so applying the
            /// method twice gives back the input.
            /// </summary>
            internal void inverseCoords(ref float x, ref float y)
            {
                inverseX(ref x);
                inverseY(ref y);
            }
            internal void inverseCoords(ref Coords coords)
            {
                inverseX(ref coords.X);
                inverseY(ref coords.Y);
            }
            /// <summary>
            /// Applies the same two flips to a 3D point, leaving the other component unchanged. For
            /// example, (30, 10) with cornerSideUp false and TeamLeft not attacking becomes (-30,
            /// -10).
            /// </summary>
            internal void inverseCoords(ref Coords3d coords)
            {
                if (!cornerSideUp)
                {
                    coords.Y = -coords.Y;
                }
                if (TeamLeft != teamAttack)
                {
                    coords.X = -coords.X;
                }
            }
            internal void inverseX(ref float x)
            {
                if (TeamLeft != teamAttack)
                {
                    x = -x;
                }
            }
            internal void inverseY(ref float y)
            {
                if (!cornerSideUp)
                {
                    y = -y;
                }
            }
            internal bool isCoordsInOffside(Coords coords)
            {
                // Offside is never reported while the match is stopped.
                if (matchIsRunning)
                {
                    // The front line comes from the attacking team's logic. A point is offside
                    // only if it is past that line and also in the opponent's half.
                    float frontLineX = teamAttack.teamLogic.getFrontLine();
                    if (teamAttack == TeamLeft)
                    {
                        // For an attacker on the left, x must exceed the front line and be
                        // positive. For example, with the front line at 20, x = 25 is offside but
                        // x = 15 is not.
                        if (coords.X > frontLineX && coords.X > 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // For an attacker on the right the test is mirrored: x must be below the
                        // front line and negative.
                        if (coords.X < frontLineX && coords.X < 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            internal void moveCoordsFromOffside(ref Coords coords)
            {
                if (isCoordsInOffside(coords))
                {
                    // Only X is moved, onto the front line, so the point stays on its lateral
                    // line.
                    float frontLineX = teamAttack.teamLogic.getFrontLine();
                    coords.X = frontLineX;
                }
            }
            /// <summary>
            /// The side that gained the ball attacks and the other side defends. Everyone except the
            /// ball holder gets a slowpoke count.
            /// </summary>
            internal void ballLoss(TeamType gainingTeamType)
            {
                // The gaining team is resolved from the team type through the current state, not
                // through teamAttack.
                TeamOnField gainingTeam = gainingTeamType == TeamType.HOME ? _generator.CurrentState.teamHome : _generator.CurrentState.teamGuest;
                foreach (FootballerOnField footballer in gainingTeam.footballersOnField)
                {
                    footballer.setAttackingState();
                    // Every gaining player switches to attacking, but the ball holder gets no
                    // slowpoke count; every defender gets one.
                    if (!(footballer.State is WithBallState))
                    {
                        footballer.setSlowpokeCount();
                    }
                }
                foreach (FootballerOnField footballer in gainingTeam.enemyTeam.footballersOnField)
                {
                    footballer.setDefendingState();
                    footballer.setSlowpokeCount();
                }
            }
            /// <summary>
            /// Picks a footballer for a figure written in the mirrored frame. It chooses uniformly
            /// among footballers inside the figure, leaving out exceptFootballer. If none are
            /// inside, it returns the footballer whose mirrored position is closest to the figure's
            /// nearest point. The result is null only when no candidate besides exceptFootballer
            /// exists.
            /// </summary>
            internal FootballerOnField getRandomFootballerInsideFigure(Figure figure,
                List<FootballerOnField> allFootballers, Unit exceptFootballer = null)
            {
                List<FootballerOnField> footballersInFigure = 
                    getFootballersInsideFigure(figure, allFootballers, exceptFootballer);
                if (footballersInFigure.Count == 0)
                {
                    float nearestDist = float.MaxValue;
                    FootballerOnField nearestFootballer = null;
                    foreach(FootballerOnField footballer in allFootballers)
                    {
                        if (footballer != exceptFootballer)
                        {
                            Coords footballerCoords = footballer.coords;
                            // The position is mirrored before measuring, because the figure is
                            // defined in the normalized frame.
                            inverseCoords(ref footballerCoords);
                            Coords nearestPoint = figure.getNearestPoint(footballerCoords);
                            float distance = Geometry.calcDistanceToCompare(footballerCoords, nearestPoint);
                            // The comparison is strict, so when distances tie the earlier
                            // footballer in the list is kept.
                            if (nearestDist > distance)
                            {
                                nearestDist = distance;
                                nearestFootballer = footballer;
                            }
                        }
                    }
                    return nearestFootballer;
                }
                else
                {
                    // Random.Next with the count returns an index from 0 to count - 1, so each
                    // footballer inside the figure is equally likely.
                    int index = _generator.Random.Next(footballersInFigure.Count);
                    return footballersInFigure[index];
                }
            }
            internal virtual List<FootballerOnField> getFootballersInsideFigure(
                Figure figure, List<FootballerOnField> allFootballers, Unit exceptFootballer = null)
            {
                // Capacity 11 matches a full side. The list grows if more footballers are passed
                // in.
                List<FootballerOnField> footballersInFigure = new List<FootballerOnField>(11);
                foreach (FootballerOnField footballer in allFootballers)
                {
                    // Each footballer is tested in the mirrored frame through isCoordsInFigure.
                    // The excluded unit is dropped even if it stands inside.
                    if (isCoordsInFigure(figure, footballer.coords) && footballer != exceptFootballer)
                    {
                        footballersInFigure.Add(footballer);
                    }
                }
                return footballersInFigure;
            }
            internal bool isCoordsInFigure(Figure figure, Coords coords)
            {
                // The coordinates are mirrored into the figure's frame before the containment
                // test.
                inverseCoords(ref coords);
                if (figure.isCoordsIn(coords))
                {
                    return true;
                }
                return false;
            }
            internal Coords pushOutCoordsFromFigure(Figure figure, Coords coords, Coords directionCoords)
            {
                // The point is mirrored into the figure's frame, pushed out there, and mirrored
                // back. The mirror is its own inverse, so the result is in field coordinates
                // again.
                Coords inversedSourceCoords = coords;
                inverseCoords(ref inversedSourceCoords);
                Coords inversedPushedCoords = figure.pushOut(inversedSourceCoords, directionCoords);
                inverseCoords(ref inversedPushedCoords);
                return inversedPushedCoords;
            }
            /// <summary>
            /// Maps a skill difference onto a probability curve. The curve gives p0 at a difference
            /// of 0, p10 at +10 and p_minus_10 at -10. It rises toward 0.9 for large positive
            /// differences and falls toward 0.1 for large negative ones. For example, p0 0.5, p10
            /// 0.7 and a difference of 20 give b = 10 and 0.9 - 0.4 * 0.25 = 0.8.
            /// </summary>
            internal static double calcMagicProbabilityFormula(float p0, float p10, float p_minus_10, float value1, float value2)
            {
                float high = 0.9f;
                float low = 0.1f;
                // The anchors are pulled 0.05 inside the 0.1 to 0.9 band, so the logarithm ratios
                // stay positive and the curve never reaches its limits at plus or minus 10.
                if (p_minus_10 <= low)
                {
                    p_minus_10 = low + 0.05f;
                }
                if (p10 >= high)
                {
                    p10 = high - 0.05f;
                }
                float diff = value1 - value2;
                float b;
                double prob;
                // A difference of exactly 0 takes the lower branch, where the power term is 1, so
                // the result is p0. If p10 equals p0 the logarithm is zero, b becomes infinite,
                // and the upper side stays flat at p0.
                if (diff > 0)
                {
                    // b is chosen so that 2^(-10 / b) equals (high - p10) / (high - p0). At diff
                    // 10 the formula therefore returns exactly p10.
                    b = (float)(10 / -Math.Log((high - p10) / (high - p0), 2));
                    prob = (float)(high - (high - p0) * Math.Pow(2, -diff / b));
                }
                else
                {
                    b = (float)(10 / -Math.Log((p_minus_10 - low) / (p0 - low), 2));
                    prob = (float)(low + (p0 - low) * Math.Pow(2, diff / b));
                }
                return prob;
            }
            /// <summary>
            /// Raises each anchor toward 1 by its speed factor, scaled by 1 - 2^(-value1 / 10),
            /// then uses the base curve. For example, value1 10 gives a scale of 0.5, so p0 0.5
            /// with speed 0.2 becomes 0.5 + 0.5 * 0.2 * 0.5 = 0.55. The base overload clamps the
            /// raised anchors afterwards.
            /// </summary>
            internal static double calcMagicProbabilityFormula(
                float p0absSpeed, float p10absSpeed, float p_minus_10absSpeed,
                float p0, float p10, float p_minus_10,
                float value1, float value2)
            {
                float k = 10;
                p0 += (1 - p0) * p0absSpeed * (1 - (float)Math.Pow(2, -value1 / k));
                p10 += (1 - p10) * p10absSpeed * (1 - (float)Math.Pow(2, -value1 / k));
                p_minus_10 += (1 - p_minus_10) * p_minus_10absSpeed * (1 - (float)Math.Pow(2, -value1 / k));
                return calcMagicProbabilityFormula(p0, p10, p_minus_10, value1, value2);
            }
        }

        /// <summary>
        /// Represents coordinates of one footballer on enemy or home half-field,
        /// and his start coordinates when his team defend.
        /// </summary>
        private struct PositionsCoords
        {
            /// <summary>
            /// Where the footballer stands while his team attacks, on the half the struct summary
            /// names.
            /// </summary>
            public Coords Attack;
            /// <summary>
            /// Where the footballer stands while his team defends.
            /// </summary>
            public Coords Defend;
            /// <summary>
            /// Where the footballer starts, such as at kick-off.
            /// </summary>
            public Coords Start;

            /// <summary>
            /// The parameters come in defend, attack, start order, unlike the field order, so
            /// callers must pass the defend pair first.
            /// </summary>
            public PositionsCoords(float defendX, float defendY,
                float attackX, float attackY,
                float startX, float startY)
            {
                Attack = new Coords(attackX, attackY);
                Defend = new Coords(defendX, defendY);
                Start = new Coords(startX, startY);
            }
        }

        /// <summary>
        /// Represents team on field - clear football team - 11 players in field.
        /// </summary>
        private partial class TeamOnField
        {
            private TimeGenerator _generator;
            private int _countToUpdateInterceptor = 0;
            public Order order;
            public Goalkeeper goalkeeper;
            /// <summary>
            /// Refreshed by calcClosestFootballersToBall, which checkCollisionWithBall calls each
            /// iteration before reading it.
            /// </summary>
            public FootballerOnField closestToBall = null;
            public FootballerOnField captain;
            public FootballerOnField rightCorner;
            public FootballerOnField leftCorner;
            /// <summary>
            /// The current penalty taker. During a shootout setCurrentPenaltist overwrites it with
            /// each kicker in turn.
            /// </summary>
            public FootballerOnField penalty;
            public FootballerOnField freeKickTaker;
            /// <summary>
            /// Successors for a set-piece role. The first footballer in the order's list takes the
            /// role and the rest wait here in order. removeFootballer draws from the front of the
            /// queue.
            /// </summary>
            private List<FootballerOnField> _cornerList;
            private List<FootballerOnField> _freeKickList;
            private List<FootballerOnField> _penaltyList;

            public TeamOnField enemyTeam;
            /// <summary>
            /// After construction, sortFootballersOnField puts the goalkeeper first, followed by
            /// footballers grouped by line.
            /// </summary>
            public List<FootballerOnField> footballersOnField = new List<FootballerOnField>(11);
            public List<Footballer> substitutes;
            public TeamLogic teamLogic;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="order_"> First team </param>
            public TeamOnField(TimeGenerator generator, Order order_){
                _generator = generator;
                // A first team outside the configured size range is rejected with an Exception
                // before any state is built.
                if(order_.FirstTeam.Count > Configuration.MAX_FOOTBALLERS_IN_TEAM_ON_FIELD || order_.FirstTeam.Count < Configuration.MIN_FOOTBALLERS_IN_TEAM_ON_FIELD){
                    throw new Exception("Incorrect footballers count in first team: " + order_.FirstTeam.Count);
                }
                order = order_;
                // A new list is made from the order's substitutes, so substitutions can change
                // this list without touching the order.
                substitutes = new List<Footballer>(order.Substitutes);
                
                _cornerList = new List<FootballerOnField>();
                _freeKickList = new List<FootballerOnField>();
                _penaltyList = new List<FootballerOnField>();
                foreach(Footballer footballer in order.FirstTeam){
                    FootballerOnField unit;
                    // The footballer at the GK position becomes a Goalkeeper and is stored in
                    // goalkeeper; everyone else becomes a plain FootballerOnField.
                    if (footballer.CurrentPositionOnField == Positions.GK)
                    {
                        unit = new Goalkeeper(_generator, this, footballer);
                        goalkeeper = unit as Goalkeeper;
                    }
                    else
                    {
                        unit = new FootballerOnField(_generator, this, footballer);
                    }
                    footballersOnField.Add(unit);
                }
                // The order of steps matters. Roles and opening limits need only the unit list,
                // while sorting reads teamLogic, so TeamLogic must be built before
                // sortFootballersOnField runs.
                SetRoles();
                setMaxOpeningStyleToFootballers();
                teamLogic = new TeamLogic(_generator, this);
                sortFootballersOnField();
            }
            private void SetRoles()
            {
                // The captain is the best current shooter among outfield players, and stands in
                // for any set-piece list that is empty.
                captain = getBestRolePlayer(null);

                if (order.CornerList.Count == 0)
                {
                    leftCorner = captain;
                    rightCorner = captain;
                }
                else
                {
                    // The first listed corner taker covers both sides; later ones are queued as
                    // successors. A listed footballer not on the field is found as null by
                    // List.Find.
                    foreach (Footballer footballer in order.CornerList)
                    {
                        FootballerOnField rolePlayer = footballersOnField.Find(f => f.footballer == footballer);
                        if (rightCorner == null)
                        {
                            rightCorner = rolePlayer;
                            leftCorner = rolePlayer;
                        }
                        else
                        {
                            _cornerList.Add(rolePlayer);
                        }
                    }
                }
                if (order.FreeKickList.Count == 0)
                {
                    freeKickTaker = captain;
                }
                else
                {
                    foreach (Footballer footballer in order.FreeKickList)
                    {
                        FootballerOnField rolePlayer = footballersOnField.Find(f => f.footballer == footballer);
                        // Same scheme as corners: the first listed player takes free kicks and the
                        // rest are queued.
                        if (freeKickTaker == null) freeKickTaker = rolePlayer;
                        else _freeKickList.Add(rolePlayer);
                    }
                }
                if (order.PenaltyList.Count == 0)
                {
                    penalty = captain;
                }
                else
                {
                    foreach (Footballer footballer in order.PenaltyList)
                    {
                        FootballerOnField rolePlayer = footballersOnField.Find(f => f.footballer == footballer);
                        // The first listed player takes penalties and the rest are queued for
                        // setRoleToOtherPlayer and the shootout order.
                        if (penalty == null) penalty = rolePlayer;
                        else _penaltyList.Add(rolePlayer);
                    }
                }
            }
            public int SubstitutionsRemains
            {
                get
                {
                    // The remaining substitutions are read from the current time record's stats
                    // for this team's type, not kept on the team itself.
                    return _generator.TimeRecord.Stats.SubstitutionsRemains.GetScores(order.TeamType);
                }
                set
                {
                    _generator.TimeRecord.Stats.SubstitutionsRemains.SubtractScoresTo(order.TeamType);
                }
            }

            private void setMaxOpeningStyleToFootballers()
            {
                // Each general tactic sets the most attacking opening type allowed per line. A
                // tactic outside these five cases leaves the limits as they were.
                switch (order.Tactic.GeneralTactic)
                {
                    case GeneralTactic.SUPER_ATTACK:
                        setMaxOpeningStyleToFootballersInSuperAttack();
                        break;
                    case GeneralTactic.ATTACK:
                        setMaxOpeningStyleToFootballersInAttack();
                        break;
                    case GeneralTactic.BALANCED:
                        setMaxOpeningStyleToFootballersInBalance();
                        break;
                    case GeneralTactic.DEFEND:
                        setMaxOpeningStyleToFootballersInDefend();
                        break;
                    case GeneralTactic.SUPER_DEFEND:
                        setMaxOpeningStyleToFootballersInSuperDefend();
                        break;
                }
            }
            /// <summary>
            /// Super defend lets forwards open up to NORMAL and keeps every other line PASSIVE. Any
            /// line type outside the five handled ones throws.
            /// </summary>
            private void setMaxOpeningStyleToFootballersInSuperDefend()
            {
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    switch (LineLogic.getLineTypeByPosition(footballer.position))
                    {
                        case LineType.FORWARDS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.ATTACKING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        case LineType.MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        case LineType.DEFENDING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        case LineType.DEFENDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        default:
                            throw new Exception("Unknown footballer's linetype");
                    }
                }
            }
            /// <summary>
            /// Defend allows forwards ACTIVE, attacking midfielders and midfielders NORMAL, and
            /// defensive midfielders and defenders PASSIVE.
            /// </summary>
            private void setMaxOpeningStyleToFootballersInDefend()
            {
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    switch (LineLogic.getLineTypeByPosition(footballer.position))
                    {
                        case LineType.FORWARDS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.ATTACKING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.DEFENDING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        case LineType.DEFENDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        default:
                            throw new Exception("Unknown footballer's linetype");
                    }
                }
            }
            /// <summary>
            /// Balanced allows forwards and attacking midfielders ACTIVE, midfielders and defensive
            /// midfielders NORMAL, and defenders PASSIVE.
            /// </summary>
            private void setMaxOpeningStyleToFootballersInBalance()
            {
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    switch (LineLogic.getLineTypeByPosition(footballer.position))
                    {
                        case LineType.FORWARDS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.ATTACKING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.DEFENDING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.DEFENDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            break;
                        default:
                            throw new Exception("Unknown footballer's linetype");
                    }
                }
            }
            /// <summary>
            /// Attack allows forwards, attacking midfielders and midfielders ACTIVE, and defensive
            /// midfielders NORMAL. Among defenders, central defenders stay PASSIVE while the others
            /// may go NORMAL.
            /// </summary>
            private void setMaxOpeningStyleToFootballersInAttack()
            {
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    switch (LineLogic.getLineTypeByPosition(footballer.position))
                    {
                        case LineType.FORWARDS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.ATTACKING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.DEFENDING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        case LineType.DEFENDERS:
                            if (Position.GetPrimaryPosition(footballer.position) == Positions.CD)
                            {
                                footballer.tacticPositions.maxAvailableOpeningType = OpeningType.PASSIVE;
                            }
                            else
                            {
                                footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            }
                            break;
                        default:
                            throw new Exception("Unknown footballer's linetype");
                    }
                }
            }
            /// <summary>
            /// Super attack allows every line ACTIVE except defenders, who are limited to NORMAL.
            /// </summary>
            private void setMaxOpeningStyleToFootballersInSuperAttack()
            {
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    switch (LineLogic.getLineTypeByPosition(footballer.position))
                    {
                        case LineType.FORWARDS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.ATTACKING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.DEFENDING_MIDFIELDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.ACTIVE;
                            break;
                        case LineType.DEFENDERS:
                            footballer.tacticPositions.maxAvailableOpeningType = OpeningType.NORMAL;
                            break;
                        default:
                            throw new Exception("Unknown footballer's linetype");
                    }
                }
            }
            private void sortFootballersOnField()
            {
                // The list is rebuilt rather than sorted in place: the goalkeeper first, then the
                // footballers in teamLogic's line order.
                footballersOnField.Clear();
                footballersOnField.Add(goalkeeper);
                footballersOnField.AddRange(teamLogic.getAllFootballersByLines());
            }
            public FootballerOnField getCornerExecutor()
            {
                // The taker depends on the ball's side and on which side this team stands. For
                // example, with the ball at Y > 0, the left team uses leftCorner and the right
                // team uses rightCorner. Y = 0 takes the else branch.
                if (this == _generator.CurrentState.TeamLeft)
                {
                    if (_generator.CurrentState.ball.coords.Y > 0)
                    {
                        return leftCorner;
                    }
                    else
                    {
                        return rightCorner;
                    }
                }
                else
                {
                    if (_generator.CurrentState.ball.coords.Y > 0)
                    {
                        return rightCorner;
                    }
                    else
                    {
                        return leftCorner;
                    }
                }
            }
            internal List<FootballerOnField> getNearestFootballersTo(Coords coords, int unitsCount = 1)
            {
                // Delegates to Geometry over this team's list, including the goalkeeper.
                return Geometry.getNearestFootballersTo(footballersOnField, coords, unitsCount);
            }
            /// <summary>
            /// A linear scan that skips exceptUnit. Ties keep the earlier footballer, and the
            /// result is null when no other footballer is left.
            /// </summary>
            internal FootballerOnField getNearestFootballerTo(Coords coords, Unit exceptUnit = null)
            {
                FootballerOnField nearestObject = null;
                float nearestDist = float.MaxValue;
                foreach (FootballerOnField footballer in footballersOnField)
                {
                    if (footballer == exceptUnit)
                    {
                        continue;
                    }
                    float distance = Geometry.calcDistanceToCompare(coords, footballer.coords);
                    if (distance < nearestDist)
                    {
                        nearestObject = footballer;
                        nearestDist = distance;
                    }
                }
                return nearestObject;
            }
            public FootballerOnField getForward()
            {
                // The point at FIELD_WIDTH on the centre line is mirrored by the current state's X
                // rule, which depends on teamAttack and TeamLeft, not on this team.
                Coords enemyGatesPosition = new Coords(Configuration.FIELD_WIDTH, 0);
                _generator.CurrentState.inverseX(ref enemyGatesPosition.X);
                return getNearestFootballersTo(enemyGatesPosition, 1)[0];
            }
            /// <summary>
            /// The order of steps matters. The footballer leaves the list and every successor queue
            /// first, so no role can pass back to him. Roles are then handed on, players left on
            /// his primary position are renumbered, and teamLogic drops him from his line and
            /// re-sorts roles.
            /// </summary>
            public void removeFootballer(FootballerOnField footballer)
            {
                footballersOnField.Remove(footballer);
                if (_freeKickList.Contains(footballer)) _freeKickList.Remove(footballer);
                if (_cornerList.Contains(footballer)) _cornerList.Remove(footballer);
                if (_penaltyList.Contains(footballer)) _penaltyList.Remove(footballer);
                setRoleToOtherPlayer(footballer);
                updateFootballersPositionOnField(Position.GetPrimaryPosition(footballer.position));
                teamLogic.removeFootballerFromLine(footballer);
                teamLogic.sortRolesByDefendYCoords();
            }
            private void setRoleToOtherPlayer(FootballerOnField footballer)
            {
                // Either corner role is refilled from the corner queue when it is non-empty, and
                // the next successor then covers both sides.
                if (rightCorner == footballer || leftCorner == footballer)
                {
				    if (_cornerList.Count>0) {
                    	rightCorner = _cornerList[0];
                    	leftCorner = _cornerList[0];
                    	_cornerList.RemoveAt(0);
                	}
                }
                if (freeKickTaker == footballer && _freeKickList.Count>0)
                {	
                    freeKickTaker = _freeKickList[0];
                    _freeKickList.RemoveAt(0);
                }
                if (penalty == footballer && _penaltyList.Count>0)
                {
                    penalty = _penaltyList[0];
                    _penaltyList.RemoveAt(0);
                }
                // Any role still held by the removed footballer, captain included, falls to the
                // best remaining shooter. This happens when his queue was empty.
                SetRoleToBestPlayer(footballer);
            }
            private void SetRoleToBestPlayer(FootballerOnField footballer)
            {
                FootballerOnField newRolePlayer = getBestRolePlayer(footballer);
                if (captain == footballer)
                    captain = newRolePlayer;
                if (rightCorner == footballer)
                    rightCorner = newRolePlayer;
                if (leftCorner == footballer)
                    leftCorner = newRolePlayer;
                if (penalty == footballer)
                    penalty = newRolePlayer;
                if (freeKickTaker == footballer)
                    freeKickTaker = newRolePlayer;
            }
            /// <summary>
            /// Returns the outfield player with the highest current shooting value at factor 0.8,
            /// truncated to int, skipping the excluded player. With &lt;=, ties go to the later
            /// player, so skills 70, 75, 75 pick the third. The result is null when no candidate
            /// remains.
            /// </summary>
            private FootballerOnField getBestRolePlayer(FootballerOnField footballer)
            {
                int maxShootingSkill = 0;
                FootballerOnField player = null;
                foreach (FootballerOnField candidate in footballersOnField)
                {
                    if (candidate == footballer || candidate == goalkeeper)
                        continue;
                    int shootingSkill = (int)candidate.getCurrentSkill(Skill.SHOOTING, 0.8f);
                    if (maxShootingSkill <= shootingSkill)
                    {
                        maxShootingSkill = shootingSkill;
                        player = candidate;
                    }
                }
                return player;
            }
            private void updateFootballersPositionOnField(Positions position)
            {
                // поменять позиции тех игроков, которым требуется обновить их позиции на поле 
                // (напр. были ML, и один ML ушел, остался один ML -> установить ему позицию позиция за основные позиции).
                List<FootballerOnField> footballers =
                    footballersOnField.FindAll(f => Position.GetPrimaryPosition(f.position) == position);
                // With no one left on that primary position nothing changes.
                if (footballers.Count > 0)
                {
                    if (footballers.Count == 1)
                    {
                        // A lone survivor simply takes the primary position. His tactic positions
                        // are then recomputed for it.
                        footballers[0].position = position;
                        teamLogic.updateTacticPositions(footballers[0]);
                    }
                    else
                    {
                        for (int footballer_index = 0; footballer_index < footballers.Count; footballer_index++)
                        {
                            // Several survivors are renumbered with a 1-based index and the group
                            // size. For example, three players give Position.Generate(position, 1,
                            // 3), then (…, 2, 3), then (…, 3, 3).
                            footballers[footballer_index].position =
                                Position.Generate(position, footballer_index + 1, footballers.Count);
                            teamLogic.updateTacticPositions(footballers[footballer_index]);
                        }
                    }
                }
            }
            public IEnumerator<FootballerOnField> getPenaltyShootoutPlayers()
            {
                // This is the same list object as footballersOnField, so the sort below reorders
                // the team list itself.
                List<FootballerOnField> footballerOnFields = footballersOnField;
                FootballerOnField temp;
                // An exchange sort by raw shooting skill, highest first, running in quadratic time
                // over the eleven or fewer players.
                for (int i = 0; i<footballerOnFields.Count; i++)
                {
                    for(int j = i + 1; j<footballerOnFields.Count; j++)
                    {
                        if(footballerOnFields[i].footballer.getSkill(Skill.SHOOTING) < footballerOnFields[j].footballer.getSkill(Skill.SHOOTING))
                        {
                            temp = footballerOnFields[i];
                            footballerOnFields[i] = footballerOnFields[j];
                            footballerOnFields[j] = temp;
                        }
                    }
                }
                // The designated penalty taker goes first and his queued successors follow. The
                // remaining outfielders come in skill order, and the goalkeeper is always last.
                _penaltyList.Insert(0, penalty);
                foreach (FootballerOnField footballer in footballerOnFields)
                {
                    if (!_penaltyList.Contains(footballer) && footballer != goalkeeper)
                    {
                        _penaltyList.Add(footballer);
                    }
                }
                _penaltyList.Add(goalkeeper);
                // The enumerator walks _penaltyList. setCurrentPenaltist advances it and resets it
                // to loop when it is used up.
                return _penaltyList.GetEnumerator();
            }
            internal void calcClosestFootballersToBall()
            {
                // Nearness is taken from the ball's physics coordinates in 2D, and the first of
                // the single nearest result is stored.
                closestToBall = getNearestFootballersTo(_generator.CurrentState.ball.PhysicCoords.Coords2d, 1)[0];
            }
        }
    }
}
