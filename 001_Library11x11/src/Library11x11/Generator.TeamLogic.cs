/*
 * Keeps one team's outfield players grouped into up to five lines by primary position, ordered
 * from defence to attack. The constructor derives the back-line depth from the tactic's Attack
 * value, and each line gets a base x a fixed spacing further upfield. Each update turns the
 * tackling style, ball and opposing last defender into required back and front lines. It then cuts
 * the field along x into contiguous active zones, one per line, picks the best tackler and updates
 * every line. The team that is TeamLeft.enemyTeam works in mirrored coordinates: its tactic
 * positions are negated and its back lines flipped by inverseBackLine.
 */
using Voronoi2;
using System;
using System.Collections.Generic;

namespace Library11x11
{
	public partial class Generator
	{
		partial class TeamLogic
		{
			private const float NORMAL_OPENING_RADIUS = 27;

			private TimeGenerator _generator;
			private TeamOnField _team;

			/// <summary>
			/// Back-line x for defending and attacking, computed on the left team's side and
			/// negated for the other team by inverseBackLine.
			/// </summary>
			private float _backLineInDefend;
			private float _backLineInAttack;

			private float _requiredBackLine;
			private float _requiredFrontLine;

			internal List<GraphEdge> voronoiEdges =
				new List<GraphEdge>();

			/// <summary>
			/// Only non-empty lines are added, in defence-to-attack order, so index i+1 is always
			/// the next line upfield; updateActiveZones relies on this.
			/// </summary>
			private List<LineLogic> _lineLogics =
				new List<LineLogic>(5);

			internal TeamLogic(TimeGenerator generator, TeamOnField team)
			{
				_generator = generator;
				_team = team;

				List<FootballerOnField> defenders =
					new List<FootballerOnField>(5);
				List<FootballerOnField> defendingMidfielders =
					new List<FootballerOnField>(5);
				List<FootballerOnField> midfielders =
					new List<FootballerOnField>(5);
				List<FootballerOnField> attackingMidfielders =
					new List<FootballerOnField>(5);
				List<FootballerOnField> attackers =
					new List<FootballerOnField>(5);

				// Positions not listed in the switch, such as the goalkeeper, join no line.
				foreach (FootballerOnField footballer in _team.footballersOnField)
				{
					switch(Position.GetPrimaryPosition(footballer.position))
					{
						case Positions.LD:
						case Positions.CD:
						case Positions.RD:
							defenders.Add(footballer);
							break;
						case Positions.LWD:
						case Positions.DM:
						case Positions.RWD:
							defendingMidfielders.Add(footballer);
							break;
						case Positions.LM:
						case Positions.CM:
						case Positions.RM:
							midfielders.Add(footballer);
							break;
						case Positions.LW:
						case Positions.AM:
						case Positions.RW:
							attackingMidfielders.Add(footballer);
							break;
						case Positions.LF:
						case Positions.CF:
						case Positions.RF:
							attackers.Add(footballer);
							break;
					}
				}
				

				float defendingDist = Configuration.MaxAttacking_defend -
					Configuration.MaxDefensive_defend;
				float attackDist = Configuration.MaxAttacking_attack -
					Configuration.MaxDefensive_attack;

				// Attack 0 gives MaxDefensive_defend and 255 gives MaxAttacking_defend, with 128
				// landing about halfway; the attack back line is scaled the same way.
				_backLineInDefend = Configuration.MaxDefensive_defend +
					_team.order.Tactic.Attack * defendingDist / 255.0f;
				_backLineInAttack = Configuration.MaxDefensive_attack +
					_team.order.Tactic.Attack * attackDist / 255.0f;

				if (defenders.Count > 0)
				_lineLogics.Add(new LineLogic(
					_generator, defenders, _team, LineType.DEFENDERS,
					_backLineInDefend));

				// Each line's base offset depends on its type, not on how many lines exist.
				// Without defending midfielders, the midfielders still sit two spacings ahead.
				if (defendingMidfielders.Count > 0) 
					_lineLogics.Add(new LineLogic(
						_generator, defendingMidfielders, _team,
						LineType.DEFENDING_MIDFIELDERS,
						_backLineInDefend + Configuration.DistanceBetweenLines * 1));

				if (midfielders.Count > 0) 
					_lineLogics.Add(new LineLogic(
					_generator, midfielders, _team, LineType.MIDFIELDERS,
						_backLineInDefend + Configuration.DistanceBetweenLines * 2));

				if (attackingMidfielders.Count > 0) 
					_lineLogics.Add(new LineLogic(
					_generator, attackingMidfielders, _team,
						LineType.ATTACKING_MIDFIELDERS,
						_backLineInDefend + Configuration.DistanceBetweenLines * 3));

				if (attackers.Count > 0) 
					_lineLogics.Add(new LineLogic(
					_generator, attackers, _team, LineType.FORWARDS,
						_backLineInDefend + Configuration.DistanceBetweenLines * 4));

			}
			/// <summary>
			/// Footballers come out line by line from defence to attack.
			/// </summary>
			internal List<FootballerOnField> getAllFootballersByLines()
			{
				List<FootballerOnField> result = new List<FootballerOnField>();
				foreach (LineLogic lineLogic in _lineLogics)
				{
					result.AddRange(lineLogic.Footballers);
				}
				return result;
			}
			internal void sortRolesByDefendYCoords()
			{
				foreach (LineLogic lineLogic in _lineLogics)
				{
					lineLogic.sortFootballersByYCoord();
					lineLogic.updateFootballersActiveZonesY();
				}
			}

