/*
 * Carries out the script commands that drive a generated match: each static method reads its
 * arguments from a MultFunctionParameters array and changes the shared CurrentState held by the
 * TriggersMultsManager (ball, teams, roles, flags). Game moments become GameEvent objects, added
 * to the current frame, the time record and often its Stats, and the Generator's EventSystem is
 * told about them. Figures are looked up by name in scriptManager.Figures and live in the script
 * frame, so their points go through inverseCoords before units or the ball use them, and a figure
 * must be created before a command names it. Units are moved through the shared private helpers
 * near the end, mainly sendUnitTo and setSpeed, and roles go through setFootballerRole and
 * dropRole.
 */
using System;
using System.Collections.Generic;
namespace Library11x11
{
    public partial class Generator
    {
		private partial class Mult{
			/// <summary>
			/// With one argument it names a figure and the ball lands on a random point of it; with
			/// two or three it takes X, Y and an optional Z. Either way the point is in the script
			/// frame and is converted before use, then the ball is released and its physics
			/// position synced.
			/// </summary>
			public static void BallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (args.Length == 1){
					Coords3d ballCoords = scriptManager.Figures[args[0].stringParameter].getRandomCoords(scriptManager.Random);
					// The figure point is in the script frame; inverseCoords turns it into field
					// coordinates before it becomes the ball position.
					scriptManager.CurrentState.inverseCoords(ref ballCoords);
					scriptManager.CurrentState.ball.coords = ballCoords;
				}
				else{
					// X and Y are written straight into the ball and converted in place
					// afterwards, so for a moment the ball holds script-frame values.
					scriptManager.CurrentState.ball.coords.X = args[0].floatParameter;
					scriptManager.CurrentState.ball.coords.Y = args[1].floatParameter;
					// With only two numbers Z keeps the ball's previous height, and that old Z
					// still goes through the inversion together with X and Y.
					if (args.Length > 2){
						scriptManager.CurrentState.ball.coords.Z = args[2].floatParameter;
					}
					scriptManager.CurrentState.inverseCoords(ref scriptManager.CurrentState.ball.coords);
				}
				// The ball is given the NONE control type after it is placed, so a ball moved here
				// is not left in a player's hands.
				scriptManager.CurrentState.ball.release(BallControlType.NONE);
				// The physics position is synced only after coords is final; SetBallZ follows the
				// same order.
				scriptManager.CurrentState.ball.setPhysicCoords();
			}
			/// <summary>
			/// args[0] names the receiving unit and args[1] the control type. A footballer gets
			/// WithBallState, any other unit RefereeState; the pass bookkeeping is settled, the
			/// ball is attached to the unit, and for a footballer possession, last touch and
			/// assistant are updated.
			/// </summary>
			public static void GiveBallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				Unit unitByName = scriptManager.getUnitByName(args[0]);
				// An unknown name leaves the ball and every state untouched.
				if (unitByName == null){return;}
				
