/*
 * Moves players on the pitch one frame at a time toward their waypoint and switches their
 * behaviour states. Running speed comes from the configured per-running-type table, and
 * goToWaypoint clamps each step so the unit lands exactly on the waypoint and then stands. An
 * intercepting unit that is not the receiver keeps running unless the ball's next position is
 * within its reach. setScriptedState routes around the mesh when the match is stopped and either
 * the unit's position or its waypoint is off the field.
 */
using System;

namespace Library11x11 {
    public partial class Generator {

        private class TacticPositions {
            public OpeningType maxAvailableOpeningType;
            public Coords attackCoords = new Coords();
            public Coords startCoords = new Coords();
            public Coords defendCoords = new Coords();
            public Coords shiftFromPositionCoords = new Coords();
        }

        private partial class Unit {
            protected TimeGenerator _generator;
            public Coords coords;
            public Coords waypoint;
            public Coords speed;
            public bool isScripted;
            protected State _state;
            /// <summary>
            /// Zero means standing; isStands tests exactly this value.
            /// </summary>
            protected float _runningSpeed = 0;

            public Unit(TimeGenerator generator) {
                _generator = generator;
            }

            /// <summary>
            /// Replaces the state only when the new one differs from the current one under the !=
            /// operator.
            /// </summary>
            internal virtual void setState(State newState) {
                if (_state != newState) {
                    _state = newState;
                }
            }

            internal float RunningSpeed { get { return _runningSpeed; } }

            internal virtual float getSpeedByRunningType(RunningType runningType) {
                return Configuration.RunningTypeSpeeds[runningType];
            }

            internal virtual float getRunningSpeed() {
                return _runningSpeed;
            }

            internal virtual void setRunningType(RunningType runningType) {
                _runningSpeed = Configuration.RunningTypeSpeeds[runningType];
            }

            /// <summary>
            /// percentage is a fraction of MAX_SPEED; for example, 0.5 gives half the top speed.
            /// </summary>
            internal virtual void setRunningSpeed(float percentage) {
                _runningSpeed = Configuration.RunningTypeSpeeds[RunningType.MAX_SPEED] * percentage;
            }

            /// <summary>
            /// Because getNewSpeed never steps past the remaining distance, the last step lands
            /// exactly on the waypoint and the equality test stops the unit. A step under EPS on
            /// both axes also stops it, with zero speed.
            /// </summary>
            internal virtual void goToWaypoint() {
                speed = getNewSpeed(waypoint, _runningSpeed);
                if (Geometry.abs(speed.X) < Configuration.EPS && Geometry.abs(speed.Y) < Configuration.EPS) {
                    setRunningTypeStanding();
                    speed.X = 0; speed.Y = 0;
                }
                coords.X += speed.X;
                coords.Y += speed.Y;
                if (coords == waypoint) {
                    setRunningTypeStanding();
                }
            }

            /// <summary>
            /// An intercepting, non-receiving unit keeps moving unless the ball's next position is
            /// within 0.36 of it by calcDistanceToCompare and no higher than FOOTBALLER_HEIGHT.
            /// That ball position is the next path point when the ball is scripted, storedCoords
            /// when a teleport is pending, or a physics step otherwise. Any other unit stands at
            /// once.
            /// </summary>
            private void setRunningTypeStanding() {
                if (_state is InterceptBallState) {
                    if (!(_state as InterceptBallState).isReceiving()) {
                        var height = Configuration.FOOTBALLER_HEIGHT;
                        var radius = 0.36f;
                        Coords3d nextBallCoords;
                        if (_generator.CurrentState.ball.IsScripted) {
                            nextBallCoords = _generator.CurrentState.ball.getNextPhysCoords();
                        } else if (_generator.CurrentState.ball.IsTeleportOnNextFrame) {
                            nextBallCoords = _generator.CurrentState.ball.storedCoords;
                        } else {
                            var newSpeed = _generator.CurrentState.ball.getNextSpeed();
                            nextBallCoords = _generator.CurrentState.ball.getNextPhysCoords(newSpeed);
                        }
                        var distance = Geometry.calcDistanceToCompare(coords, nextBallCoords.Coords2d);
                        if (!(distance - radius < Configuration.EPS) || height < nextBallCoords.Z) {
                            return;
                        }
                    }
                }
                _runningSpeed = 0;
            }

            /// <summary>
            /// Each component is clamped separately to the remaining offset; a waypoint 0.3 ahead
            /// in X at speed 1 gives a step of 0.3 in X.
            /// </summary>
            public Coords getNewSpeed(Coords waypoint, float speed) {
                Coords result;
                var dY = waypoint.Y - coords.Y;
                var dX = waypoint.X - coords.X;
                var currAngle = (float)Math.Atan2(dY, dX);
                result.X = (float)(Math.Cos(currAngle) * speed);
                result.Y = (float)(Math.Sin(currAngle) * speed);
                if (Geometry.abs(dX) < Geometry.abs(result.X)) result.X = dX;
                if (Geometry.abs(dY) < Geometry.abs(result.Y)) result.Y = dY;
                return result;
            }

            internal bool isStands() {
                return _runningSpeed == 0;
            }

            internal virtual void setInterceptorState(bool receiving) {
                setState(new InterceptBallState(_generator, this, receiving));
            }

            /// <summary>
            /// Sets _state directly, bypassing setState; a routed state is used only when the route
            /// around the mesh has more than one point.
            /// </summary>
            internal void setScriptedState() {
                if (!_generator.CurrentState.matchIsRunning && (Geometry.isCoordsOutOfField(coords) || Geometry.isCoordsOutOfField(waypoint))) {
                    var pointsList = makeRouteAroundMesh(waypoint);
                    if (pointsList.Count > 1) {
                        _state = new RoutedState(_generator, this, pointsList, false);
                    } else {
                        _state = new ScriptedState(_generator, this);
                    }
                } else {
                    _state = new ScriptedState(_generator, this);
                }
            }
        }
    }
}