			/// <summary>
			/// For the left team, when the opposing last defender is ahead of the ball, the front
			/// line stops 1.2 short of that defender; the right team is mirrored. Otherwise, it is
			/// the ball's x.
			/// </summary>
			internal float getFrontLine()
			{
				float enemyX = _team.enemyTeam.getLastDefenderX();
				if (_team == _generator.CurrentState.TeamLeft &&
					enemyX > _generator.CurrentState.ball.coords.X)
				{
					return enemyX - 1.2f;
				}
				else 
				if (_team == _generator.CurrentState.TeamLeft.enemyTeam &&
					enemyX < _generator.CurrentState.ball.coords.X)
				{
					return enemyX + 1.2f;
				}

				return _generator.CurrentState.ball.coords.X;
			}

			/// <summary>
			/// Tactic coords and the goalkeeper zone are refreshed before the lines are re-sorted.
			/// inverseBackLine negates the current values, so each call toggles their sign.
			/// </summary>
			internal void setInversedPositionCoords()
			{
				foreach (FootballerOnField footballerOnField in _team.footballersOnField)
				{
					updateTacticPositions(footballerOnField);
				}
				_team.goalkeeper.setActiveZone();

				if (_team == _generator.CurrentState.TeamLeft.enemyTeam)
				{
					inverseBackLine();
				}

				sortRolesByDefendYCoords();
			}

			internal void updateTacticPositions(
				FootballerOnField footballer)
			{
				PositionsCoords cfg =
					_generator.Config.getPositionsCoordsByPosition(footballer.position);
				footballer.tacticPositions.attackCoords = cfg.Attack;
				footballer.tacticPositions.defendCoords = cfg.Defend;
				footballer.tacticPositions.startCoords = cfg.Start;
				// Negating both X and Y reflects the position through the field centre; for
				// example, (-30,10) becomes (30,-10).
				if (_team == _generator.CurrentState.TeamLeft.enemyTeam)
				{
					footballer.tacticPositions.defendCoords.X =
						-footballer.tacticPositions.defendCoords.X;
					footballer.tacticPositions.defendCoords.Y =
						-footballer.tacticPositions.defendCoords.Y;
					footballer.tacticPositions.attackCoords.X =
						-footballer.tacticPositions.attackCoords.X;
					footballer.tacticPositions.attackCoords.Y =
						-footballer.tacticPositions.attackCoords.Y;
					footballer.tacticPositions.startCoords.X =
						-footballer.tacticPositions.startCoords.X;
					footballer.tacticPositions.startCoords.Y =
						-footballer.tacticPositions.startCoords.Y;
				}
			}

