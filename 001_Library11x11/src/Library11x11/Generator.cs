/*
 * Static entry points for match generation. init runs once: it registers named CurrentStateOnField
 * accessors with RpnParser and creates the shared Configuration. Each generate method builds a
 * TimeGenerator for the match order and produces TimeRecords in one of several ways: the best of
 * ten autobalanced candidates, a single plain time, a tutorial time steered toward a requested
 * winner, or a whole playoff match with extra time and a penalty shootout. After a record is
 * chosen, its stamina and position values are copied back onto the footballers. The nested
 * FootballerDecisionsSystem rates pass, shot and dribble options for the ball holder and picks
 * one, falling back to a cross or knocking the ball away.
 */
using Library11x11.Properties;
using System;
using System.Collections.Generic;

namespace Library11x11
{
    public partial class Generator
    {
        const float MAX_ITERATIONS = 2000f;

        /// <summary>
        /// Shared configuration, created once inside init.
        /// </summary>
        static Configuration _config;

        /// <summary>
        /// The flag makes repeated init calls do nothing. It is set only after both setup steps
        /// finish, so if either one throws, the flag stays false and a later call runs the whole
        /// setup again.
        /// </summary>
        private static bool _inited = false; public static void init()
        {
            if (!_inited)
            {
                initRpnParser();
                _config = new Configuration();
                _inited = true;
            }
        }

        /// <summary>
        /// Generates ten candidate times with one TimeGenerator and the same stats. Autobalance
        /// picks one of them, and only the chosen record's stamina and positions are written back
        /// to the footballers.
        /// </summary>
        public static TimeRecord generateAutobalancedTime(MatchOrder matchOrder, TimeNumber timeNumber, Statistics stats=null, bool debug=false)
        {
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder, stats, debug);
            const int maxTimeGenerationsNumber = 10;
            List<TimeRecord> timeRecords = new List<TimeRecord>(maxTimeGenerationsNumber);
            for (int i = 0; i < maxTimeGenerationsNumber; i++)
            {
                // Each candidate is a non-tutorial generation for the match's own type and the
                // requested time number.
                TimeRecord timeRecord = timeGenerator.generate(new GenerationParameters(matchOrder.MatchType, timeNumber, debug, false), stats);
                timeRecords.Add(timeRecord);
            }

            // One value is drawn from the match order's random source after all ten generations,
            // and the selector receives it.
            float random = matchOrder.Random.NextFloat();
            TimeRecord bestTimeGenerated = Autobalance.getBestTimeRecord(timeRecords, matchOrder, random, stats);
            updateFootballersAccordingTimeRecord(bestTimeGenerated);
            return bestTimeGenerated;
        }

        /// <summary>
        /// A single generation with no statistics. Footballer stamina and positions are left
        /// unchanged, because updateFootballersAccordingTimeRecord is not called.
        /// </summary>
        public static TimeRecord generateCommonTime(MatchOrder matchOrder, TimeNumber timeNumber, bool debug)
        {
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder, null, debug);

