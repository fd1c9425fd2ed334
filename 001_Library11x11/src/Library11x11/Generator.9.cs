using System;
using System.Collections.Generic;
namespace Library11x11
{
    public partial class Generator
    {
		private partial class Mult{
			/// <summary>
			/// Script action that places the ball. One argument names a figure, and the ball goes
			/// to a random point inside it. Two or three arguments give X, Y and an optional Z. Any
			/// other form keeps the current Z.
			/// </summary>
			public static void BallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (args.Length == 1){
					Coords3d ballCoords = scriptManager.Figures[args[0].stringParameter].getRandomCoords(scriptManager.Random);
					// Figure coordinates are written for one side of the pitch. inverseCoords maps
					// them into the current orientation of the state, so one script serves both
					// teams.
					scriptManager.CurrentState.inverseCoords(ref ballCoords);
					scriptManager.CurrentState.ball.coords = ballCoords;
				}
				else{
					scriptManager.CurrentState.ball.coords.X = args[0].floatParameter;
					scriptManager.CurrentState.ball.coords.Y = args[1].floatParameter;
					if (args.Length > 2){
						scriptManager.CurrentState.ball.coords.Z = args[2].floatParameter;
					}
					// The inversion is applied after all components are set, so explicit numbers
					// are read in script orientation just like figure points.
					scriptManager.CurrentState.inverseCoords(ref scriptManager.CurrentState.ball.coords);
				}
				// The ball is freed from any owner before the physics position is synced.
				// Otherwise an owner would keep dragging it back.
				scriptManager.CurrentState.ball.release(BallControlType.NONE);
				// This pushes the edited coords into the physics model. Without it the next
				// physics step would restore the old position.
				scriptManager.CurrentState.ball.setPhysicCoords();
			}
			/// <summary>
			/// Hands the ball to a named unit. args[0] names the unit and args[1] gives the control
			/// type. An unknown name does nothing. Footballers get a with-ball state, and any other
			/// unit, such as the referee, gets RefereeState.
			/// </summary>
			public static void GiveBallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				Unit unitByName = scriptManager.getUnitByName(args[0]);
				if (unitByName == null){return;}
				