			internal void inverseBackLine()
			{
				_backLineInDefend = -_backLineInDefend;
				_backLineInAttack = -_backLineInAttack;
			}

			/// <summary>
			/// Both required lines are computed before any line reads them.
			/// </summary>
			internal void updateRequiredLinesInDefence()
			{
				updateRequiredBackLine();
				updateRequiredFrontLine();

				foreach (LineLogic lineLogic in _lineLogics)
				{
					lineLogic.updateRequiredLineInDefence(
						_requiredBackLine, _requiredFrontLine);
				}
			}

			/// <summary>
			/// The front line is offset from the opposing last defender by 20 for careful, 10 for
			/// balanced and 0 for pressing. Each offset passes through CurrentState.inverseX first.
			/// Any other style keeps the previous value.
			/// </summary>
			private void updateRequiredFrontLine()
			{
				switch (_team.order.Tactic.TacklingStyle)
				{
					case TacklingStyle.CAREFUL_TACKLING:
						float delta1 = 20;
						_generator.CurrentState.inverseX(ref delta1);
						_requiredFrontLine =
							_team.enemyTeam.getLastDefenderX() + delta1;
						break;
					case TacklingStyle.BALANCED:
						float delta2 = 10;
						_generator.CurrentState.inverseX(ref delta2);
						_requiredFrontLine =
							_team.enemyTeam.getLastDefenderX() + delta2;
						break;
					case TacklingStyle.PRESSING:
						_requiredFrontLine =
							_team.enemyTeam.getLastDefenderX();
						break;
				}
			}

			private void updateRequiredBackLine()
			{
				switch (_team.order.Tactic.TacklingStyle)
				{
					case TacklingStyle.CAREFUL_TACKLING:
						_requiredBackLine = _backLineInDefend;
						break;
					case TacklingStyle.BALANCED:
						// Balanced is the mean of the pressing and defending back lines; -10 and
						// -30 give -20.
						_requiredBackLine = (
							getRequiredBackLineInPressing() +
							_backLineInDefend) / 2;
						break;
					case TacklingStyle.PRESSING:
						_requiredBackLine = getRequiredBackLineInPressing();
						break;
				}
			}

			private float getRequiredBackLineInPressing()
			{
				// With no owner and no pass target, the back line returns to the attacking back
				// line.
				if (_generator.CurrentState.ball.ownerUnit == null &&
					_generator.CurrentState.ball.passToUnit == null)
				{
					return _backLineInAttack;
				}
				// Left team: the back line follows the ball x but never goes past the attacking
				// back line. With an attacking line of 10, ball x 30 gives 10 and ball x -20 gives
				// -20.
				if (_generator.CurrentState.TeamLeft == _team)
				{
					return Geometry.clamp(_generator.CurrentState.ball.coords.X,
						-51.9f, _backLineInAttack);
				}
				else
				{
					return Geometry.clamp(_generator.CurrentState.ball.coords.X,
						_backLineInAttack, 51.9f);
				}
			}

			internal void updateRequiredLinesInAttacking()
			{
				float frontLine = getFrontLine();
				foreach (LineLogic lineLogic in _lineLogics)
				{
					lineLogic.updateRequiredLineInAttacking(
						_backLineInAttack, frontLine);
				}
			}

			internal void updateActiveZones()
			{
				// Zones start at the team's own end and run toward attack.
				float fromX = _team == _generator.CurrentState.TeamLeft ?
					-Configuration.FIELD_WIDTH : Configuration.FIELD_WIDTH;
				int count = _lineLogics.Count;
				for (int i = 0; i < count; i++)
				{
					float toX;
					// The last line's zone ends one line spacing beyond its required x.
					if (i == count - 1)
					{
					if (_team == _generator.CurrentState.TeamLeft)
					{
						toX = _lineLogics[i].requiredX + Configuration.DistanceBetweenLines;
					}
					else
					{
						toX = _lineLogics[i].requiredX - Configuration.DistanceBetweenLines;
					}
					}
					else
					{
						// Each other zone ends halfway to the next line's required x; lines at -30
						// and -10 give a boundary at -20. Each zone starts where the previous one
						// ended, so the zones leave no gaps.
						toX = (_lineLogics[i].requiredX + _lineLogics[i + 1].requiredX) / 2;
					}

					_lineLogics[i].updateActiveZonesX(
						fromX, toX);
					_lineLogics[i].updateFootballersActiveZonesY();
					fromX = toX;
				}
			}