				if (unitByName is FootballerOnField){
					unitByName.setState(new WithBallState(scriptManager.Generator, unitByName as FootballerOnField));
				}
				else{
					unitByName.setState(new RefereeState(scriptManager.Generator, unitByName));
				}
				// This check must run before passToUnit is cleared below; it is what turns a
				// pending pass into a counted accurate pass.
				if (scriptManager.CurrentState.ball.passToUnit != null){
					// Accurate passes count only while the match is running, so scripted restarts
					// do not add to the statistic.
					if (scriptManager.CurrentState.matchIsRunning){
						if (scriptManager.CurrentState.ball.passToUnit == unitByName){
							scriptManager.Generator.TimeRecord.Stats.AccuratePasses.AddScoreTo((unitByName as FootballerOnField).footballer.TeamType);
						}
					}
					scriptManager.CurrentState.ball.passToUnit = null;
				}
				// release sets the control type before ownerUnit is assigned; the switch below
				// reads that control type back from the ball.
				scriptManager.CurrentState.ball.release(TriggersMultsManager.getBallControlTypeEnum(args[1].enumParameter));
				scriptManager.CurrentState.ball.ownerUnit = unitByName;
				// Only X and Y follow the unit; Z stays as it was unless the ball is held in the
				// hands.
				scriptManager.CurrentState.ball.coords.Coords2d = unitByName.coords;
				switch(scriptManager.CurrentState.ball.controlType){
					case BallControlType.HAND:
						// For HAND control the ball is lifted to the configured hands height;
						// every other control type keeps the current Z.
						scriptManager.CurrentState.ball.coords.Z = Configuration.FOOTBALLER_HANDS_HEIGHT;
						break;
					default:
						break;	
				}
				if (unitByName is FootballerOnField){
					// The comparison uses teamAttack before it is overwritten two lines down,
					// otherwise a change of possession could never be seen.
					if (scriptManager.CurrentState.teamAttack != (unitByName as FootballerOnField).team){
						if (scriptManager.CurrentState.matchIsRunning){
							// ballLoss is called with the receiving side's team type, and only
							// while the match is running.
							scriptManager.CurrentState.ballLoss((unitByName as FootballerOnField).team.order.TeamType);
						}
					}
					scriptManager.CurrentState.teamAttack = (unitByName as FootballerOnField).team;
					scriptManager.CurrentState.teamLastTouch = scriptManager.CurrentState.teamAttack;
					// The previous toucher becomes the assistant only when the ball goes to a
					// different player, so a player who gets the ball back keeps the earlier
					// assistant.
					if (scriptManager.CurrentState.lastTouchPlayer != unitByName){
						scriptManager.CurrentState.assistant = scriptManager.CurrentState.lastTouchPlayer;
						scriptManager.CurrentState.lastTouchPlayer = unitByName as FootballerOnField;
					}
				}
			}
			/// <summary>
			/// Marks a touch without taking possession: the ball loses its owner, and the
			/// footballer's side becomes the attacking and last-touching team. Unlike GiveBallTo
			/// the assistant is not shifted and the footballer is not given a state.
			/// </summary>
			public static void TouchBall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					return;
				}
				// Same possession test as in GiveBallTo, made before teamAttack changes, and again
				// only counted while the match runs.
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
			/// Only a held ball is released and dropped to zero height; a loose ball keeps its
			/// height. The pending pass target is cleared in both cases, so a later GiveBallTo no
			/// longer counts an accurate pass.
			/// </summary>
			public static void ReleaseBall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				if (scriptManager.CurrentState.ball.ownerUnit != null){
					scriptManager.CurrentState.ball.release(BallControlType.NONE);
					scriptManager.CurrentState.ball.setZeroZ();
				}
				scriptManager.CurrentState.ball.passToUnit = null;
			}
			/// <summary>
			/// args[0] chooses the event and later arguments depend on it. Some cases only tell the
			/// EventSystem; others build a GameEvent and add it to the current frame, the time
			/// record and, for some, the Stats, and may change counters or flags. Any value not
			/// listed throws.
			/// </summary>
			public static void CreateEvent(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				switch(args[0].enumParameter){
					case MultFunctionsEnum.StartGame:
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.START_GAME);
						break;
					case MultFunctionsEnum.StartTime:
						// Start and end of a time are handled only when a current frame exists;
						// each sets the time and match flags together.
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
					// Clears the generationProcess flag of the current state; nothing else changes
					// here.
					case MultFunctionsEnum.EndGeneration:
						scriptManager.CurrentState.generationProcess = false;
						break;
					// RunMatch and SuspendMatch change only matchIsRunning, leaving timeIsRunning
					// as it is; matchIsRunning is what gates ball-loss and accurate-pass counting
					// above.
					case MultFunctionsEnum.RunMatch:
						scriptManager.CurrentState.matchIsRunning = true;
						break;
					case MultFunctionsEnum.SuspendMatch:
						scriptManager.CurrentState.matchIsRunning = false;
						break;
					case MultFunctionsEnum.PlaySound:
						// args[1] is the sound name; the sound event goes to the frame and the
						// record but not to the Stats.
						String soundName = args[1].stringParameter;
						AbstractGameEvent eventSound = new PlaySound(soundName, 1f);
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
						// The attempt is recorded only when the current time record is a
						// PenaltyShootoutRecord, and is credited to the attacking team.
						if (scriptManager.Generator.TimeRecord is PenaltyShootoutRecord){
							(scriptManager.Generator.TimeRecord as PenaltyShootoutRecord).addSuccessAttempt(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						// The assistant is cleared before createGoalEvent runs, so a shoot-out
						// goal is created with no assistant set.
						scriptManager.CurrentState.assistant = null;
						scriptManager.createGoalEvent();
						break;
					case MultFunctionsEnum.PenaltyShootoutFail:
						if (scriptManager.Generator.TimeRecord is PenaltyShootoutRecord){
							(scriptManager.Generator.TimeRecord as PenaltyShootoutRecord).addFailAttempt(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						// A missed shoot-out kick is reported to the EventSystem as an ordinary
						// missed chance.
						scriptManager.Generator.EventSystem.handleGameEvent(GameEventType.MISSED_CHANCE);
						break;
					case MultFunctionsEnum.SeriousInjury:
						// Injuries fall on the last player to touch the ball; with nobody recorded
						// the case does nothing.
						if (scriptManager.CurrentState.lastTouchPlayer != null){
							GameEvent injury = new GameEvent(GameEventType.SERIUOS_INJURY, scriptManager.CurrentState.getCurrentMatchMinute(), scriptManager.Generator.TimeRecord.IsTimeCompensated, 
																							scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType,
																							scriptManager.CurrentState.lastTouchPlayer.footballer,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.Stats.GameEvents.Add(injury);
							scriptManager.Generator.TimeRecord.GameEvents.Add(injury);
							// The true argument marks the injury as serious; the minor case below
							// passes false.
							scriptManager.Generator.EventSystem.handleInjuryEvent(scriptManager.CurrentState.lastTouchPlayer.team.order.TeamType, true);
						}
						break;
					case MultFunctionsEnum.MinorInjury:
						if (scriptManager.CurrentState.lastTouchPlayer != null){
							// Stamina is scaled by MinorInjuryFallStatsRatio; a ratio of 0.8 turns
							// a stamina of 50 into 40.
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
						// Cards, fouls, free kicks, penalties, shots and corners are recorded only
						// while CurrentState.IsTeamAttack holds; otherwise the case does nothing.
						if (scriptManager.CurrentState.IsTeamAttack){
							// args[1] names the booked player; an unknown name ends the case with
							// nothing recorded.
							FootballerOnField footballerOnField = scriptManager.getFootballerByName(args[1]);
							if (footballerOnField == null){break;}
							// Yellow cards also add the player to WarnedFootballers. Red cards
							// only bump the counter.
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
						// The red card is counted and recorded, but the player stays on the field
						// here; RemovePlayer is the function in this class that takes a player
						// off.
						if (scriptManager.CurrentState.IsTeamAttack){
							FootballerOnField footballerOnField = scriptManager.getFootballerByName(args[1]);							
							if (footballerOnField == null){break;}
							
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
							// The free-kick event is tagged with the defending side,
							// teamAttack.enemyTeam; it goes to the frame and record only, with no
							// Stats entry and no EventSystem call.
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
							// The assistant is cleared as soon as a penalty is given, so a later
							// goal from it starts with no assistant.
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
						// args[1] names the injured player, whose team replaces him; unlike the
						// card cases this does not depend on IsTeamAttack.
						FootballerOnField footOnFieldInjured = scriptManager.getFootballerByName(args[1]);
						if (footOnFieldInjured != null){
							footOnFieldInjured.team.seriousInjurySubstitution(footOnFieldInjured);
						}
						break;
					case MultFunctionsEnum.Foul:
						if (scriptManager.CurrentState.IsTeamAttack){
							// Both the foul event and the Fouls counter go to the defending side,
							// teamAttack.enemyTeam.
							GameEvent eventGame = new GameEvent(GameEventType.FOUL, scriptManager.CurrentState.getCurrentMatchMinute(),
																scriptManager.Generator.TimeRecord.IsTimeCompensated,
																scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType,
																							null,
																							null,
																							0,0);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.Fouls.AddScoreTo(scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
						}
						break;
					case MultFunctionsEnum.Shot:
						if (scriptManager.CurrentState.IsTeamAttack){
							// This shorter GameEvent form has no time-compensation flag. The event
							// is tagged with the defending side while the Shots counter goes to
							// the attacking side: with home attacking, the event carries the guest
							// type and home's shot count rises by one.
							GameEvent eventGame = new GameEvent(GameEventType.SHOT, 
                                                                scriptManager.CurrentState.getCurrentMatchMinute(),
                                                                scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.Shots.AddScoreTo(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						break;
					case MultFunctionsEnum.ShotOnGoal:
						if (scriptManager.CurrentState.IsTeamAttack){
							// Same split as Shot: the event names the defending side and
							// ShotsOnGoal rises for the attacking side.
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
							// Same split again: the corner event names the defending side while
							// the Corners counter goes to the attacking side.
							GameEvent eventGame = new GameEvent(GameEventType.CORNER, scriptManager.CurrentState.getCurrentMatchMinute(),
                                                                scriptManager.CurrentState.teamAttack.enemyTeam.order.TeamType);
							scriptManager.Generator.CurrentFrame.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.GameEvents.Add(eventGame);
							scriptManager.Generator.TimeRecord.Stats.Corners.AddScoreTo(scriptManager.CurrentState.teamAttack.order.TeamType);
						}
						break;
					case MultFunctionsEnum.StartSlowmode:
						// Every start of slow mode is counted in the time record; ending it only
						// clears the flag.
						scriptManager.CurrentState.slowMode = true;
						scriptManager.Generator.TimeRecord.incSlowmodeCount();
						break;
					case MultFunctionsEnum.EndSlowmode:
						scriptManager.CurrentState.slowMode = false;
						break;
					case MultFunctionsEnum.Perk:
						// args[1] names the footballer and args[2] the perk, parsed from text
						// without regard to case; Enum.Parse throws an ArgumentException for a
						// name that is not a Perk.
						FootballerOnField footballer = scriptManager.getFootballerByName(args[1]);
						Perk perk = (Perk)Enum.Parse(typeof(Perk),args[2].stringParameter,true);
						PerkEvent eventPerk = new PerkEvent(footballer.footballer, perk);
						scriptManager.Generator.CurrentFrame.GameEvents.Add(eventPerk);
						scriptManager.Generator.TimeRecord.GameEvents.Add(eventPerk);
						// Showing a perk also ends slow mode.
						scriptManager.CurrentState.slowMode = false;
						break;
					case MultFunctionsEnum.WalkoverAttack:
						// A walkover sets the score outright to 3:0 for the attacking side,
						// replacing any goals already scored; the event names the winner.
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
						// The mirror of WalkoverAttack: the defending side is set to 3 and the
						// attacking side to 0, and the event names the defending side.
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
						// These last cases only notify the EventSystem; they add no events to the
						// frame or record and change no counters.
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
						// Any event value not listed above is treated as an error and stops the
						// script with an exception.
						throw(new Exception("Unknown Event: " + args[0]));
				}
			}		
			public static void RemovePlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// args[0] names the player; an unknown name does nothing.
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){return;}
				// The player is added to removedFootballers before his team drops him, while
				// footballer.team still points at his side.
				scriptManager.CurrentState.removedFootballers.Add(footballer);
				footballer.team.removeFootballer(footballer);				
			}
			public static void PassTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Works only while a footballer holds the ball. The target is stored in passToUnit
				// so that GiveBallTo can count an accurate pass when that player receives it.
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
					scriptManager.CurrentState.ball.passToUnit = footballer;
					(scriptManager.CurrentState.ball.ownerUnit as FootballerOnField).passTo(footballer);
				}
			}
			public static void ThrowInTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// A throw-in is sent through the shared sendBall with a fixed speed of 3.3f and a
				// direct curve; the target comes from args as sendBall reads it.
				scriptManager.sendBall(args, 3.3f, CurveType.DIRECT);
			}
			public static void MakeReliablePass(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Does nothing when the ball is loose or held by a unit that is not a footballer.
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					(scriptManager.CurrentState.ball.ownerUnit as FootballerOnField).makeReliablePass();
				}
			}
			public static void ShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The EventSystem hears about the shot before the ball leaves, at SHOT_SPEED on a
				// direct curve.
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.SHOT);
				scriptManager.sendBall(args, Configuration.SHOT_SPEED, CurveType.DIRECT);
			}
			public static void TerribleShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Same as ShotTo but reported as a terrible shot and sent at TERRIBLE_SHOT_SPEED.
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.SHOT_TERRIBLE);
				scriptManager.sendBall(args, Configuration.TERRIBLE_SHOT_SPEED, CurveType.DIRECT);
			}
			public static void DirectCrossTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Unlike CrossTo this sends the ball straight through sendBall at CROSS_SPEED
				// instead of asking the holder to cross.
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				scriptManager.sendBall(args, Configuration.CROSS_SPEED, CurveType.DIRECT);
			}
			public static void CrossTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The CROSS event is reported first, so it is raised even when the early return
				// below finds no footballer holding the ball.
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				FootballerOnField footballer = null;
				if (scriptManager.CurrentState.ball.ownerUnit is FootballerOnField){
					footballer = scriptManager.CurrentState.ball.ownerUnit as FootballerOnField;
				}
				else{
					return;
				}
				// args[0] is tried first as a footballer name and only then as a figure name; a
				// name that is neither sends nothing.
				FootballerOnField targetFootballer = scriptManager.getFootballerByName(args[0]);
				if (targetFootballer != null){
					footballer.crossTo(targetFootballer);
				}
				else if (scriptManager.Figures[args[0].stringParameter] != null){
					Coords3d target = scriptManager.Figures[args[0].stringParameter].getRandomCoords(scriptManager.Random);
					// The figure point is converted to field coordinates before the holder crosses
					// to it.
					scriptManager.CurrentState.inverseCoords(ref target);
					footballer.crossTo(target);
				}
			}
			public static void ChipShotTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// A chip shot is reported to the EventSystem as a CROSS, and sent at
				// CHIP_SHOT_SPEED on a direct curve.
				scriptManager.Generator.EventSystem.handleBallEvent(GameEventType.CROSS);
				scriptManager.sendBall(args, Configuration.CHIP_SHOT_SPEED, CurveType.DIRECT);
			}
			public static void ChangeBallDirection(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				float beta;
				// args[0] and args[1] give the two angles; text starting with "Random" asks
				// getRandomAngle for a value from that text, any other text keeps the ball's
				// current angle.
				if (args[0].stringParameter.StartsWith("Random")){
					beta = scriptManager.getRandomAngle(args[0].stringParameter);
				}
				else{
					beta = scriptManager.CurrentState.ball.getBeta();
				}
				float gamma;
				if (args[1].stringParameter.StartsWith("Random")){
					gamma = scriptManager.getRandomAngle(args[1].stringParameter);
					// Only a random gamma goes through inverseY, to match the script frame to the
					// field; a kept gamma is already in field terms and beta is never inverted.
					scriptManager.CurrentState.inverseY(ref gamma);
				}
				else{
					gamma = scriptManager.CurrentState.ball.getGamma();
				}
				// args[2] is passed straight to changeDirection as its Z coefficient.
				float zCoefficient = args[2].floatParameter;
				scriptManager.CurrentState.ball.changeDirection(beta, gamma, zCoefficient);
			}
			public static void ReflectBallTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				string figureName = args[0].stringParameter;
				// args[0] names the figure; a random point of it is converted to field coordinates
				// and the ball is reflected towards it.
				Coords3d point = scriptManager.Figures[figureName].getRandomCoords(scriptManager.Random);
				scriptManager.CurrentState.inverseCoords(ref point);
				scriptManager.CurrentState.ball.reflectTo(point);
			}
			public static void SetRole(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Exactly two arguments are needed: args[0] the role name and args[1] the
				// footballer; any other count throws before anything changes.
				if (args.Length != 2){
					throw new Exception("2 arguments required to set role!");
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[1]);
				if (footballer == null){return;}
				scriptManager.updateUserRoles(args[0].stringParameter, footballer);
				// The player leaves the Others group of his own side; the attacking side is
				// decided by comparing his team with teamAttack.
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
						// BALL takes the side from the ball's field Y: above 0 is up, and a ball
						// exactly on Y = 0 counts as down.
						scriptManager.CurrentState.cornerSideUp = scriptManager.CurrentState.ball.coords.Y > 0;
						break;
					case MultFunctionsEnum.RANDOM:
						// Random.Next(2) returns 0 or 1 with equal chance; 0 means down and 1
						// means up.
						scriptManager.CurrentState.cornerSideUp = scriptManager.Random.Next(2) == 0? false : true;
						break;
					default:
						throw(new Exception("CornerSide not found!"));
				}
			}
			public static void SetFootballerShock(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// With no arguments nothing happens; with one argument the footballer is only
				// looked up, and a value is set only when exactly two arguments are given.
				if (args.Length == 0){
					return;
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					// Unlike most functions here, an unknown footballer is an error and stops the
					// script.
					throw(new Exception("Footballer "+args[0].stringParameter+" is not found."));
				}
				if (args.Length == 2){
					// The float is cast to byte, dropping the fraction: 7.9 gives a shock of 7.
					byte shock = (byte)args[1].floatParameter;
					footballer.setShock(shock);
				}
			}
			public static void SetFootballerShockRatio(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Same argument rules as SetFootballerShock, but the value goes to setShockRatio.
				if (args.Length == 0){
					return;
				}
				FootballerOnField footballer = scriptManager.getFootballerByName(args[0]);
				if (footballer == null){
					throw(new Exception("Footballer "+args[0]+" is not found"));
				}
				if (args.Length == 2){
					// The ratio is also cast to byte, so 2.5 becomes 2.
					byte shock = (byte)args[1].floatParameter;
					footballer.setShockRatio(shock);
				}
			}
			public static void SetCoveredPlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// args[0] and args[2] name the two players; args[1] is not read here. Both must be
				// found or nothing changes.
				FootballerOnField covering = scriptManager.getFootballerByName(args[0]);
				FootballerOnField covered = scriptManager.getFootballerByName(args[2]);
				if ((covering != null) && (covered != null)){
					covering.isScripted = true;
					covered.isScripted = true;
					// The CoveringState is given to the unit from args[2], with the args[0] unit
					// as its other party; both are marked scripted first.
					covered.setState(new CoveringState(scriptManager.Generator, covered, covering));
				}
			}
			public static void SetFollowingPlayer(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// args[0] names the pursued unit, which may be any unit; args[2] names the
				// follower, args[1] and args[3] are numbers passed to FollowState, and args[1]
				// also to setUnitScriptedStates.
				Unit pursued = scriptManager.getUnitByName(args[0]);
				FootballerOnField follower = scriptManager.getFootballerByName(args[2]);
				if ((pursued != null) && (follower != null)){
					pursued.isScripted = true;
					scriptManager.setUnitScriptedStates(follower, args[1].floatParameter);
					follower.setState(new FollowState(scriptManager.Generator, follower, pursued, args[1].floatParameter, args[3].floatParameter));
				}
			}
			public static void SetFootballerFidgety(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// args[0] names the figure, args[1] is a number handed to FidgetyState and args[2]
				// the role whose units are affected; units that are not footballers are skipped.
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				List<Unit> unitList = scriptManager.getUnitsByRole(args[2]);
				foreach (Unit unit in unitList){
					if (unit is FootballerOnField){
						unit.isScripted = true;
						// Each footballer starts with his own random point of the figure as
						// waypoint, converted to field coordinates.
						unit.waypoint = figure.getRandomCoords(scriptManager.Random).Coords2d;
						scriptManager.CurrentState.inverseCoords(ref unit.waypoint);
						unit.setState(new FidgetyState(scriptManager.Generator, unit, figure, args[1].floatParameter));
					}
				}
			}
			public static void AddWaypontToRoute(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// args[1] is the speed and role names run from args[2] to the end; getNewWaypoint
				// reads the waypoint from args and is called once for each unit.
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++){
					List<Unit> units = scriptManager.getUnitsByRole(args[roleIndex]);
					foreach (Unit unit in units){
						scriptManager.setUnitScriptedStates(unit, 0f);
						Coords newWaypoint = scriptManager.getNewWaypoint(args);
						float speed = args[1].floatParameter;
						// A unit not yet on a route gets a new RoutedState, the speed and the
						// waypoint as its current target; the waypoint is then added to the route
						// in either case, so a unit already routed keeps its state and only gets
						// one more point.
						if (!(unit.State is RoutedState)){
							unit.setState(new RoutedState(scriptManager.Generator, unit));
							unit.setRunningSpeed(speed);
							unit.waypoint = newWaypoint;
						}
						(unit.State as RoutedState).addWaypoint(new Pair<float,Coords>(speed, newWaypoint));
					}
				}
			}
			public static void SetBallZ(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The height is written as given, without inverseCoords, and the physics position
				// is synced after.
				float ballZ = args[0].floatParameter;
				scriptManager.CurrentState.ball.coords.Z = ballZ;
				scriptManager.CurrentState.ball.setPhysicCoords();
			}
			public static void UnscriptAll(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// Clears the scripted flag of the referee and of every footballer on both sides'
				// fields; roles and current states stay as they are.
				scriptManager.CurrentState.referee.isScripted = false;
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamAttack.footballersOnField){
					footballer.isScripted = false;
				}
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamAttack.enemyTeam.footballersOnField){
					footballer.isScripted = false;
				}
			}
			public static void StoreBallCoords(TriggersMultsManager scriptManager, params MultFunctionParameters[] args){
				// The physics position is stored, not the plain coords.
				scriptManager.CurrentState.ball.storedCoords = scriptManager.CurrentState.ball.PhysicCoords;
			}
			/// <summary>
			/// Keeps only the user roles named here. Every other role is dropped and its player goes
			/// back to the Others group of his side.
			/// </summary>
			public static void UsesRoles(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Names passed in args are the roles to keep; a role that is not held is simply
				// never matched.
				List<string> keptRoles = new List<string>();
				foreach (MultFunctionParameters arg in args)
				{
					keptRoles.Add(arg.stringParameter);
				}
				// The keys are copied first because dropRole removes entries from UserRoles, and
				// changing a Dictionary while enumerating its keys throws an
				// InvalidOperationException.
				foreach (string role in new List<string>(scriptManager.UserRoles.Keys))
				{
					if (!keptRoles.Contains(role))
					{
						dropRole(scriptManager, role);
					}
				}
			}
			/// <summary>
			/// Drops the user roles named here; their players go back to the Others groups.
			/// </summary>
			public static void ExcludeRoles(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				foreach (MultFunctionParameters arg in args)
				{
					// A name that holds no role is ignored by dropRole.
					dropRole(scriptManager, arg.stringParameter);
				}
			}
			public static void ResetNextOther(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Delegates to the manager's resetNextOther.
				scriptManager.resetNextOther();
			}
			/// <summary>
			/// The Create functions take the figure name, an anchor and then the numbers of the
			/// figure's constructor. The numbers are offsets from the anchor, or absolute when the
			/// anchor names nothing.
			/// </summary>
			public static void CreateCircle(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] is the name, args[1] the anchor, and args[2] to args[4] are the circle's
				// three numbers.
				createFigure(scriptManager, args, new Circle(args[2].floatParameter, args[3].floatParameter, args[4].floatParameter));
			}
			public static void CreateLine(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// A line takes four numbers, args[2] to args[5].
				createFigure(scriptManager, args, new Line(args[2].floatParameter, args[3].floatParameter,
														   args[4].floatParameter, args[5].floatParameter));
			}
			public static void CreateLine3d(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// A 3d line takes six numbers, args[2] to args[7].
				createFigure(scriptManager, args, new Line3d(args[2].floatParameter, args[3].floatParameter, args[4].floatParameter,
															 args[5].floatParameter, args[6].floatParameter, args[7].floatParameter));
			}
			public static void CreateVerticalRectangle(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// A vertical rectangle takes six numbers, args[2] to args[7].
				createFigure(scriptManager, args, new VerticalRectangle(args[2].floatParameter, args[3].floatParameter,
																		args[4].floatParameter, args[5].floatParameter,
																		args[6].floatParameter, args[7].floatParameter));
			}
			public static void CreateRectangle(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// A flat rectangle takes four numbers, args[2] to args[5].
				createFigure(scriptManager, args, new Rectangle(args[2].floatParameter, args[3].floatParameter,
																args[4].floatParameter, args[5].floatParameter));
			}
			/// <summary>
			/// A vertical rectangle over the best open shooting window of the footballer in args[1],
			/// from 0.2 to 2 high, 0.3 behind the line of the goal he attacks so that a ball sent
			/// there crosses the line. It is stored in script frame like every figure.
			/// </summary>
			public static void CreateShotRect(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] is the name of the rectangle and args[1] the shooter; an unknown shooter
				// creates nothing.
				FootballerOnField shooter = scriptManager.getFootballerByName(args[1]);
				if (shooter == null)
				{
					return;
				}
				CurrentStateOnField state = scriptManager.CurrentState;
				// calcBestScatter must run first; it fills bestScatter, whose First value gives
				// the shot line below.
				state.decisionSystem.calcBestScatter(shooter);
				Line shotLine = Geometry.getShotLineOnGoal(shooter.coords, state.decisionSystem.bestScatter.First, state);
				Coords first = new Coords(shotLine.x1, shotLine.y1);
				Coords second = new Coords(shotLine.x2, shotLine.y2);
				// The line comes back in field coordinates and is turned into the script frame,
				// where figures are kept.
				state.inverseCoords(ref first);
				state.inverseCoords(ref second);
				// The 0.3 is added to X in the script frame; 0.2 and 2 are the rectangle's lower
				// and upper heights.
				scriptManager.updateFiguresDictionary(args[0].stringParameter,
					new VerticalRectangle(first.X + 0.3f, first.Y, second.X + 0.3f, second.Y, 0.2f, 2f));
			}
			/// <summary>
			/// The wall line for the ball's spot. createWallLine builds it in the +X, +Y quarter,
			/// so it is mirrored in Y when the ball lies on the -Y side of the script frame.
			/// </summary>
			public static void BuildWall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// The ball position is taken into the script frame before the wall line is built
				// from it.
				Coords ballCoords = scriptManager.CurrentState.ball.coords.Coords2d;
				scriptManager.CurrentState.inverseCoords(ref ballCoords);
				Line wall = new Line();
				wall.createWallLine(ballCoords);
				if (ballCoords.Y < 0)
				{
					// Both ends are mirrored: a line with y1 = 3 and y2 = 5 for a ball at Y = -10
					// becomes y1 = -3 and y2 = -5.
					wall.y1 = -wall.y1;
					wall.y2 = -wall.y2;
				}
				// The wall is stored under args[0] like any other figure, so the Involve functions
				// can place units on it.
				scriptManager.updateFiguresDictionary(args[0].stringParameter, wall);
			}
			/// <summary>
			/// The GetRandom functions take the role, then the figure. A random player of that side
			/// inside the figure gets the role; with nobody inside, the player nearest the figure.
			/// </summary>
			public static void GetRandomAttackPlayerIn(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Any attacking footballer can be chosen, the ball holder included.
				setRandomFootballerRole(scriptManager, args, scriptManager.CurrentState.teamAttack, null);
			}
			public static void GetRandomAttackPlayerWithoutBallIn(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// The ball holder is passed as the excluded unit, so he is never chosen.
				setRandomFootballerRole(scriptManager, args, scriptManager.CurrentState.teamAttack, scriptManager.CurrentState.ball.ownerUnit);
			}
			public static void GetRandomDefendPlayerIn(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Same as the attacking version but chosen from the defending side.
				setRandomFootballerRole(scriptManager, args, scriptManager.CurrentState.teamAttack.enemyTeam, null);
			}
			/// <summary>
			/// A random outfield defender who can still block the shot gets the role. With nobody,
			/// the role is not set.
			/// </summary>
			public static void GetRandomDefendCanSave(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Random.Next(Count) gives an index from 0 to Count - 1, so each listed defender
				// is equally likely.
				List<FootballerOnField> defenders = scriptManager.CurrentState.teamAttack.enemyTeam.getDefendersCanSave();
				if (defenders.Count > 0)
				{
					setFootballerRole(scriptManager, args[0].stringParameter, defenders[scriptManager.Random.Next(defenders.Count)]);
				}
			}
			/// <summary>
			/// The opponent nearest to the unit in args[1] gets the role in args[0]. For a unit
			/// without a team, such as the referee, the nearest player of either side.
			/// </summary>
			public static void GetNearestToUnit(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// An unknown unit name leaves every role unchanged.
				Unit unit = scriptManager.getUnitByName(args[1]);
				if (unit == null)
				{
					return;
				}
				FootballerOnField nearest;
				if (unit is FootballerOnField)
				{
					// A footballer is matched only against the other side's players.
					nearest = (unit as FootballerOnField).team.enemyTeam.getNearestFootballerTo(unit.coords);
				}
				else
				{
					nearest = scriptManager.CurrentState.teamHome.getNearestFootballerTo(unit.coords);
					FootballerOnField nearestGuest = scriptManager.CurrentState.teamGuest.getNearestFootballerTo(unit.coords);
					// The guest replaces the home player only when strictly closer, so an exact
					// tie goes to the home side; with no home player the guest is taken even if he
					// is null.
					if (nearest == null || (nearestGuest != null &&
						Geometry.calcDistanceToCompare(unit.coords, nearestGuest.coords) < Geometry.calcDistanceToCompare(unit.coords, nearest.coords)))
					{
						nearest = nearestGuest;
					}
				}
				// When no one is found, setFootballerRole returns without setting the role.
				setFootballerRole(scriptManager, args[0].stringParameter, nearest);
			}
			/// <summary>
			/// Teleports each unit named from args[1] on to its own random point of the figure in
			/// args[0]; they stand there, scripted.
			/// </summary>
			public static void PutUnitsTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] is the figure and the unit roles start at args[1], since no speed is
				// given.
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				for (int roleIndex = 1; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						Coords point = getRandomFieldCoords(scriptManager, figure);
						// The unit is moved at once and then given the same point as waypoint with
						// speed 0, so he already stands at his target and runs at the average pace
						// if moved later.
						unit.coords = point;
						sendUnitTo(unit, point, 0f);
					}
				}
			}
			/// <summary>
			/// The Involve functions take the target, the speed and then the units from args[2] on.
			/// Each unit runs to its own random point of the figure.
			/// </summary>
			public static void InvolveUnitsTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[1] is the speed; each unit draws a fresh random point, so several units
				// rarely share one spot.
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						sendUnitTo(unit, getRandomFieldCoords(scriptManager, figure), args[1].floatParameter);
					}
				}
			}
			public static void InvolveUnitsToNearestPoint(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						// The figure is in script frame, so the position goes there and back.
						Coords point = unit.coords;
						scriptManager.CurrentState.inverseCoords(ref point);
						point = figure.getNearestPoint(point);
						scriptManager.CurrentState.inverseCoords(ref point);
						sendUnitTo(unit, point, args[1].floatParameter);
					}
				}
			}
			/// <summary>
			/// Each unit runs, at the given speed, to where it meets the unit in args[0].
			/// </summary>
			public static void InvolveUnitsToMeetingPoint(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] is the unit to meet; if it is unknown nobody moves.
				Unit target = scriptManager.getUnitByName(args[0]);
				if (target == null)
				{
					return;
				}
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						// The speed is set before the meeting point is computed, because
						// getMeetingPoint reads the unit's RunningSpeed.
						setSpeed(unit, args[1].floatParameter);
						Coords point = Geometry.getMeetingPoint(unit.coords, unit.RunningSpeed, target.coords, target.RunningSpeed);
						sendUnitTo(unit, point, args[1].floatParameter);
					}
				}
			}
			/// <summary>
			/// Units stand side by side along the wall line, one footballer width apart and centred
			/// on it. At most MAX_FOOTBALLERS_IN_WALL units are placed; the rest are not moved. A
			/// figure that is not a line gives random points of it.
			/// </summary>
			public static void InvolveUnitsToWall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// Units from all the named roles are gathered first, each only once, up to
				// MAX_FOOTBALLERS_IN_WALL, so spacing depends on the final count.
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				List<Unit> units = new List<Unit>();
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						if (!units.Contains(unit) && units.Count < Configuration.MAX_FOOTBALLERS_IN_WALL)
						{
							units.Add(unit);
						}
					}
				}
				Line wall = figure as Line;
				for (int i = 0; i < units.Count; i++)
				{
					Coords point;
					if (wall != null)
					{
						Coords wallStart = new Coords(wall.x1, wall.y1);
						Coords wallEnd = new Coords(wall.x2, wall.y2);
						float wallLength = Geometry.calcDistance(wallStart, wallEnd);
						// A zero-length line gives a zero direction, and every unit is then sent
						// to the centre.
						Coords direction = wallLength > 0 ? (wallEnd - wallStart) * (1f / wallLength) : new Coords();
						// Units are centred on the line: with 3 units the shifts are -1, 0 and 1
						// footballer widths; with 4 they are -1.5, -0.5, 0.5 and 1.5.
						float shift = (i - (units.Count - 1) / 2f) * Configuration.FOOTBALLER_WIDTH;
						point = figure.getCenter().Coords2d + direction * shift;
						// The point is built in the script frame from the figure and turned into
						// field coordinates before the unit is sent.
						scriptManager.CurrentState.inverseCoords(ref point);
					}
					else
					{
						// A figure that is not a Line gives each unit its own random point.
						point = getRandomFieldCoords(scriptManager, figure);
					}
					sendUnitTo(units[i], point, args[1].floatParameter);
				}
			}
			/// <summary>
			/// PushOut(figure, speed, units...): a unit standing in the figure, or running to a
			/// point in it, runs to the figure's border instead. Other units are left alone.
			/// </summary>
			public static void PushOut(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				for (int roleIndex = 2; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						// The current position is checked first; the waypoint is checked only for
						// a unit standing outside the figure.
						if (scriptManager.CurrentState.isCoordsInFigure(figure, unit.coords))
						{
							sendUnitTo(unit, pushOutOfFigure(scriptManager, figure, unit.coords), args[1].floatParameter);
						}
						else if (scriptManager.CurrentState.isCoordsInFigure(figure, unit.waypoint))
						{
							sendUnitTo(unit, pushOutOfFigure(scriptManager, figure, unit.waypoint), args[1].floatParameter);
						}
					}
				}
			}
			/// <summary>
			/// PushOutAndInvolveTo(figure, targetFigure, speed, units...): each unit runs to a random
			/// point of the target figure, pushed out of the first figure when it falls inside it.
			/// </summary>
			public static void PushOutAndInvolveTo(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] is the figure to avoid, args[1] the target figure and args[2] the speed;
				// roles start at args[3].
				Figure figure = scriptManager.Figures[args[0].stringParameter];
				Figure targetFigure = scriptManager.Figures[args[1].stringParameter];
				for (int roleIndex = 3; roleIndex < args.Length; roleIndex++)
				{
					foreach (Unit unit in scriptManager.getUnitsByRole(args[roleIndex]))
					{
						Coords point = getRandomFieldCoords(scriptManager, targetFigure);
						// Only a random point that lands inside the first figure is pushed out;
						// other points are used as drawn.
						if (scriptManager.CurrentState.isCoordsInFigure(figure, point))
						{
							point = pushOutOfFigure(scriptManager, figure, point);
						}
						sendUnitTo(unit, point, args[2].floatParameter);
					}
				}
			}
			/// <summary>
			/// The unit goes for the ball. InterceptBallState handles a stopped match: the unit
			/// stops at kicking distance and is routed round the goal net.
			/// </summary>
			public static void UnitGoToBall(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// An unknown unit name does nothing.
				Unit unit = scriptManager.getUnitByName(args[0]);
				if (unit == null)
				{
					return;
				}
				unit.isScripted = true;
				unit.setInterceptorState(false);
				// The speed is set after the interceptor state is entered; 0 or less means the
				// average pace.
				setSpeed(unit, args[1].floatParameter);
			}
			/// <summary>
			/// Every footballer runs to the start position of his tactic slot, at args[0] or, with
			/// no speed, at the average running pace.
			/// </summary>
			public static void GoToPositions(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// With no arguments the speed is 0, which setSpeed turns into the average running
				// pace.
				float speed = args.Length > 0 ? args[0].floatParameter : 0f;
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamHome.footballersOnField)
				{
					// Home footballers are sent first, then guests; each runs to startCoords of
					// his tacticPositions.
					sendUnitTo(footballer, footballer.tacticPositions.startCoords, speed);
				}
				foreach (FootballerOnField footballer in scriptManager.CurrentState.teamGuest.footballersOnField)
				{
					sendUnitTo(footballer, footballer.tacticPositions.startCoords, speed);
				}
			}
			/// <summary>
			/// Sleep(n): the next line runs n frames later (at least 1).
			/// </summary>
			public static void Sleep(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// The float is cast to int, dropping the fraction: 2.7 gives 2 frames.
				int frames = args.Length > 0 ? (int)args[0].floatParameter : 1;
				scriptManager.sleep(TriggersMultsManager.SleepType.FRAMES, frames);
			}
			public static void SleepUntilAllStop(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				scriptManager.sleep(TriggersMultsManager.SleepType.ALL_STOP);
			}
			public static void SleepUntilBallStop(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				scriptManager.sleep(TriggersMultsManager.SleepType.BALL_STOP);
			}
			public static void SleepUntilBallTouch(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				scriptManager.sleep(TriggersMultsManager.SleepType.BALL_TOUCH);
			}
			public static void SleepUntilBallScripted(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				scriptManager.sleep(TriggersMultsManager.SleepType.BALL_SCRIPTED);
			}
			public static void SleepUntilUnitStop(TriggersMultsManager scriptManager, params MultFunctionParameters[] args)
			{
				// args[0] names the unit to wait for; the 1 fills the frame count this sleep type
				// does not use.
				scriptManager.sleep(TriggersMultsManager.SleepType.UNIT_STOP, 1, scriptManager.getUnitByName(args[0]));
			}

			private static void createFigure(TriggersMultsManager scriptManager, MultFunctionParameters[] args, Figure figure)
			{
				// The dynamic figure is set up from args before it is stored under the name in
				// args[0].
				scriptManager.createDynamicFigure(args, figure);
				scriptManager.updateFiguresDictionary(args[0].stringParameter, figure);
			}
			private static void dropRole(TriggersMultsManager scriptManager, string role)
			{
				FootballerOnField footballer;
				// A role that nobody holds is ignored.
				if (!scriptManager.UserRoles.TryGetValue(role, out footballer))
				{
					return;
				}
				// The role is removed before the ContainsValue check, so only the remaining roles
				// are searched.
				scriptManager.UserRoles.Remove(role);
				// The player returns to the Others group unless another role still holds him.
				if (!scriptManager.UserRoles.ContainsValue(footballer))
				{
					if (footballer.team == scriptManager.CurrentState.teamAttack)
					{
						// Passes false, where giving a role passes true.
						scriptManager.removeFromOthersAttack(footballer, false);
					}
					else
					{
						scriptManager.removeFromOthersDefend(footballer, false);
					}
				}
			}
			private static void setRandomFootballerRole(TriggersMultsManager scriptManager, MultFunctionParameters[] args, TeamOnField team, Unit exceptUnit)
			{
				// args[0] is the role and args[1] the figure; exceptUnit may be null, in which
				// case nobody is excluded.
				Figure figure = scriptManager.Figures[args[1].stringParameter];
				FootballerOnField footballer = scriptManager.CurrentState.getRandomFootballerInsideFigure(figure, team.footballersOnField, exceptUnit);
				setFootballerRole(scriptManager, args[0].stringParameter, footballer);
			}
			// As SetRole: the player becomes scripted and leaves the Others group of his side.
			private static void setFootballerRole(TriggersMultsManager scriptManager, string role, FootballerOnField footballer)
			{
				// A null footballer, from an empty search or an unknown name, leaves the roles
				// unchanged.
				if (footballer == null)
				{
					return;
				}
				scriptManager.updateUserRoles(role, footballer);
				if (footballer.team == scriptManager.CurrentState.teamAttack)
				{
					scriptManager.removeFromOthersAttack(footballer, true);
				}
				else
				{
					scriptManager.removeFromOthersDefend(footballer, true);
				}
			}
			// A random point of a script-frame figure, in field coordinates.
			private static Coords getRandomFieldCoords(TriggersMultsManager scriptManager, Figure figure)
			{
				Coords point = figure.getRandomCoords(scriptManager.Random).Coords2d;
				scriptManager.CurrentState.inverseCoords(ref point);
				return point;
			}
			/// <summary>
			/// Field coordinates moved out of a script-frame figure, straight away from its centre;
			/// a point at the centre goes towards -X.
			/// </summary>
			private static Coords pushOutOfFigure(TriggersMultsManager scriptManager, Figure figure, Coords coords)
			{
				Coords point = coords;
				scriptManager.CurrentState.inverseCoords(ref point);
				// The offset from the figure centre is made a unit vector: a point 3 and 4 away
				// from the centre has length 5 and gives (0.6, 0.8).
				Coords away = point - figure.getCenter().Coords2d;
				float length = Geometry.calcVectorLength(away);
				// A point exactly at the centre has no direction, so it uses (-1, 0).
				away = length > 0 ? away * (1f / length) : new Coords(-1f, 0f);
				// The direction point lies far beyond any figure, so the segment leaves it.
				return scriptManager.CurrentState.pushOutCoordsFromFigure(figure, coords, point + away * 200f);
			}
			// A positive speed is used as given; 0 or none means the average running pace.
			private static void setSpeed(Unit unit, float speed)
			{
				// Any value above 0 is used as given; 0 and negative values fall back to the
				// average running pace.
				if (speed > 0)
				{
					unit.setRunningSpeed(speed);
				}
				else
				{
					unit.setRunningType(RunningType.AVERAGE);
				}
			}
			/// <summary>
			/// Sends a unit to a field point in a fresh scripted state, so an earlier route of his
			/// is dropped. The speed is set first, because setScriptedState may build a route round
			/// the goal net from the waypoint and the running speed.
			/// </summary>
			private static void sendUnitTo(Unit unit, Coords waypoint, float speed)
			{
				unit.isScripted = true;
				unit.waypoint = waypoint;
				setSpeed(unit, speed);
				unit.setScriptedState();
			}
			/// <summary>
			/// An instance list, unlike the static functions above; it starts empty here.
			/// </summary>
			public List<DelegateParameters> functions = new List<DelegateParameters>();
		}
    }
}
