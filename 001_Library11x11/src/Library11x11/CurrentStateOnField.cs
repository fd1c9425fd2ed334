/*
 * Holds the live state of one match time on the pitch: the ball, the referee, the decision helper,
 * both teams with the attacking and last-touching side, the clock in deciseconds and run flags.
 * getFootballerByName turns a role enum into a concrete footballer, falling back to fixed home or
 * guest choices when no team attacks. The static getters take the TimeGenerator and read mostly
 * through generator.CurrentState. Most of those returning object hand back boxed doubles, with 1.0
 * and 0.0 for yes and no, and the ones taking a List<object> read their arguments from it by
 * position. The two save-probability getters read bestScatter without computing it, so they depend
 * on an earlier calcBestScatter call such as the one in getShotOnGoalRank.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Library11x11
{
    public partial class Generator
    {
        // Helper class for checking conditional words
        private partial class CurrentStateOnField
        {
            // Things from generator
            private TimeGenerator _generator;

            // Footballer decision-making helper
            public FootballerDecisionsSystem decisionSystem;

            // Main ball
            public Ball ball;

            // Referee
            public Unit referee;

            // This is most closest footballer from defending team who can tackle opponent to get ball
            public FootballerOnField tacklingPlayer;

            public FootballerOnField assistant;
            // This player touched the ball last time
            public FootballerOnField lastTouchPlayer;

            // Current number of game time deciseconds, i.e. number is in 10 times greater than time count
            public int gameDeciseconds = 0;
            // Two teams can play.
            public TeamOnField teamHome = null;
            public TeamOnField teamGuest = null;
            // Team than attack
            public TeamOnField teamAttack = null;
            // This teams touched the ball last time
            public TeamOnField teamLastTouch = null;
            // Which team played on the left-hand side of the screen
            public TeamType teamLeft = TeamType.HOME;
            /// <summary>
            /// Side that starts the current time; setStateBeforeGeneratingTime copies it from the
            /// attacking team once sides are chosen.
            /// </summary>
            public TeamType teamBeginsTime = TeamType.HOME;
            // Blocking the generator for the game logic
            public bool generationProcess = true;
            public bool slowMode = false;
            public bool cornerSideUp = true;
            // Is the game in progress?
            public bool matchIsRunning = false;
            // Is the time really running? 
            public bool timeIsRunning = false;

            // These players were removed and cannot participate in the match anymore
            public List<FootballerOnField> removedFootballers = new List<FootballerOnField>();

            // Team playing on the left-hand side
            public TeamOnField TeamLeft
            {
                // Any teamLeft value other than HOME selects the guest team; both teams are null
                // until setStateBeforeGeneratingTime builds them, so this returns null before
                // that.
                get { return teamLeft == TeamType.HOME ? teamHome : teamGuest; }
                // Only the team type from the assigned team's order is kept, so the getter later
                // resolves it back to teamHome or teamGuest; assigning null throws
                // NullReferenceException.
                set { teamLeft = value.order.TeamType; }
            }
            // Is some team attacking now?
            public bool IsTeamAttack
            {
                // Null teamAttack means no side is attacking, and many role lookups below switch
                // to a fallback or return null in that case.
                get { return teamAttack != null; }
            }

            // Create new state
            public CurrentStateOnField(TimeGenerator generator)
            {
                // Ball, referee and decision system are created once per state object; teams stay
                // null here and are built per time by setStateBeforeGeneratingTime.
                _generator = generator;

                // Create main ball
                ball = new Ball(_generator);

                // Create referee
                referee = new Unit(_generator);
                // The referee gets its state immediately, so referee.State is set before
                // thinkUnitsByLogic calls decisionWhatToDo on it each frame.
                referee.setState(new RefereeState(_generator, referee));

                // Create decision system
                decisionSystem = new FootballerDecisionsSystem(_generator);
            }

            // Get footballer with specific condition from the field 
            public FootballerOnField getFootballerByName(MultFunctionParameters name)
            {
                // Guarded cases fall back when no team attacks: attack-side goalkeeper and captain
                // come from the home team, defend-side ones from the guest team, and the forward
                // and nearest-to-ball roles return null. Unknown enum values return null.
                switch (name.enumParameter)
                {
                    case MultFunctionsEnum.GoalkeeperAttack:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.goalkeeper;
                        }
                        else
                        {
                            // Has no sense
                            return teamHome.goalkeeper;
                        }
                    case MultFunctionsEnum.GoalkeeperDefend:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.enemyTeam.goalkeeper;
                        }
                        else
                        {
                            // Has no sense
                            return teamGuest.goalkeeper;
                        }
                    case MultFunctionsEnum.CaptainAttack:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.captain;
                        }
                        else
                        {
                            // Has no sense
                            return teamHome.captain;
                        }
                    case MultFunctionsEnum.CaptainDefend:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.enemyTeam.captain;
                        }
                        else
                        {
                            // Has no sense
                            return teamGuest.captain;
                        }
                    // Corner, standards and penalty takers read teamAttack with no IsTeamAttack
                    // guard, so an attacking team must be set before these roles are asked for.
                    case MultFunctionsEnum.CornerPlayer:
                        return teamAttack.getCornerExecutor();
                    case MultFunctionsEnum.StandartsPlayer:
                        return teamAttack.freeKickTaker;
                    case MultFunctionsEnum.PenaltyPlayer:
                        return teamAttack.penalty;
                    case MultFunctionsEnum.TacklingPlayer:
                        if (IsTeamAttack == true)
                        {
                            // Specific tackling player is highest priority. 
                            if (tacklingPlayer != null && tacklingPlayer.State is TacklingState)
                            {
                                return tacklingPlayer;
                            }
                            else
                            {
                                return teamAttack.enemyTeam.closestToBall;
                            }
                        }
                        else
                        {
                            // With no attacking team the guest side is treated as defending,
                            // matching the guest fallback of the defend-side goalkeeper and
                            // captain.
                            return teamGuest.closestToBall;
                        }
                    case MultFunctionsEnum.Forward:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.getForward();
                        }
                        else
                        {
                            return null;
                        }
                    case MultFunctionsEnum.PlayerWithBall:
                        // A ball owned by no one, or by a unit that is not a FootballerOnField,
                        // falls back to lastTouchPlayer, which can itself be null.
                        if (ball.ownerUnit is FootballerOnField)
                        {
                            return ball.ownerUnit as FootballerOnField;
                        }
                        else
                        {
                            // If nobody owns the ball return the last player touched it
                            return lastTouchPlayer;
                        }
                    case MultFunctionsEnum.NearestToBallAttack:
                        if (IsTeamAttack == true)
                        {
                            return getNearestToBallAttack(_generator);
                        }
                        else
                        {
                            return null;
                        }
                    case MultFunctionsEnum.SecondNearestToBallAttack:
                        if (IsTeamAttack == true)
                        {
                            // Requests the two nearest and takes index 1, so the returned list
                            // must hold at least two footballers. This measures from ball.coords,
                            // while the nearest case goes through getNearestToBallAttack, which
                            // uses ball.PhysicCoords.
                            return teamAttack.getNearestFootballersTo(ball.coords.Coords2d, 2)[1];
                        }
                        else
                        {
                            return null;
                        }

                    case MultFunctionsEnum.NearestToBallDefend:
                        if (IsTeamAttack == true)
                        {
                            return getNearestToBallDefend(_generator);
                        }
                        else
                        {
                            return null;
                        }
                    case MultFunctionsEnum.SecondNearestToBallDefend:
                        if (IsTeamAttack == true)
                        {
                            return teamAttack.enemyTeam.getNearestFootballersTo(ball.coords.Coords2d, 2)[1];
                        }
                        else
                        {
                            return null;
                        }
                    case MultFunctionsEnum.ScoredPlayer:
                        // Same lookup as the PlayerWithBall fallback: the scorer is whoever
                        // touched the ball last.
                        return lastTouchPlayer;
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Adds the current time's begin minute to the whole virtual minutes elapsed and adds
            /// one, so the clock is 1-based. For example, with begin minute 45, 600 deciseconds per
            /// virtual minute and gameDeciseconds 1250, the result is 45 + 2 + 1 = 48. The byte
            /// cast wraps above 255.
            /// </summary>
            internal byte getCurrentMatchMinute()
            {
                return (byte)(TimeType.getBeginMinute(_generator.TimeRecord.TimeNumber) + Math.Truncate((double)(gameDeciseconds / Configuration.DECISECONDS_IN_VIRTUAL_MINUTE)) + 1);
            }

            internal byte getCurrentTimeMinute()
            {
                // Same count as getCurrentMatchMinute but without the begin-minute offset, giving
                // the 1-based minute within the current time only.
                return (byte)(Math.Truncate((double)(gameDeciseconds / Configuration.DECISECONDS_IN_VIRTUAL_MINUTE)) + 1);
            }

            internal static object getDistanceToDefendGoal(TimeGenerator generator)
            {
                // The code treats the goals as lying at x = ±FIELD_WIDTH on y = 0. The left-side
                // team attacks the goal at +FIELD_WIDTH and the right-side team the one at
                // -FIELD_WIDTH. If teamAttack is neither team, the result is 0.0.
                if (generator.CurrentState.teamAttack == generator.CurrentState.TeamLeft)
                {
                    return (double)Geometry.calcDistance(
                        generator.CurrentState.ball.coords.Coords2d,
                        new Coords(Configuration.FIELD_WIDTH, 0f));
                }
                else if (generator.CurrentState.teamAttack == generator.CurrentState.TeamLeft.enemyTeam)
                {
                    return (double)Geometry.calcDistance(
                        generator.CurrentState.ball.coords.Coords2d,
                        new Coords(-Configuration.FIELD_WIDTH, 0f));
                }
                return 0.0;
            }

            internal static object getShotOnGoalRank(TimeGenerator generator)
            {
                // Is someone owns the ball
                if (generator.CurrentState.ball.ownerUnit != null)
                {
                    // Is ball in single footballer's foot
                    if (generator.CurrentState.ball.ownerUnit is FootballerOnField)
                    {
                        // Besides returning the rank, this call refreshes
                        // decisionSystem.bestScatter. Its First value is what the enemy and
                        // goalkeeper save-probability getters read later.
                        generator.CurrentState.decisionSystem.calcBestScatter(
                            generator.CurrentState.ball.ownerUnit as FootballerOnField);
                        return (double)generator.CurrentState.decisionSystem.bestScatter.Second;
                    }
                }
                // No owner, or an owner that is not a footballer, gives rank 0.0.
                return 0.0;
            }

            internal static object getDefendGoalkeeperCanSave(TimeGenerator generator)
            {
                // Requires an attacking team, since the defending side is reached through
                // teamAttack.enemyTeam.
                bool canSave = generator.CurrentState.teamAttack.enemyTeam.isGoalkeeperCanSave();
                return canSave == true ? 1.0 : 0.0;
            }

            internal static object getDefenderCanSave(TimeGenerator generator)
            {
                List<FootballerOnField> defenders = generator.CurrentState.teamAttack.enemyTeam.getDefendersCanSave();
                return defenders.Count > 0 ? 1.0 : 0.0;
            }

            internal static object getIsBallInHand(TimeGenerator generator)
            {
                return generator.CurrentState.ball.controlType == BallControlType.HAND ? 1.0 : 0.0;
            }

            internal static object getIsOwnGoal(TimeGenerator generator)
            {
                // A goal counts as own goal when the last toucher is not on the attacking team;
                // lastTouchPlayer must be non-null here.
                bool isOwnGoal = getScoredPlayer(generator).team != generator.CurrentState.teamAttack;
                if (isOwnGoal == true)
                {
                    return 1.0;
                }
                return 0.0;
            }

            internal static object getIsBallInFoot(TimeGenerator generator)
            {
                return generator.CurrentState.ball.controlType == BallControlType.FOOT ? 1.0 : 0.0;
            }

            internal static object getPreviousBallPositionZ(TimeGenerator generator)
            {
                return (double)generator.CurrentState.ball.oldCoords.Z;
            }

            internal static object getScoresDifference(TimeGenerator generator)
            {
                // Difference is taken from the attacking team's view. With home 2 and guest 1, a
                // home attack gives 1.0 and a guest attack gives -1.0. A null teamAttack also
                // takes the guest branch.
                if (generator.CurrentState.teamAttack == generator.CurrentState.teamHome)
                {
                    return (double)(generator.TimeRecord.Stats.Scores.Home - generator.TimeRecord.Stats.Scores.Guest);
                }
                else
                {
                    return (double)(generator.TimeRecord.Stats.Scores.Guest - generator.TimeRecord.Stats.Scores.Home);
                }
            }

            internal static object getCurrentMinute(TimeGenerator generator)
            {
                return (double)generator.CurrentState.getCurrentMatchMinute();
            }

            internal static object getIsLastAttemptSuccess(TimeGenerator generator)
            {
                // Looks only at the newest frame, so the time record must already hold at least
                // one frame.
                Frame lastFrame = generator.TimeRecord.Frames[generator.TimeRecord.Frames.Count - 1];
                return containsGoalEventInFrame(lastFrame) ? 1.0 : 0.0;
            }

            internal static FootballerOnField getPlayerWithBall(TimeGenerator generator)
            {
                // Unlike the PlayerWithBall role, this returns null rather than the last toucher
                // when no footballer holds the ball.
                if (generator.CurrentState.ball.ownerUnit is FootballerOnField)
                {
                    return (generator.CurrentState.ball.ownerUnit as FootballerOnField);
                }
                return null;
            }

            internal static FootballerOnField getScoredPlayer(TimeGenerator generator)
            {
                return generator.CurrentState.lastTouchPlayer;
            }

            internal static FootballerOnField getCornerPlayer(TimeGenerator generator)
            {
                return generator.CurrentState.teamAttack.getCornerExecutor();
            }

            internal static FootballerOnField getStandartsPlayer(TimeGenerator generator)
            {
                return generator.CurrentState.teamAttack.freeKickTaker;
            }

            internal static FootballerOnField getTacklingPlayer(TimeGenerator generator)
            {
                return generator.CurrentState.tacklingPlayer;
            }

            internal static FootballerOnField getGoalkeeperAttack(TimeGenerator generator)
            {
                return generator.CurrentState.teamAttack.goalkeeper;
            }

            internal static FootballerOnField getGoalkeeperDefend(TimeGenerator generator)
            {
                return generator.CurrentState.teamAttack.enemyTeam.goalkeeper;
            }

            internal static FootballerOnField getNearestToBallAttack(TimeGenerator generator)
            {
                // Asks for one nearest footballer measured from ball.PhysicCoords and takes index
                // 0, so the attacking team must have at least one footballer listed.
                return generator.CurrentState.teamAttack.getNearestFootballersTo(generator.CurrentState.ball.PhysicCoords.Coords2d, 1)[0];
            }

            internal static FootballerOnField getNearestToBallDefend(TimeGenerator generator)
            {
                return generator.CurrentState.teamAttack.enemyTeam.getNearestFootballersTo(generator.CurrentState.ball.PhysicCoords.Coords2d, 1)[0];
            }

            internal static Rectangle getPenaltyArea(TimeGenerator generator)
            {
                // The area getters ignore the generator and return fixed configuration shapes; the
                // parameter only keeps their signature in line with the other getters.
                return Configuration.PenaltyArea;
            }

            internal static Rectangle getEndFieldArea(TimeGenerator generator)
            {
                return Configuration.EndField;
            }

            internal static Rectangle getFreekickWithWallArea(TimeGenerator generator)
            {
                return Configuration.FreekickWithWallArea;
            }

            internal static Rectangle getFreekickShotArea(TimeGenerator generator)
            {
                return Configuration.FreekickShotArea;
            }

            internal static object getShootingParameter(TimeGenerator generator, List<object> objects)
            {
                // objects[0] is expected to be the footballer; anything else yields 0.0. The
                // following skill getters share this pattern and differ only in the Skill they
                // pass to getCurrentSkill with the same 0.8f argument.
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.SHOOTING, 0.8f);
                }
                return 0.0;
            }

            internal static object getPassingParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.PASSING, 0.8f);
                }
                return 0.0;
            }

            internal static object getTechnicalParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.TECHNICAL, 0.8f);
                }
                return 0.0;
            }

            internal static object getTacklingParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.TACKLING, 0.8f);
                }
                return 0.0;
            }

            internal static object getAthleticParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.ATHLETICISM, 0.8f);
                }
                return 0.0;
            }

            internal static object getOneOnOneParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.ONE_ON_ONE, 0.8f);
                }
                return 0.0;
            }

            internal static object getTechnicalGkParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.GK_TECHNICAL, 0.8f);
                }
                return 0.0;
            }

            internal static object getReactionParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.REACTION, 0.8f);
                }
                return 0.0;
            }

            internal static object getPositioningParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (double)(objects[0] as FootballerOnField).getCurrentSkill(Skill.POSITIONING, 0.8f);
                }
                return 0.0;
            }

            internal static object getMasteryParameter(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    // Uses the footballer's overall average skill instead of getCurrentSkill, so
                    // no 0.8f argument is applied.
                    return (double)((objects[0] as FootballerOnField).footballer).getAverageSkill();
                }
                return 0.0;
            }

            internal static object getIsWarned(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    // Looks up the underlying footballer, not the on-field wrapper, in the current
                    // time record's warned list.
                    return generator.TimeRecord.Stats.WarnedFootballers.Contains((objects[0] as FootballerOnField).footballer) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getIsInjured(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    return (objects[0] as FootballerOnField).isInjured ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getIsStoredBallCoordsIn(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is Figure)
                {
                    // Tests the ball's stored position rather than its current one. inverseCoords
                    // takes the coordinates by reference before the figure test, so figures are
                    // checked against the coordinates as inverseCoords leaves them.
                    Coords coords = generator.CurrentState.ball.storedCoords.Coords2d;
                    generator.CurrentState.inverseCoords(ref coords);
                    return (objects[0] as Figure).isCoordsIn(coords) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getIsBallIn(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is Figure)
                {
                    // Same check as the stored-position variant but with the ball's current 2D
                    // coordinates.
                    Coords coords = generator.CurrentState.ball.coords.Coords2d;
                    generator.CurrentState.inverseCoords(ref coords);
                    return (objects[0] as Figure).isCoordsIn(coords) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getDistanceToBall(TimeGenerator generator, List<object> objects)
            {
                // Has no type check: objects[0] must be a Unit, and its coords are measured
                // against the ball's current 2D position.
                return (double)Geometry.calcDistance(generator.CurrentState.ball.coords.Coords2d, (objects[0] as Unit).coords);
            }

            internal static object getCompareFootballers(TimeGenerator generator, List<object> objects)
            {
                // The arguments are typed object, so == compares references: 1.0 only when both
                // entries are the same instance.
                return objects[0] == objects[1] ? 1.0 : 0.0;
            }

            internal static object getIsOpenTeammateIn(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is Figure)
                {
                    // Stops at the first attacking footballer inside the figure who is not the
                    // ball owner and passes isPotentialInterceptor with 2f; if no one matches, the
                    // result is 0.0.
                    foreach (FootballerOnField footballer in generator.CurrentState.teamAttack.footballersOnField)
                    {
                        if (((objects[0] as Figure).isCoordsIn(footballer.coords)) && (footballer != generator.CurrentState.ball.ownerUnit))
                        {
                            if (generator.CurrentState.teamAttack.isPotentialInterceptor(footballer, 2f))
                            {
                                return 1.0;
                            }
                        }
                    }
                }
                return 0.0;
            }

            internal static object getIsTeammateIn(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is Figure)
                {
                    // Counts any attacking footballer in the figure, including the ball owner,
                    // with no interception test.
                    return (objects[0] as Figure).isSomeoneFromListIn(generator.CurrentState.teamAttack.footballersOnField) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getIsEnemyIn(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is Figure)
                {
                    return (objects[0] as Figure).isSomeoneFromListIn(generator.CurrentState.teamAttack.enemyTeam.footballersOnField) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object hasFootballerPerk(TimeGenerator generator, List<object> objects)
            {
                if (objects[0] is FootballerOnField)
                {
                    // Enum.Parse here ignores case; a name that matches no Perk throws
                    // ArgumentException, and a missing string throws ArgumentNullException.
                    Perk perk = (Perk)Enum.Parse(typeof(Perk), objects[1] as string, true);
                    return (objects[0] as FootballerOnField).footballer.Perks.Contains(perk) ? 1.0 : 0.0;
                }
                return 0.0;
            }

            internal static object getIsTimeNumber(TimeGenerator generator, List<object> objects)
            {
                string timeNumberStr = objects[0] as string;

                // Strings beginning with "EXTRA" are special only during an ExtraTimeRecord: a
                // FIRST or SECOND suffix tests IsFirstExtraTime, and any other suffix falls
                // through to Enum.Parse. Outside extra time every such string gives 0.0. For
                // example, "EXTRA_TIME" skips both suffix checks and is parsed as
                // TimeNumber.EXTRA_TIME. The StartsWith test is case-sensitive while the parse is
                // not, so "extra_time" goes straight to Enum.Parse.
                if (timeNumberStr.StartsWith("EXTRA"))
                {
                    if (generator.TimeRecord is ExtraTimeRecord)
                    {
                        if (timeNumberStr.EndsWith("FIRST"))
                        {
                            return (generator.TimeRecord as ExtraTimeRecord).IsFirstExtraTime ? 1.0 : 0.0;
                        }
                        else if (timeNumberStr.EndsWith("SECOND"))
                        {
                            return (generator.TimeRecord as ExtraTimeRecord).IsFirstExtraTime ? 0.0 : 1.0;
                        }                      
                    }
                    else
                    {
                        return 0.0;
                    }
                }

                TimeNumber timeNumber = (TimeNumber)Enum.Parse(typeof(TimeNumber), objects[0] as string, true);
                return generator.TimeRecord.TimeNumber == timeNumber ? 1.0 : 0.0;
            }

            internal static object getMagicProbabilityFormula(TimeGenerator generator, List<object> objects)
            {
                // Each argument must be a boxed double exactly, since unboxing a boxed int or
                // float throws InvalidCastException. The values are narrowed to float before the
                // formula call.
                double p0 = (double)objects[0];
                double p10 = (double)objects[1];

                double p_minus_10 = (double)objects[2];
                double value1 = (double)objects[3];
                double value2 = (double)objects[4];

                return calcMagicProbabilityFormula((float)p0, (float)p10, (float)p_minus_10, (float)value1, (float)value2);
            }

            internal static object getIsTeammateToLastPass(TimeGenerator generator)
            {
                // Returns 1.0 as soon as any attacking footballer reports isTeammateToLastPass.
                foreach (FootballerOnField footballer in generator.CurrentState.teamAttack.footballersOnField)
                {
                    if (footballer.isTeammateToLastPass() == true)
                    {
                        return 1.0;
                    }
                }

                return 0.0;
            }

            internal static object getTeamAttackPlayersCount(TimeGenerator generator)
            {
                return (double)generator.CurrentState.teamAttack.footballersOnField.Count;
            }

            internal static object getTeamDefendPlayersCount(TimeGenerator generator)
            {
                return (double)generator.CurrentState.teamAttack.enemyTeam.footballersOnField.Count;
            }

            internal static object getTeamAttackSubstitutionsRemains(TimeGenerator generator)
            {
                // Remaining substitutions of the attacking team only; the defending team is not
                // consulted.
                return (double)generator.CurrentState.teamAttack.SubstitutionsRemains;
            }

            internal static object getEnemySaveGoalProbability(TimeGenerator generator)
            {
                // Is someone owns the ball
                if (generator.CurrentState.ball.ownerUnit != null)
                {
                    // Is ball in single footballer's foot
                    if (generator.CurrentState.ball.ownerUnit is FootballerOnField)
                    {
                        List<Pair<float, float>> angles = new List<Pair<float, float>>();

                        // calcEnemyAngles fills the list for the ball owner; at least three
                        // entries are needed, otherwise the result is 0.0.
                        generator.CurrentState.decisionSystem.calcEnemyAngles(
                            angles, generator.CurrentState.ball.ownerUnit as FootballerOnField);

                        if (angles.Count > 2)
                        {
                            // A TERRIBLE_SHOT perk swaps in its own shot angle. inverse is set
                            // when that angle is wider than the spread between the First values of
                            // the first and last entries.
                            float angle = (generator.CurrentState.ball.ownerUnit as FootballerOnField).footballer.Perks.Contains(Perk.TERRIBLE_SHOT) ?
                                Configuration.TerribleShotAngle : Configuration.ShotAngle;
                            bool inverse = angle > Geometry.abs(angles[0].First - angles[angles.Count - 1].First);

                            // bestScatter.First is not recomputed here; it holds whatever the last
                            // calcBestScatter produced, for example through getShotOnGoalRank, so
                            // an earlier call for the same owner is needed for a meaningful rate.
                            double angleRate = FootballerDecisionsSystem.getAngleRate(generator.CurrentState.decisionSystem.bestScatter.First,
                                angle, angles, inverse);

                            // The save probability is the complement of the angle rate: a rate of
                            // 0.3 gives 0.7.
                            return 1 - angleRate;
                        }
                    }
                }
                return 0.0;
            }

            internal static object getGoalkeeperSaveGoalProbability(TimeGenerator generator)
            {
                // Is someone owns the ball
                if (generator.CurrentState.ball.ownerUnit != null)
                {
                    // Is ball in single footballer's foot
                    if (generator.CurrentState.ball.ownerUnit is FootballerOnField)
                    {
                        List<Pair<float, float>> angles = new List<Pair<float, float>>();

                        // Same procedure as getEnemySaveGoalProbability, but the angle list comes
                        // from goalkeeperAngles, so only the goalkeeper's coverage is measured.
                        generator.CurrentState.decisionSystem.goalkeeperAngles(angles, generator.CurrentState.ball.ownerUnit as FootballerOnField);

                        if (angles.Count > 2)
                        {
                            float angle = (generator.CurrentState.ball.ownerUnit as FootballerOnField).footballer.Perks.Contains(Perk.TERRIBLE_SHOT) ?
                                Configuration.TerribleShotAngle : Configuration.ShotAngle;
                            bool inverse = angle > Geometry.abs(angles[0].First - angles[angles.Count - 1].First);

                            double angleRate = FootballerDecisionsSystem.getAngleRate(generator.CurrentState.decisionSystem.bestScatter.First,
                                angle, angles, inverse);

                            return 1 - angleRate;
                        }
                    }
                }
                return 0.0;
            }

            internal static object getTacklingStyle(TimeGenerator generator)
            {
                // The modifier comes from the defending side, reached through the attacking team's
                // enemyTeam.
                return (double)(generator.CurrentState.teamAttack.enemyTeam.getTacklingStyleModificator());
            }
        }
    }
}