			/// <summary>
			/// Required lines are always refreshed, but zones, tackler choice and line updates only
			/// run while the match is running.
			/// </summary>
			internal void updateInDefence()
			{
				updateRequiredLinesInDefence();
				if (_generator.CurrentState.matchIsRunning)
				{
					updateActiveZones();
					checkTacklingFootballer();
					foreach (LineLogic lineLogic in _lineLogics)
					{
						lineLogic.update();
					}
				}
			}

			private void checkTacklingFootballer()
			{
				// Only a footballer owning the ball triggers this. The tackler is reassigned only
				// if the best candidate is not already tackling.
				if (_generator.CurrentState.ball.ownerUnit is FootballerOnField)
				{
					FootballerOnField ballOwner =
						(_generator.CurrentState.ball.ownerUnit as
					   FootballerOnField);
					FootballerOnField bestTackler =
						getBestTacklingFootballer(ballOwner);
					if (bestTackler == null) return;
					if (!(bestTackler.State is TacklingState))
					{
						setNewTacklingFootballer(ballOwner, bestTackler);
					}
				}
			}
			private FootballerOnField getBestTacklingFootballer(
				FootballerOnField ballOwner)
			{
				// The list is copied so removing the goalkeeper leaves the team's list untouched.
				List<FootballerOnField> unusedInDefenceFootballersInTeam =
					new List<FootballerOnField>(_team.footballersOnField);
				unusedInDefenceFootballersInTeam.Remove(
					_team.goalkeeper);

				float bestInterceptionTime = float.MaxValue;
				FootballerOnField bestFootballer = null;
				foreach (FootballerOnField fieldFootballer
						in unusedInDefenceFootballersInTeam)
				{
					if (fieldFootballer.shockCount > 0 ||
						fieldFootballer.position == Positions.GK)
					{
					}
					else
					{
						// Time for this player at average speed to intercept the owner running
						// with the ball toward the nearest point of the defended goal.
						float curInterceptionTime =
							Geometry.getInterceptTime(ballOwner.coords,
							Geometry.getNearestPointInDefendingGates(ballOwner.coords,
							_generator.CurrentState, Configuration.POST_Y), ballOwner.
							getSpeedByRunningType(RunningType.WITH_BALL),
							fieldFootballer.coords,
							fieldFootballer.getSpeedByRunningType(
							RunningType.AVERAGE));

						// Non-positive times are skipped, and on a tie the earlier player is kept.
						if (curInterceptionTime < bestInterceptionTime &&
							curInterceptionTime > 0)
						{
							bestInterceptionTime = curInterceptionTime;
							bestFootballer = fieldFootballer;
						}
					}
				}
				return bestFootballer;
			}

			/// <summary>
			/// The footballer is removed from the first line that holds them.
			/// </summary>
			internal void removeFootballerFromLine(FootballerOnField footballer)
			{
				foreach (LineLogic lineLogic in _lineLogics)
				{
					if (lineLogic.Footballers.Contains(footballer))
					{
						lineLogic.Footballers.Remove(footballer);
						break;
					}
				}
			}

			/// <summary>
			/// If no line of the matching type was created because it was empty at construction,
			/// the footballer joins no line; all lines are then re-sorted.
			/// </summary>
			internal void addFootballer(FootballerOnField newFootballerOnField)
			{
				LineType lineType =
					LineLogic.getLineTypeByPosition(newFootballerOnField.position);
				foreach (LineLogic lineLogic in _lineLogics)
				{
					if (lineLogic.LineType == lineType)
					{
						lineLogic.Footballers.Add(newFootballerOnField);
						break;
					}
				}

				sortRolesByDefendYCoords();
			}
		}
	}
}
