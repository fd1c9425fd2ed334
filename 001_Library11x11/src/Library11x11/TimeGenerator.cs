/*
 * Prepares the shared field state for each game time and advances it one frame at a time.
 * setStateBeforeGeneratingTime builds fresh teams, links them as opponents, resets the ball and
 * picks sides and the kick-off team from the time number. Each generateFrame then runs team and
 * unit logic, scripts, movement, ball physics and collisions, advances the clock and copies
 * positions, spin, scores and ball owner into the frame. Debug helpers add per-player and trigger
 * details and clear geometry debug data after reading it. generateMultFrames runs a single parsed
 * mult through a temporary trigger until it ends or an iteration cap is hit.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Library11x11
{
    public partial class Generator
    {
        // Works with one of game time types.
        private partial class TimeGenerator
        {
            #region AuxiliaryMethods


            /// <summary>
            /// Each call replaces both teams with new TeamOnField objects, so any references to the
            /// previous time's teams no longer point at the current state.
            /// </summary>
            private void setStateBeforeGeneratingTime(MatchOrder matchOrder, TimeNumber timeNumber)
            {
                // Remove generation finish marker in base state
                _currentState.matchIsRunning = false;

                // Set teams on field
                _currentState.teamHome = new TeamOnField(this, matchOrder.OrderHome);
                _currentState.teamGuest = new TeamOnField(this, matchOrder.OrderGuest);
                // The mutual enemyTeam links must exist before anything uses teamAttack.enemyTeam,
                // which the defending logic and most condition getters do.
                _currentState.teamHome.enemyTeam = _currentState.teamGuest;
                _currentState.teamGuest.enemyTeam = _currentState.teamHome;
                _currentState.ball.setZeroSpeed();
                _currentState.ball.setZeroZ();
                // Set sides,  attack & defend
                if (timeNumber == TimeNumber.FIRST_TIME || timeNumber == TimeNumber.EXTRA_TIME)
                {
                    // First time and extra time use the order's left team and kick-off team
                    // unchanged.
                    _currentState.teamLeft = matchOrder.LeftTeam;
                    _currentState.teamAttack = matchOrder.TeamBeginsMatch == TeamType.HOME ? _currentState.teamHome : _currentState.teamGuest;
                }
                else if (timeNumber == TimeNumber.SECOND_TIME)
                {
                    // Second time swaps both values. For example, if LeftTeam and TeamBeginsMatch
                    // are both HOME, the guest team is on the left and kicks off.
                    _currentState.teamLeft = matchOrder.LeftTeam == TeamType.HOME ? TeamType.GUEST : TeamType.HOME;
                    _currentState.teamAttack = matchOrder.TeamBeginsMatch == TeamType.HOME ? _currentState.teamGuest : _currentState.teamHome;
                }
                else if (timeNumber == TimeNumber.PENALTY_SHOOTOUT)
                {
                    // Next(2) yields 0 or 1, giving each side an even chance to shoot first;
                    // teamLeft keeps its previous value in this case. For any other time number
                    // teamAttack also keeps its previous value, which must be non-null for the
                    // next step.
                    _currentState.teamAttack = (_random.Next(2) == 0) ? _currentState.teamGuest : _currentState.teamHome;
                }

                // Set time begin team
                _currentState.teamBeginsTime = _currentState.teamAttack.order.TeamType;

                // Set initial position coords
                _currentState.teamHome.teamLogic.setInversedPositionCoords();
                _currentState.teamGuest.teamLogic.setInversedPositionCoords();

                // Clear removed footballers
                _currentState.removedFootballers.Clear();

                // Clear debug data
                Geometry.clearDebugData();
            }

            // Add new frame and iterate it
            public void generateFrame(Frame frame)
            {
                // The frame is stored first so logic and scripts run in this tick can reach it.
                // Logic precedes scripts, movement precedes ball physics, and collisions are
                // checked on the moved ball. The clock is advanced before the snapshot, so each
                // frame carries the time after its own tick.
                _currentFrame = frame;
                iterateLogic();
                _scriptManager.iterate();
                _currentState.moveUnitsToWaypoints();
                _currentState.ball.calcNewPosition();
                _currentState.checkCollisionWithBall();
                _currentState.incDeciseconds();
                addDataToFrame(frame);

                if (_currentState.matchIsRunning)
                {
                    // Possession is credited one unit per frame to the attacking side, and only
                    // while the match is running.
                    _timeRecord.Stats.BallPossession.AddScoreTo(_currentState.teamAttack.order.TeamType);
                }
            }


            private void iterateLogic()
            {
                // Update attacking and defending logic
                _currentState.teamAttack.teamLogic.updateInAttacking();
                // Attack logic is updated before defence each frame.
                _currentState.teamAttack.enemyTeam.teamLogic.updateInDefence();

                // If no one owns the ball, find interceptors
                if (_currentState.matchIsRunning && _currentState.ball.ownerUnit == null)
                {
                    // The interceptor search runs only while the match is running and no unit owns
                    // the ball, for both teams.
                    _currentState.teamAttack.updateInterceptorFootballer();
                    _currentState.teamAttack.enemyTeam.updateInterceptorFootballer();
                }

                // Thinking unit by unit...
                thinkUnitsByLogic();
            }

            // Let units decide what to do by logic
            private void thinkUnitsByLogic()
            {
                // The ball owner decides first, then home and guest players skipping the owner so
                // no one decides twice, and the referee last.
                FootballerOnField ballOwner = CurrentStateOnField.getPlayerWithBall(this);
                if (ballOwner != null)
                {
                    ballOwner.State.decisionWhatToDo();
                }
                foreach (var footballer in _currentState.teamHome.footballersOnField)
                {
                    if (footballer != ballOwner)
                    {
                        // This footballer decides what to do by logic
                        footballer.State.decisionWhatToDo();
                    }
                }
                foreach (var footballer in _currentState.teamGuest.footballersOnField)
                {
                    if (footballer != ballOwner)
                    {
                        // This footballer decides what to do by logic
                        footballer.State.decisionWhatToDo();
                    }
                }
                _currentState.referee.State.decisionWhatToDo();
            }

            // Add coordinates of footballers, ball etc. to frame
            private void addDataToFrame(Frame frame)
            {
                foreach (var footballerOnField in _currentState.teamHome.footballersOnField)
                {
                    // Add coordinates to frame
                    frame.FootballersCoords.Add(footballerOnField.footballer, footballerOnField.coords);
                }
                foreach (var footballerOnField in _currentState.teamGuest.footballersOnField)
                {
                    // Add coordinates to frame
                    frame.FootballersCoords.Add(footballerOnField.footballer, footballerOnField.coords);
                }
                // The spin is copied and its Y and Z are then rebuilt from the ball's own spin: Y
                // becomes -Z and Z becomes the old Y. For example, ball spin (x, 2, 5) is stored
                // as (x, -5, 2).
                frame.ballCoords = _currentState.ball.coords;
                frame.ballSpin = _currentState.ball.spin;

                // Invert spin
                frame.ballSpin.Y = -_currentState.ball.spin.Z;
                frame.ballSpin.Z = _currentState.ball.spin.Y;

                frame.refereeCoords = _currentState.referee.coords;

                // Collect statistics
                frame.scores = new Scores(_timeRecord.Stats.Scores);

                // During the first extra time, once the clock reaches half the duration in
                // deciseconds it is held exactly at that mark. Later frames of that period
                // therefore report the same time instead of running past the halfway point.
                if (_currentState.isFirstExtraTime(_timeRecord) && _currentState.gameDeciseconds >= TimeType.getTimeDurationInMinutes(_timeRecord.TimeNumber) / 2 * Configuration.DECISECONDS_IN_VIRTUAL_MINUTE)
                {
                    _currentState.gameDeciseconds = TimeType.getTimeDurationInMinutes(TimeNumber.EXTRA_TIME) / 2 * Configuration.DECISECONDS_IN_VIRTUAL_MINUTE;
                }

                // This player owns the ball
                frame.currentGameSeconds = _currentState.gameDeciseconds / 10;
                if (_currentState.ball.ownerUnit is FootballerOnField)
                {
                    frame.FootballerWithBall = (_currentState.ball.ownerUnit as FootballerOnField).footballer;
                }
                else
                {
                    frame.FootballerWithBall = null;
                }
            }

            // Get debug data
            private void addDebugDataToFrame(DebugFrame frame)
            {
                // Debug footballers data
                addFootballersDebugDataToFrame(ref frame);

                // Debug other stuff
                frame.refereeWaypoint = _currentState.referee.waypoint;
                // Missing values are written as the text "null" so every debug field holds a
                // string.
                frame.refereeRunningType = _currentState.referee.RunningSpeed.ToString();
                frame.refereeState = _currentState.referee.State.ToString();
                frame.matchIsRunning = _currentState.matchIsRunning;
                frame.teamAttack = _currentState.IsTeamAttack ? _currentState.teamAttack.order.TeamType.ToString() : "null";
                frame.teamLastTouch = (_currentState.teamLastTouch != null) ? _currentState.teamLastTouch.order.TeamType.ToString() : "null";
                frame.ballOwnerUnit = (_currentState.ball.ownerUnit != null) ? _currentState.ball.ownerUnit.ToString() : "null";
                frame.ballControlType = _currentState.ball.controlType.ToString();
                frame.ballSpeed = _currentState.ball.speed;
                frame.ballIsScripted = _currentState.ball.IsScripted;
                // The circle lists are copied before Geometry.clearDebugData runs at the end, so
                // the frame keeps only the shapes gathered since the previous clear.
                frame.circles = new List<Coords>(Geometry.circles);
                frame.circlesRadiuses = new List<float>(Geometry.circlesRadiuses);

                if (_scriptManager.IsTriggerRunning)
                {
                    // Shows the running trigger's name, or "Game logic" when no script trigger is
                    // active.
                    frame.currentTrigger = _scriptManager.CurrentTrigger.Name;
                }
                else
                {
                    frame.currentTrigger = "Game logic";
                }

                Geometry.clearDebugData();
            }

            // Get penalty shootout debug data
            private void addDataToPenaltyShootoutFrame(PenaltyShootoutFrame frame)
            {
                // Add standard data
                addDataToFrame(frame);

                // Add penalty shootout attempts
                if (_timeRecord is PenaltyShootoutRecord)
                {
                    frame.homeTeamAttempts =
                        new List<bool>((_timeRecord as PenaltyShootoutRecord).homeTeamAttempts);
                    frame.guestTeamAttempts =
                        new List<bool>((_timeRecord as PenaltyShootoutRecord).guestTeamAttempts);
                }
            }

            private void addFootballersDebugDataToFrame(ref DebugFrame frame)
            {
                foreach (var player in _currentState.teamHome.footballersOnField)
                {
                    FootballerDebugInfo info = getDebugDataForFootballer(player);
                    frame.TeamsDebugInfo.Add(info);
                }

                foreach (var player in _currentState.teamGuest.footballersOnField)
                {
                    FootballerDebugInfo info = getDebugDataForFootballer(player);
                    frame.TeamsDebugInfo.Add(info);
                }
            }

            private FootballerDebugInfo getDebugDataForFootballer(FootballerOnField player)
            {
                FootballerDebugInfo info = new FootballerDebugInfo();
                info.waypoint = player.waypoint;
                info.runningType = player.RunningSpeed.ToString();
                info.shockTime = player.shockCount;
                info.slowpokeCount = player.slowpokeCount;
                info.isScripted = player.isScripted;
                // An empty string stands in for a missing opponent, so the field always holds
                // text.
                info.opponentNumber = (player.opponent != null) ? player.opponent.footballer.Number.ToString() : "";
                info.stamina = player.stamina;
                info.state = player.State.ToString();
                info.activeZone = new Pair<Coords, Coords>(
                    new Coords(player.activeZone.x1, player.activeZone.y1),
                    new Coords(player.activeZone.x2, player.activeZone.y2));
                return info;
            }
            #endregion AuxiliaryMethods  /////////////////////////////////////////////////////////////////

            // Generate debug frames for a single mult
            public List<Frame> generateMultFrames(GenerationParameters generationParams, string multText)
            {
                // Reuses the first-time setup, then overrides what a debug run needs: a debug
                // event system, a new record, a stopped match and the left-side team as attacker.
                setStateBeforeGeneratingTime(_matchOrder, TimeNumber.FIRST_TIME);
                _eventSystem = new DebugEventSystem(this);
                _timeRecord = new TimeRecord(generationParams, null);
                _currentState.setMatchRunning(false);
                _currentState.teamAttack = _currentState.TeamLeft;

                Mult mult = Configuration.parseMult(multText);
                List<Frame> frames = new List<Frame>();
                Trigger trigger = new Trigger("TempTrigger", mult);
                // The clock is reset only after the trigger has started, so the run's first frame
                // counts from zero.
                _currentState.generationProcess = true;
                _scriptManager.startTrigger(trigger);
                _currentState.gameDeciseconds = 0;

                int iterations = 0;
                // The loop ends when the trigger finishes, when a different trigger takes over, or
                // at the cap. Because of the post-increment, at most MAX_ITERATIONS frames are
                // produced: with a cap of 3, iterations 0, 1 and 2 pass.
                while (_scriptManager.IsTriggerRunning && _scriptManager.CurrentTrigger.Name == "TempTrigger" && iterations++ < MAX_ITERATIONS)
                {
                    DebugFrame frame = generateDebugFrame();
                    frames.Add(frame);
                }
                return frames;
            }
        }
    }
}