            return timeGenerator.generate(new GenerationParameters(matchOrder.MatchType, timeNumber, debug, false));
        }

        /// <summary>
        /// Delegates to the generator's own balance-time routine; the first time is used when no
        /// time number is given.
        /// </summary>
        public static BalanceTimeRecord generateBalanceTime(MatchOrder matchOrder, TimeNumber timeNumber = TimeNumber.FIRST_TIME)
        {
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder);
            return timeGenerator.generateBalanceTime(matchOrder, timeNumber);
        }

        /// <summary>
        /// Makes up to 20 tutorial-flagged generations. It returns the first record in which the
        /// requested winner leads, or, for the first time only, a drawn record. If no attempt
        /// qualifies, it returns the attempt with the smallest goal difference. Example with
        /// teamHomeWin true in the second time: 0:2 (difference 2), then 1:2 (difference 1), and no
        /// later qualifying attempt, gives 1:2.
        /// </summary>
        public static TimeRecord generateTutorialTimeWithWinner(MatchOrder matchOrder, TimeNumber timeNumber, bool teamHomeWin, Statistics stats=null, bool updateFootballersAfterGeneration=true, bool debug=false)
        {
            TimeRecord timeRecord = null;
            TimeRecord timeRecordCand = null;
            // Starting at int.MaxValue guarantees that the first rejected attempt always becomes
            // the candidate, so timeRecordCand is set whenever the loop ends without returning.
            int deltaCurrScoreHome = int.MaxValue;
            const int numAttempts = 20;
            float floatingHomeWin = teamHomeWin ? 1f : 0f;
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder, stats, debug);
            for (int i = 0; i < numAttempts; i ++)
            {
                timeRecord = timeGenerator.generate(new GenerationParameters(matchOrder.MatchType, timeNumber, debug, true), stats);
                bool requestedWinnerLeads = false;
                // requestedWinnerLeads is true when the requested winner is ahead, for example
                // 2:1 with teamHomeWin set.
                if (teamHomeWin && timeRecord.Stats.Scores.Home > timeRecord.Stats.Scores.Guest || !teamHomeWin && timeRecord.Stats.Scores.Home < timeRecord.Stats.Scores.Guest)
                {
                    requestedWinnerLeads = true;
                }
                // Absolute goal difference; it is never negative, so the "<= 0" test below holds
                // only for a draw.
                int delta = Geometry.abs(timeRecord.Stats.Scores.Home - timeRecord.Stats.Scores.Guest);
                // A level first time is accepted for either requested winner, for example 0:0 or
                // 1:1. In later times a draw is not accepted.
                bool firstTimeDrawn = timeNumber == TimeNumber.FIRST_TIME && delta <= 0;
                if (requestedWinnerLeads || firstTimeDrawn)
                {
                    if (updateFootballersAfterGeneration)
                    {
                        updateFootballersAccordingTimeRecord(timeRecord);
                    }
                    return timeRecord;
                }
                else if (delta < deltaCurrScoreHome)
                {
                    deltaCurrScoreHome = delta;
                    timeRecordCand = timeRecord;
                }
            }

            // Fallback after all 20 attempts: the closest candidate is applied and returned.
            if (updateFootballersAfterGeneration)
            {
                updateFootballersAccordingTimeRecord(timeRecordCand);
            }

            return timeRecordCand;
        }

        /// <summary>
        /// Writes each record's per-footballer results onto the Footballer objects referenced by
        /// its pairs. The cast to int truncates stamina, so 73.9 is stored as 73. Positions are
        /// copied as given.
        /// </summary>
        private static void updateFootballersAccordingTimeRecord(TimeRecord timeRecord)
        {
            foreach (Pair<Footballer, float> footballerStaminaPair in timeRecord.FootballersStamina)
            {
                footballerStaminaPair.First.Stamina = (int)footballerStaminaPair.Second;
            }

            foreach (Pair<Footballer, Positions> footballersPositionsPair in timeRecord.FootballersPositions)
            {
                footballersPositionsPair.First.CurrentPositionOnField = footballersPositionsPair.Second;
            }
        }

        /// <summary>
        /// Builds a new MatchOrder from copies made with the Footballer copy constructor for both
        /// first teams and both benches. Tactics are assigned, not copied here. Corner, free-kick
        /// and penalty lists are rebuilt so that they point at the copied first-team players.
        /// </summary>
        public static MatchOrder getSerializableMatchOrder(MatchOrder matchOrder)
        {
            Order candHomeOrder = new Order(TeamType.HOME);
            Order candGuestOrder = new Order(TeamType.GUEST);

            foreach (Footballer footballer in matchOrder.OrderHome.FirstTeam)
            {
                candHomeOrder.FirstTeam.Add(new Footballer(footballer));
            }
            foreach (Footballer footballer in matchOrder.OrderHome.Substitutes)
            {
                candHomeOrder.Substitutes.Add(new Footballer(footballer));
            }

            candHomeOrder.Tactic = matchOrder.OrderHome.Tactic;

            // Role lists must be rebuilt after FirstTeam is filled, because addSerializableRoles
            // searches the copied first team.
            addSerializableRoles(candHomeOrder.FirstTeam, candHomeOrder.CornerList, matchOrder.OrderHome.CornerList);
            addSerializableRoles(candHomeOrder.FirstTeam, candHomeOrder.FreeKickList, matchOrder.OrderHome.FreeKickList);
            addSerializableRoles(candHomeOrder.FirstTeam, candHomeOrder.PenaltyList, matchOrder.OrderHome.PenaltyList);

            foreach (Footballer footballer in matchOrder.OrderGuest.FirstTeam)
            {
                candGuestOrder.FirstTeam.Add(new Footballer(footballer));
            }
            foreach (Footballer footballer in matchOrder.OrderGuest.Substitutes)
            {
                candGuestOrder.Substitutes.Add(new Footballer(footballer));
            }

            candGuestOrder.Tactic = matchOrder.OrderGuest.Tactic;

            addSerializableRoles(candGuestOrder.FirstTeam, candGuestOrder.CornerList, matchOrder.OrderGuest.CornerList);
            addSerializableRoles(candGuestOrder.FirstTeam, candGuestOrder.FreeKickList, matchOrder.OrderGuest.FreeKickList);
            addSerializableRoles(candGuestOrder.FirstTeam, candGuestOrder.PenaltyList, matchOrder.OrderGuest.PenaltyList);

            // The seed is carried over, but the match type is always set to PLAYOFF, whatever the
            // original type was.
            return new MatchOrder(candHomeOrder, candGuestOrder, matchOrder.Seed, MatchType.PLAYOFF);
        }

        /// <summary>
        /// For each role holder in order, takes the first copied first-team player with the same
        /// Number. Holders whose number is not in the first team, such as a substitute, are
        /// dropped. A number listed twice is added twice.
        /// </summary>
        static private void addSerializableRoles(List<Footballer> serializableTeam, List<Footballer> serializableRoles, List<Footballer> roles)
        {
            foreach (Footballer footballer in roles)
            {
                Footballer foundFootballer = serializableTeam.Find(f => f.Number == footballer.Number);
                if (foundFootballer != null)
                {
                    serializableRoles.Add(foundFootballer);
                }
            }
        }

        /// <summary>
        /// Exposes the configuration constant for calculations per real second.
        /// </summary>
        public static int getKeyFramesByRealSecond()
        {
            return Configuration.CALCS_PER_REAL_SECOND;
        }

        /// <summary>
        /// Reads the version resource text and parses it as an unsigned integer; uint.Parse throws
        /// if the text is not a plain non-negative number in range.
        /// </summary>
        static public uint getGeneratorVersion()
        {
            string version = Library11x11.Properties.Resources.version;
            return uint.Parse(version);
        }
        #region playoffMatch

        /// <summary>
        /// Generates up to ten complete playoff matches and returns the first whose home-ahead test
        /// matches teamHomeWin. With teamHomeWin false, any result where home is not strictly ahead
        /// on Stats.Scores passes. If none matches, the tenth result is returned. Only the match's
        /// last time is written back to the footballers.
        /// </summary>
        public static MatchRecord generatePlayoffMatchWithWinner(MatchOrder matchOrder, bool teamHomeWin, bool updateFootballersAfterGeneration = true, bool debug = false)
        {
            MatchRecord result = null;
            for(int i=0; i<10; i++)
            {
                result = generatePlayoffMatch(matchOrder, debug);
                if(teamHomeWin == (result.Stats.Scores.Home > result.Stats.Scores.Guest))
                {
                    if (updateFootballersAfterGeneration)
                    {
                        updateFootballersAccordingTimeRecord(result.getLastTime());
                    }

                    return result;
                }
            }
            if (updateFootballersAfterGeneration)
            {
                updateFootballersAccordingTimeRecord(result.getLastTime());
            }
            return result;
        }

        /// <summary>
        /// One TimeGenerator runs every period. The first time is generated without stats; each
        /// later period receives matchRecord.Stats, so it sees the running score.
        /// </summary>
        public static MatchRecord generatePlayoffMatch(MatchOrder matchOrder, bool debug = false)
        {
            MatchRecord matchRecord = new MatchRecord(matchOrder);
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder);

            TimeRecord generatedTimeRecord = timeGenerator.generate(new GenerationParameters(MatchType.PLAYOFF, TimeNumber.FIRST_TIME, debug, false));
            matchRecord.addTime(TimeNumber.FIRST_TIME, generatedTimeRecord);
            generatedTimeRecord = timeGenerator.generate(new GenerationParameters(MatchType.PLAYOFF, TimeNumber.SECOND_TIME, debug, false), matchRecord.Stats);
            matchRecord.addTime(TimeNumber.SECOND_TIME, generatedTimeRecord);
            
            // A decided score after the second time ends the match with two periods.
            if(matchRecord.Stats.Scores.Home != matchRecord.Stats.Scores.Guest)
            {
                return matchRecord;
            }

            generatedTimeRecord = timeGenerator.generate(new GenerationParameters(MatchType.PLAYOFF, TimeNumber.EXTRA_TIME, debug, false), matchRecord.Stats);
            matchRecord.addTime(TimeNumber.EXTRA_TIME, generatedTimeRecord);

            // Still level after extra time: a penalty shootout is added as a fourth period.
            if(matchRecord.Stats.Scores.Home == matchRecord.Stats.Scores.Guest)
            {
                generatedTimeRecord = timeGenerator.generatePenaltyShootout(matchRecord.Stats, debug);
                matchRecord.addTime(TimeNumber.PENALTY_SHOOTOUT, generatedTimeRecord);
            }

            return matchRecord;
        }

        /// <summary>
        /// True when any event in the frame has type GOAL.
        /// </summary>
        private static bool containsGoalEventInFrame(Frame frame)
        {
            AbstractGameEvent gameEvent = frame.GameEvents.Find(gameEvent1 => gameEvent1.EventType == GameEventType.GOAL);
            if (gameEvent != null)
            {
                return true;
            }

            return false;
        }

        #endregion
        /// <summary>
        /// Builds two name-to-delegate tables, one for object accessors and one for parameter
        /// accessors, all methods of CurrentStateOnField, and hands both to RpnParser.init.
        /// Dictionary.Add throws on a duplicate key, so every name must be unique within its table.
        /// </summary>
        private static void initRpnParser()
        {
            // Object table: each string key is the name under which RpnParser receives the
            // matching CurrentStateOnField getter, typed as RpnParser.ObjectDelegate.
            Dictionary<string, RpnParser.ObjectDelegate> objectsDelegates = new Dictionary<string, RpnParser.ObjectDelegate>();
            {
                objectsDelegates.Add("ShotOnGoal", CurrentStateOnField.getShotOnGoalRank);
                objectsDelegates.Add("DistanceToGoal", CurrentStateOnField.getDistanceToDefendGoal);
                objectsDelegates.Add("GoalkeeperDefendCanSave", CurrentStateOnField.getDefendGoalkeeperCanSave);
                objectsDelegates.Add("DefenderCanSave", CurrentStateOnField.getDefenderCanSave);
                objectsDelegates.Add("IsBallInHand", CurrentStateOnField.getIsBallInHand);
                objectsDelegates.Add("IsOwnGoal", CurrentStateOnField.getIsOwnGoal);
                objectsDelegates.Add("IsBallInFoot", CurrentStateOnField.getIsBallInFoot);
                objectsDelegates.Add("IsTeammateToLastPass", CurrentStateOnField.getIsTeammateToLastPass);
                objectsDelegates.Add("PreviousBallPositionZ", CurrentStateOnField.getPreviousBallPositionZ);
                objectsDelegates.Add("ScoresDifference", CurrentStateOnField.getScoresDifference);
                objectsDelegates.Add("CurrentMinute", CurrentStateOnField.getCurrentMinute);
                objectsDelegates.Add("IsLastAttemptSuccess", CurrentStateOnField.getIsLastAttemptSuccess);
                objectsDelegates.Add("TeamAttackPlayersCount", CurrentStateOnField.getTeamAttackPlayersCount);
                objectsDelegates.Add("TeamDefendPlayersCount", CurrentStateOnField.getTeamDefendPlayersCount);
                objectsDelegates.Add("TeamAttackSubstitutionsRemains", CurrentStateOnField.getTeamAttackSubstitutionsRemains);
                objectsDelegates.Add("EnemySaveGoalProbability", CurrentStateOnField.getEnemySaveGoalProbability);
                objectsDelegates.Add("GoalkeeperSaveGoalProbability", CurrentStateOnField.getGoalkeeperSaveGoalProbability);
                objectsDelegates.Add("TacklingStyle", CurrentStateOnField.getTacklingStyle);
                objectsDelegates.Add("IsOneOnOne", CurrentStateOnField.getIsOneOnOne);
                objectsDelegates.Add("IsTutorialTime", CurrentStateOnField.getIsTutorialTime);
                objectsDelegates.Add("DistanceToNearestComrade", CurrentStateOnField.getDistanceToNearestComrade);
                objectsDelegates.Add("DefendTeamAverageAthleticismSkill", CurrentStateOnField.getDefendTeamAverageAthleticismSkill);
                objectsDelegates.Add("PlayerWithBall", CurrentStateOnField.getPlayerWithBall);
                objectsDelegates.Add("TacklingPlayer", CurrentStateOnField.getTacklingPlayer);
                objectsDelegates.Add("GoalkeeperAttack", CurrentStateOnField.getGoalkeeperAttack);
                objectsDelegates.Add("GoalkeeperDefend", CurrentStateOnField.getGoalkeeperDefend);
                objectsDelegates.Add("NearestToBallAttack", CurrentStateOnField.getNearestToBallAttack);
                objectsDelegates.Add("NearestToBallDefend", CurrentStateOnField.getNearestToBallDefend);
                objectsDelegates.Add("ScoredPlayer", CurrentStateOnField.getScoredPlayer);
                objectsDelegates.Add("CornerPlayer", CurrentStateOnField.getCornerPlayer);
                objectsDelegates.Add("StandartsPlayer", CurrentStateOnField.getStandartsPlayer);
                objectsDelegates.Add("PenaltyArea", CurrentStateOnField.getPenaltyArea);
                objectsDelegates.Add("EndField", CurrentStateOnField.getEndFieldArea);
                objectsDelegates.Add("FreekickWithWallArea", CurrentStateOnField.getFreekickWithWallArea);
                objectsDelegates.Add("FreekickShotArea", CurrentStateOnField.getFreekickShotArea);
            }

            // Parameter table, typed as RpnParser.ParameterDelegate and kept separate from the
            // object table, so a name may appear in both without clashing.
            Dictionary<string, RpnParser.ParameterDelegate> parametersDelegates = new Dictionary<string, RpnParser.ParameterDelegate>();
            {
                parametersDelegates.Add("Shooting", CurrentStateOnField.getShootingParameter);
                parametersDelegates.Add("Passing", CurrentStateOnField.getPassingParameter);
                parametersDelegates.Add("Technical", CurrentStateOnField.getTechnicalParameter);
                parametersDelegates.Add("Tackling", CurrentStateOnField.getTacklingParameter);
                parametersDelegates.Add("Athleticism", CurrentStateOnField.getAthleticParameter);
                parametersDelegates.Add("OneOnOne", CurrentStateOnField.getOneOnOneParameter);
                parametersDelegates.Add("TechnicalGk", CurrentStateOnField.getTechnicalGkParameter);
                parametersDelegates.Add("Reaction", CurrentStateOnField.getReactionParameter);
                parametersDelegates.Add("Positioning", CurrentStateOnField.getPositioningParameter);
                parametersDelegates.Add("Mastery", CurrentStateOnField.getMasteryParameter);
                parametersDelegates.Add("IsWarned", CurrentStateOnField.getIsWarned);
                parametersDelegates.Add("IsInjured", CurrentStateOnField.getIsInjured);
                parametersDelegates.Add("IsStoredBallCoordsIn", CurrentStateOnField.getIsStoredBallCoordsIn);
                parametersDelegates.Add("IsBallIn", CurrentStateOnField.getIsBallIn);
                parametersDelegates.Add("IsOpenTeammateIn", CurrentStateOnField.getIsOpenTeammateIn);
                parametersDelegates.Add("IsTeammateIn", CurrentStateOnField.getIsTeammateIn);
                parametersDelegates.Add("IsEnemyIn", CurrentStateOnField.getIsEnemyIn);
                parametersDelegates.Add("DistanceToBall", CurrentStateOnField.getDistanceToBall);
                parametersDelegates.Add("CompareFootballers", CurrentStateOnField.getCompareFootballers);
                parametersDelegates.Add("HasFootballerPerk", CurrentStateOnField.hasFootballerPerk);
                parametersDelegates.Add("IsTimeNumber", CurrentStateOnField.getIsTimeNumber);
                parametersDelegates.Add("MagicProbabilityFormula", CurrentStateOnField.getMagicProbabilityFormula);
            }

            RpnParser.init(objectsDelegates, parametersDelegates);
        }

        /// <summary>
        /// Debug mode and the first time are forced. The multText string is passed through to the
        /// generator unchanged.
        /// </summary>
        public static List<Frame> generateMultFrames(MatchOrder matchOrder, string multText)
        {
            TimeGenerator timeGenerator = new TimeGenerator(matchOrder, null, true);
            return timeGenerator.generateMultFrames(new GenerationParameters(matchOrder.MatchType, TimeNumber.FIRST_TIME, true, false), multText);
        }

        /// <summary>
        /// Field length returned as a literal rather than read from Configuration.
        /// </summary>
        public static float getFieldWidth()
        {
            return 105f;
        }

        /// <summary>
        /// Field width returned as a literal, paired with getFieldWidth.
        /// </summary>
        public static float getFieldHeight()
        {
            return 68f;
        }

        public static float getCentralRingRadius()
        {
            return Configuration.CENTRAL_RING_RADIUS;
        }

        /// <summary>
        /// Base for the ball holder's options: a type tag and a rating. Rating is virtual so that
        /// PassDecision can read its value from its pass point. Decisions that never set _rating
        /// keep the default 0.
        /// </summary>
        private abstract class Decision
        {
            protected DecisionType _type;
            protected float _rating;

            internal DecisionType Type { get { return _type; } }
            internal virtual float Rating { get { return _rating; } }
        }

        /// <summary>
        /// The TERRIBLE_SHOT perk adds a tenth of the given rating; for example, 0.5 becomes 0.55.
        /// </summary>
        private class ShotDecision : Decision
        {
            internal ShotDecision(FootballerOnField footballer, float rating)
            {
                _type = DecisionType.SHOT;
                _rating = rating;
                if (footballer.footballer.Perks.Contains(Perk.TERRIBLE_SHOT))
                {
                    _rating += _rating * 0.1f;
                }
            }
        }

        /// <summary>
        /// Carries no rating, so Rating stays 0.
        /// </summary>
        private class KnockBallDecision : Decision
        {
            internal KnockBallDecision()
            {
                _type = DecisionType.KNOCK_BALL_AWAY;
            }
        }

        /// <summary>
        /// Like KnockBallDecision, Rating stays 0.
        /// </summary>
        private class CrossDecision : Decision
        {
            internal CrossDecision()
            {
                _type = DecisionType.CROSS;
            }
        }

        /// <summary>
        /// Holds the target point for the dribble together with its rating.
        /// </summary>
        private class DribblingDecision : Decision
        {
            protected Coords _coordsToDribbling;

            internal DribblingDecision(Coords coordsToDribbling, float rating)
            {
                _type = DecisionType.DRIBBLING;
                _coordsToDribbling = coordsToDribbling;
                _rating = rating;
            }

            internal Coords CoordsToDribbling { get { return _coordsToDribbling; } }
        }

        /// <summary>
        /// Rating is read from the pass point each time it is asked for. A rating written to the
        /// point later, as getNBestPoints does, is therefore seen by the decision.
        /// </summary>
        private class PassDecision : Decision
        {
            protected PassPoint _passPoint;

            internal PassDecision(PassPoint passPoint)
            {
                _type = DecisionType.PASS;
                _passPoint = passPoint;
            }

            internal FootballerOnField ComradeToPass { get { return _passPoint.comradeToPass; } }
            internal PassPoint PassPoint { get { return _passPoint; } }
            internal override float Rating { get { return _passPoint.rating; } }
        }

        /// <summary>
        /// A candidate pass target with the receiving teammate and the geometry used to rate it.
        /// rating is filled in by the evaluating function.
        /// </summary>
        private class PassPoint
        {
            internal Coords coords;
            internal float angle;
            internal float distance;
            internal float distanceToGate;
            internal float passSpeed;
            internal float realAverageSpeed;
            internal float rating;
            internal FootballerOnField comradeToPass;
            internal int potentialInterceptors = 0;
            internal bool passByAir = false;

            /// <summary>
            /// Builds a placeholder point with only a rating. calcPassDecision uses it with 0 when
            /// no pass exists; coords and comradeToPass keep their defaults.
            /// </summary>
            internal PassPoint(float rating_)
            {
                rating = rating_;
            }

            /// <summary>
            /// angle is the Atan2 direction in radians from the ball to the target. passSpeed is
            /// chosen from the distance between the receiver's current position and the ball, not
            /// the target. realAverageSpeed splits the distance over a whole number of steps:
            /// distance 20 and passSpeed 6 give truncate(3.33) + 1 = 4 steps, so 5 per step;
            /// distance 18 gives 3 + 1 = 4 steps, so 4.5.
            /// </summary>
            internal PassPoint(Coords ballCoords, Coords passCoords, FootballerOnField comradeToPass_, CurrentStateOnField currentState)
            {
                coords = passCoords;
                angle = (float)Math.Atan2(passCoords.Y - ballCoords.Y, passCoords.X - ballCoords.X);
                distance = Geometry.calcDistance(ballCoords, passCoords);
                distanceToGate = Geometry.getDistanceToDefendingGate(coords, currentState);
                comradeToPass = comradeToPass_;
                passSpeed = Configuration.getPassSpeedByDistance(Geometry.calcDistance(comradeToPass_.coords, ballCoords));
                realAverageSpeed = (float)(distance / (Math.Truncate(distance / passSpeed) + 1));
            }

            /// <summary>
            /// Same as the constructor above, except that the caller supplies the distance instead
            /// of it being measured from ball to target.
            /// </summary>
            internal PassPoint(Coords ballCoords, Coords passCoords, FootballerOnField comradeToPass_, float distance_, CurrentStateOnField currentState)
            {
                coords = passCoords;
                angle = (float)Math.Atan2(passCoords.Y - ballCoords.Y, passCoords.X - ballCoords.X);
                distance = distance_;
                distanceToGate = Geometry.getDistanceToDefendingGate(coords, currentState);
                comradeToPass = comradeToPass_;
                passSpeed = Configuration.getPassSpeedByDistance(Geometry.calcDistance(comradeToPass_.coords, ballCoords));
                realAverageSpeed = (float)(distance / (Math.Truncate(distance / passSpeed) + 1));
            }
        }

        private partial class FootballerDecisionsSystem
        {
            /// <summary>
            /// The generator supplies the current field state and the current frame that the
            /// decision methods read and, in debug, write.
            /// </summary>
            TimeGenerator _generator;
            Voronoi2.Voronoi _voronoi;
            public Pair<Coords, float> bestScatter = null;

            const float EVALUATING_X1 = 0.25f;
            const float EVALUATING_X2 = 0.5f;
            const float EVALUATING_X3 = 0.85f;
            const float EVALUATING_K1 = 0.2f;
            const float EVALUATING_K2 = 0.4f;
            const float EVALUATING_K3 = 0.6f;
            const float EVALUATING_MAX = 0.8f;
            /// <summary>
            /// Rating thresholds: below LOW_RATING on all three options allows knocking the ball
            /// away; below GOOD_RATING on all three allows a cross.
            /// </summary>
            const float LOW_RATING = 0.25f;
            const float GOOD_RATING = 0.8f;
            /// <summary>
            /// A cross needs the holder within 30 of the field end and at least 6 away from the
            /// cross zone.
            /// </summary>
            const float MAX_DISTANCE_TO_ENDFIELD_TO_CROSS = 30f;
            const float MIN_DISTANCE_TO_CROSSZONE_TO_CROSS = 6f;
            const float FORBIDDEN_RADIUS_TO_OPENING = 6f;
            const float GOALKEEPER_PASS_PENALTY = 0.5f;
            /// <summary>
            /// The ball is knocked away only when the holder is more than 78 from the field end.
            /// </summary>
            const float MIN_DISTANCE_TO_ENDFIELD_TO_KNOCK_BALL = 78f;

            public FootballerDecisionsSystem(TimeGenerator generator)
            {
                _generator = generator;
                _voronoi = new Voronoi2.Voronoi();
            }

            /// <summary>
            /// Enemy Voronoi edges are recomputed on every call before any rating is made.
            /// Precedence: a cross if all three ratings are below 0.8 and a cross is possible;
            /// otherwise a knock-away if all three are below 0.25 and the holder is far from the
            /// field end; then a shot if it strictly beats both others and 0.25; then a pass if it
            /// strictly beats both; otherwise dribbling. Example: pass 0.5, shot 0.5, dribble 0.3
            /// with no cross gives dribbling, since neither tie winner is strict.
            /// </summary>
            public Decision getDecisionWithBall(Random random, FootballerOnField footballer, int dribblingDuration)
            {
                _generator.CurrentState.teamAttack.teamLogic.voronoiEdges = calcVoronoiForAllField(_generator.CurrentState.teamAttack.enemyTeam.footballersOnField);

                PassDecision passDecision = calcPassDecision(random, footballer);
                if (_generator.CurrentFrame.IsDebug)
                {
                    (_generator.CurrentFrame as DebugFrame).passRate = passDecision.Rating;
                }

                ShotDecision shotDecision = calcShotDecision(footballer);
                if (_generator.CurrentFrame.IsDebug)
                {
                    (_generator.CurrentFrame as DebugFrame).shotRate = shotDecision.Rating;
                }
                DribblingDecision dribblingDecision = calcDribblingDecision(footballer, dribblingDuration);
                if (_generator.CurrentFrame.IsDebug)
                {
                    (_generator.CurrentFrame as DebugFrame).dribblingRate = dribblingDecision.Rating;
                }

                if (dribblingDecision.Rating < GOOD_RATING && passDecision.Rating < GOOD_RATING && shotDecision.Rating < GOOD_RATING
                    && isCrossAvailable(footballer))
                {
                    return new CrossDecision();
                }
                // Near the field end, a knock-away is skipped and the normal comparison below
                // decides.
                if (passDecision.Rating < LOW_RATING && dribblingDecision.Rating < LOW_RATING && shotDecision.Rating < LOW_RATING)
                {
                    if (Geometry.getDistanceToFieldEnd(footballer.coords, _generator.CurrentState) > MIN_DISTANCE_TO_ENDFIELD_TO_KNOCK_BALL)
                    {
                        return new KnockBallDecision();
                    }
                }

                if (shotDecision.Rating > dribblingDecision.Rating && shotDecision.Rating > passDecision.Rating && shotDecision.Rating > LOW_RATING)
                {
                    return shotDecision;
                }
                else if (passDecision.Rating > shotDecision.Rating && passDecision.Rating > dribblingDecision.Rating)
                {
                    return passDecision;
                }

                return dribblingDecision;
            }

            /// <summary>
            /// Rejects the cross when the holder is inside the cross zone or within 6 of it, cannot
            /// cross, or is more than 30 from the field end. Otherwise it needs at least one onside
            /// teammate in the zone. Example: 25 from the field end, 10 from the zone, able to
            /// cross, and one onside teammate in the zone gives true.
            /// </summary>
            bool isCrossAvailable(FootballerOnField footballer)
            {
                float distanceToFieldEnd = Geometry.getDistanceToFieldEnd(footballer.coords, _generator.CurrentState);

                Coords footballerCoords = footballer.coords;
                // Zone tests for the holder use the position after inverseCoords, while the
                // distance to the field end uses the raw position. Teammates are tested through
                // CurrentState.isCoordsInFigure with their raw coordinates.
                _generator.CurrentState.inverseCoords(ref footballerCoords);
                bool footballerCoordsInCrossZoneArea = Configuration.CrossZone.isCoordsIn(footballerCoords);
                float distanceToCrossZone =
                    Geometry.calcDistance(footballerCoords, Configuration.CrossZone.getNearestPoint(footballerCoords));

                if ((footballerCoordsInCrossZoneArea || distanceToCrossZone < MIN_DISTANCE_TO_CROSSZONE_TO_CROSS) || !footballer.canCross() ||
                    distanceToFieldEnd > MAX_DISTANCE_TO_ENDFIELD_TO_CROSS)
                {
                    return false;
                }

                List<FootballerOnField> teammatesToCross = getTeammatesToCross(footballer.team.footballersOnField, footballer);
                if (teammatesToCross.Count > 0)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Keeps teammates other than the crosser who are inside the cross zone and not in an
            /// offside position.
            /// </summary>
            List<FootballerOnField> getTeammatesToCross(List<FootballerOnField> footballersOnField, FootballerOnField crossingFootballer)
            {
                List<FootballerOnField> availableTeammates = new List<FootballerOnField>();
                foreach (var comrade in footballersOnField)
                {
                    if (comrade == crossingFootballer)
                    {
                        continue;
                    }
                    if (!_generator.CurrentState.isCoordsInFigure(Configuration.CrossZone, comrade.coords))
                    {
                        continue;
                    }
                    if (_generator.CurrentState.isCoordsInOffside(comrade.coords))
                    {
                        continue;
                    }

                    availableTeammates.Add(comrade);
                }
                return availableTeammates;
            }

            /// <summary>
            /// Picks which ranked pass to use. By default the rank is 1 or 2 with equal chance. For
            /// a PLAYMAKER, a first coin flip can limit analysis to rank 1, so the best pass is
            /// taken with probability 3/4. A random number is drawn for the flip only when the perk
            /// is present.
            /// </summary>
            PassDecision calcPassDecision(Random random, FootballerOnField footballer)
            {
                int numPassAnalyze = 2;
                float passing = footballer.getCurrentSkill(Skill.PASSING, 0.8f);
                if (footballer.footballer.Perks.Contains(Perk.PLAYMAKER))
                {
                    bool maxPasses = random.Next(2) == 1 ? true : false;

                    if (maxPasses)
                    {
                        numPassAnalyze = 1;
                    }
                }

                int passRank = random.Next(numPassAnalyze) + 1;
                PassDecision passDecision = getPassByEvaluatingFunction(footballer, ratePassPointBySmartEvaluator, passRank);
                // No pass point exists: a zero-rated placeholder is returned, so the rating
                // comparisons never see null.
                if (passDecision == null)
                {
                    return new PassDecision(new PassPoint(0f));
                }
                return passDecision;
            }

            /// <summary>
            /// Gathers pass-eligible teammates and their pass points, sorts the points, attaches
            /// potential interceptors, and rates the top numberOfPassRating. If the ratings turn
            /// from positive to negative before the requested rank, the last positive one is
            /// returned instead. Example with rank 2: ratings [0.6, -0.1] return the first point,
            /// while [0.6, 0.4] return the second.
            /// </summary>
            internal PassDecision getPassByEvaluatingFunction(FootballerOnField ballOwner, EvaluatingFunction evaluatingFunction, int numberOfPassRating = 1)
            {
                List<FootballerOnField> passAvailableComrades = getPassAvailableComradesForPass(ballOwner.team.footballersOnField, ballOwner);
                List<PassPoint> allPassPoints = getAllPassPoints(passAvailableComrades);

                if (allPassPoints.Count == 0)
                {
                    return null;
                }

                // List.Sort is not stable, so points with equal distanceToGate can end up in any
                // relative order.
                sortPointsByDistanceToGate(allPassPoints);
                List<PassPoint> pointsWithInterceptors = getPotentialInterceptorsToPoints(allPassPoints, ballOwner.team.enemyTeam.footballersOnField, numberOfPassRating);
                PassPoint[] bestPasses = getNBestPoints(evaluatingFunction, pointsWithInterceptors, numberOfPassRating);
                if (_generator.CurrentFrame.IsDebug)
                {
                    Pair<float, float> impossibleInterceptionSection = _generator.Config.getImpossibleInterceptionSection(bestPasses[numberOfPassRating - 1].distance);
                    var bestPassDistance = Geometry.calcDistance(bestPasses[numberOfPassRating - 1].coords, _generator.CurrentState.ball.coords.Coords2d);
                    float coneHalfAngle = (float)Math.Asin(0.35);
                    float angle = (float)Math.Atan2(bestPasses[numberOfPassRating - 1].coords.Y - _generator.CurrentState.ball.coords.Y,
                        bestPasses[numberOfPassRating - 1].coords.X - _generator.CurrentState.ball.coords.X);
                    float angleMax = angle - coneHalfAngle;
                    float angleMin = angle + coneHalfAngle;
                }

                int numberOfLastPositivePassRating = getNumberOfLastPositivePassRating(bestPasses);
                if (numberOfLastPositivePassRating < numberOfPassRating)
                {
                    return new PassDecision(bestPasses[numberOfLastPositivePassRating - 1]);
                }
                else
                {
                    return new PassDecision(bestPasses[numberOfPassRating - 1]);
                }
            }

            /// <summary>
            /// Returns how many leading entries come before the first positive-to-negative step; a
            /// single entry gives 1. Example: [0.7, 0.2, -0.3] gives 2. A zero rating breaks the
            /// test on both sides, so [0.5, 0, -0.2] finds no step and gives 3.
            /// </summary>
            int getNumberOfLastPositivePassRating(PassPoint[] passPoints)
            {
                if(passPoints.Length == 1)
                {
                    return 1;
                }
                for(int i = 1; i < passPoints.Length; i++)
                {
                    if (passPoints[i].rating < 0 && passPoints[i - 1].rating > 0)
                    {
                        return i;
                    }
                }

                return passPoints.Length;
            }

            private static void sortPointsByDistanceToGate(List<PassPoint> allPassPoints)
            {
                // Ascending order, so points nearest the defending gate come first.
                allPassPoints.Sort((passPoint1, passPoint2) => passPoint1.distanceToGate.CompareTo(passPoint2.distanceToGate));
            }

            /// <summary>
            /// Keeps the top N ratings in descending order by insertion. Slots start empty, and
            /// with fewer points than N the remaining slots repeat the first point. A strict
            /// greater-than keeps the earlier point on equal ratings.
            /// </summary>
            private static PassPoint[] getNBestPoints(EvaluatingFunction evaluatingFunction, List<PassPoint> sortedPassPoints, int numberOfPassRating)
            {
                if (sortedPassPoints.Count == 0)
                {
                    return null;
                }

                PassPoint[] bestPasses = new PassPoint[numberOfPassRating];
                foreach (PassPoint point in sortedPassPoints)
                {
                    // Every point is rated, and the result is stored on the point itself, not only
                    // on those kept.
                    point.rating = evaluatingFunction(point, point.comradeToPass, point.passSpeed);
                    for (int j = 0; j < numberOfPassRating; j++)
                    {
                        if (bestPasses[j] == null || point.rating > bestPasses[j].rating)
                        {
                            // Shifts lower slots down by one from the end, dropping the last.
                            // Example with N = 2 and ratings 0.3, 0.5, 0.4: after 0.3 the slots
                            // are [0.3, empty]; after 0.5 they are [0.5, 0.3]; after 0.4 they are
                            // [0.5, 0.4].
                            for (int k = numberOfPassRating - 1; k > j; k--)
                            {
                                bestPasses[k] = bestPasses[k - 1];
                            }
                            bestPasses[j] = point;
                            break;
                        }
                    }
                }
                // The filler is the first point in list order, not the best-rated one; with N = 3
                // and two points, the third slot may hold a lower rating than the first.
                for (int n = 0; n < numberOfPassRating; n++)
                {
                    if (bestPasses[n] == null)
                        bestPasses[n] = sortedPassPoints[0];
                }

                return bestPasses;
            }
        }
    }
}