				if (unitByName is FootballerOnField){
					unitByName.setState(new WithBallState(scriptManager.Generator, unitByName as FootballerOnField));
				}
				else{
					unitByName.setState(new RefereeState(scriptManager.Generator, unitByName));
				}
				// A pending pass is resolved here. It counts as accurate only while the match runs
				// and only when the receiver is the intended target. The target is cleared either
				// way, so it is never counted twice.
				if (scriptManager.CurrentState.ball.passToUnit != null){
					if (scriptManager.CurrentState.matchIsRunning){
						if (scriptManager.CurrentState.ball.passToUnit == unitByName){
							// The cast assumes that passToUnit, when it matches, is a footballer.
							// A non-footballer receiver matching passToUnit would throw here.
							scriptManager.Generator.TimeRecord.Stats.AccuratePasses.AddScoreTo((unitByName as FootballerOnField).footballer.TeamType);
						}
					}
					scriptManager.CurrentState.ball.passToUnit = null;
				}
				// release must come before ownerUnit is assigned, because release resets ownership
				// and control type for the new holder.
				scriptManager.CurrentState.ball.release(TriggersMultsManager.getBallControlTypeEnum(args[1].enumParameter));
				scriptManager.CurrentState.ball.ownerUnit = unitByName;
				scriptManager.CurrentState.ball.coords.Coords2d = unitByName.coords;
				switch(scriptManager.CurrentState.ball.controlType){
					// A ball held in the hand is lifted to 1.2 for hand height. Every other
					// control type keeps the current Z.
					case BallControlType.HAND:
						scriptManager.CurrentState.ball.coords.Z = 1.2f;
						break;
					default:
						break;	
				}
				if (unitByName is FootballerOnField){
					// Possession changing to the other team while the match runs is logged as a
					// ball loss for the gaining team's TeamType. During stoppages nothing is
					// logged.
					if (scriptManager.CurrentState.teamAttack != (unitByName as FootballerOnField).team){
						if (scriptManager.CurrentState.matchIsRunning){
							scriptManager.CurrentState.ballLoss((unitByName as FootballerOnField).team.order.TeamType);
						}
					}
					scriptManager.CurrentState.teamAttack = (unitByName as FootballerOnField).team;
					scriptManager.CurrentState.teamLastTouch = scriptManager.CurrentState.teamAttack;
					// The assistant shifts only when a different player touches the ball. A player
					// regaining his own ball does not become his own assistant.
					if (scriptManager.CurrentState.lastTouchPlayer != unitByName){
						scriptManager.CurrentState.assistant = scriptManager.CurrentState.lastTouchPlayer;
						scriptManager.CurrentState.lastTouchPlayer = unitByName as FootballerOnField;
					}
				}
			}
			/// <summary>
			/// Records a touch without taking possession. The owner is released, and this
			/// footballer becomes the last toucher and the attacking team. A change of team while
			/// running counts as a ball loss. Unlike GiveBallTo, the assistant is not updated.
			/// </summary>
			public static void TouchBall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					return;
				}
				if (scriptManager.CurrentState.teamAttack != footballer.team){
					if (scriptManager.CurrentState.matchIsRunning){
						scriptManager.CurrentState.ballLoss(footballer.team.order.TeamType);
					}
				}
				scriptManager.CurrentState.ball.releaseOwner();
				scriptManager.CurrentState.lastTouchPlayer = footballer;
				scriptManager.CurrentState.teamAttack = footballer.team;
				scriptManager.CurrentState.teamLastTouch = footballer.team;
			}
			/// <summary>
			/// Drops an owned ball to the ground. Any pending pass target is cleared even if nobody
			/// owned the ball.
			/// </summary>
			public static void ReleaseBall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (scriptManager.CurrentState.ball.ownerUnit != null){
					scriptManager.CurrentState.ball.release(BallControlType.NONE);
					scriptManager.CurrentState.ball.setZeroZ();
				}
				scriptManager.CurrentState.ball.passToUnit = null;
			}
			/// <summary>
			/// Dispatches a scripted match event named by args[0]. Some cases read args[1] or
			/// args[2]. An unknown value throws.
			/// </summary>
			public static void CreateEvent(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				switch(args[0].enumParameter){
					case MultFunctionsEnum.StartGame:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.START_GAME);
						break;
					case MultFunctionsEnum.StartTime:
						// Time start and end are only signalled when a frame exists. Before the
						// first frame the running flags stay unchanged.
						if (scriptManager.Generator.CurrentFrame != null){
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.START_TIME);
							scriptManager.CurrentState.timeIsRunning = true;
							scriptManager.CurrentState.matchIsRunning = true;
						}
						break;
					case MultFunctionsEnum.EndTime:
						if (scriptManager.Generator.CurrentFrame != null){
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.END_TIME);
							scriptManager.CurrentState.timeIsRunning = false;
							scriptManager.CurrentState.matchIsRunning = false;
						}
						break;
					case MultFunctionsEnum.EndFirstExtra:
						if (scriptManager.Generator.CurrentFrame != null){
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.END_FIRST_EXTRA);
						}
						break;
					case MultFunctionsEnum.EndGeneration:
						scriptManager.CurrentState.generationProcess = false;
						break;
					case MultFunctionsEnum.RunMatch:
						scriptManager.CurrentState.matchIsRunning = true;
						break;
					case MultFunctionsEnum.SuspendMatch:
						scriptManager.CurrentState.matchIsRunning = false;
						break;
					case MultFunctionsEnum.PlaySound:
						String soundName = args[1].stringParameter;
						AbstractGameEvent eventSound = new PlaySound(soundName, 1f);
						// Unlike StartTime, this case does not check CurrentFrame. It assumes a
						// frame already exists.
						scriptManager.Generator.CurrentFrame.GameEvents.Add(eventSound);
						scriptManager.Generator.TimeRecord.GameEvents.Add(eventSound);
						break;
					case MultFunctionsEnum.Goal:
						scriptManager.createGoalEvent();
						break;
					case MultFunctionsEnum.BallHitsCrossbar:
						scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.BALL_HITS_CROSSBAR);
						break;
					case MultFunctionsEnum.BallHitsFootballer:
						scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.BALL_HITS_FOOTBALLER);
						break;
					case MultFunctionsEnum.PenaltyShootoutGoal:
						// The attempt is recorded only when the time record is a shootout. The
						// goal event is still created in any period.
						if (scriptManager.Generator.TimeRecord is PenaltyShootoutRecord){
							(scriptManager.Generator.TimeRecord as PenaltyShootoutRecord).addSuccessAttempt(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						// The assistant is cleared so a penalty goal is credited with no assist.
						scriptManager.CurrentState.assistant = null;
						scriptManager.createGoalEvent();
						break;
					case MultFunctionsEnum.PenaltyShootoutFail:
						if (scriptManager.Generator.TimeRecord is PenaltyShootoutRecord){
							(scriptManager.Generator.TimeRecord as PenaltyShootoutRecord).addFailAttempt(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.MISSED_CHANCE);
						break;
					case MultFunctionsEnum.SeriousInjury:
						// Injuries fall on the last player to touch the ball. With no toucher, the
						// event is silently skipped.
						if (scriptManager.CurrentState.lastTouchPlayer != null){
							GameEvent injury = new GameEvent(GameEventType.SERIUOS_INJURY, scriptManager.CurrentState.getCurrentMatchMinute(), scriptManager.Generator.TimeRecord.IsTimeCompensated, 
																							scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType,
																							scriptManager.CurrentState.lastTouchPlayer.footballer,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.GameEvents.Add(injury);
							scriptManager.Generator.EventSystem.handleInjuryEvent(scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType, true);
						}
						break;
					case MultFunctionsEnum.MinorInjury:
						if (scriptManager.CurrentState.lastTouchPlayer != null){
							// A minor injury multiplies stamina by MinorInjuryFallStatsRatio, so a
							// ratio of 0.8 on stamina 100 leaves 80.
							scriptManager.CurrentState.lastTouchPlayer.stamina *= Configuration.MinorInjuryFallStatsRatio;
							scriptManager.CurrentState.lastTouchPlayer.isInjured = true;
							
							GameEvent injury = new GameEvent(GameEventType.MINOR_INJURY, scriptManager.CurrentState.getCurrentMatchMinute(), scriptManager.Generator.TimeRecord.IsTimeCompensated, 
																							scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType,
																							scriptManager.CurrentState.lastTouchPlayer.footballer,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.GameEvents.Add(injury);
							scriptManager.Generator.EventSystem.handleInjuryEvent(scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType, false);
						}
						break;
					case MultFunctionsEnum.YellowCard:
						// Card, foul, penalty, shot and corner events are recorded only when
						// IsTeamAttack holds. Otherwise the whole case is a no-op.
						if (scriptManager.CurrentState.IsTeamAttack){
							FootballerOnField footballerOnField = scriptManager.getFootballerByName(args[1]);
							// Yellow cards also add the player to WarnedFootballers. Red cards
							// only bump the counter. The name lookup result is used without a null
							// check.
							scriptManager.Generator.TimeRecord.Stats.WarnedFootballers.Add(footballerOnField.footballer);
							scriptManager.Generator.TimeRecord.Stats.YellowCards.AddScoreTo(footballerOnField.team.order.TeamType);
							
							GameEvent eventGame = new GameEvent(GameEventType.YELLOW_CARD, 
																scriptManager.CurrentState.getCurrentMatchMinute(), 
																scriptManager.Generator.TimeRecord.IsTimeCompensated, 
																footballerOnField.team.order.TeamType,
																footballerOnField.footballer,
																null,
																0,0);
							
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.YELLOW_CARD);
						}
						break;
					case MultFunctionsEnum.RedCard:
						if (scriptManager.CurrentState.IsTeamAttack){
							FootballerOnField footballerOnField = scriptManager.getFootballerByName(args[1]);							
							
							GameEvent eventGame = new GameEvent(GameEventType.RED_CARD, 
																scriptManager.CurrentState.getCurrentMatchMinute(), 
																scriptManager.Generator.TimeRecord.IsTimeCompensated, 
																footballerOnField.team.order.TeamType,
																footballerOnField.footballer,
																null,
																0,0);
							scriptManager.Generator.TimeRecord.Stats.RedCards.AddScoreTo(footballerOnField.team.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.RED_CARD);
						}
						break;
					case MultFunctionsEnum.FreeKick:
						if (scriptManager.CurrentState.IsTeamAttack){
							// Free kicks, penalties and fouls are tagged with the enemy of the
							// attacking team, meaning the defending side.
							GameEvent eventGame = new GameEvent(GameEventType.FREEKICK,scriptManager.CurrentState.getCurrentMatchMinute(),
																scriptManager.Generator.TimeRecord.IsTimeCompensated,
																scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
																							null,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
						}
						break;
					case MultFunctionsEnum.Penalty:
						if (scriptManager.CurrentState.IsTeamAttack){
							scriptManager.CurrentState.assistant = null;
							GameEvent eventGame = new GameEvent(GameEventType.PENALTY,scriptManager.CurrentState.getCurrentMatchMinute(),
																scriptManager.Generator.TimeRecord.IsTimeCompensated,
																scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
																							null,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.PENALTY);
						}
						break;
					case MultFunctionsEnum.AutoSubstitution:
						FootballerOnField footOnFieldInjured = scriptManager.getFootballerByName(args[1]);
						if (footOnFieldInjured != null){
							footOnFieldInjured.team.seriousInjurySubstitution(footOnFieldInjured);
						}
						break;
					case MultFunctionsEnum.Foul:
						if (scriptManager.CurrentState.IsTeamAttack){
							GameEvent eventGame = new GameEvent(GameEventType.FOUL, scriptManager.CurrentState.getCurrentMatchMinute(),
																scriptManager.Generator.TimeRecord.IsTimeCompensated,
																scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
																							null,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							// The foul is scored against the defending team, and unlike a free
							// kick it is not added to Stats.GameEvents.
							scriptManager.Generator.TimeRecord.Stats.Fouls.AddScoreTo(scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
						}
						break;
					case MultFunctionsEnum.Shot:
						if (scriptManager.CurrentState.IsTeamAttack){
							GameEvent eventGame = new GameEvent(GameEventType.SHOT, 
                                                                scriptManager.CurrentState.getCurrentMatchMinute(),
                                                                scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							// The shot event carries the defending team, but the count goes to the
							// attacking team.
							scriptManager.Generator.TimeRecord.Stats.Shots.AddScoreTo(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						break;
					case MultFunctionsEnum.ShotOnGoal:
						if (scriptManager.CurrentState.IsTeamAttack){
							GameEvent eventGame = new GameEvent(GameEventType.SHOT_ON_GOAL, 
                                                                scriptManager.CurrentState.getCurrentMatchMinute(),
                                                                scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.ShotsOnGoal.AddScoreTo(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						break;
					case MultFunctionsEnum.Corner:
						if (scriptManager.CurrentState.IsTeamAttack){
							GameEvent eventGame = new GameEvent(GameEventType.CORNER, scriptManager.CurrentState.getCurrentMatchMinute(),
                                                                scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.Corners.AddScoreTo(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						break;
					case MultFunctionsEnum.StartSlowmode:
						scriptManager.CurrentState.slowMode = true;
						// Every slowmode start is counted. The end is not counted.
						scriptManager.Generator.TimeRecord.incSlowmodeCount();
						break;
					case MultFunctionsEnum.EndSlowmode:
						scriptManager.CurrentState.slowMode = false;
						break;
					case MultFunctionsEnum.Perk:
						FootballerOnField footballer = scriptManager.getFootballerByName(args[1]);
						// The perk name in args[2] is parsed case-insensitively. An unknown name
						// throws from Enum.Parse.
						Perk perk = (Perk)Enum.Parse(typeof(Perk),args[2].stringParameter,true);
						PerkEvent eventPerk = new PerkEvent(footballer.footballer, perk);
						scriptManager.Generator.CurrentFrame.GameEvents.Add(eventPerk);
						scriptManager.Generator.TimeRecord.GameEvents.Add(eventPerk);
						// Showing a perk always ends slowmode.
						scriptManager.CurrentState.slowMode = false;
						break;
					case MultFunctionsEnum.WalkoverAttack:
						// A walkover forces the score to 3 to 0 for the attacking side, replacing
						// any real score.
						scriptManager.Generator.TimeRecord.Stats.Scores.SetScoresTo(scriptManager.CurrentState.teamAttack.order.TeamType,
                                                                                    3);
						scriptManager.Generator.TimeRecord.Stats.Scores.SetScoresTo(scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
                                                                                    0);
                        GameEvent eventWalkoverAtt = new GameEvent(GameEventType.WALKOVER, scriptManager.CurrentState.getCurrentMatchMinute(),
																	scriptManager.CurrentState.teamAttack.order.TeamType);
						scriptManager.Generator.CurrentFrame.GameEvents.Add(eventWalkoverAtt);
						scriptManager.Generator.TimeRecord.GameEvents.Add(eventWalkoverAtt);
						break;
					case MultFunctionsEnum.WalkoverDefend:
						// This mirrors WalkoverAttack with the defending team as the winner.
						scriptManager.Generator.TimeRecord.Stats.Scores.SetScoresTo(scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
                                                                                    3);
						scriptManager.Generator.TimeRecord.Stats.Scores.SetScoresTo(scriptManager.CurrentState.teamAttack.order.TeamType,
                                                                                    0);
                        GameEvent eventWalkoverDef = new GameEvent(GameEventType.WALKOVER, scriptManager.CurrentState.getCurrentMatchMinute(),
																   scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
						scriptManager.Generator.CurrentFrame.GameEvents.Add(eventWalkoverDef);
						scriptManager.Generator.TimeRecord.GameEvents.Add(eventWalkoverDef);
						break;
					case MultFunctionsEnum.VeryDangerousMoment:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.VERY_DANGEROUS_MOMENT);
						break;
					case MultFunctionsEnum.DangerousMoment:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.DANGEROUS_MOMENT);
						break;
					case MultFunctionsEnum.MissedGoodChance:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.MISSED_GOOD_CHANCE);
						break;
					case MultFunctionsEnum.MissedChance:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.MISSED_CHANCE);
						break;
					case MultFunctionsEnum.Cross:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.CROSS);
						break;
					default:
						throw(new Exception("Unknown Event: " + args[0]));
				}
			}		
			/// <summary>
			/// The footballer is stored in removedFootballers before it is taken off its team, so
			/// later code can still find it.
			/// </summary>
			public static void RemovePlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				scriptManager.CurrentState.removedFootballers.Add(footballer);
				footballer.team.removeFootballer(footballer);				
			}
			/// <summary>
			/// A pass only happens when a footballer owns the ball. The target is stored first so
			/// GiveBallTo can later score it as accurate.
			/// </summary>
			public static void PassTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
					scriptManager.CurrentState.ball.passToUnit = footballer;
					(scriptManager.CurrentState.ball.ownerUnit as FootballerOnField).passTo(footballer);
				}
			}
			public static void ThrowInTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The numeric argument to sendBall differs per kind of kick: 3.3 for throw-ins and
				// chips, 4 for direct crosses, 7.5 for shots, 9 for terrible shots.
				scriptManager.sendBall(args, 3.3f, CurveType.DIRECT);
			}
			public static void MakeReliablePass(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					(scriptManager.CurrentState.ball.ownerUnit as FootballerOnField).makeReliablePass();
				}
			}
			public static void ShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.SHOT);
				scriptManager.sendBall(args, 7.5f, CurveType.DIRECT);
			}
			public static void TerribleShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.SHOT_TERRIBLE);
				scriptManager.sendBall(args, 9f, CurveType.DIRECT);
			}
			public static void DirectCrossTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				scriptManager.sendBall(args, 4f, CurveType.DIRECT);
			}
			/// <summary>
			/// The cross event fires even when nobody owns the ball and the method returns early.
			/// </summary>
			public static void CrossTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				FootballerOnField footballer = null;
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					footballer = scriptManager.CurrentState.ball.ownerUnit as FootballerOnField;
				}
				else{
					return;
				}
				// args[0] is tried first as a footballer name and then as a figure name. If
				// neither resolves, nothing is sent.
				FootballerOnField targetFootballer = scriptManager.getFootballerByName(args[0]);
				if (targetFootballer != null){
					footballer.crossTo(targetFootballer);
				}
				else if (scriptManager.Figures[args[0].stringParameter] != null){
					Coords3d target = scriptManager.Figures[args[0].stringParameter].getRandomCoords(scriptManager.Random);
					scriptManager.CurrentState.inverseCoords(ref target);
					footballer.crossTo(target);
				}
			}
			public static void ChipShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				scriptManager.sendBall(args, 3.3f, CurveType.DIRECT);
			}
			public static void ChangeBallDirection(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				float beta;
				// An argument starting with "Random" draws a new angle. Any other value keeps the
				// ball's current beta or gamma.
				if (args[0].stringParameter.StartsWith("Random")){
					beta = (float)scriptManager.getRandomAngle(args[0].stringParameter);
				}
				else{
					beta = scriptManager.CurrentState.ball.getBeta();
				}
				float gamma;
				if (args[1].stringParameter.StartsWith("Random")){
					gamma = (float)scriptManager.getRandomAngle(args[1].stringParameter);
					// Only a random gamma is inverted in Y. A kept gamma is already in field
					// orientation.
					scriptManager.CurrentState.inverseY(ref gamma);
				}
				else{
					gamma = scriptManager.CurrentState.ball.getGamma();
				}
				float zCoeficient = (float)args[2].floatParameter;
				scriptManager.CurrentState.ball.changeDirection(beta, gamma, zCoeficient);
			}
			public static void ReflectBallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				string figureName = args[0].stringParameter;
				Coords3d point = scriptManager.Figures[figureName].getRandomCoords(scriptManager.Random);
				scriptManager.CurrentState.inverseCoords(ref point);
				scriptManager.CurrentState.ball.reflectTo(point);
			}
			/// <summary>
			/// SetRole takes exactly two arguments: the role name first and the footballer second.
			/// A wrong count throws, and an unknown footballer does nothing.
			/// </summary>
			public static void SetRole(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (args.Length != 2){
					throw new Exception("2 arguments required to set role!");
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[1]);
				if (footballer == null){return;}
				scriptManager.updateUserRoles(args[0].stringParameter, footballer);
				// The player is removed from other roles on his own side only: attack roles for
				// the attacking team and defend roles otherwise.
				if (footballer.team == scriptManager.CurrentState.teamAttack){
					scriptManager.removeFromOthersAttack(footballer, true);
				}
				else{
					scriptManager.removeFromOthersDefend(footballer, true);
				}
			}
			public static void SetCornerSide(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				switch(args[0].enumParameter){
					case MultFunctionsEnum.DOWN:
						scriptManager.CurrentState.cornerSideUp = false;
						break;
					case MultFunctionsEnum.UP:
						scriptManager.CurrentState.cornerSideUp = true;
						break;
					case MultFunctionsEnum.BALL:
						// BALL picks the up side when the ball's Y is strictly positive. Y equal
						// to 0 counts as down.
						scriptManager.CurrentState.cornerSideUp = scriptManager.CurrentState.ball.coords.Y > 0;
						break;
					case MultFunctionsEnum.RANDOM:
						scriptManager.CurrentState.cornerSideUp = scriptManager.Random.Next(2) == 0? false : true;
						break;
					default:
						throw(new Exception("CornerSide not found!"));
				}
			}
			public static void SetFootballerShock(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (args.Length == 0){
					return;
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					throw(new Exception("Footballer "+args[0].stringParameter+" is not found."));
				}
				// The shock value is applied only when exactly two arguments are given. A single
				// argument just validates that the name exists.
				if (args.Length == 2){
					// The float is cast to byte, so the fraction is dropped. Values outside 0 to
					// 255 are outside byte range and are not clamped here.
					byte shock = (byte)args[1].floatParameter;
					footballer.setShock(shock);
				}
			}
			public static void SetFootballerShockRatio(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (args.Length == 0){
					return;
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					throw(new Exception("Footballer "+args[0]+" is not found"));
				}
				if (args.Length == 2){
					byte shock = (byte)args[1].floatParameter;
					footballer.setShockRatio(shock);
				}
			}
			public static void SetCoveredPlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				FootballerOnField covering = scriptManager.getFootballerByName(args[0]);
				FootballerOnField covered = scriptManager.getFootballerByName(args[2]);
				if ((covering != null) && (covered != null)){
					covering.isScripted = true;
					covered.isScripted = true;
					// The state is set on the covered player and takes the covering player as its
					// target. Both are marked scripted.
					covered.setState(new CoveringState(scriptManager.Generator, covered, covering));
				}
			}
			public static void SetFollowingPlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				Unit following = scriptManager.getUnitByName(args[0]);
				FootballerOnField myFollowsFootballer = scriptManager.getFootballerByName(args[2]);
				if ((following != null) && (myFollowsFootballer != null)){
					following.isScripted = true;
					// args[1] is passed both to setUnitScriptedStates and to FollowState, and
					// args[3] goes only to FollowState.
					scriptManager.setUnitScriptedStates(myFollowsFootballer, args[1].floatParameter);
					myFollowsFootballer.setState(new FollowState(scriptManager.Generator, myFollowsFootballer, following, args[1].floatParameter, args[3].floatParameter));
				}
			}
			public static void SetFootballerFidgety(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				List<Unit> unitList = scriptManager.getUnitsByRole(args[2]);
				foreach (Unit unit in unitList){
					if (unit is FootballerOnField){
						unit.isScripted = true;
						// The first waypoint is a random figure point, inverted to field
						// orientation before FidgetyState starts.
						unit.waypoint = figure.getRandomCoords(scriptManager.Random).Coords2d;
						scriptManager.CurrentState.inverseCoords(ref unit.waypoint);
						unit.setState(new FidgetyState(scriptManager.Generator, unit, figure, args[1].floatParameter));
					}
				}
			}
			public static void AddWaypontToRoute(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Roles start at index 2. getNewWaypoint reads the waypoint from args, and args[1]
				// is the speed.
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++){
					List<Unit> units = scriptManager.getUnitsByRole(args[roleIndex]);
					foreach (Unit unit in units){
						scriptManager.setUnitScriptedStates(unit, 0f);
						Coords newWaypoint = scriptManager.getNewWaypoint(args);
						float speed = args[1].floatParameter;
						// The first waypoint of a new route also becomes the immediate target and
						// sets the running speed. Later calls only append to the route.
						if (!(unit.State is RoutedState)){
							unit.setState(new RoutedState(scriptManager.Generator, unit));
							unit.setRunningSpeed(speed);
							unit.waypoint = newWaypoint;
						}
						(unit.State as RoutedState).addWaypoint(new Pair<float,Coords>(speed, newWaypoint));
					}
				}
			}
			/// <summary>
			/// Z is written without inversion, since only X and Y depend on orientation.
			/// </summary>
			public static void SetBallZ(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				float ballZ = args[0].floatParameter;
				scriptManager.CurrentState.ball.coords.Z = ballZ;
				scriptManager.CurrentState.ball.setPhysicCoords();
			}
			public static void UnscriptAll(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				scriptManager.CurrentState.referee.isScripted = false;
				// Only the referee and players on the field are unscripted. Anyone removed keeps
				// their flag.
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamAttack.footballersOnField){
					footballer.isScripted = false;
				}
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamAttack.enemyTeam.footballersOnField){
					footballer.isScripted = false;
				}
			}
			public static void StoreBallCoords(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The physics coords are stored, not the raw coords, so the saved value matches
				// what the simulation used.
				scriptManager.CurrentState.ball.storedCoords = scriptManager.CurrentState.ball.PhysicCoords;
			}
			public List<DelegateParameters> functions = new List<DelegateParameters>();
		}
    }
}
