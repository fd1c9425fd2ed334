/*
 * Runs the scripted scenes of a match simulation and defines the behaviour states that move units
 * outside and between scenes. A scene is armed by startTrigger or startTriggerAndIterate. iterate
 * then runs the current trigger's Mult lines once per frame, each line calling back into the
 * manager to resolve units by role or name, build figures, send the ball or sleep. When a
 * trigger's lines run out, a weighted child or its NextTrigger continues the scene with the same
 * roles and figures. Execution position, sleep condition, role and figure maps and the taken and
 * handed-out player sets all live in the manager, so Trigger and Mult objects hold no run state.
 * When a scene ends, returnUnitsToLogic hands units back to RefereeState or to attacking or
 * defending logic, whose State subclasses choose waypoints and running types on each decision
 * step, some of them starting common triggers themselves.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace Library11x11
{
    public partial class Generator
    {
        private partial class TriggersMultsManager
        {
            /// <summary>
            /// Figures by name. A name that was never created gives null instead of throwing.
            /// </summary>
            internal class FiguresDictionary : Dictionary<string, Figure>
            {
                /// <summary>
                /// The new indexer hides the base one only when the dictionary is used through a
                /// FiguresDictionary reference; through a plain Dictionary&lt;string, Figure&gt;
                /// reference a missing name still throws KeyNotFoundException.
                /// </summary>
                public new Figure this[string name]
                {
                    get
                    {
                        Figure figure;
                        // TryGetValue leaves figure at null when the name is absent, so a lookup
                        // of an unknown figure yields null; a null name still throws
                        // ArgumentNullException, as Dictionary does.
                        TryGetValue(name, out figure);
                        return figure;
                    }
                    // Assignment adds the name or overwrites an existing entry, with no
                    // duplicate-key error, unlike Add.
                    set { base[name] = value; }
                }
            }

            /// <summary>
            /// The kind of wait a Sleep line sets; isSleepOver picks its end test from this value.
            /// NONE means no wait is pending, and UNIT_STOP is served by the default branch of that
            /// switch, which watches _sleepUnit.
            /// </summary>
            internal enum SleepType
            {
                NONE,
                FRAMES,
                ALL_STOP,
                BALL_STOP,
                BALL_TOUCH,
                BALL_SCRIPTED,
                UNIT_STOP
            }

            // A wait for a condition gives up after this many frames.
            private const int MAX_SLEEP_FRAMES = 150;
            // A longer chain of triggers without a Sleep goes on in the next frame.
            private const int MAX_TRIGGERS_PER_ITERATION = 16;
            /// <summary>
            /// Shared empty argument array handed to script lines written without parentheses, so
            /// every line function receives a non-null array, of length zero in that case.
            /// </summary>
            private static readonly MultFunctionParameters[] NO_PARAMETERS = new MultFunctionParameters[0];

            private TimeGenerator _generator;
            /// <summary>
            /// Figures that script lines create in the current scene, by name; cleared by
            /// startTrigger and kept across child and NextTrigger transitions.
            /// </summary>
            private FiguresDictionary _figures = new FiguresDictionary();
            /// <summary>
            /// Names a scene assigns to footballers; getUnitByName looks here before any built-in
            /// selector, so a role name shadows a selector word with the same text.
            /// </summary>
            private Dictionary<string, FootballerOnField> _userRoles = new Dictionary<string, FootballerOnField>();
            // Players the scene has taken out of the Others groups, and players NextOther has handed out.
            private HashSet<FootballerOnField> _takenFootballers = new HashSet<FootballerOnField>();
            /// <summary>
            /// Emptied by startTrigger and resetNextOther; while a player is in it, getNextOther
            /// passes over him, although getOthers still lists him.
            /// </summary>
            private HashSet<FootballerOnField> _handedOutFootballers = new HashSet<FootballerOnField>();

            // The running trigger and its position; Trigger and Mult objects are shared, so all
            // execution state lives here.
            private Trigger _currentTrigger = null;
            private bool _isTriggerRunning = false;
            /// <summary>
            /// Whether the trigger event for _currentTrigger has been raised; reset to false
            /// whenever another trigger becomes current, so handleTriggerEvent fires once per
            /// trigger, before its first line.
            /// </summary>
            private bool _currentTriggerBegun = false;
            /// <summary>
            /// Index of the next Mult line to run. It persists across frames, so after a Sleep line
            /// the frame that ends the wait resumes at the line after it.
            /// </summary>
            private int _lineIndex = 0;
            /// <summary>
            /// Priority that guards startTriggerAndIterate. A child transition keeps the larger of
            /// this and the child's priority, while a NextTrigger transition and startTrigger take
            /// the new trigger's own value, so it can fall only there.
            /// </summary>
            private int _runningPriority = 0;

            private SleepType _sleep = SleepType.NONE;
            /// <summary>
            /// Frame count for FRAMES sleeps, at least 1; no other sleep type reads it.
            /// </summary>
            private int _sleepFrames = 0;
            /// <summary>
            /// Frames counted by isSleepOver since the sleep began; compared with _sleepFrames and
            /// with MAX_SLEEP_FRAMES.
            /// </summary>
            private int _sleptFrames = 0;
            /// <summary>
            /// Unit watched by a UNIT_STOP sleep; no other sleep type reads it.
            /// </summary>
            private Unit _sleepUnit = null;
            private Frame _sleepStartFrame = null;

            internal TriggersMultsManager(TimeGenerator generator)
            {
                // The generator's Random is set only after this, so it is read on every use.
                _generator = generator;
            }

            internal TimeGenerator Generator { get { return _generator; } }
            internal CurrentStateOnField CurrentState { get { return _generator.CurrentState; } }
            internal Random Random { get { return _generator.Random; } }
            internal FiguresDictionary Figures { get { return _figures; } }
            internal Dictionary<string, FootballerOnField> UserRoles { get { return _userRoles; } }
            internal Trigger CurrentTrigger { get { return _currentTrigger; } }
            internal bool IsTriggerRunning { get { return _isTriggerRunning; } }

            /// <summary>
            /// Arms a trigger and begins a new scene: roles, figures and the Others records are
            /// cleared. Nothing runs before the next iterate, because the first start of a period
            /// comes before its first frame.
            /// </summary>
            internal void startTrigger(Trigger trigger)
            {
                // Replaces any running trigger outright, without the priority test that
                // startTriggerAndIterate makes; the priority guard restarts from this trigger's
                // own value.
                _currentTrigger = trigger;
                _isTriggerRunning = true;
                _currentTriggerBegun = false;
                _lineIndex = 0;
                _runningPriority = trigger.Priority;
                // Drops any wait left by the previous scene, so the new trigger's first lines run
                // on the next iterate instead of waiting out an old condition.
                clearSleep();

                _userRoles.Clear();
                _figures.Clear();
                // Clearing the taken set puts every outfield player back into the Others groups,
                // and clearing the handed-out set restarts the NextOther order.
                _takenFootballers.Clear();
                _handedOutFootballers.Clear();
            }

            /// <summary>
            /// Starts a trigger from inside a frame and runs its first lines at once. A running
            /// scene of higher priority refuses the start.
            /// </summary>
            internal void startTriggerAndIterate(Trigger trigger)
            {
                // Equal priority may replace the running scene; only a strictly lower one is
                // refused. With a scene running at priority 5, a trigger of priority 3 is ignored
                // while one of 5 or 7 restarts the scene. With no scene running, any trigger
                // starts.
                if (_isTriggerRunning && trigger.Priority < _runningPriority)
                {
                    return;
                }
                startTrigger(trigger);
                // startTrigger has cleared any sleep, so this call runs lines at once in the
                // current frame, up to the first Sleep line, a nested start, or the end of the
                // chain.
                iterate();
            }

            /// <summary>
            /// Abandons the running trigger without choosing a successor; units keep their states.
            /// </summary>
            internal void stopTrigger()
            {
                // Roles, figures and the Others records are left as they are; they are cleared
                // only when the next scene starts.
                _isTriggerRunning = false;
                _currentTrigger = null;
                _currentTriggerBegun = false;
                _lineIndex = 0;
                clearSleep();
            }

            /// <summary>
            /// Runs once per frame: the current mult's lines run in order until a Sleep line or
            /// the end. At the end a child, else NextTrigger, starts in the same call; with neither
            /// the scene ends.
            /// </summary>
            internal void iterate()
            {
                // With no scene armed the call does nothing, so it can be made every frame
                // regardless of scene state.
                if (!_isTriggerRunning)
                {
                    return;
                }
                if (_sleep != SleepType.NONE)
                {
                    // A sleep never ends in the frame that began it, even when iterate is called
                    // twice in that frame.
                    if (_generator.CurrentFrame == _sleepStartFrame || !isSleepOver())
                    {
                        return;
                    }
                    // The || keeps isSleepOver from running, and counting, in the start frame. For
                    // a FRAMES sleep of 2 set in frame F, frame F+1 counts 1 and waits, frame F+2
                    // counts 2, so the wait clears here and the next line runs in F+2.
                    clearSleep();
                }

                // Each pass handles one trigger: it raises the trigger event, runs the remaining
                // lines and picks a successor. After 16 passes the loop stops with the 16th
                // successor current and not yet begun, so the next frame's iterate raises its
                // event and runs it.
                for (int started = 0; started < MAX_TRIGGERS_PER_ITERATION; started++)
                {
                    // Kept in a local so that after each line the loop can tell whether the line
                    // itself replaced or stopped the current trigger.
                    Trigger trigger = _currentTrigger;
                    if (!_currentTriggerBegun)
                    {
                        _currentTriggerBegun = true;
                        _generator.EventSystem.handleTriggerEvent(trigger.Name);
                    }

                    // A trigger with no Mult runs no lines and goes straight to choosing its
                    // successor.
                    if (trigger.Mult != null)
                    {
                        List<DelegateParameters> lines = trigger.Mult.functions;
                        while (_lineIndex < lines.Count)
                        {
                            // The index moves before the call, so a line that sleeps is not run
                            // again when the wait ends.
                            DelegateParameters line = lines[_lineIndex++];
                            // Each line gets the manager itself, through which it reads state and
                            // calls helpers such as getUnitByName, sendBall or sleep.
                            line.func(this, line.parameters ?? NO_PARAMETERS);
                            // Stop when the line started another trigger (which has either run
                            // already through startTriggerAndIterate or waits for the next frame),
                            // stopped the scene (_currentTrigger is then null), or began a sleep;
                            // the rest of the chain is then not this call's to run.
                            if (_currentTrigger != trigger || _sleep != SleepType.NONE)
                            {
                                return;
                            }
                        }
                    }

                    Trigger next = null;
                    int nextPriority = _runningPriority;
                    // Children take precedence: when a trigger has any children, NextTrigger is
                    // not consulted, so if no child qualifies the scene ends even though a
                    // NextTrigger is named.
                    if (trigger.ChildTriggers.Count > 0)
                    {
                        next = chooseChildTrigger(trigger);
                        if (next != null)
                        {
                            // The guard priority can only rise through a child: with the scene at
                            // 4, a child of priority 2 leaves it at 4 and a child of 6 raises it
                            // to 6.
                            nextPriority = Math.Max(_runningPriority, next.Priority);
                        }
                    }
                    else if (trigger.NextTrigger != "")
                    {
                        // Only root triggers are in this dictionary.
                        next = Configuration.Triggers[trigger.NextTrigger];
                        // A NextTrigger transition takes the next trigger's own priority, so here
                        // the guard can drop below the running value.
                        nextPriority = next.Priority;
                    }

                    if (next == null)
                    {
                        // With no successor the scene ends in this same call: run state is cleared
                        // first, then every unit is released from scripting.
                        stopTrigger();
                        returnUnitsToLogic();
                        return;
                    }
                    // The successor continues the scene: roles and figures are kept.
                    _currentTrigger = next;
                    // The successor's event fires and its lines start from zero on the next pass
                    // of the loop.
                    _currentTriggerBegun = false;
                    _lineIndex = 0;
                    _runningPriority = nextPriority;
                }
            }

            /// <summary>
            /// Children are examined in document order, each one's conditions before its weight.
            /// One is drawn by weight; null when none qualifies.
            /// </summary>
            private Trigger chooseChildTrigger(Trigger parent)
            {
                List<Trigger> candidates = new List<Trigger>();
                List<double> weights = new List<double>();
                double totalWeight = 0;
                // Every child's conditions are checked on each choice, in list order; a child that
                // passes but whose weight evaluates to zero or less is left out, so a weight
                // expression can switch a child off.
                foreach (Trigger child in parent.ChildTriggers)
                {
                    // A child node without a name is parsed as null.
                    if (child == null || !child.Conditions.check(_generator))
                    {
                        continue;
                    }
                    // The weight is an RPN expression evaluated against the current generator
                    // state on every choice, then converted to double.
                    double weight = RpnParser.toDouble(child.Weight.calculate(_generator));
                    if (weight > 0)
                    {
                        candidates.Add(child);
                        weights.Add(weight);
                        totalWeight += weight;
                    }
                }
                // Null here makes iterate end the scene, whether the children failed their
                // conditions or all weighed zero.
                if (candidates.Count == 0)
                {
                    return null;
                }
                // Roulette draw over the summed weights. With weights 1 and 3 the total is 4; a
                // draw of 2.5 becomes 1.5 after the first child and -1.5 after the second, so the
                // second is chosen, as it is for any draw from 1 up to 4.
                double draw = Random.NextFloat() * totalWeight;
                for (int i = 0; i < candidates.Count; i++)
                {
                    draw -= weights[i];
                    if (draw < 0)
                    {
                        return candidates[i];
                    }
                }
                // Reached only when no subtraction takes the draw below zero, such as a draw equal
                // to the total after rounding; the last candidate is then returned.
                return candidates[candidates.Count - 1];
            }

            /// <summary>
            /// At the end of a scene nobody stays scripted. A unit left in a scripted state gets its
            /// game logic back, and so does a footballer whose with-ball state no longer matches
            /// whether he owns the ball (a script pass leaves the passer in WithBallState).
            /// </summary>
            private void returnUnitsToLogic()
            {
                CurrentStateOnField state = CurrentState;
                foreach (Unit unit in getAllUnits())
                {
                    // Every unit, the referee included, loses the scripted flag, whatever its
                    // state.
                    unit.isScripted = false;
                    FootballerOnField footballer = unit as FootballerOnField;
                    if (footballer == null)
                    {
                        // A non-footballer, which from getAllUnits is the referee, goes back to
                        // RefereeState unless already in it, in which case the existing state
                        // object is kept.
                        if (!(unit.State is RefereeState))
                        {
                            unit.setState(new RefereeState(_generator, unit));
                        }
                    }
                    else if (footballer.State is ScriptedState || footballer.State is FollowState
                        || (footballer.State is WithBallState) != (state.ball.ownerUnit == footballer))
                    {
                        // Reached for RoutedState and FidgetyState too, since they derive from
                        // ScriptedState, and for an ownership mismatch: a footballer in
                        // WithBallState who no longer owns the ball, or an owner in any other
                        // state. Footballers in states such as CoveringState, TacklingState or
                        // InterceptBallState keep them when ownership matches.
                        if (footballer.team == state.teamAttack)
                        {
                            footballer.setAttackingState();
                        }
                        else
                        {
                            footballer.setDefendingState();
                        }
                    }
                }
            }

            // Footballers of both teams, then the referee.
            private List<Unit> getAllUnits()
            {
                // Builds a new list on each call, home footballers, guest footballers, then the
                // referee as the last entry; isSleepOver and isBallTouched call it on each check.
                List<Unit> units = new List<Unit>();
                units.AddRange(CurrentState.teamHome.footballersOnField);
                units.AddRange(CurrentState.teamGuest.footballersOnField);
                units.Add(CurrentState.referee);
                return units;
            }

            internal void sleep(SleepType type, int frames = 1, Unit unit = null)
            {
                // Starting a sleep replaces any sleep already pending.
                _sleep = type;
                // A frame count of zero or less becomes 1, so a FRAMES sleep lasts at least until
                // the next frame.
                _sleepFrames = Math.Max(frames, 1);
                _sleptFrames = 0;
                _sleepUnit = unit;
                _sleepStartFrame = _generator.CurrentFrame;
            }

            private void clearSleep()
            {
                // _sleepFrames and _sleptFrames are left as they were; sleep resets them before
                // the next wait, and nothing reads them while _sleep is NONE.
                _sleep = SleepType.NONE;
                _sleepUnit = null;
                _sleepStartFrame = null;
            }

            // Called once per frame while sleeping.
            private bool isSleepOver()
            {
                // The count advances before the test, on every call and for every type, so the cap
                // below counts the checks made since the sleep began.
                _sleptFrames++;
                Ball ball = CurrentState.ball;
                bool over;
                switch (_sleep)
                {
                    case SleepType.FRAMES:
                        // FRAMES returns here and bypasses the cap at the end, so a FRAMES sleep
                        // longer than MAX_SLEEP_FRAMES runs its full length.
                        return _sleptFrames >= _sleepFrames;
                    case SleepType.ALL_STOP:
                        over = true;
                        // The wait lasts while any unit that is scripted, by flag or by state, is
                        // still moving, with fidgeting units excepted; a scene with no scripted
                        // units ends the wait at the first check.
                        foreach (Unit unit in getAllUnits())
                        {
                            // Fidgeting units pick a new point whenever they stand, so they are
                            // not waited for.
                            if ((unit.isScripted || unit.State is ScriptedState) && !(unit.State is FidgetyState) && !unit.isStands())
                            {
                                over = false;
                            }
                        }
                        break;
                    case SleepType.BALL_STOP:
                        // Ends when someone owns the ball, or when the ball is neither
                        // script-driven nor moving; a scripted ball that has come to rest still
                        // holds the wait until its script ends.
                        over = ball.ownerUnit != null || (!ball.IsScripted && ball.isZeroSpeed());
                        break;
                    case SleepType.BALL_TOUCH:
                        over = isBallTouched();
                        break;
                    case SleepType.BALL_SCRIPTED:
                        over = !ball.IsScripted;
                        break;
                    default:
                        // Used for UNIT_STOP: the watched unit standing ends it, and a sleep set
                        // with no unit ends at the first check.
                        over = _sleepUnit == null || _sleepUnit.isStands();
                        break;
                }
                // Every condition-based wait gives up at the 150th counted frame even if its
                // condition never holds.
                return over || _sleptFrames >= MAX_SLEEP_FRAMES;
            }

            // The ball is owned, or a footballer is within the 0.6 control radius of it while it
            // is no higher than a footballer.
            private bool isBallTouched()
            {
                Ball ball = CurrentState.ball;
                if (ball.ownerUnit != null)
                {
                    return true;
                }
                // A free ball above footballer height counts as untouched, however close players
                // are.
                if (ball.PhysicCoords.Z > Configuration.FOOTBALLER_HEIGHT)
                {
                    return false;
                }
                foreach (Unit unit in getAllUnits())
                {
                    // The test is on squared distances from each footballer to the ball's ground
                    // point; the referee, though in getAllUnits, is skipped by the type check.
                    if (unit is FootballerOnField && Geometry.calcDistanceToCompare(unit.coords, ball.PhysicCoords.Coords2d) <= 0.36f)
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// A user role first, then the referee, the NextOther hand-out and the footballer
            /// selectors. Null when nothing matches, e.g. for a number.
            /// </summary>
            internal Unit getUnitByName(MultFunctionParameters name)
            {
                // Role names are looked up before selectors, so a scene can bind a name that hides
                // a selector; a null or empty string, as number and selector arguments carry,
                // skips the role map.
                if (!string.IsNullOrEmpty(name.stringParameter) && _userRoles.ContainsKey(name.stringParameter))
                {
                    return _userRoles[name.stringParameter];
                }
                switch (name.enumParameter)
                {
                    case MultFunctionsEnum.Referee:
                        return CurrentState.referee;
                    case MultFunctionsEnum.NextOtherAttack:
                        // Each NextOther lookup hands out a player, so two lines naming
                        // NextOtherAttack get two different players, and any lookup that only
                        // tests for a unit also uses one up.
                        return getNextOther(CurrentState.teamAttack);
                    case MultFunctionsEnum.NextOtherDefend:
                        // The defending side is taken as the attacking team's enemyTeam.
                        return getNextOther(CurrentState.teamAttack.enemyTeam);
                    default:
                        // Every other selector word, and any unknown name, is resolved by
                        // CurrentState, which receives the whole argument.
                        return CurrentState.getFootballerByName(name);
                }
            }

            internal FootballerOnField getFootballerByName(MultFunctionParameters name)
            {
                // The as-cast turns a referee match, or no match, into null.
                return getUnitByName(name) as FootballerOnField;
            }

            /// <summary>
            /// OthersAttack and OthersDefend give every player of that group; any other name gives
            /// its one unit, or none.
            /// </summary>
            internal List<Unit> getUnitsByRole(MultFunctionParameters role)
            {
                List<Unit> units = new List<Unit>();
                switch (role.enumParameter)
                {
                    // The group is worked out fresh from the team on each call, so it reflects
                    // removals made earlier in the scene; handed-out NextOther players are still
                    // included.
                    case MultFunctionsEnum.OthersAttack:
                        units.AddRange(getOthers(CurrentState.teamAttack));
                        break;
                    case MultFunctionsEnum.OthersDefend:
                        units.AddRange(getOthers(CurrentState.teamAttack.enemyTeam));
                        break;
                    default:
                        Unit unit = getUnitByName(role);
                        if (unit != null)
                        {
                            units.Add(unit);
                        }
                        break;
                }
                return units;
            }

            // The outfield players of a team that the scene has not taken.
            private List<FootballerOnField> getOthers(TeamOnField team)
            {
                // Goalkeepers are excluded by the filter; every other player on the field belongs
                // unless the scene took him. FindAll returns a new list, so callers can change it
                // without touching the team.
                return team.footballersOnField.FindAll(f => f != team.goalkeeper && !_takenFootballers.Contains(f));
            }

            // The Others player nearest the ball who has not been handed out yet.
            private FootballerOnField getNextOther(TeamOnField team)
            {
                FootballerOnField nextOther = null;
                float nearestDistance = float.MaxValue;
                // Distances are measured from the ball's ground point as squared values, which
                // order players the same way as true distances.
                Coords ballCoords = CurrentState.ball.coords.Coords2d;
                foreach (FootballerOnField footballer in getOthers(team))
                {
                    float distance = Geometry.calcDistanceToCompare(ballCoords, footballer.coords);
                    // Strict < keeps the earlier player in team order on a tie. With A at 2, B at
                    // 5 and C at 9 from the ball, successive calls return A, B, C and then null
                    // until resetNextOther or a new scene.
                    if (!_handedOutFootballers.Contains(footballer) && distance < nearestDistance)
                    {
                        nextOther = footballer;
                        nearestDistance = distance;
                    }
                }
                if (nextOther != null)
                {
                    // Recording the pick is what makes the next call move on to the next-nearest
                    // player.
                    _handedOutFootballers.Add(nextOther);
                }
                return nextOther;
            }

            internal void resetNextOther()
            {
                // Only the NextOther order restarts; players taken out of the Others groups stay
                // out.
                _handedOutFootballers.Clear();
            }

            /// <summary>
            /// removed = true takes the player out of the Others group, false gives him back. The
            /// groups are worked out from the teams when used, so both sides share one record.
            /// </summary>
            internal void removeFromOthersAttack(FootballerOnField footballer, bool removed)
            {
                // The team is not checked here, so this method and removeFromOthersDefend act on
                // whichever group the player belongs to.
                setTaken(footballer, removed);
            }

            internal void removeFromOthersDefend(FootballerOnField footballer, bool removed)
            {
                setTaken(footballer, removed);
            }

            private void setTaken(FootballerOnField footballer, bool taken)
            {
                // HashSet Add and Remove ignore repeats, so taking or returning the same player
                // twice has the same effect as once.
                if (taken)
                {
                    _takenFootballers.Add(footballer);
                }
                else
                {
                    _takenFootballers.Remove(footballer);
                }
            }

            /// <summary>
            /// Marks the unit scripted. A unit not yet in a scripted state gets one; a unit already
            /// on a route or fidgeting keeps it, so route calls can append. Speed 0 keeps the
            /// current speed, since it would stop a routed unit.
            /// </summary>
            internal void setUnitScriptedStates(Unit unit, float speed)
            {
                // The flag is set even when the unit keeps its current state, so ALL_STOP waits
                // and returnUnitsToLogic both treat it as scripted.
                unit.isScripted = true;
                // RoutedState and FidgetyState derive from ScriptedState, which is why they pass
                // this test and are kept.
                if (!(unit.State is ScriptedState))
                {
                    unit.setScriptedState();
                }
                // A negative speed is ignored as well: 0.5 is applied, while 0 or -1 leave the
                // running speed as it was.
                if (speed > 0)
                {
                    unit.setRunningSpeed(speed);
                }
            }

            /// <summary>
            /// Scores for the attacking side, which startGoal has set to the side the goal counts
            /// for, and records the GOAL event with the score after it.
            /// </summary>
            internal void createGoalEvent()
            {
                TimeRecord timeRecord = _generator.TimeRecord;
                TeamOnField scoringTeam = CurrentState.teamAttack;
                // The score is updated before the event is built, so Home and Guest in the event
                // already include this goal: with the home side leading 1-0, a home goal records 2
                // and 0.
                timeRecord.Stats.Scores.AddScoreTo(scoringTeam.order.TeamType);

                FootballerOnField scorer = CurrentState.lastTouchPlayer;
                FootballerOnField assistant = CurrentState.assistant;
                // Only a team-mate of the scoring side is credited with the assist.
                Footballer assistantFootballer = (assistant != null && assistant != scorer && assistant.team == scoringTeam) ? assistant.footballer : null;
                GameEvent goalEvent = new GameEvent(GameEventType.GOAL,
                                                    CurrentState.getCurrentMatchMinute(),
                                                    timeRecord.IsTimeCompensated,
                                                    scoringTeam.order.TeamType,
                                                    scorer != null ? scorer.footballer : null,
                                                    assistantFootballer,
                                                    timeRecord.Stats.Scores.Home,
                                                    timeRecord.Stats.Scores.Guest);
                // The same event object goes to the current frame, the period's statistics and the
                // period's event list, and only then is the GOAL notification raised, so handlers
                // see it already recorded.
                _generator.CurrentFrame.GameEvents.Add(goalEvent);
                timeRecord.Stats.GameEvents.Add(goalEvent);
                timeRecord.GameEvents.Add(goalEvent);
                _generator.EventSystem.handleGameEvent(GameEventType.GOAL);
            }

            internal static BallControlType getBallControlTypeEnum(MultFunctionsEnum controlType)
            {
                // Script words map to ball control types; any other word, NONE included, gives
                // NONE.
                switch (controlType)
                {
                    case MultFunctionsEnum.FOOT:
                        return BallControlType.FOOT;
                    case MultFunctionsEnum.HAND:
                        return BallControlType.HAND;
                    default:
                        return BallControlType.NONE;
                }
            }

            /// <summary>
            /// Trigger event handler of the debug event system: objects[0] is the trigger name. Only
            /// debug frames keep it.
            /// </summary>
            internal void addTriggerToDebugFrame(params object[] objects)
            {
                // A non-debug frame fails the as-cast and the call does nothing; a non-string
                // first argument is stored as null.
                DebugFrame debugFrame = _generator.CurrentFrame as DebugFrame;
                if (debugFrame != null)
                {
                    debugFrame.triggersRun.Add(objects[0] as string);
                }
            }

            internal void createDynamicFigure(MultFunctionParameters[] args, Figure newFigure)
            {
                //если передан юнит, то создаем фигуру с центром в координатах юнита
                Unit unit = getUnitByName(args[1]);
                // A unit is tried first, so a role or selector name wins over a figure of the same
                // name, and a NextOther anchor hands out a player as it does elsewhere.
                // inverseCoords maps the field position into the frame figures use, as the ball
                // branches do.
                if (unit != null)
                {
                    Coords pos = unit.coords;
                    _generator.CurrentState.inverseCoords(ref pos);
                    newFigure.moveByCoords(pos);
                }
                else
                {
                    // A named figure anchors at its centre, which is already in figure
                    // coordinates, so no inverse is applied.
                    if (_figures.ContainsKey(args[1].stringParameter))
                    {
                        Figure figure = _figures[args[1].stringParameter];
                        Coords pos = figure.getCenter().Coords2d;
                        newFigure.moveByCoords(pos);
                    }
                    else
                        if (args[1].enumParameter == MultFunctionsEnum.BALL)
                        {
                            // BALL centres the figure on the ball's current ground point,
                            // StoredBallCoords on the saved ball position; an anchor matching
                            // nothing leaves the figure where it was built.
                            Coords ballPos = _generator.CurrentState.ball.coords.Coords2d;
                            _generator.CurrentState.inverseCoords(ref ballPos);
                            newFigure.moveByCoords(ballPos);
                        }
                        else
                            if (args[1].enumParameter == MultFunctionsEnum.StoredBallCoords)
                            {
                                Coords ballPos = _generator.CurrentState.ball.storedCoords.Coords2d;
                                _generator.CurrentState.inverseCoords(ref ballPos);
                                newFigure.moveByCoords(ballPos);
                            }
                }
            }

            internal void updateFiguresDictionary(string name, Figure figure)
            {
                // Remove then Add replaces an existing figure of that name, so later lookups
                // return the new one.
                if (_figures.ContainsKey(name))
                {
                    _figures.Remove(name);
                }
                _figures.Add(name, figure);
            }

            internal void updateUserRoles(string name, FootballerOnField footballer)
            {
                // The footballer is flagged scripted on binding, so ALL_STOP counts him and
                // returnUnitsToLogic releases him when the scene ends. One footballer may hold
                // several names, and rebinding a name leaves the previous holder's flag as it was.
                footballer.isScripted = true;
                if (UserRoles.ContainsKey(name))
                {
                    UserRoles.Remove(name);
                }
                UserRoles.Add(name, footballer);
            }

            internal Coords getNewWaypoint(MultFunctionParameters[] args)
            {
                // args[0] is tried as a figure name first, then as StoredBallCoords, then as
                // UnderTribune, and otherwise as a unit whose meeting point with the unit named by
                // args[2] is returned.
                string param = args[0].stringParameter;
                if (_figures.ContainsKey(param))
                {
                    Figure figure = _figures[param];
                    // A random point of the figure is passed through inverseCoords before use on
                    // the field, as figure points are elsewhere.
                    Coords point = figure.getRandomCoords(_generator.Random).Coords2d;
                    _generator.CurrentState.inverseCoords(ref point);
                    return point;
                }
                else
                {
                    if (args[0].enumParameter == MultFunctionsEnum.StoredBallCoords)
                    {
                        // The stored and tribune points are returned without inverseCoords, unlike
                        // figure points.
                        return _generator.CurrentState.ball.storedCoords.Coords2d;
                    }
                    else
                        if (args[0].enumParameter == MultFunctionsEnum.UnderTribune)
                        {
                            return Configuration.UnderTribune.getRandomCoords(_generator.Random).Coords2d;
                        }
                        else
                        {
                            // The meeting point comes from both units' current positions and
                            // running speeds; args[1] is not read in this case.
                            Unit first = getUnitByName(args[0]);
                            float v1 = first.RunningSpeed;
                            Unit second = getUnitByName(args[2]);
                            float v2 = second.RunningSpeed;
                            return Geometry.getMeetingPoint(first.coords, v1, second.coords, v2);
                        }
                }
            }

            internal float getRandomAngle(string randomString)
            {
                // The text is expected in the form Random[min; max]: splitting on the three tokens
                // and dropping empty pieces leaves the two numbers. Random[10; 50] yields 10 and
                // 50, and a drawn 30 degrees becomes about 0.524 radians.
                string[] randomMinAndMax = randomString.Split(new string[] { "Random[", "; ", "]" }, StringSplitOptions.RemoveEmptyEntries);
                float randomAngle = _generator.Random.Next(int.Parse(randomMinAndMax[0]), int.Parse(randomMinAndMax[1]));
                return randomAngle * (float)Math.PI / 180f;
            }

            internal void sendBall(MultFunctionParameters[] args, float sendSpeed, CurveType crossType)
            {
                // Whoever holds the ball is first given a fresh AttackingState, whether the ball
                // then goes to a footballer or into a figure.
                if (_generator.CurrentState.ball.ownerUnit != null)
                {
                    _generator.CurrentState.ball.ownerUnit.setState(new AttackingState(_generator,
                    _generator.CurrentState.ball.ownerUnit as FootballerOnField));
                }
                // args[0] names either a footballer to send the ball to or, failing that, a figure
                // to send it into.
                FootballerOnField passingFootballer = getFootballerByName(args[0]);
                if (passingFootballer != null)
                {
                    // The target is the point getCrossCoordsWithUnit works out for this footballer
                    // at sendSpeed, lifted to hand height.
                    Coords3d crossCoords = new Coords3d(_generator.CurrentState.ball.getCrossCoordsWithUnit(passingFootballer, sendSpeed));
                    crossCoords.Z = Configuration.FOOTBALLER_HANDS_HEIGHT;
                    // Two arguments mean the second is a bounce count, truncated to an integer, so
                    // 2.7 gives 2; any other length sends the ball through the air on crossType.
                    if (args.Length == 2)
                    {
                        int bounces = (int)args[1].floatParameter;
                        _generator.CurrentState.ball.sendBallWithBouncesTo(crossCoords, sendSpeed, bounces);
                    }
                    else
                    {
                        _generator.CurrentState.ball.sendBallByAirTo(crossCoords, sendSpeed, crossType);
                    }

                    // The target footballer gets his shockCount cleared and is flagged scripted,
                    // so ALL_STOP counts him and the scene releases him at its end.
                    passingFootballer.shockCount = 0;
                    passingFootballer.isScripted = true;
                }
                else
                {
                    // The FiguresDictionary indexer yields null for an unknown name, so a name
                    // matching neither a footballer nor a figure sends nothing, though the owner
                    // has already been switched to AttackingState.
                    if (_figures[args[0].stringParameter] != null)
                    {
                        Coords3d crossCoords = _figures[args[0].stringParameter].getRandomCoords(_generator.Random);
                        // Figure points pass through inverseCoords before they become ball
                        // targets.
                        _generator.CurrentState.inverseCoords(ref crossCoords);
                        if (args.Length == 2)
                        {
                            int bounces = (int)args[1].floatParameter;
                            _generator.CurrentState.ball.sendBallWithBouncesTo(crossCoords, sendSpeed, bounces);
                        }
                        else
                        {
                            _generator.CurrentState.ball.sendBallByAirTo(crossCoords, sendSpeed, crossType);
                        }
                    }
                }
            }
        }

        #region _state_

        /// <summary>
        /// Base of every unit behaviour; decisionWhatToDo is where a subclass picks the unit's next
        /// waypoint, running type or successor state, and several do so by calling setState on
        /// their own unit.
        /// </summary>
        private abstract class State
        {
            protected TimeGenerator _generator;
            internal abstract void decisionWhatToDo();
            internal State(TimeGenerator generator)
            {
                _generator = generator;
            }
        }

        /// <summary>
        /// Hands the unit wholly to the script: decisionWhatToDo does nothing, so the unit moves
        /// only as script lines set it. returnUnitsToLogic and ALL_STOP waits look for this type
        /// and its subclasses.
        /// </summary>
        private class ScriptedState : State
        {
            protected Unit _unit;
            public ScriptedState(TimeGenerator generator, Unit unit)
                : base(generator)
            {
                _unit = unit;
            }
            internal override void decisionWhatToDo() {} //сценарий
        }

        /// <summary>
        /// Walks a unit along a list of legs, each a running speed (First) and a waypoint (Second),
        /// moving on to the next leg each time the unit stands.
        /// </summary>
        private class RoutedState : ScriptedState
        {
            private List<Pair<float, Coords>> _route;
            private int _currentWaypoint = 0;
            /// <summary>
            /// When set, the last leg chases the ball and, once it starts without a mesh cut, the
            /// unit switches to InterceptBallState.
            /// </summary>
            private bool _interceptBallRoute = false;
            internal RoutedState(TimeGenerator generator, Unit unit, List<Pair<float, Coords>> route = null, bool interceptBallRoute = false)
                : base(generator, unit)
            {
                // The list passed in is kept, not copied, so addWaypoint and the caller share it.
                _route = route == null ? new List<Pair<float, Coords>>() : route;
                if (_route.Count > 0)
                {
                    // route and _route are the same list whenever this branch runs, since a null
                    // route leaves _route empty.
                    _unit.setRunningSpeed(route[0].First);
                    _unit.waypoint = route[0].Second;
                }
                _interceptBallRoute = interceptBallRoute;
                // A first leg that crosses the mesh while play is stopped is cut at once; the
                // index then drops to -1, so the next stand re-applies leg 0.
                checkCollisionsWithMesh();
            }
            internal void addWaypoint(Pair<float, Coords> pair)
            {
                // Legs added later are picked up because decisionWhatToDo compares the index with
                // the current Count.
                _route.Add(pair);
            }
            internal override void decisionWhatToDo()
            {
                //случай, когда последняя точка маршрута - точка цели
                if (_unit.isStands())
                {
                    // At the last leg the test fails and the unit stays standing at the final
                    // point.
                    if (_currentWaypoint < _route.Count - 1)
                    {
                        _unit.setRunningSpeed(_route[++_currentWaypoint].First);
                            //если юнит должен преследовать мяч
                        if (_interceptBallRoute && _currentWaypoint == _route.Count - 1)
                        {
                            // The intercept leg aims at the ball's position at the moment the leg
                            // starts, not at the stored point.
                            _unit.waypoint = _generator.CurrentState.ball.coords.Coords2d;
                        }
                        else
                            _unit.waypoint = _route[_currentWaypoint].Second;
                        
                        // When the route was cut at the mesh, the switch to intercept is deferred.
                        // It happens only when the last leg starts and its waypoint was reachable.
                        bool routeChanged = checkCollisionsWithMesh();
                        // With a three-leg intercept route, standing after leg 1 moves to leg 2,
                        // the last, which aims at the ball and, if the mesh check changed nothing,
                        // switches to InterceptBallState. Had the mesh cut it, the index steps
                        // back to 1, and the next stand re-enters leg 2 and tries again.
                        if(!routeChanged && _interceptBallRoute && _currentWaypoint == _route.Count - 1)
                            _unit.setState(new InterceptBallState(_generator, _unit));
                    }
                }
            }
            //перепрокладывает маршрут так, чтобы игрок не выходил за пределы сетки ворот
            private bool checkCollisionsWithMesh()
            {
                // Applies only while play is stopped, and only when the unit or its target is off
                // the field.
                if (!_generator.CurrentState.matchIsRunning && (
                    Geometry.isCoordsOutOfField(_unit.coords) || Geometry.isCoordsOutOfField(_unit.waypoint)))
                {
                    // getRouteCoords gives a nullable point where the path to the waypoint meets
                    // the mesh; with no such point the route stays as it is and false is returned.
                    Coords? borderMeshIntercept = _unit.getRouteCoords(_unit.waypoint);
                    if (borderMeshIntercept.HasValue)
                    {
                        _unit.waypoint = borderMeshIntercept.Value;
                        // Stepping back one leg makes the next stand re-run the leg that was cut,
                        // so its original waypoint is tried again from the mesh.
                        --_currentWaypoint; //останавливаем игрока у сетки
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Keeps a unit drifting inside a figure: each time it stands, a random point of the figure
        /// is mapped through inverseCoords, pushed out of offside and set as its waypoint, with
        /// _speedRatio as running speed.
        /// </summary>
        private class FidgetyState : ScriptedState
        {
            private Figure _fidgetyFigure;
            private float _speedRatio;
            public FidgetyState(TimeGenerator generator, Unit unit, Figure fidgetyFigure, float speedRatio = 0)
                : base(generator, unit)
            {
                _fidgetyFigure = fidgetyFigure;
                _speedRatio = speedRatio;
            }
            internal override void decisionWhatToDo()
            {
                if (_unit.isStands())
                {
                    _unit.waypoint = _fidgetyFigure.getRandomCoords(_generator.Random).Coords2d;
                    _generator.CurrentState.inverseCoords(ref _unit.waypoint);
                    _generator.CurrentState.moveCoordsFromOffside(ref _unit.waypoint); // учет офсайда
                    _unit.setRunningSpeed(_speedRatio);
                }
            }
        }

        private class RefereeState : State
        {
            protected Unit _unit;

            public RefereeState(TimeGenerator generator, Unit unit) : base(generator)
            {
                _unit = unit;
            }

            internal override void decisionWhatToDo()
            {
                if (_unit.isScripted) //вдруг сценарий
                {
                }
                else
                {
                    //проекция окружности с центом в illBallCoords е радиусом 15 метров на прямую, соединяющую illBallCoods и coords игрока
                    //выбирается ближайшая точка окружности к игроку
                    Coords newCoords = Geometry.getCircleAndLineFromCenterIntersection(_generator.CurrentState.ball.coords.Coords2d,
                        _unit.coords, Configuration.REFEREE_SHIFT); 

                    //ограничение координат пределами зоны судьи
                    if (newCoords.X > 37.5f)
                    {
                        // Each axis is clamped separately, so a target of (40, -25) becomes (37.5,
                        // -19).
                        newCoords.X = 37.5f;
                    }
                    else
                        if (newCoords.X < -37.5f)
                        {
                            newCoords.X = -37.5f;
                        }

                    if (newCoords.Y > 19f)
                    {
                        newCoords.Y = 19f;
                    }
                    else
                        if (newCoords.Y < -19f)
                        {
                            newCoords.Y = -19f;
                        }

                    // The waypoint changes only when the target moves; while it does the referee
                    // uses REFEREE_SPEED, and once the target repeats he drops to ON_FOOT.
                    if (_unit.waypoint != newCoords)
                    {
                        _unit.waypoint = newCoords;
                        _unit.setRunningType(RunningType.REFEREE_SPEED);
                    }
                    else
                        _unit.setRunningType(RunningType.ON_FOOT);
                }
            }
        }

        /// <summary>
        /// Chases the ball. When built with receiving set, it first waits for the unit to come to
        /// rest and only then starts chasing at AVERAGE running type.
        /// </summary>
        private class InterceptBallState : State
        {
            protected Unit _unit;
            private bool _receiving;
            public InterceptBallState(TimeGenerator generator, Unit unit, bool receiving = false)
                : base(generator)
            {
                _unit = unit;
                _receiving = receiving;
                
                // A footballer taking this state has his opponent pairing cleared before the
                // chase.
                if (unit is FootballerOnField)
                {
                    (unit as FootballerOnField).removeOpponent();
                }
            }
            public bool isReceiving()
            {
                return _receiving;
            }
            internal override void decisionWhatToDo()
            {
                //перехватить мяч
                if (!_receiving)
                {
                    //мяч не имеет скорости
                    if (_generator.CurrentState.ball.isZeroSpeed() || _generator.CurrentState.ball.ownerUnit != null)
                    {
                        // A ball at rest or in someone's possession is chased at its position; for
                        // a held ball the target leads by the ball's speed vector, one step ahead.
                        _unit.waypoint = _generator.CurrentState.ball.coords.Coords2d;
                        if (_generator.CurrentState.ball.ownerUnit != null)
                        {
                            _unit.waypoint += _generator.CurrentState.ball.speed.Coords2d;
                        }
                        else
                        {
                            //ставим юнит на расстоянии пинка и поворачиваем в сторону мяча
                            float distance = Geometry.calcDistance(_unit.coords, _unit.waypoint); 
                            // Only a unit farther than ACTION_RADIUS (beyond EPS) has its target
                            // pulled back along the line toward itself, so it stops ACTION_RADIUS
                            // - Ball.radius from the ball; a unit already within reach keeps the
                            // ball's own point.
                            if (distance - Configuration.ACTION_RADIUS > Configuration.EPS)
                            {
                                _unit.waypoint = Geometry.setSegmentLength(_unit.waypoint, _unit.coords,
                                    Configuration.ACTION_RADIUS - Ball.radius);
                            }
                        }
                    }
                    else
                        if (_generator.CurrentState.ball.IsScripted)
                        {
                            // A scripted ball is met at the final point of its trajectory.
                            int trajectoriesCount = _generator.CurrentState.ball.Trajectory.Count;
                            _unit.waypoint = _generator.CurrentState.ball.Trajectory[trajectoriesCount - 1].point.Coords2d;
                        }
                        else
                        {
                            // A free moving ball is intercepted along its next physics step: the
                            // current and next ground positions give the line the interception
                            // point is computed on, using the unit's running speed.
                            Coords3d ballSpeed = _generator.CurrentState.ball.getNextSpeed();
                            Coords ballXY = _generator.CurrentState.ball.getNextPhysCoords(ballSpeed).Coords2d;
                            _unit.waypoint = Geometry.getWaypointToInterceptTarget(_unit.coords, _unit.RunningSpeed,
                                _generator.CurrentState.ball.coords.Coords2d, ballXY);

                            // While play runs the target is kept inside the field; when play is
                            // stopped it may lie outside, which the mesh routing below handles.
                            if (_generator.CurrentState.matchIsRunning)
                            {
                                Geometry.putCoordsToFieldLimits(ref _unit.waypoint);
                            }
                        }
                    // When play is stopped and the unit or its target is outside the field, it
                    // must route around the goal mesh. The route is handed to RoutedState with
                    // interceptBallRoute set, so interception resumes on the last leg.
                    if (!_generator.CurrentState.matchIsRunning && (
                        Geometry.isCoordsOutOfField(_unit.coords) || Geometry.isCoordsOutOfField(_unit.waypoint)))
                    {
                        // The route is planned toward the ball's current position.
                        List<Pair<float, Coords>> route = _unit.makeRouteAroundMesh(_generator.CurrentState.ball.coords.Coords2d);
                        // A route of one point or none leaves the waypoint as computed above.
                        if (route.Count > 1)
                        {
                            _unit.setState(new RoutedState(_generator, _unit, route, true));
                        }
                        else {} //перехват мяча за сеткой - ошибка программиста.
                    }
                }
                else
                {
                    // A receiving unit stays as it is until its speed is exactly zero, then
                    // becomes an ordinary interceptor at AVERAGE.
                    if (_unit.speed.X == 0 &&  _unit.speed.Y == 0)
                    {
                        _receiving = false;
                        _unit.setRunningType(RunningType.AVERAGE);
                    }
                }
            }
        }

        /// <summary>
        /// Every footballer behaviour starts at AVERAGE running type, set before the subclass
        /// constructor body runs.
        /// </summary>
        private abstract class FootballerState : State
        {
            protected FootballerOnField _footballer;
            public FootballerState(TimeGenerator generator, FootballerOnField footballer)
                : base(generator)
            {
                _footballer = footballer;
                _footballer.setRunningType(RunningType.AVERAGE);
            }
        }

        private class AttackingState : FootballerState
        {
            public AttackingState(TimeGenerator generator, FootballerOnField footballer)
                : base(generator, footballer)
            {
                float scatterRadius = 1.5f;
                Coords attackPosition = _footballer.tacticPositions.attackCoords;
                // A random offset of up to 1.5 around the attack position is stored on the
                // footballer, so the target is fixed while this state lasts. An attack position of
                // (10, 5) and a drawn point of (11, 4.5) store (1, -0.5), and each step aims at
                // (11, 4.5) before the offside shift.
                _footballer.tacticPositions.shiftFromPositionCoords = Geometry.getRandomCoordsInCircle(
                    _generator.Random, attackPosition.X, attackPosition.Y, scatterRadius) - attackPosition;
            }
            internal override void decisionWhatToDo()
            {
                // Scripted footballers and those with a positive slowpokeCount are not moved by
                // this logic.
                if (_footballer.isScripted || _footballer.slowpokeCount > 0) {return;}

                _footballer.waypoint = _footballer.tacticPositions.attackCoords + _footballer.tacticPositions.shiftFromPositionCoords; 
                _generator.CurrentState.moveCoordsFromOffside(ref _footballer.waypoint);
                _footballer.setRunningType(RunningType.AVERAGE);
            }
        }

        private class DefendingState : FootballerState
        {
            public DefendingState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
                // Entering defence drops any opponent pairing first.
                footballer.removeOpponent();

                float scatterRadius = 1.5f; 
                Coords defendPosition = _footballer.tacticPositions.defendCoords;
                // The same offset field as AttackingState uses is overwritten, with a fresh point
                // drawn around the defend position.
                _footballer.tacticPositions.shiftFromPositionCoords = Geometry.getRandomCoordsInCircle(
                    _generator.Random, defendPosition.X, defendPosition.Y, scatterRadius) - defendPosition;
            }

            internal override void decisionWhatToDo()
            {
                if (_footballer.isScripted || _footballer.slowpokeCount > 0) {return;}

                // Unlike the attacking target, no offside correction applies here.
                _footballer.waypoint = _footballer.tacticPositions.defendCoords + _footballer.tacticPositions.shiftFromPositionCoords;
                _footballer.setRunningType(RunningType.AVERAGE);
            }
        }

        /// <summary>
        /// Marks one opponent: the two footballers are paired both ways, and the marker keeps to a
        /// cover point between the opponent and the goal he defends, reacting to the opponent's
        /// moves after a skill-based delay.
        /// </summary>
        private class CoveringState : FootballerState
        {
            /// <summary>
            /// Last opponent waypoint seen; a change means the opponent has started a new move.
            /// </summary>
            private Coords _opponentWaypoint;
            /// <summary>
            /// Steps left during which the marker keeps his old waypoint.
            /// </summary>
            private int _defenderSlowpokeCount = 0;

            public CoveringState(TimeGenerator generator, FootballerOnField footballer, FootballerOnField covered)
                : base(generator, footballer)
            {
                //если у прикрываемого игрока уже есть оппонент, то устанавливаем состояние для прежнего оппонента - защита
                if (covered.opponent != null && covered.opponent != _footballer)
                {
                    // Anyone else already marking the covered player is released to
                    // DefendingState, so the pairing stays one to one.
                    covered.opponent.setState(new DefendingState(_generator, covered.opponent));
                }

                // The marker's own previous pairing is dropped before the new one is set.
                footballer.removeOpponent();
                footballer.opponent = covered;
                //устанавливаем нового оппонента
                covered.opponent = footballer;
                
                _opponentWaypoint = footballer.opponent.waypoint;

                //выбираем точку для прикрытия
                setCoverWaypoint();
                _footballer.setRunningType(RunningType.AVERAGE);


            }
            internal override void decisionWhatToDo()
            {
                if (_footballer.slowpokeCount > 0 || _footballer.isScripted) {return;}

                //при загрузке состояния оппонент может быть пока еще не загружен
                if (_footballer.opponent == null)
                {
                    // A marker with no opponent falls back to DefendingState.
                    _footballer.setState(new DefendingState(_generator, _footballer));
                    _footballer.setRunningType(RunningType.AVERAGE);
                    return;
                }

                // If another player also marks the same opponent and is nearer to the defended
                // goal than this one, this marker leaves the job to him and returns to
                // DefendingState.
                if (_footballer.opponent.opponent != null && _footballer.opponent.opponent != _footballer && 
                    Geometry.getDistanceToDefendingGate(_footballer.coords, _generator.CurrentState) >
                    Geometry.getDistanceToDefendingGate(_footballer.opponent.opponent.coords, _generator.CurrentState))
                {
                    _footballer.setState(new DefendingState(_generator, _footballer));
                    _footballer.setRunningType(RunningType.AVERAGE);
                    return;
                }

                bool opponentSetsNewWaypoint = _opponentWaypoint != _footballer.opponent.waypoint;
                // если опонент поставил новую точку для перемещения, игрок-прикрывающий становится медленным
                if (opponentSetsNewWaypoint)
                {
                    // A new opponent move may start a delay; the snapshot is updated either way,
                    // so the same move does not start a delay twice.
                    setDefenderSlowpokeCount();
                    _opponentWaypoint = _footballer.opponent.waypoint;
                }
                // With no delay pending the cover point is refreshed; otherwise one step of the
                // delay is used up and the old waypoint stays.
                if (_defenderSlowpokeCount <= 0) //игрок не медленный
                    setCoverWaypoint();
                else //игрок медленный
                    --_defenderSlowpokeCount;

                _footballer.setRunningType(RunningType.AVERAGE);
            }
            //возвращает точка прикрытия игрока - находится на пересечении отрезка arg1-centerOfEnemyGates и окружности, радиус которой
            //есть процент от расстояния между arg1 и центром ворот.
            private void setCoverWaypoint()
            {
                if (_footballer.isScripted) {return;}

                Coords attacker = _footballer.opponent.coords;
                // The defended goal is at -FIELD_WIDTH for the TeamLeft side and at +FIELD_WIDTH
                // for the other.
                float X = _footballer.team == _generator.CurrentState.TeamLeft ? -Configuration.FIELD_WIDTH : +Configuration.FIELD_WIDTH;
                Coords defendingGateCoords = new Coords(X, 0);
                float distanceToDefendingGate = Geometry.getDistanceToDefendingGate(attacker, _generator.CurrentState);
                const float percentOfDistance = 0.08f; //8%
                // For an attacker 30 from the defended goal the radius is 2.4, so the cover point
                // lies 2.4 from him on the line to the goal.
                float radius = distanceToDefendingGate * percentOfDistance;

                Coords pointOnDefenceGateLine = Geometry.getCircleAndLineFromCenterIntersection(attacker, defendingGateCoords, radius);

                Circle circle = new Circle(pointOnDefenceGateLine.X, pointOnDefenceGateLine.Y, Configuration.COVER_RADIUS);
                // The waypoint is redrawn only when it falls outside the COVER_RADIUS circle, so
                // small shifts of the cover point do not make the marker change course every step.
                if (!circle.isCoordsIn(_footballer.waypoint))
                    _footballer.waypoint = circle.getRandomCoords(_generator.Random).Coords2d;
            }
            private void setDefenderSlowpokeCount()
            {
                // No new delay is drawn while one is still running, or while the opponent is
                // chasing the ball.
                if (_defenderSlowpokeCount > 0 || _footballer.opponent.State is InterceptBallState) {return;}

                // The gap compares the marker's tackling skill with the enemy's FirstTeamLevel
                // divided by its number of players on the field, rounded to an integer.
                int skillGap = (int)Math.Round(_footballer.getCurrentSkill(Skill.TACKLING, 0.8f) -
                    _footballer.team.enemyTeam.order.FirstTeamLevel / _footballer.team.enemyTeam.footballersOnField.Count);
                if (skillGap > 0)
                {
                    // A marker whose skill is above that share reacts at once.
                    _defenderSlowpokeCount = 0;
                }
                else
                {
                    // Only the size of the gap matters from here: a gap of -2 becomes 2 and draws
                    // the delay with Next(5).
                    skillGap = Geometry.abs(skillGap);
                    Geometry.clamp(ref skillGap, 0, 4);
                    // The magnitude is clamped to 0..4, so the delay is drawn from 0..(skillGap+2)
                    // steps. For example, skillGap = 4 gives Next(7), which is 0 to 6 steps.
                    _defenderSlowpokeCount = _generator.Random.Next(Geometry.abs(skillGap) + 3);
                }
            }
        }

        /// <summary>
        /// Makes one footballer trail another unit at a given speed ratio, at a distance of 2
        /// unless told otherwise.
        /// </summary>
        private class FollowState : FootballerState
        {
            private Unit _pursued;
            private float _speedRatio;
            private float _distance;
            public FollowState(TimeGenerator generator, FootballerOnField footballer,
                Unit pursued, float speedRatio, float distance = 2f) : base(generator, footballer)
            {
                _pursued = pursued;
                _speedRatio = speedRatio;
                _distance = distance;
            }
            internal override void decisionWhatToDo()
            {
                setFollowWaypoint();
            }
            private void setFollowWaypoint()
            {
                // Each step a circle of radius _distance is centred at the point _distance from
                // the pursued unit on the line to the follower, and a random point inside it
                // replaces the waypoint only when the current waypoint has left the circle.
                Coords point = Geometry.setSegmentLength(_pursued.coords, _footballer.coords, _distance);
                Circle circle = new Circle(point.X, point.Y, _distance);
                if (!circle.isCoordsIn(_footballer.waypoint))
                {
                    _footballer.waypoint = circle.getRandomCoords(_generator.Random).Coords2d;
                    // Speed is set only when a new point is picked.
                    _footballer.setRunningSpeed(_speedRatio);
                }
            }
        }

        /// <summary>
        /// Closes in on the footballer with the ball and, once in range, starts one of the common
        /// tackle triggers.
        /// </summary>
        private class TacklingState : FootballerState
        {
            /// <summary>
            /// Steps to wait in range before tackling, from the team's tackling style: a modifier
            /// of 0.6 gives (int)2.4, which is 2.
            /// </summary>
            private int _holdBackSteps;

            public TacklingState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
                _holdBackSteps = (int)(_footballer.team.getTacklingStyleModificator() * 4f); 
                // The tackler is recorded on the current state as soon as the state is built.
                _generator.CurrentState.tacklingPlayer = footballer;
            }
            internal override void decisionWhatToDo()
            {
                //сценарий
                if (_footballer.isScripted || _footballer.shockCount > 0 || _footballer.slowpokeCount > 0) {return;}

                //отнять мяч может только полевой игрок у полевого игрока
                if (!(_generator.CurrentState.ball.ownerUnit is FootballerOnField) ||
                        _generator.CurrentState.ball.controlType == BallControlType.HAND)
                {
                    // A ball owned by no footballer, or held in the hands, cannot be tackled, so
                    // the footballer falls back to DefendingState.
                    _footballer.setState(new DefendingState(_generator, _footballer));
                    return;
                }

                //выбираем координаты таклинга
                _footballer.waypoint = getTacklingWaypoint(_generator.CurrentState.ball.ownerUnit);

                // Both tests run every step; face to face wins when both hold.
                bool tacklingFromBehind = canFootballerTacklingFromBehind();
                bool tacklingFaceToFace = canFootballerTacklingFaceToFace();
                bool canTackle = tacklingFromBehind || tacklingFaceToFace;
                if (canTackle)
                {
                    //есть плассинговые итерации и нет чужого триггера в данный момент
                    if (_holdBackSteps > 0 && !_generator.ScriptManager.IsTriggerRunning)
                    {
                        // The hold-back counts down only while no scene runs; if one is running
                        // the tackle trigger is requested at once, and startTriggerAndIterate
                        // refuses it when the running scene has higher priority.
                        --_holdBackSteps;
                    }
                    else
                    {
                        if (tacklingFaceToFace)
                        {
                            startTacklingTrigger(Configuration.CommonTriggers.tacklingTrigger);
                        }
                        else
                        {
                            if (tacklingFromBehind)
                                startTacklingTrigger(Configuration.CommonTriggers.tacklingFromBehindTrigger);
                        }
                    }
                }
                _footballer.setRunningType(RunningType.AVERAGE);
            }

            /// запуск триггера отбора мяча
            private void startTacklingTrigger(Trigger trigger)
            {
                // The current owner is recorded as last toucher before the trigger starts, so its
                // lines see the player being tackled.
                _generator.CurrentState.lastTouchPlayer = _generator.CurrentState.ball.ownerUnit as FootballerOnField;
                _generator.ScriptManager.startTriggerAndIterate(trigger);

                //уведомление пользовательского интерфейса о произошедшем событии
                bool lastTouchPlayerWithBall = _footballer.State is WithBallState;
                // The trigger's first lines have already run, so the tackler's state read just
                // above tells the event handler whether he came away with the ball.
                _generator.EventSystem.handleTacklingEvent(new object[] { _footballer.team.order.TeamType, lastTouchPlayerWithBall });

                //помечаем игрока с мячом для начала драблинга после первой плассинговой остановки
                if (lastTouchPlayerWithBall)
                {
                    (_footballer.State as WithBallState).mustDribbling = true;
                }
            }
            private bool canFootballerTacklingFaceToFace()
            {
                // Face to face: the tackle circle is centred where the owner will be after one
                // step of his speed.
                Coords tacklingPoint = _generator.CurrentState.ball.ownerUnit.coords + _generator.CurrentState.ball.ownerUnit.speed;
                if (checkTackling(tacklingPoint))
                {
                    return true;
                }
                return false;
            }
            private bool canFootballerTacklingFromBehind()
            {
                //множитель - наглядность на экране, дает возможность тожественного выполнения отбора мяча сзади и в лоб встречным ударом
                Coords squeezeVector = Geometry.vectorNormalize(_generator.CurrentState.ball.ownerUnit.speed);
                // From behind: that same point is pulled back by TACKLING_DISTANCE along the
                // owner's direction, so an owner at (0, 0) moving (1, 0) gives a centre of (1 - d,
                // 0) for a distance d.
                squeezeVector *= Configuration.TACKLING_DISTANCE;
                Coords tacklingPoint = _generator.CurrentState.ball.ownerUnit.coords + _generator.CurrentState.ball.ownerUnit.speed;
                Coords tacklingCoordsFromBehind = tacklingPoint - squeezeVector;
                if (checkTackling(tacklingCoordsFromBehind))
                {
                    return true;
                }
                return false;
            }
            private bool checkTackling(Coords centerOfTacklingCircle)
            {
                // Squared radius, matched against the squared distance from calcDistanceToCompare;
                // the strict < leaves a footballer exactly on the edge out of range.
                float radius_squared = Configuration.TACKLING_DISTANCE * Configuration.TACKLING_DISTANCE;

                if (_generator.CurrentFrame.IsDebug) //отрисовка окружностей дальности отбора мяча
                {
                    // Debug frames collect the tested circles on Geometry's shared lists for
                    // drawing.
                    Geometry.circles.Add(centerOfTacklingCircle);
                    Geometry.circlesRadiuses.Add((float)Math.Sqrt(radius_squared));
                }

                bool isInRange = Geometry.calcDistanceToCompare(_footballer.coords, centerOfTacklingCircle) < radius_squared;
                if (isInRange)
                    return true;
                    
                return false;
            }
            private Coords getTacklingWaypoint(Unit ballOwner)
            {
                float estimatedGatesX = Configuration.FIELD_WIDTH;
                // The goal x is FIELD_WIDTH passed through inverseX for the current side, with y
                // 0.
                _generator.CurrentState.inverseX(ref estimatedGatesX);
                float estimatedGatesY = 0f;
                float tacklingDistance = Configuration.TACKLING_DISTANCE;

                // Two points TACKLING_DISTANCE from the owner toward that goal, one now and one a
                // step ahead; the waypoint intercepts the line between them at the tackler's
                // AVERAGE speed, which brings him in between owner and goal.
                Coords pointOnCircleRadius = Geometry.getCircleAndLineFromCenterIntersection(ballOwner.coords, new Coords(estimatedGatesX, estimatedGatesY), tacklingDistance);
                Coords pointOnCircleOwnerSpeed = Geometry.getCircleAndLineFromCenterIntersection(ballOwner.coords + ballOwner.speed, new Coords(estimatedGatesX, estimatedGatesY), tacklingDistance);
                return Geometry.getWaypointToInterceptTarget(_footballer.coords, _footballer.getSpeedByRunningType(RunningType.AVERAGE),
                    pointOnCircleRadius, pointOnCircleOwnerSpeed);
            }
        }

        private class WithBallState : AttackingState
        {
            /// <summary>
            /// Steps to wait before the next decision with the ball; rerolled in
            /// checkSpecialConditions.
            /// </summary>
            private int _newDecisionCount = 0;
            /// <summary>
            /// Set by a tackle that left this footballer with the ball; his next step dribbles
            /// instead of deciding.
            /// </summary>
            public bool mustDribbling = false;

            public WithBallState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer) {}
            internal override void decisionWhatToDo()
            {
                if (checkSpecialConditions()) {return;}

                if (mustDribbling)
                {
                    mustDribbling = false;
                    // A single dribble, after which normal decisions resume.
                    _footballer.waypoint = _generator.CurrentState.decisionSystem.calcDribblingDecision(_footballer, 3).CoordsToDribbling; //обычный драблинг
                    _footballer.setRunningType(RunningType.WITH_BALL);
                }
                else
                {
                    //если принято решение о новом действии, то количество итераций, до принятия нового решения пересчитывается
                    //генерируется новое количество итераций на основе умений игрока, где меньшее значение соответствует более сильному игроку
                    Decision decision = _generator.CurrentState.decisionSystem.getDecisionWithBall(_generator.Random, _footballer, _newDecisionCount + 1);
                    // checkSpecialConditions has just drawn a fresh count, and the decision system
                    // was given that count plus one.
                    switch (decision.Type)
                    {
                        case DecisionType.SHOT:
                            // Shots and crosses are played by common triggers started at once,
                            // subject to the priority of any running scene.
                            _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.shotTrigger);
                            _generator.EventSystem.handleShotDecisionEvent(new object[] { _footballer.team.order.TeamType });
                            break;

                        case DecisionType.DRIBBLING:
                            _footballer.dribblingTo(decision as DribblingDecision);
                            break;

                        case DecisionType.PASS:
                            _footballer.passTo(decision as PassDecision);
                            break;

                        case DecisionType.KNOCK_BALL_AWAY:
                            _footballer.knockBallAway();
                            break;

                        case DecisionType.CROSS:
                            _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.crossTrigger);
                            break;
                        default:
                            break;
                    }
                }
            }
            /// <summary>
            /// True when this step must make no decision: the footballer is scripted, a one-on-one
            /// trigger was started, or the countdown is still running.
            /// </summary>
            private bool checkSpecialConditions()
            {
                //проверка на наличие сценария
                if (_footballer.isScripted) {return true;}

                //проверка на единоборство с вратарем - запуск соответствующего триггера
                if (_footballer.checkOneOnOneConditions()) 
                {
                    _generator.ScriptManager.startTriggerAndIterate(Configuration.CommonTriggers.oneOnOneTrigger);
                    return true;
                }


                // если новое количество итераций не определенно, то оно определяется. Получаем случайное количество итераций на основе умения
                // футболиста и умения защитника нападающего. Чем  выше умения, тем меньше итераций. Минимум 1 итерация.
                // Если количество итераций определено, то 1-а из них просто отнимается
                if (_newDecisionCount <= 0 || _footballer.isStands())
                {
                    // A count that has run out, or a footballer standing still, rerolls and lets
                    // this step decide; otherwise one step is used up.
                    float currentSkill = _footballer.getCurrentSkill(Skill.TECHNICAL, 0.8f);
                    float targetSkill = _footballer.team.enemyTeam.getAverageCurrentSkill(Skill.PASSING);
                    float resultRatio = (float)CurrentStateOnField.calcMagicProbabilityFormula(0.66f, 0.83f, 0.5f, currentSkill, targetSkill);
                    // A ratio of 0.5 gives Next((int)4.0) and a ratio of 1 gives Next(1); a higher
                    // ratio means fewer waiting steps.
                    _newDecisionCount = _generator.Random.Next((int)((7f - resultRatio * 6) * 1f));
                    
                }
                else
                {
                    --_newDecisionCount;
                    return true;
                }
                return false;
            }
        }

        //пассивное открывание - для игроков, не имеющих мяч
        private class PassiveOpeningState : AttackingState
        {
            /// <summary>
            /// Radius around the attack position inside which a new point is drawn each time the
            /// footballer stands; the offset drawn by AttackingState is not used by this state.
            /// </summary>
            private const float PASSIVE_OPENING_RADIUS = 2;
            public PassiveOpeningState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
                makeDecision();
            }
            internal override void decisionWhatToDo()
            {
                if (_footballer.isStands())
                {
                    makeDecision();
                }
            }
            private void makeDecision()
            {
                //сценарии, поиск слоупока
                if (_footballer.isScripted || _footballer.slowpokeCount > 0) {return;}

                _footballer.waypoint = Geometry.getRandomCoordsInCircle(_generator.Random, _footballer.tacticPositions.attackCoords, PASSIVE_OPENING_RADIUS);

                // Field limits come first and the offside shift last.
                Geometry.putCoordsToFieldLimits(ref _footballer.waypoint);
                _generator.CurrentState.moveCoordsFromOffside(ref _footballer.waypoint);
                _footballer.setRunningType(RunningType.ON_FOOT);
            }
        }

        //нпападающий, вышедший на свободу
        private class NormalOpeningState : AttackingState
        {
            /// <summary>
            /// Radius handed to getBestOpeningCoords, around the footballer's own position.
            /// </summary>
            private const float NORMAL_OPENING_RADIUS = 10;
            public NormalOpeningState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
                // Calls the overridden decision at once, so a standing footballer gets an opening
                // point as the state begins.
                decisionWhatToDo();
            }
            internal override void decisionWhatToDo()
            {
                //если игрок - сценический или слоупок, то выходим
                if (_footballer.isScripted || _footballer.slowpokeCount > 0) {return;}

                if (_footballer.isStands())
                    makeDecision();

            }
            private void makeDecision()
            {
                // Выбирается точка по принципу: Есть n точек, на расстоянии 5-10 метров от данного игрока, перебираем их и у какой
                // наименьшая вероятность перехвата данным игроком, та подходит. если все они высоко перехватываемые - берем минимальную из них.
                _footballer.waypoint = _generator.CurrentState.decisionSystem.getBestOpeningCoords(_footballer, _footballer.coords, NORMAL_OPENING_RADIUS);
                _generator.CurrentState.moveCoordsFromOffside(ref _footballer.waypoint);
                // Here the field limits are applied after the offside shift, the reverse of
                // PassiveOpeningState.
                Geometry.putCoordsToFieldLimits(ref _footballer.waypoint);
                _footballer.setRunningType(RunningType.AVERAGE);
            }
        }

        private class HelpComradeState : AttackingState
        {
            /// <summary>
            /// Radius around the ball inside which getBestOpeningCoordsToPass looks for a point.
            /// </summary>
            private const float HELP_COMRADE_RADIUS = 15f;

            public HelpComradeState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
                makeDecision();
            }
            internal override void decisionWhatToDo()
            {
                //поиск слоупока
                if (_footballer.slowpokeCount > 0) {return;}

                if (_footballer.isStands())
                makeDecision();

            }
            private void makeDecision()
            {
                // выбирается точка по такому же принципу, как у пассивного открывания, кроме того, что точки будут на расстоянии 15 метров
                // с добавлением проверки на перехватываемость потенциальным пассом
                _footballer.waypoint = _generator.CurrentState.decisionSystem.getBestOpeningCoordsToPass(_footballer,
                    _generator.CurrentState.ball.coords.Coords2d, HELP_COMRADE_RADIUS);

                // Only the offside shift is applied to this point; no field limit.
                _generator.CurrentState.moveCoordsFromOffside(ref _footballer.waypoint);
                _footballer.setRunningType(RunningType.AVERAGE);
            }
        }

        /// <summary>
        /// Keeps the footballer at distance 1 from the centre of the goal he defends, in the
        /// direction from him to the ball, unless he should go for a free ball in the penalty area.
        /// </summary>
        private class DefendingGateState : DefendingState
        {
            public DefendingGateState(TimeGenerator generator, FootballerOnField footballer) : base(generator, footballer)
            {
            }
            internal override void decisionWhatToDo()
            {
                //сценарий
                if (_footballer.isScripted) {return;}

                //если это перехватчик, то ставим подходящее состояние
                if (setInterceptState()) {return;}

                // The angle runs from the footballer to the ball, not from the goal centre. A
                // footballer at (-W, 0), with W the field width, and the ball at (-W + 10, 10)
                // gets 45 degrees and a waypoint of about (-W + 0.71, 0.71).
                float radians = (float)Math.Atan2(_generator.CurrentState.ball.coords.Y - _footballer.coords.Y, _generator.CurrentState.ball.coords.X - _footballer.coords.X);
                float X = _footballer.team == _generator.CurrentState.TeamLeft ? -Configuration.FIELD_WIDTH : +Configuration.FIELD_WIDTH;
                _footballer.waypoint.X = (float)(X + Math.Cos(radians));
                _footballer.waypoint.Y = (float)(0 + Math.Sin(radians));

                _footballer.setRunningType(RunningType.AVERAGE);
            }
            private bool setInterceptState()
            {
                //проверим случай, лежит ли мяч у ворот, тогда перехватчик может отобрать мяч без мяча, и никто из игроков не проигрывает
                // PenaltyArea is in script frame, so the ball is mapped into it first.
                Coords ballCoords = _generator.CurrentState.ball.coords.Coords2d;
                _generator.CurrentState.inverseCoords(ref ballCoords);
                bool ballCoordsInPenaltyArea = Configuration.PenaltyArea.isCoordsIn(ballCoords);
                // The single & evaluates both sides; the test holds only for a free ball inside
                // the penalty area.
                if (_generator.CurrentState.ball.ownerUnit == null & ballCoordsInPenaltyArea)
                {
                    // Each team's current interceptor, if any, is timed to the ball's path; a team
                    // without one counts as float.MaxValue.
                    float thisTeamTime = getInterceptTime(_footballer.team.footballersOnField);
                    float opponentTeamTime = getInterceptTime(_footballer.team.enemyTeam.footballersOnField);
                    float thisGateTime = Geometry.getInterceptTime(_generator.CurrentState.ball.coords.Coords2d,
                        _generator.CurrentState.ball.coords.Coords2d + _generator.CurrentState.ball.speed.Coords2d, _generator.CurrentState.ball.getSpeedXY(),
                        _footballer.coords, _footballer.getSpeedByRunningType(RunningType.AVERAGE));
                    // Only when strictly faster than both teams' interceptors are the team's
                    // intercept states cleared and this footballer made interceptor; his new state
                    // then decides at once in this step.
                    if (thisGateTime < thisTeamTime && thisGateTime < opponentTeamTime)
                    {
                        _footballer.team.removeInterceptStates();
                        _footballer.setInterceptorState(false);
                        _footballer.State.decisionWhatToDo();
                        return true;
                    }
                }
                return false;
            }
            private float getInterceptTime(List<FootballerOnField> footballers)
            {
                // Only the first footballer found in InterceptBallState is timed.
                FootballerOnField interceptor = footballers.Find(f => f.State is InterceptBallState);
                if (interceptor != null)
                {
                    return Geometry.getInterceptTime(_generator.CurrentState.ball.coords.Coords2d,
                        _generator.CurrentState.ball.coords.Coords2d + _generator.CurrentState.ball.speed.Coords2d,
                        _generator.CurrentState.ball.getSpeedXY(), interceptor.coords, interceptor.getSpeedByRunningType(RunningType.AVERAGE));
                }
                return float.MaxValue;
            }
        }

        #endregion

        #region _generator_

        #region _structs_

        private enum BallControlType
        {
            NONE,
            FOOT,
            HAND
        }

        /// <summary>
        /// Explicit values 0 to 8 fix each member's number, with NONE last at 8.
        /// </summary>
        private enum CollisionType
        {
            GROUND = 0,
            GATES_MESH_TOP = 1,
            GATES_MESH_BACK = 2,
            GATES_MESH_SIDE = 3,
            BILLBOARD_LEFT = 4,
            BILLBOARD_RIGHT = 5,
            BILLBOARD_UPPER = 6,
            TRIBUNE = 7,
            NONE = 8
        }

        /// <summary>
        /// One field per common trigger that game logic starts directly, such as the shot, cross,
        /// tackle and one-on-one triggers used above; being a struct, it is copied on assignment.
        /// </summary>
        private struct CommonTriggers
        {
            public Trigger shotTrigger;
            public Trigger crossTrigger;
            public Trigger celebrationTrigger;
            public Trigger goalkeeperThrowInTrigger;
            public Trigger outTrigger;
            public Trigger tacklingTrigger;
            public Trigger tacklingFromBehindTrigger;
            public Trigger goalKickTrigger;
            public Trigger cornerTrigger;
            public Trigger startTrigger;
            public Trigger endTimeTrigger;
            public Trigger oneOnOneTrigger;
            public Trigger struggleTrigger;
            public Trigger penaltyShootoutStartTrigger;
            public Trigger penaltyShootoutTrigger;
            public Trigger penaltyShootoutGoalCelebrateTrigger;
            public Trigger penaltyShootoutEndTrigger;
        }

        private enum ConditionType
        {
            GREATER,
            LESS,
            EQUAL,
            GREATEREQUAL,
            LESSEQUAL
        }

        private enum OperatorType
        {
            AND,
            OR
        }

        /// <summary>
        /// Words a mult script may use as arguments. NONE (0) is what string and number
        /// arguments carry, so it must stay first and mean nothing.
        /// </summary>
        private enum MultFunctionsEnum
        {
            NONE = 0,
            // footballer and unit selectors
            GoalkeeperAttack,
            GoalkeeperDefend,
            CaptainAttack,
            CaptainDefend,
            CornerPlayer,
            StandartsPlayer,
            PenaltyPlayer,
            TacklingPlayer,
            Forward,
            PlayerWithBall,
            NearestToBallAttack,
            SecondNearestToBallAttack,
            NearestToBallDefend,
            SecondNearestToBallDefend,
            ScoredPlayer,
            Referee,
            // groups of the players not taken by the scene
            OthersAttack,
            OthersDefend,
            NextOtherAttack,
            NextOtherDefend,
            // anchors and targets
            BALL,
            StoredBallCoords,
            UnderTribune,
            // corner side
            UP,
            DOWN,
            RANDOM,
            // ball control
            FOOT,
            HAND,
            // events
            StartGame,
            StartTime,
            EndTime,
            EndFirstExtra,
            EndGeneration,
            RunMatch,
            SuspendMatch,
            PlaySound,
            Goal,
            BallHitsCrossbar,
            BallHitsFootballer,
            PenaltyShootoutGoal,
            PenaltyShootoutFail,
            SeriousInjury,
            MinorInjury,
            YellowCard,
            RedCard,
            FreeKick,
            Penalty,
            AutoSubstitution,
            Foul,
            Shot,
            ShotOnGoal,
            Corner,
            StartSlowmode,
            EndSlowmode,
            Perk,
            WalkoverAttack,
            WalkoverDefend,
            VeryDangerousMoment,
            DangerousMoment,
            MissedGoodChance,
            MissedChance,
            Cross
        }

        /// <summary>
        /// One parsed script argument; the parser fills the elements of an array in place.
        /// </summary>
        private struct MultFunctionParameters
        {
            public float floatParameter;
            public string stringParameter;
            public MultFunctionsEnum enumParameter;

            public override string ToString()
            {
                // String first, then enum, then the number, so a parameter carrying both a string
                // and an enum prints the string. Numbers use the invariant culture, so 2.5 prints
                // as 2.5 whatever the current culture.
                if (!string.IsNullOrEmpty(stringParameter))
                {
                    return stringParameter;
                }
                if (enumParameter != MultFunctionsEnum.NONE)
                {
                    return enumParameter.ToString();
                }
                return floatParameter.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// One script line: the function and its arguments (null when the line has no parentheses).
        /// </summary>
        private struct DelegateParameters
        {
            /// <summary>
            /// Called by iterate with the manager and the arguments, or with the shared empty array
            /// when parameters is null.
            /// </summary>
            public Action<TriggersMultsManager, MultFunctionParameters[]> func;
            public MultFunctionParameters[] parameters;
        }

        #endregion
        #endregion
    }
}
