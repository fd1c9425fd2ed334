/*
 * Drives one team's outfield behaviour and the running of match periods in a football simulation.
 * TeamLogic moves players between opening, helping and tackling states, and LineLogic does the
 * per-line work: target X and Y positions, active zones, and pairing its players with enemies
 * through an assignment over a distance table. TimeGenerator runs the frame loop that fills a
 * TimeRecord for a normal period, a penalty shootout or a balance run. All of them share the
 * generator's CurrentStateOnField and change the footballers' State, opponent, activeZone and
 * tacticPositions fields in place, so the order of the calls decides which writes win.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Library11x11
{
    public partial class Generator
    {
        private partial class TeamLogic
        {
            /// <summary>
            /// Returns the list held by the first line logic of type DEFENDERS, not a copy, so
            /// changes made through it change that line. It returns null, not an empty list, when
            /// the team has no defenders line.
            /// </summary>
            internal List<FootballerOnField> Defenders
            {
                get
                {
                    foreach (var lineLogic in _lineLogics)
                    {
                        if (lineLogic.LineType == LineType.DEFENDERS)
                            return lineLogic.Footballers;
                    }

                    return null;
                }
            }
    
            /// <summary>
            /// Same search as Defenders for the FORWARDS line, and likewise null when the formation
            /// has no forwards line.
            /// </summary>
            internal List<FootballerOnField> Forwards
            {
                get
                {
                    foreach (var lineLogic in _lineLogics)
                    {
                        if (lineLogic.LineType == LineType.FORWARDS)
                            return lineLogic.Footballers;
                    }

                    return null;
                }
            }
            /// <summary>
            /// Makes newTacklingFootballer the ball owner's marker. A player who was already
            /// marking the ball owner is moved to covering the ball owner instead of being dropped,
            /// and the two new links are set both ways.
            /// </summary>
            internal void setNewTacklingFootballer(FootballerOnField ballOwner, FootballerOnField newTacklingFootballer)
            {
                // With no current opponent there is no previous marker to move, so only the new
                // pairing is made.
                if (ballOwner.opponent != null)
                {
                    ballOwner.opponent.setState(
                        new CoveringState(_generator, ballOwner.opponent, ballOwner));
                }
                // Runs before the new links are written, so whatever removeOpponent does to the
                // old pairing cannot undo them.
                newTacklingFootballer.removeOpponent();
                newTacklingFootballer.setState(new TacklingState(_generator, newTacklingFootballer));
                // Both sides of the link are set, so reading either footballer's opponent gives
                // the other one.
                newTacklingFootballer.opponent = ballOwner;
                ballOwner.opponent = newTacklingFootballer;
            }
            /// <summary>
            /// Updates the attacking formation for one tick: first the required lines, then, only
            /// while the match is running, the players' opening states and the Y targets of passive
            /// players.
            /// </summary>
            internal void updateInAttacking()
            {
                updateRequiredLinesInAttacking();
                if (_generator.CurrentState.matchIsRunning)
                {
                    setOpeningFootballers();
                    // This has to run after setOpeningFootballers, because it acts only on players
                    // that are in PassiveOpeningState at this moment and so relies on the states
                    // just assigned.
                    setYForPassiveFootballers();
                }
            }

            /// <summary>
            /// Hands the Y layout to each line logic, so passive players are spread out within
            /// their own line and never across lines.
            /// </summary>
            private void setYForPassiveFootballers()
            {
                foreach (var lineLogic in _lineLogics)
                {
                    lineLogic.setYForPassiveFootballers();
                }
            }
    
            /// <summary>
            /// The order matters. Players allowed ACTIVE opening become normal openers first, and
            /// setNormalOpeningInRadius then skips anyone already in NormalOpeningState, so those
            /// players are not turned passive again.
            /// </summary>
            private void setOpeningFootballers()
            {
                setNormalOpeningToActiveFootballers();
                setNormalOpeningInRadius();
            }
    
            /// <summary>
            /// Puts at most one player into HelpComradeState. It does nothing while a helper is
            /// still within range, and it also does nothing when getOpeningHelper finds no
            /// candidate.
            /// </summary>
            private void setHelpOpening()
            {
                //если уже кто-то помогает - заного не назначаем 
                if (isOpeningHelper())
                    return;

                //назначаем из тех, кто с мячом рядом
                var opener = getOpeningHelper();
                if (opener != null)
                {
                    opener.setState(new HelpComradeState(_generator, opener));
                }
            }
    
            /// <summary>
            /// Picks the eligible player nearest the ball. It returns null when any player is
            /// already helping, when no player qualifies, or when the team list is empty.
            /// </summary>
            private FootballerOnField getOpeningHelper()
            {
                FootballerOnField opener = null;
                float openerDistToBall = float.MaxValue;
    
                foreach (var footballerOnField in _team.footballersOnField)
                {
                    //если кто-то уже в хелп-стейте - перезадание не нужно
                    if (footballerOnField.State is HelpComradeState)
                        return null;

                    // Scripted players, players intercepting the ball, passive openers, the
                    // goalkeeper and the ball owner are never picked as helpers.
                    if (footballerOnField.isScripted || footballerOnField.State is InterceptBallState ||
                        footballerOnField.State is PassiveOpeningState || footballerOnField.position == Positions.GK
                        || footballerOnField == _generator.CurrentState.ball.ownerUnit)
                        continue;

                    // Only the order of the distances matters here, so calcDistanceToCompare is
                    // used, and the starting value of float.MaxValue lets the first candidate
                    // always win.
                    var dist = Geometry.calcDistanceToCompare(_generator.CurrentState.ball.coords.Coords2d,
                                                              footballerOnField.coords);
                    if (dist < openerDistToBall)
                    {
                        opener = footballerOnField;
                        openerDistToBall = dist;
                    }
                }

                return opener;
            }
    
            /// <summary>
            /// Puts every eligible player whose opening type ACTIVE is available into
            /// NormalOpeningState, no matter how far they are from the ball.
            /// </summary>
            private void setNormalOpeningToActiveFootballers()
            {
                foreach (var footballerOnField in _team.footballersOnField)
                {
                    if (footballerOnField.isScripted || footballerOnField.State is InterceptBallState ||
                        footballerOnField.State is HelpComradeState || footballerOnField.position == Positions.GK
                        || footballerOnField == _generator.CurrentState.ball.ownerUnit)
                        continue;

                    // The state check stops a player who is already a normal opener from getting a
                    // new state object on every tick.
                    if (footballerOnField.isAvailableOpeningType(OpeningType.ACTIVE) &&
                        !(footballerOnField.State is NormalOpeningState))
                    {
                        footballerOnField.setState(new NormalOpeningState(_generator, footballerOnField));
                    }
                }
            }

            /// <summary>
            /// Sorts the remaining players by distance to the ball. Those allowed NORMAL opening
            /// and closer than NORMAL_OPENING_RADIUS become normal openers, and all others become
            /// passive.
            /// </summary>
            private void setNormalOpeningInRadius()
            {
                foreach (var footballerOnField in _team.footballersOnField)
                {
                    // Players already in NormalOpeningState are skipped here, so this method does
                    // not turn a normal opener passive again when it drifts outside the radius.
                    if (footballerOnField.isScripted || footballerOnField.State is NormalOpeningState ||
                        footballerOnField.State is InterceptBallState || footballerOnField.State is HelpComradeState
                        || footballerOnField.position == Positions.GK
                        || footballerOnField == _generator.CurrentState.ball.ownerUnit)
                        continue;

                    // A player not allowed NORMAL opening goes passive whatever its distance, and
                    // a player already passive keeps its current state object.
                    if (!footballerOnField.isAvailableOpeningType(OpeningType.NORMAL))
                    {
                        if (!(footballerOnField.State is PassiveOpeningState))
                            footballerOnField.setState(new PassiveOpeningState(_generator, footballerOnField));
                        continue;
                    }

                    // This uses calcDistance and not the compare version, because the result is
                    // checked against a real radius and not only ranked.
                    var distFootballerToBall = Geometry.calcDistance(_generator.CurrentState.ball.coords.Coords2d,
                                                                     footballerOnField.coords);
                    if (distFootballerToBall < NORMAL_OPENING_RADIUS)
                    {
                        footballerOnField.setState(new NormalOpeningState(_generator, footballerOnField));
                    }
                    else
                    {
                        if (!(footballerOnField.State is PassiveOpeningState))
                            footballerOnField.setState(new PassiveOpeningState(_generator, footballerOnField));
                    }
                }
            }
    
            /// <summary>
            /// Reports whether a helper is still useful. Only the first HelpComradeState player
            /// found is checked: if it is too far from the ball's physical position, it is sent
            /// back to AttackingState and false is returned, so setHelpOpening can choose a new
            /// helper.
            /// </summary>
            private bool isOpeningHelper()
            {
                foreach (var footballerOnField in _team.footballersOnField)
                {
                    if (footballerOnField.State is HelpComradeState)
                    {
                        var distFootballerToBall = Geometry.calcDistanceToCompare(footballerOnField.coords,
                                                                                  _generator.CurrentState.ball.
                                                                                      PhysicCoords.Coords2d);
                        // The limit is written as 27 * 27 because it is compared with
                        // calcDistanceToCompare. A helper whose compare value is 800 (more than
                        // 729) is released.
                        if (distFootballerToBall > 27 * 27)
                        {
                            footballerOnField.setState(new AttackingState(_generator, footballerOnField));
                            return false;
                        }
                        return true;
                    }
                }
                return false;
            }
    
            /// <summary>
            /// Collects the unmarked enemies found in the lines behind lineType, so a line can also
            /// cover runners that the deeper lines left free. For example, FORWARDS gets the free
            /// enemies of MIDFIELDERS and ATTACKING_MIDFIELDERS.
            /// </summary>
            internal List<FootballerOnField> getFreeEnemiesInBackLines(LineType lineType)
            {
                switch (lineType)
                {
                    case LineType.DEFENDERS:
                        // Defenders have no line behind them, so they get an empty list.
                        return new List<FootballerOnField>(0);
                    case LineType.DEFENDING_MIDFIELDERS:
                        // For the DEFENDING_MIDFIELDERS case the list returned is the defenders
                        // line's own FreeEnemiesInZone, so a caller that changes it changes that
                        // line's data.
                        return getFreeEnemiesInLineByLineType(LineType.DEFENDERS);
                    case LineType.MIDFIELDERS:
                        var midfielders = new List<FootballerOnField>();
                        midfielders.AddRange(getFreeEnemiesInLineByLineType(LineType.DEFENDERS));
                        midfielders.AddRange(getFreeEnemiesInLineByLineType(LineType.DEFENDING_MIDFIELDERS));
                        return midfielders;
                    case LineType.ATTACKING_MIDFIELDERS:
                        var attackingMidfielders = new List<FootballerOnField>();
                        attackingMidfielders.AddRange(getFreeEnemiesInLineByLineType(LineType.DEFENDING_MIDFIELDERS));
                        attackingMidfielders.AddRange(getFreeEnemiesInLineByLineType(LineType.MIDFIELDERS));
                        return attackingMidfielders;
                    case LineType.FORWARDS:
                        var forwards = new List<FootballerOnField>();
                        forwards.AddRange(getFreeEnemiesInLineByLineType(LineType.MIDFIELDERS));
                        forwards.AddRange(getFreeEnemiesInLineByLineType(LineType.ATTACKING_MIDFIELDERS));
                        return forwards;
                }
                // A line type not handled above gives null. LineLogic.update passes that result to
                // setCoveringDefenders, which reads Count from it.
                return null;
            }
    
            private List<FootballerOnField> getFreeEnemiesInLineByLineType(LineType lineType)
            {
                var lineLogic = getLineLogicByType(lineType);
                // A line missing from the formation adds nothing, because it gives a new empty
                // list rather than null.
                return lineLogic != null ? lineLogic.FreeEnemiesInZone : new List<FootballerOnField>();
            }
    
            /// <summary>
            /// Linear search that returns the first line logic of the given type, or null if there
            /// is none.
            /// </summary>
            internal LineLogic getLineLogicByType(LineType lineType)
            {
                foreach (var lineLogic in _lineLogics)
                {
                    if (lineLogic.LineType == lineType)
                        return lineLogic;
                }
    
                return null;
            }
        }
        
        /// <summary>
        /// Holds one tactical line of a team: its players, its X band from beginX to endX, and its
        /// target X. Each tick it also finds the enemies inside its band and pairs its players with
        /// them.
        /// </summary>
        private class LineLogic
        {
            private TimeGenerator _generator;
            private TeamOnField _team;
    
            private LineType _line;
    
            /// <summary>
            /// The constructor replaces this list with the caller's list, so the line works on that
            /// caller-owned list directly.
            /// </summary>
            private List<FootballerOnField> _footballers = new List<FootballerOnField>(5);
            private List<FootballerOnField> _enemiesInZone = new List<FootballerOnField>(5);
            /// <summary>
            /// The enemies in the zone that still have no opponent after update. The line in front
            /// of this one reads this list through getFreeEnemiesInBackLines.
            /// </summary>
            private List<FootballerOnField> _freeEnemiesInZone = new List<FootballerOnField>(4);
    
            /// <summary>
            /// beginX and endX are the line's X band. The zone tests accept the band whichever of
            /// the two bounds is larger.
            /// </summary>
            public float beginX;
            /// <summary>
            /// The target X for the line. inverseCoords mirrors it for the team that is not on the
            /// left.
            /// </summary>
            public float requiredX;
            public float endX;

            /// <summary>
            /// requiredDefenceX_ is not stored. The required X is set later by the
            /// updateRequiredLine methods.
            /// </summary>
            internal LineLogic(TimeGenerator generator, List<FootballerOnField> footballers, TeamOnField team, LineType line, float requiredDefenceX_)
            {
                _generator = generator;
                _footballers = footballers;
                _team = team;
                _line = line;
            }
            internal LineType LineType { get { return _line; } }
            /// <summary>
            /// Moves the line forward from attackLine in steps scaled by the line's numeric value.
            /// With attackLine 10, frontLine 40, a ratio of 0.1 and a line value of 2, requiredX is
            /// 10 + 0.1 * 30 * 2 = 16. The result is written into every player's attack X.
            /// </summary>
            internal void updateRequiredLineInAttacking(float attackLine, float frontLine)
            {
                var distX = frontLine - attackLine;
                requiredX = attackLine + Configuration.AttackingLineRatio * distX * (int)_line;

                foreach (var footballer in _footballers)
                {
                    footballer.tacticPositions.attackCoords.X = requiredX;
                }
            }
            /// <summary>
            /// Spreads the lines evenly in fifths from backline toward frontLine. With backline
            /// -40, frontLine 0 and a line value of 2, requiredX is -40 + 40 * 2 / 5 = -24, and a
            /// line value of 5 would put the line on frontLine.
            /// </summary>
            internal void updateRequiredLineInDefence(float backline, float frontLine)
            {
                var distX = frontLine - backline;
                requiredX = backline + distX * (int)_line / 5f;

                foreach (var footballer in _footballers)
                {
                    footballer.tacticPositions.defendCoords.X = requiredX;
                }
            }
            /// <summary>
            /// Stores the band and copies it into the X limits of each player's active zone. Y
            /// limits are set separately by updateFootballersActiveZonesY.
            /// </summary>
            internal void updateActiveZonesX(float _beginX, float _endX)
            {
                beginX = _beginX;
                endX = _endX;

                foreach (var footballer in _footballers)
                {
                    footballer.activeZone.x1 = _beginX;
                    footballer.activeZone.x2 = _endX;
                }
            }
            /// <summary>
            /// In-place exchange sort, ascending by defend Y. It gives the lower-to-higher Y order
            /// that the strip building in updateFootballersActiveZonesY relies on.
            /// </summary>
            internal void sortFootballersByYCoord()
            {
                for (var i = 0; i < _footballers.Count; i++)
                {
                    for (var j = i + 1; j < _footballers.Count; j++)
                    {
                        // The strict comparison leaves players with equal defend Y in the order
                        // they were found.
                        if(_footballers[i].tacticPositions.defendCoords.Y > _footballers[j].tacticPositions.defendCoords.Y)
                        {
                            var tempFootballer = _footballers[i];
                            _footballers[i] = _footballers[j];
                            _footballers[j] = tempFootballer;
                        }
                    }
                }
            }
            /// <summary>
            /// Splits the field height into stacked Y strips, one for each free player in the band.
            /// Each border lies midway between two neighbours' configured defend Y, and each
            /// player's defend Y is then set to the centre of its strip. The strips only line up
            /// when the list is ordered by Y.
            /// </summary>
            internal void updateFootballersActiveZonesY()
            {
                var minY = -Configuration.FIELD_HEIGHT;
                var maxY = Configuration.FIELD_HEIGHT;

                var notScriptedFootballersInBounds = new List<FootballerOnField>();
                foreach (var footballer in _footballers)
                {
                    // Scripted players and players marking someone keep their current zones and
                    // targets.
                    if (footballer.isScripted || footballer.opponent != null)
                        continue;

                    // The equality is true when X is strictly between the bounds for beginX <
                    // endX, or when X lies in [endX, beginX] for a reversed band, so it works for
                    // both sides of the field.
                    if (((footballer.coords.X < endX) == (footballer.coords.X > beginX)))
                        notScriptedFootballersInBounds.Add(footballer);
                }

                if(notScriptedFootballersInBounds.Count > 1)
                {
                    // Example: configured Y values of -10 and 10 give strips [-FIELD_HEIGHT, 0]
                    // and [0, FIELD_HEIGHT]. A single player skips this loop and gets the whole
                    // height with its centre at 0.
                    for (var i = 0; i < notScriptedFootballersInBounds.Count - 1; i++)
                    {
                        var y1 = _generator.Config.getPositionsCoordsByPosition(notScriptedFootballersInBounds[i].position).Defend.Y;
                        var y2 = _generator.Config.getPositionsCoordsByPosition(notScriptedFootballersInBounds[i + 1].position).Defend.Y;

                        // Config Y values are given for the left-side team, so they are mirrored
                        // for the other team.
                        if(_team != _generator.CurrentState.TeamLeft)
                        {
                            y1 = -y1;
                            y2 = -y2;
                        }
                        float y = (y1 + y2) / 2f;
                        notScriptedFootballersInBounds[i].activeZone.y1 = minY;
                        notScriptedFootballersInBounds[i].activeZone.y2 = y;
                        minY = y;
                    }
                }

                // The last player's strip runs from the last border to the top edge. The count
                // check stops an index of -1 when no player qualified.
                if(notScriptedFootballersInBounds.Count != 0)
                {
                    notScriptedFootballersInBounds[notScriptedFootballersInBounds.Count - 1].activeZone.y1 = minY;
                    notScriptedFootballersInBounds[notScriptedFootballersInBounds.Count - 1].activeZone.y2 = maxY;
                }

                // The target Y is the strip's midpoint. For the example strip [0, FIELD_HEIGHT],
                // that is FIELD_HEIGHT / 2.
                foreach (var footballer in notScriptedFootballersInBounds)
                {
                    footballer.tacticPositions.defendCoords.Y = (footballer.activeZone.y1 + footballer.activeZone.y2) / 2f;
                }
            }


            /// <summary>
            /// Assigns marking for this line in two passes, and then records which enemies in the
            /// zone are still unmarked. Empty lines and forwards do nothing, so their
            /// FreeEnemiesInZone keeps whatever it last held.
            /// </summary>
            internal void update()
            {
                if (_footballers.Count == 0 || _line == LineType.FORWARDS)
                    return;

                _enemiesInZone.Clear();
    
                // First pass: players that are not tackling or intercepting pick up free enemies
                // left by the lines behind.
                var freeEnemiesInBackLines = _team.teamLogic.getFreeEnemiesInBackLines(_line);
                List<FootballerOnField> footballersToTackle = new List<FootballerOnField>();
                foreach (FootballerOnField footballer in _footballers)
                {
                    if (!(footballer.State is TacklingState || footballer.State is InterceptBallState))
                    {
                        footballersToTackle.Add(footballer);
                    }
                }
                setCoveringDefenders(footballersToTackle, freeEnemiesInBackLines);
                List<FootballerOnField> footballersForEnemyCovering = new List<FootballerOnField>();
                foreach (var footballer in _footballers)
                {
                    // Second pass: everyone except tacklers and interceptors (unless the state is
                    // also a CoveringState) is matched against the enemies in this zone, so this
                    // pass can replace pairings made in the first pass.
                    if (footballer.State is TacklingState || (footballer.State is InterceptBallState && !(footballer.State is CoveringState)))
                        continue;

                    footballersForEnemyCovering.Add(footballer);
                }
                // The ball owner is left out of the zone list because someone else marks it
                // through setNewTacklingFootballer.
                foreach (var footballer in _team.enemyTeam.footballersOnField )
                {
                    if (((footballer.coords.X < endX) == (footballer.coords.X > beginX)) && footballer != _generator.CurrentState.ball.ownerUnit)
                        _enemiesInZone.Add(footballer);
                }

                setCoveringDefenders(footballersForEnemyCovering, _enemiesInZone);
                // This is rebuilt after the covering passes, so it reflects the opponent links as
                // they stand after this tick's assignments.
                _freeEnemiesInZone.Clear();
                foreach (FootballerOnField footballer in _enemiesInZone)
                {
                    if (footballer.opponent == null)
                        _freeEnemiesInZone.Add(footballer);
                }
            }

            /// <summary>
            /// Gives each covering player at most one enemy through a Kuhn-Munkres assignment over
            /// pairwise distances, and sets CoveringState for any player whose target has changed.
            /// </summary>
            private void setCoveringDefenders(List<FootballerOnField> defendersToCoverEnemies,
                List<FootballerOnField> enemies)
            {
                // With no enemies, the players keep their current states.
                if (enemies.Count == 0) //Дефендить некого
                {
                    return;
                }

                //Defenders distance to enemies table
                int maxElements = Math.Max(defendersToCoverEnemies.Count, enemies.Count);
                int[,] distTable = new int[maxElements, maxElements];
                for (int defenderId = 0; defenderId < maxElements; defenderId++)
                {
                    for (int enemyId = 0; enemyId < maxElements; enemyId++)
                    {
                        if (defenderId >= defendersToCoverEnemies.Count || enemyId >= enemies.Count)
                        {
                            distTable[defenderId, enemyId] = 0;
                        }
                        else
                        {
                            // The distances are negated, so a closer pair gets a larger value.
                            // Casting to int truncates compare distances below 1 to 0.
                            distTable[defenderId, enemyId] =
                                -(int)
                                 Geometry.calcDistanceToCompare(defendersToCoverEnemies[defenderId].coords,
                                                                enemies[enemyId].coords);
                        }
                    }
                }

                int[] result = Hungary.HungarianAlghorithm.KuhnMunkres(distTable);
                
                for (int defenderId = 0; defenderId < defendersToCoverEnemies.Count; defenderId++)
                {
                    int enemyId = result[defenderId];
                    // An index that points into padding means this player got no real enemy.
                    // Example: 3 players and 2 enemies give a 3×3 table, and the player matched to
                    // column 2 keeps its state.
                    if (enemies.Count > enemyId)
                    {
                        FootballerOnField enemy = enemies[enemyId];
                        // Skipping an unchanged pairing keeps the existing CoveringState object
                        // instead of replacing it on every tick.
                        if (defendersToCoverEnemies[defenderId].State is CoveringState &&
                            defendersToCoverEnemies[defenderId].opponent == enemy)
                        {
                            continue;
                        }
                        defendersToCoverEnemies[defenderId].setState(
                            new CoveringState(_generator, defendersToCoverEnemies[defenderId], enemy));
                    }
                }
            }

            /// <summary>
            /// Returns the zone enemy nearest to the footballer that is unmarked or marked by
            /// someone outside this line. It returns null when there is none.
            /// </summary>
            private FootballerOnField getFreeEnemy(FootballerOnField footballer)
            {
                FootballerOnField nearestEnemyToZone = null;
                float minDist = float.MaxValue;
    
                foreach (FootballerOnField enemyFootballer in _enemiesInZone)
                {
                    if (enemyFootballer.opponent == null ||
                        (enemyFootballer.opponent != null && !_footballers.Contains(enemyFootballer.opponent)))
                    {
                        float newDist = Geometry.calcDistanceToCompare(enemyFootballer.coords, footballer.coords);
                        if (newDist < minDist)
                        {
                            nearestEnemyToZone = enemyFootballer;
                            minDist = newDist;
                        }
                    }
                }
                return nearestEnemyToZone;
            }
    
            /// <summary>
            /// Among the free enemies inside this footballer's active zone, picks the one closest
            /// to the defending goal centre. Distance to the footballer plays no part, and the
            /// result is null when nothing qualifies.
            /// </summary>
            private FootballerOnField getMostDangerousEnemyInZone(FootballerOnField footballer)
            {
                FootballerOnField nearestEnemyToZone = null;
                float minDist = float.MaxValue;
    
                foreach (FootballerOnField enemyFootballer in _enemiesInZone)
                {
                    bool isFree = enemyFootballer.opponent == null ||
                                  (enemyFootballer.opponent != null && !_footballers.Contains(enemyFootballer.opponent));
                    bool isInZone = footballer.activeZone.isCoordsIn(enemyFootballer.coords);
                    float newDist =
                        Geometry.getDistanceToDefendingGateCenterToCompare(enemyFootballer.coords,
                                                                                  _generator.CurrentState);
    
                    if (isFree && isInZone && newDist < minDist)
                    {
                        minDist = newDist;
                        nearestEnemyToZone = enemyFootballer;
                    }
                }
                return nearestEnemyToZone;
            }
    
            /// <summary>
            /// Finds the non-scripted player in this line nearest to the enemy. It returns null if
            /// the line is empty or fully scripted.
            /// </summary>
            private FootballerOnField getNearestLineFootballer(FootballerOnField enemy)
            {
                FootballerOnField nearestZoneFootballerToEnemy = null;
                float minDist = float.MaxValue;
    
                foreach (FootballerOnField footballer in _footballers)
                {
                    if (footballer.isScripted)
                        continue;
    
                    float newDist = Geometry.calcDistanceToCompare(enemy.coords, footballer.coords);
                    if (newDist < minDist)
                    {
                        nearestZoneFootballerToEnemy = footballer;
                        minDist = newDist;
                    }
                }
                return nearestZoneFootballerToEnemy;
            }
    
            internal List<FootballerOnField> Footballers { get { return _footballers; } }
    
            /// <summary>
            /// Maps a position through its primary position to a line: back three to DEFENDERS, up
            /// to the front three to FORWARDS.
            /// </summary>
            internal static LineType getLineTypeByPosition(Positions position)
            {
                switch (Position.GetPrimaryPosition(position))
                {
                    case Positions.LD:
                    case Positions.CD:
                    case Positions.RD:
                        return LineType.DEFENDERS;

                    case Positions.LWD:
                    case Positions.DM:
                    case Positions.RWD:
                        return LineType.DEFENDING_MIDFIELDERS;

                    case Positions.LM:
                    case Positions.CM:
                    case Positions.RM:
                        return LineType.MIDFIELDERS;

                    case Positions.LW:
                    case Positions.AM:
                    case Positions.RW:
                        return LineType.ATTACKING_MIDFIELDERS;

                    case Positions.LF:
                    case Positions.CF:
                    case Positions.RF:
                        return LineType.FORWARDS;
                }
                // Any position not listed, such as GK, falls into DEFENDERS.
                return LineType.DEFENDERS;
            }
    
            /// <summary>
            /// Negates requiredX only for the team opposite TeamLeft. Calling it twice undoes the
            /// change, so it must run exactly once per update of requiredX.
            /// </summary>
            internal void inverseCoords()
            {
                if (_team == _generator.CurrentState.TeamLeft.enemyTeam)
                {
                    requiredX = -requiredX;
                }
            }
            /// <summary>
            /// Same strip building as updateFootballersActiveZonesY, but only for players in
            /// PassiveOpeningState. It uses configured attack Y and writes attackCoords.Y, and
            /// scripted players and opponent links are not filtered out.
            /// </summary>
            internal void setYForPassiveFootballers()
            {
                var minY = -Configuration.FIELD_HEIGHT;
                var maxY = Configuration.FIELD_HEIGHT;

                var passiveFootballers = new List<FootballerOnField>();
                foreach (var footballer in _footballers)
                {
                    // Players in any other opening state keep their zones, so only passive players
                    // are spread across the width.
                    if (!(footballer.State is PassiveOpeningState))
                        continue;

                    passiveFootballers.Add(footballer);
                }

                if (passiveFootballers.Count > 1)
                {
                    for (var i = 0; i < passiveFootballers.Count - 1; i++)
                    {
                        // Example: attack Y values of -20 and 0 give a border at -10, and the
                        // lower player's target Y becomes (-FIELD_HEIGHT + -10) / 2.
                        var y1 = _generator.Config.getPositionsCoordsByPosition(passiveFootballers[i].position).Attack.Y;
                        var y2 = _generator.Config.getPositionsCoordsByPosition(passiveFootballers[i + 1].position).Attack.Y;

                        if (_team != _generator.CurrentState.TeamLeft)
                        {
                            y1 = -y1;
                            y2 = -y2;
                        }
                        float y = (y1 + y2) / 2f;
                        passiveFootballers[i].activeZone.y1 = minY;
                        passiveFootballers[i].activeZone.y2 = y;
                        minY = y;
                    }
                }

                if (passiveFootballers.Count != 0)
                {
                    passiveFootballers[passiveFootballers.Count - 1].activeZone.y1 = minY;
                    passiveFootballers[passiveFootballers.Count - 1].activeZone.y2 = maxY;
                }

                foreach (var footballer in passiveFootballers)
                {
                    footballer.tacticPositions.attackCoords.Y = (footballer.activeZone.y1 + footballer.activeZone.y2) / 2f;
                }
            }
            /// <summary>
            /// Exposes the live list that update rebuilds. It is not a copy.
            /// </summary>
            public List<FootballerOnField> FreeEnemiesInZone { get { return _freeEnemiesInZone; } }
        }
    
        private partial class TimeGenerator
        {
            /// <summary>
            /// Taken from the match order in setStateBeforeGenerating, so all random choices, such
            /// as the shootout coin flips, depend on that source.
            /// </summary>
            private Random _random;
            private TimeRecord _timeRecord;
            private CurrentStateOnField _currentState;
            private TriggersMultsManager _scriptManager;
            /// <summary>
            /// Set during penalty frame generation so that code reading CurrentFrame sees the frame
            /// being built.
            /// </summary>
            private Frame _currentFrame;
            private EventHandlingSystem _eventSystem;
    
            private MatchOrder _matchOrder;
                    
            /// <summary>
            /// Creates the shared state, script manager and a plain event system, then takes the
            /// random source from the order. The stats and debug arguments are not used here.
            /// </summary>
            internal TimeGenerator(MatchOrder matchOrder, Statistics stats = null, bool debug = false)
            {
                _matchOrder = matchOrder;

                _currentState = new CurrentStateOnField(this);
                _scriptManager = new TriggersMultsManager(this);
                _eventSystem = new EventHandlingSystem(this);

                setStateBeforeGenerating(matchOrder);
            }
    
            internal Random Random { get { return _random; } }
            internal Configuration Config { get { return _config; } }
            internal TriggersMultsManager ScriptManager { get { return _scriptManager; } }
            internal TimeRecord TimeRecord { get { return _timeRecord; } }
            internal Frame CurrentFrame { get { return _currentFrame; } }
            internal CurrentStateOnField CurrentState { get { return _currentState; } }
            internal EventHandlingSystem EventSystem { get { return _eventSystem; } }

            /// <summary>
            /// Resets the generator for a new run: it takes the order's random source, prepares the
            /// first period and stops any running trigger.
            /// </summary>
            public void setMatchBeforeMultGenerating(MatchOrder matchOrder)
            {
                setStateBeforeGenerating(matchOrder);
                setStateBeforeGeneratingTime(matchOrder, TimeNumber.FIRST_TIME);
                _scriptManager.stopTrigger();
            }

            /// <summary>
            /// Sends PENALTY_SHOOTOUT to the shootout generator and every other period number to
            /// the normal frame loop.
            /// </summary>
            internal TimeRecord generate(GenerationParameters generationParams, Statistics stats = null)
            {
                if(generationParams.TimeNumber == TimeNumber.PENALTY_SHOOTOUT)
                    return generatePenaltyShootout(stats, generationParams.IsDebug);
                else
                    return generateTime(generationParams, stats);
            }

            /// <summary>
            /// Runs one period. It prepares the state, picks a debug or normal event system, starts
            /// the start trigger, and then adds frames until generationProcess clears or
            /// MAX_ITERATIONS frames are made.
            /// </summary>
            internal TimeRecord generateTime(GenerationParameters generationParams, Statistics stats = null)
            {
                setStateBeforeGeneratingTime(_matchOrder, generationParams.TimeNumber);

                // The event system is replaced on every call, so a debug run does not carry over
                // into a later normal one.
                if(generationParams.IsDebug)
                {
                    _eventSystem = new DebugEventSystem(this);
                }
                else
                {
                    _eventSystem = new EventHandlingSystem(this);
                }

                // Extra time gets its own record type. Every other period uses TimeRecord with the
                // generation parameters.
                TimeRecord timeRecord = generationParams.TimeNumber == TimeNumber.EXTRA_TIME ?
                    new ExtraTimeRecord(stats) : new TimeRecord(generationParams, stats);
                _timeRecord = timeRecord;

                _currentState.generationProcess = true;
                _scriptManager.startTrigger(Configuration.CommonTriggers.startTrigger);
                int totalIters = 0;
                _currentState.gameDeciseconds = 0;
                // The post-increment compares the old count, so at most MAX_ITERATIONS frames are
                // produced even if generationProcess stays true.
                while( _currentState.generationProcess && (totalIters++) < MAX_ITERATIONS)
                {
                    Frame newFrame;
                    if(generationParams.IsDebug)
                    {
                        newFrame = generateDebugFrame();
                    }
                    else
                    {
                        newFrame = new Frame();
                        generateFrame(newFrame);
                    }
                     
                    // The end-of-time check runs before the frame is added, so the frame in which
                    // time ends is still recorded.
                    _currentState.checkTimeEnd(timeRecord);

                    timeRecord.Frames.Add(newFrame);
                }

                setStaminaPositionsInTimeRecord(timeRecord);
                // This writes into Frames[0], so when there are half-time substitutions it needs
                // at least one generated frame.
                addSubstitutionEventsToFirstFrame(generationParams.TimeNumber);

                return timeRecord;
            }

            /// <summary>
            /// Turns each home and then each guest half-time substitution pair into a SUBSTITUTION
            /// event stamped with the period's begin minute. Each event is added both to the first
            /// frame and to the record's event list.
            /// </summary>
            private void addSubstitutionEventsToFirstFrame(TimeNumber timeNumber)
            {
                foreach (var footballers in _matchOrder.OrderHome.SubstitutionsInHalfTime)
                {
                    // The minute is cast to byte for the event, so it must stay within 0–255.
                    var gameTime = TimeType.getBeginMinute(timeNumber);
                    var ev = new GameEvent(GameEventType.SUBSTITUTION, (byte) gameTime, false, footballers.First.TeamType,
                                           footballers.First, footballers.Second, 0, 0);
                    _timeRecord.Frames[0].GameEvents.Add(ev);
                    _timeRecord.GameEvents.Add(ev);
                }
                foreach (var footballers in _matchOrder.OrderGuest.SubstitutionsInHalfTime)
                {
                    var gameTime = TimeType.getBeginMinute(timeNumber);
                    var ev = new GameEvent(GameEventType.SUBSTITUTION, (byte) gameTime, false, footballers.First.TeamType,
                                           footballers.First, footballers.Second, 0, 0);
                    _timeRecord.Frames[0].GameEvents.Add(ev);
                    _timeRecord.GameEvents.Add(ev);
                }
            }

            /// <summary>
            /// Plays a shootout of five kicks per side, switching to one kick each when both sides
            /// have used their five without a result. Each kick and each goal celebration are
            /// driven by triggers and generated frame by frame.
            /// </summary>
            internal PenaltyShootoutRecord generatePenaltyShootout(Statistics stats, bool debug = false)
            {
                setStateBeforeGeneratingTime(_matchOrder, TimeNumber.PENALTY_SHOOTOUT);

                Geometry.clearDebugData();
                PenaltyShootoutRecord timeRecord = new PenaltyShootoutRecord();
                _timeRecord = timeRecord;

                int firstTeamPenaltiesLeft = 5;
                int secondTeamPenaltiesLeft = 5;

                // The first coin flip picks the team that kicks first, and the second, independent
                // flip picks which side is TeamLeft.
                bool isHomeFirstAttack = _random.Next(2) != 0;
                TeamOnField firstKickingTeam = isHomeFirstAttack ? _currentState.teamHome : _currentState.teamGuest;
                // teamAttack is set to the opponent of the first kicking team.
                _currentState.teamAttack = firstKickingTeam.enemyTeam;

                bool isHomeLeft = _random.Next(2) != 0;
                if (isHomeLeft)
                {
                    _currentState.TeamLeft = _currentState.teamAttack.enemyTeam;
                    // The ball's stored spot is mirrored to match the goal side chosen by the
                    // flip.
                    _currentState.ball.storedCoords = new Coords3d(-52f, -5f, 0f);
                }
                else
                {
                    _currentState.TeamLeft = _currentState.teamAttack;
                    _currentState.ball.storedCoords = new Coords3d(52f, -5f, 0f);
                }

                var firstTeamPenaltists = firstKickingTeam.getPenaltyShootoutPlayers();
                var secondTeamPenaltists = firstKickingTeam.enemyTeam.getPenaltyShootoutPlayers();

                // Frames for the opening trigger are generated before any kick.
                _scriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutStartTrigger);
                generatePenaltyFrames(timeRecord, debug);

                // Caps the shootout at 49 rounds, each one a kick for both teams, so sudden death
                // cannot run forever.
                for (int totalIters = 1; totalIters < 50; totalIters++)
                {
                    _currentState.setCurrentPenaltist(firstTeamPenaltists, firstKickingTeam, isHomeLeft);
                    _scriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutTrigger);

                    //generate penalty shootout event
                    generatePenaltyFrames(timeRecord, debug);
                    // The count is lowered after the kick frames, so the end check sees the kick
                    // just taken.
                    firstTeamPenaltiesLeft--;

                    // When the result is decided, the left team is updated and one last batch of
                    // frames is made for whatever trigger is then running, and the shootout stops.
                    if (_currentState.checkPenaltyShootoutEnds(isHomeFirstAttack, firstTeamPenaltiesLeft, secondTeamPenaltiesLeft))
                    {
                        _currentState.setCurrentLeftTeam(_currentState.teamAttack, isHomeLeft);
                        generatePenaltyFrames(timeRecord, debug);
                        break;
                    }

                    // Only the last frame is checked for a goal event, and the celebration frames
                    // play only after a scored kick.
                    var lastFrame = timeRecord.Frames[timeRecord.Frames.Count - 1];
                    if (containsGoalEventInFrame(lastFrame))
                    {
                        _scriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutGoalCelebrateTrigger);
                        generatePenaltyFrames(timeRecord, debug);
                    }

                    _currentState.setCurrentPenaltist(secondTeamPenaltists, firstKickingTeam.enemyTeam, isHomeLeft);
                    _scriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutTrigger);

                    //generate penalty shootout event
                    generatePenaltyFrames(timeRecord, debug);
                    secondTeamPenaltiesLeft--;

                    if (_currentState.checkPenaltyShootoutEnds(isHomeFirstAttack, firstTeamPenaltiesLeft, secondTeamPenaltiesLeft))
                    {
                        _currentState.setCurrentLeftTeam(_currentState.teamAttack, isHomeLeft);
                        generatePenaltyFrames(timeRecord, debug);
                        break;
                    }

                    lastFrame = timeRecord.Frames[timeRecord.Frames.Count - 1];
                    if (containsGoalEventInFrame(lastFrame))
                    {
                        _scriptManager.startTrigger(Configuration.CommonTriggers.penaltyShootoutGoalCelebrateTrigger);
                        generatePenaltyFrames(timeRecord, debug);
                    }

                    // Example: if 5 kicks each leave both counters at 0 and no result, both are
                    // set to 1, so each later round is one kick per side until
                    // checkPenaltyShootoutEnds decides.
                    if(firstTeamPenaltiesLeft == 0 && secondTeamPenaltiesLeft == 0)
                    {
                        firstTeamPenaltiesLeft = 1;
                        secondTeamPenaltiesLeft = 1;
                    }
                }
                // The final stamina and positions are recorded, and the given stats are added to
                // the shootout record's stats.
                setStaminaPositionsInTimeRecord(timeRecord);
                timeRecord.Stats.addStats(stats);

                return timeRecord;
            }

            /// <summary>
            /// Generates frames while the current trigger runs, up to 200 frames. If no trigger is
            /// running, no frame is added.
            /// </summary>
            private void generatePenaltyFrames(TimeRecord timeRecord, bool debug)
            { 
                for (int totalIters = 0; _scriptManager.IsTriggerRunning && totalIters < 200; totalIters++)
                {
                    var penaltyFrame = new PenaltyShootoutFrame();
                    // Set before the decisions so anything reading CurrentFrame during this step
                    // writes into the new frame.
                    _currentFrame = penaltyFrame;

                    //set Events
                    foreach (var footballer in _currentState.teamHome.footballersOnField)
                        footballer.State.decisionWhatToDo();
                    foreach (var footballer in _currentState.teamGuest.footballersOnField)
                        footballer.State.decisionWhatToDo();

                    //set Triggers
                    _scriptManager.iterate();

                    // Movement and ball physics run after the decisions and triggers, so the frame
                    // records positions that already include this step's choices.
                    _currentState.moveUnitsToWaypoints();
                    _currentState.ball.calcNewPosition();

                    addDataToPenaltyShootoutFrame(penaltyFrame);
                    // In debug mode the penalty frame is wrapped in a DebugFrame with extra data,
                    // and only the wrapper is added to the record.
                    if (debug)
                    {
                        var debugFrame = new DebugFrame(penaltyFrame);
                        addDebugDataToFrame(debugFrame);
                        timeRecord.Frames.Add(debugFrame);
                    }
                    else
                    {
                        timeRecord.Frames.Add(penaltyFrame);
                    }
                }
            }
            /// <summary>
            /// Runs the same frame loop as generateTime, but with a BalanceEventSystem and no debug
            /// frames, and then reports every on-field player's remaining stamina to that system.
            /// </summary>
            public BalanceTimeRecord generateBalanceTime(MatchOrder matchOrder, TimeNumber timeNumber = TimeNumber.FIRST_TIME)
            {
                // State is prepared from the stored order, while matchOrder only supplies
                // MatchType for the record's parameters.
                setStateBeforeGeneratingTime(_matchOrder, timeNumber);

                BalanceTimeRecord timeRecord = new BalanceTimeRecord(new GenerationParameters(matchOrder.MatchType, timeNumber, false, false));

                // The balance event system is given the record so it can write balance data into
                // it while events are handled.
                _eventSystem = new BalanceEventSystem(this, timeRecord);
                _timeRecord = timeRecord;

                _currentState.generationProcess = true;
                _scriptManager.startTrigger(Configuration.CommonTriggers.startTrigger);
                int totalIters = 0;
                _currentState.gameDeciseconds = 0;
                while (_currentState.generationProcess && (totalIters++) < MAX_ITERATIONS)
                {
                    Frame newFrame = new Frame();
                    generateFrame(newFrame);

                    _currentState.checkTimeEnd(timeRecord);

                    timeRecord.Frames.Add(newFrame);
                }

                foreach (var footballer in _currentState.teamHome.footballersOnField)
                {
                    _eventSystem.handleStaminaLossEvent(TeamType.HOME, footballer.position, footballer.stamina);
                }
                foreach (var footballer in _currentState.teamGuest.footballersOnField)
                {
                    _eventSystem.handleStaminaLossEvent(TeamType.GUEST, footballer.position, footballer.stamina);
                }

                return timeRecord;
            }
    
            /// <summary>
            /// Stores stamina and position for both teams' on-field players and then for removed
            /// players. Removed players are given position UNDEFINED.
            /// </summary>
            private void setStaminaPositionsInTimeRecord(TimeRecord timeRecord)
            {
                foreach (FootballerOnField footballer in _currentState.teamHome.footballersOnField)
                {
                    // Stamina is truncated to an int before it is stored as float, so 73.8 is
                    // recorded as 73.
                    timeRecord.FootballersStamina.Add(new Pair<Footballer, float>(footballer.footballer, (int) footballer.stamina));
                    timeRecord.FootballersPositions.Add(new Pair<Footballer, Positions>(footballer.footballer, footballer.position));
                }
                foreach (FootballerOnField footballer in _currentState.teamGuest.footballersOnField)
                {
                    timeRecord.FootballersStamina.Add(new Pair<Footballer, float>(footballer.footballer, (int)footballer.stamina));
                    timeRecord.FootballersPositions.Add(new Pair<Footballer, Positions>(footballer.footballer, footballer.position));
                }
                foreach (var footballer in _currentState.removedFootballers)
                {
                    timeRecord.FootballersStamina.Add(new Pair<Footballer, float>(footballer.footballer, (int)footballer.stamina));
                    timeRecord.FootballersPositions.Add(new Pair<Footballer, Positions>(footballer.footballer, Positions.UNDEFINED));
                }
            }
            /// <summary>
            /// Builds a normal frame inside a DebugFrame and then adds the debug data, so the frame
            /// content matches a non-debug run.
            /// </summary>
            private DebugFrame generateDebugFrame()
            {
                DebugFrame debugFrame = new DebugFrame();
                generateFrame(debugFrame);
                addDebugDataToFrame(debugFrame);
                return debugFrame;
            }
            /// <summary>
            /// Only the random source comes from the order here. Period-specific setup is done by
            /// setStateBeforeGeneratingTime.
            /// </summary>
            private void setStateBeforeGenerating(MatchOrder matchOrder)
            {
                _random = matchOrder.Random;
            }
        }
    }
}
