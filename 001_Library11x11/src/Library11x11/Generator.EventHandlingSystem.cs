/*
 * Turns simulation happenings into recorded sound cues and debug or balance callbacks, and loads
 * trigger and mult definitions and a precomputed pass table into shared static configuration.
 * EventHandlingSystem exposes one multicast event per kind. Each handleX method raises its event
 * with a loose object array, and the ball and game events are wired to addSoundEventToFrame, which
 * appends a PlaySound, and for START_TIME and END_TIME also a GameEvent marker, to both the
 * current frame and the time record of the TimeGenerator. Configuration's parse methods fill
 * static dictionaries. Mults must be parsed before triggers, because a trigger's Mult attribute is
 * looked up in _mults, and setCommonTriggers can only run once _triggers is filled. Geometry
 * supplies the distance, length and random-point helpers that the volume code and the table
 * builder rely on.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Library11x11
{
    public partial class Generator
    {
        /// <summary>
        /// Shared signature for every simulation event: subscribers receive whatever objects the
        /// raiser passes, so each handler must know the positional layout its raiser uses, such as
        /// the event type first for ball and game events.
        /// </summary>
        private delegate void TimeEventDelegate(params object[] objects);

        /// <summary>
        /// Hub that owns one event per kind of simulation happening. Code raises an event through
        /// the handleX methods, and listeners attach through the internal add/remove accessors or,
        /// in derived classes, directly to the protected fields.
        /// </summary>
        private class EventHandlingSystem
        {
            /// <summary>
            /// The generator whose Random, CurrentState, CurrentFrame and TimeRecord the sound
            /// handler reads and appends to; set once by the constructor.
            /// </summary>
            protected TimeGenerator _generator;

            public EventHandlingSystem(TimeGenerator generator)
            {
                _generator = generator;

                // Each of these events starts with an empty handler, so raising it with no real
                // subscriber is a no-op instead of a null delegate call. Later subscribers run
                // after this placeholder, in the order they were added.
                triggerEvent    = new TimeEventDelegate((a) => {});
                struggleEvent   = new TimeEventDelegate((a) => {});
                tacklingEvent   = new TimeEventDelegate((a) => {});
                interceptEvent  = new TimeEventDelegate((a) => {});
                shotDecisionEvent  = new TimeEventDelegate((a) => {});

                // Ball and game events get no placeholder. Attaching the sound handler here is
                // what makes them non-null, so every ball or game event raised produces a sound
                // lookup from its first argument.
                BallEvent      += new TimeEventDelegate(addSoundEventToFrame);
                GameEvent      += new TimeEventDelegate(addSoundEventToFrame);

                // Same empty-handler guard as above for the injury and stamina events, which only
                // the balance system subscribes to.
                injuryEvent = new TimeEventDelegate((a) => { });
                staminaLossEvent = new TimeEventDelegate((a) => { });
            }

            /// <summary>
            /// Backing delegates kept protected so derived systems can subscribe directly. The
            /// handleX methods below invoke these fields, not the public accessors.
            /// </summary>
            protected event TimeEventDelegate triggerEvent;
            protected event TimeEventDelegate struggleEvent;
            protected event TimeEventDelegate tacklingEvent;
            protected event TimeEventDelegate ballEvent;
            protected event TimeEventDelegate gameEvent;
            protected event TimeEventDelegate interceptEvent;
            protected event TimeEventDelegate shotDecisionEvent;

            protected event TimeEventDelegate injuryEvent;
            protected event TimeEventDelegate staminaLossEvent;

            /// <summary>
            /// Thin accessor pairs over the protected fields. Adding or removing through them
            /// changes the same multicast list the handleX methods invoke.
            /// </summary>
            internal event TimeEventDelegate TriggerEvent
            {
                add { triggerEvent += value; }
                remove { triggerEvent -= value; }
            }
            internal event TimeEventDelegate StruggleEvent
            {
                add { struggleEvent += value; }
                remove { struggleEvent -= value; }
            }
            internal event TimeEventDelegate TacklingEvent
            {
                add { tacklingEvent += value; }
                remove { tacklingEvent -= value; }
            }
            internal event TimeEventDelegate BallEvent
            {
                add { ballEvent += value; }
                remove { ballEvent -= value; }
            }
            internal event TimeEventDelegate GameEvent
            {
                add { gameEvent += value; }
                remove { gameEvent -= value; }
            }
            internal event TimeEventDelegate InterceptEvent
            {
                add { interceptEvent += value; }
                remove { interceptEvent -= value; }
            }
            internal event TimeEventDelegate ShotDecisionEvent
            {
                add { shotDecisionEvent += value; }
                remove { shotDecisionEvent -= value; }
            }
            internal event TimeEventDelegate InjuryEvent
            {
                add { injuryEvent += value; }
                remove { injuryEvent -= value; }
            }
            /// <summary>
            /// The public name is StaminaRemoveEvent, but it adds to and removes from
            /// staminaLossEvent, which handleStaminaLossEvent raises.
            /// </summary>
            internal event TimeEventDelegate StaminaRemoveEvent
            {
                add { staminaLossEvent += value; }
                remove { staminaLossEvent -= value; }
            }

            /// <summary>
            /// Raises the trigger event with the given arguments. Subscribers run synchronously in
            /// subscription order, and an exception from one stops the rest.
            /// </summary>
            public void handleTriggerEvent(params object[] objects)
            {
                // Direct call syntax and Invoke below behave the same here, because the
                // constructor guarantees a non-null delegate for these fields.
                triggerEvent(objects);
            }

            /// <summary>
            /// Raises the struggle event. The arguments go to the constructor placeholder, then to
            /// any balance record handler attached later.
            /// </summary>
            public void handleStruggleEvent(params object[] objects)
            {
                struggleEvent.Invoke(objects);
            }

            public void handleTacklingEvent(params object[] objects)
            {
                tacklingEvent.Invoke(objects);
            }

            public void handleInterceptEvent(params object[] objects)
            {
                interceptEvent(objects);
            }

            public void handleShotDecisionEvent(params object[] objects)
            {
                shotDecisionEvent(objects);
            }

            /// <summary>
            /// Raises the ball event. Its first argument must name a GameEventType, because
            /// addSoundEventToFrame is subscribed and parses objects[0].
            /// </summary>
            public void handleBallEvent(params object[] objects)
            {
                ballEvent.Invoke(objects);
            }

            /// <summary>
            /// Raises the game event under the same rule: objects[0] must convert to a
            /// GameEventType name, or the sound handler throws.
            /// </summary>
            public void handleGameEvent(params object[] objects)
            {
                gameEvent.Invoke(objects);
            }

            public void handleInjuryEvent(params object[] objects)
            {
                injuryEvent.Invoke(objects);
            }

            public void handleStaminaLossEvent(params object[] objects)
            {
                staminaLossEvent.Invoke(objects);
            }

            /// <summary>
            /// Maps one game event to a sound cue and volume, then records it. Events with no case
            /// here produce nothing. Volumes that depend on the home side use
            /// CurrentState.teamAttack, so they are louder when the home team is attacking.
            /// </summary>
            private void addSoundEventToFrame(params object[] objects)
            {
                // Converts the first argument via ToString and a case-sensitive Enum.Parse, so
                // callers may pass a GameEventType value or its exact name. An empty argument
                // array or an unknown name throws before anything is recorded.
                GameEventType eventType = (GameEventType)Enum.Parse(typeof(GameEventType), objects[0].ToString());

                // Stays null for event types that have no case, and for SUBSTITUTION when the
                // guest team attacks. The null check at the end then skips recording.
                AbstractGameEvent gameEvent = null;

                switch (eventType)
                {
                    case GameEventType.PASS:
                        // Next(2) returns 0 or 1, so the two pass sounds are picked with roughly
                        // equal chance, both at volume 0.5.
                        if (_generator.Random.Next(2) == 0)
                        {
                            gameEvent = new PlaySound("ball_pass_1", 0.5f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("ball_pass_2", 0.5f);
                        }
                        break;

                    case GameEventType.SHOT:
                        gameEvent = new PlaySound("ball_shot", 1);
                        break;

                    case GameEventType.SHOT_TERRIBLE:
                        gameEvent = new PlaySound("ball_shot_super", 1);
                        break;

                    case GameEventType.CROSS:
                        gameEvent = new PlaySound("ball_cross", 1);
                        break;

                    case GameEventType.BALL_HITS_BOARD:
                        // Volume grows with the ball's full 3D speed. For example, a speed vector
                        // of length 4.5 gives 4.5 / 9 = 0.5.
                        float volumeHitsBoard = Geometry.calcVectorLength(_generator.CurrentState.ball.speed) / 9f;
                        // Keeps the board-hit volume within [0.1, 1]. A length of 0.45 becomes
                        // 0.1, and a length of 18 becomes 1.
                        Geometry.clamp<float>(ref volumeHitsBoard, 0.1f, 1);
                        gameEvent = new PlaySound("ball_hits_board", volumeHitsBoard);
                        break;

                    case GameEventType.BALL_HITS_GROUND:
                        // Only the vertical speed counts, halved. A Z speed of -3.6 gives 0.5 *
                        // 3.6 / 9 = 0.2, and there is no clamp on this value.
                        float volumeHitsGround = (0.5f) * Math.Abs(_generator.CurrentState.ball.speed.Z) / 9f;

                        gameEvent = new PlaySound("ball_hits_ground", volumeHitsGround);
                        break;

                    case GameEventType.BALL_HITS_MESH:
                        gameEvent = new PlaySound("ball_hits_mesh", 1);
                        break;

                    case GameEventType.BALL_HITS_CROSSBAR:
                        gameEvent = new PlaySound("ball_hits_crossbar", 1);
                        break;

                    case GameEventType.BALL_HITS_FOOTBALLER:
                        gameEvent = new PlaySound("ball_hits_footballer", 1);
                        break;

                    case GameEventType.END_TIME:
                        // These three flags choose the whistle. The first half always gets the
                        // long whistle. A later half gets it only when the score is level in a
                        // playoff, otherwise the final whistle plays. For example, second half,
                        // 1:1, playoff gives referee_long at 0.3.
                        bool endFirstTime = _generator.TimeRecord.TimeNumber == TimeNumber.FIRST_TIME;
                        bool drawScore = _generator.TimeRecord.Stats.Scores.Home == _generator.TimeRecord.Stats.Scores.Guest;
                        bool playoff = _generator.TimeRecord.MatchType == MatchType.PLAYOFF;
                        if (endFirstTime || (!endFirstTime && drawScore && playoff))
                        {
                            gameEvent = new PlaySound("referee_long", 0.3f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("referee_endgame", 0.7f);
                        }
                        // Besides the sound, an END_TIME marker stamped with the begin minute of
                        // the current time number is stored in both the frame and the record.
                        // Because it is added here, it precedes the whistle sound in both lists.
                        GameEvent ge = new GameEvent(GameEventType.END_TIME, TimeType.getBeginMinute(_generator.TimeRecord.TimeNumber));
                        _generator.CurrentFrame.GameEvents.Add(ge);
                        _generator.TimeRecord.GameEvents.Add(ge);
                        break;

                    case GameEventType.START_GAME:
                        gameEvent = new PlaySound("fans_applaus", 1);
                        break;

                    case GameEventType.START_TIME:
                        gameEvent = new PlaySound("referee_middle", 0.3f);
                        // Like END_TIME, START_TIME also records a GameEvent marker at the current
                        // time number's begin minute, ahead of the whistle sound.
                        GameEvent ge2 = new GameEvent(GameEventType.START_TIME, TimeType.getBeginMinute(_generator.TimeRecord.TimeNumber));
                        _generator.CurrentFrame.GameEvents.Add(ge2);
                        _generator.TimeRecord.GameEvents.Add(ge2);
                        break;

                    case GameEventType.FOUL:
                        gameEvent = new PlaySound("referee_short", 0.3f);
                        break;

                    case GameEventType.YELLOW_CARD:
                        // The crowd reaction flips with the attacking side: rejoicing when the
                        // home team attacks, displeasure otherwise. The same pattern repeats for
                        // red cards and penalties at different volumes.
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_rejoicing", 0.6f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_displeasure", 0.6f);
                        }
                        break;

                    case GameEventType.RED_CARD:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_rejoicing", 1f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_displeasure", 1f);
                        }

                        break;
                    case GameEventType.END_FIRST_EXTRA:
                        gameEvent = new PlaySound("referee_middle", 0.3f);
                        break;

                    case GameEventType.PENALTY:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_rejoicing", 0.6f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_displeasure", 0.6f);
                        }
                        break;

                    // Only a home-attacking substitution gets applause. With the guest attacking,
                    // gameEvent stays null and nothing is recorded.
                    case GameEventType.SUBSTITUTION:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_applaus_substitute", 1f);
                        }
                        break;

                    // Goals always play rejoicing, at full volume for a home attack and 0.4 for a
                    // guest attack. The dangerous-moment and missed-chance cases below scale their
                    // volumes the same way.
                    case GameEventType.GOAL:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_rejoicing", 1f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_rejoicing", 0.4f);
                        }
                        break;

                    case GameEventType.VERY_DANGEROUS_MOMENT:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_anticipation", 1f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_anticipation", 0.4f);
                        }
                        break;

                    case GameEventType.DANGEROUS_MOMENT:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_anticipation", 0.6f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_anticipation", 0.2f);
                        }
                        break;

                    case GameEventType.MISSED_GOOD_CHANCE:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_disappointment", 1f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_disappointment", 0.4f);
                        }
                        break;

                    case GameEventType.MISSED_CHANCE:
                        if (_generator.CurrentState.teamAttack == _generator.CurrentState.teamHome)
                        {
                            gameEvent = new PlaySound("fans_disappointment", 0.6f);
                        }
                        else
                        {
                            gameEvent = new PlaySound("fans_disappointment", 0.2f);
                        }
                        break;
                }

                // A chosen sound is stored in both the current frame and the time record, so both
                // lists receive the same object.
                if (gameEvent != null)
                {
                    _generator.CurrentFrame.GameEvents.Add(gameEvent);
                    _generator.TimeRecord.GameEvents.Add(gameEvent);
                }

            }

            /// <summary>
            /// Swaps both teams' states after a possession change: the team passed in and its
            /// enemyTeam are reset through per-player state setters.
            /// </summary>
            private void handleBallLossEvent(TeamType ballLossTeam)
            {
                // Any TeamType other than HOME selects the guest team.
                TeamOnField lostTeam = ballLossTeam == TeamType.HOME ? _generator.CurrentState.teamHome : _generator.CurrentState.teamGuest;

                foreach (FootballerOnField f in lostTeam.footballersOnField)
                {
                    // Players on the team that lost the ball get setAttackingState, and those
                    // without the ball also get a slowpoke count. The other team gets
                    // setDefendingState and a slowpoke count for every player.
                    f.setAttackingState();
                    if (!(f.State is WithBallState))
                    {
                        f.setSlowpokeCount();
                    }
                }
                // enemyTeam is the opposing side of the team chosen above, so both teams are
                // updated in every call.
                foreach (FootballerOnField f in lostTeam.enemyTeam.footballersOnField)
                {
                    f.setDefendingState();
                    f.setSlowpokeCount();
                }
            }

        }
        
        /// <summary>
        /// Event system that also routes every trigger event to the script manager's debug frame;
        /// all other events keep the base behaviour.
        /// </summary>
        private class DebugEventSystem : EventHandlingSystem
        {
            public DebugEventSystem(TimeGenerator generator) : base (generator)
            {
                // Subscribed after the base constructor, so the empty placeholder still runs first
                // and this handler runs second.
                TriggerEvent += _generator.ScriptManager.addTriggerToDebugFrame;
            }
        }

        /// <summary>
        /// Event system that forwards trigger, struggle, tackling, intercept, shot decision, injury
        /// and stamina events to a BalanceTimeRecord, while ball and game events keep only the
        /// sound handling.
        /// </summary>
        private class BalanceEventSystem : EventHandlingSystem
        {
            public BalanceEventSystem(TimeGenerator generator, BalanceTimeRecord timeRecord) : base(generator)
            {
                TriggerEvent += timeRecord.triggerEvent;
                StruggleEvent += timeRecord.struggleEvent;
                TacklingEvent += timeRecord.tacklingEvent;
                InterceptEvent += timeRecord.interceptEvent;
                ShotDecisionEvent += timeRecord.shotDecisionEvent;
                // These two subscribe straight to the protected fields rather than the accessors;
                // the effect is the same multicast list.
                injuryEvent += timeRecord.injuryEvent;
                staminaLossEvent += timeRecord.staminaLossEvent;
            }
        }

        private partial class Configuration
        {
            #region Logic constants

            /// <summary>
            /// The two posts share x = FIELD_WIDTH and mirror each other across y = 0 at ±POST_Y.
            /// </summary>
            internal static Coords TOP_POST_COORDS = new Coords(FIELD_WIDTH, POST_Y);
            internal static Coords BOTTOM_POST_COORDS = new Coords(FIELD_WIDTH, -POST_Y);
            
            /// <summary>
            /// All configuration tables are static, so every Configuration instance and every
            /// generator shares them. The parse methods are instance methods that mutate this
            /// shared state.
            /// </summary>
            private static Dictionary<RunningType, float> _runningTypeSpeeds = new Dictionary<RunningType, float>();
            private static Dictionary<Positions, PositionsCoords> _tacticPositions = new Dictionary<Positions, PositionsCoords>();
            /// <summary>
            /// Forty entries indexed by whole pass distance minus 5, so distances 5 through 44 each
            /// get their own row; calcImpossibleInterceptionSectionsTable fills them.
            /// </summary>
            private static Pair<float, float>[] _impossibleInterceptionSectionsTable = new Pair<float, float>[40];

            /// <summary>
            /// Triggers and mults are keyed by name. Mults are filled from resources by parseMults,
            /// and trigger lookups by name in parseTrigger and setCommonTriggers depend on these
            /// keys.
            /// </summary>
            private static Dictionary<string, Trigger> _triggers = new Dictionary<string, Trigger>();
            private static Dictionary<string, Mult> _mults = new Dictionary<string, Mult>();
            /// <summary>
            /// Holds direct references to a fixed set of triggers so callers skip dictionary
            /// lookups; setCommonTriggers fills it.
            /// </summary>
            private static CommonTriggers _commonTriggers = new CommonTriggers();

            /// <summary>
            /// Maps a function name written in mult text to the action that runs it. parseMult
            /// looks up each line's first token here, so any name missing from this table makes
            /// that mult fail to parse.
            /// </summary>
            private static Dictionary<string, Action<TriggersMultsManager, MultFunctionParameters[]>> _multFunctions = new Dictionary<string, Action<TriggersMultsManager, MultFunctionParameters[]>>();

            #endregion

            /// <summary>
            /// Copies seventeen fixed-name triggers out of _triggers. Any missing name throws
            /// KeyNotFoundException, so this must run after all triggers are loaded.
            /// </summary>
            private void setCommonTriggers()
            {
                _commonTriggers.outTrigger = _triggers["Out"];
                _commonTriggers.cornerTrigger = _triggers["Corner"];
                _commonTriggers.goalKickTrigger = _triggers["GoalKick"];
                _commonTriggers.shotTrigger = _triggers["Shot"];
                _commonTriggers.crossTrigger = _triggers["Cross"];
                _commonTriggers.tacklingTrigger = _triggers["Tackling"];
                _commonTriggers.tacklingFromBehindTrigger = _triggers["TacklingFromBehind"];
                _commonTriggers.goalkeeperThrowInTrigger = _triggers["GoalkeeperThrowIn"];
                _commonTriggers.oneOnOneTrigger = _triggers["OneOnOne"];
                _commonTriggers.startTrigger = _triggers["Start"];
                _commonTriggers.endTimeTrigger = _triggers["EndTime"];
                _commonTriggers.celebrationTrigger = _triggers["Celebration"];
                _commonTriggers.struggleTrigger = _triggers["Struggle"];
                _commonTriggers.penaltyShootoutStartTrigger = _triggers["PenaltyShootoutStart"];
                _commonTriggers.penaltyShootoutTrigger = _triggers["PenaltyShootout"];
                _commonTriggers.penaltyShootoutGoalCelebrateTrigger = _triggers["PenaltyShootout_GoalCelebrate"];
                _commonTriggers.penaltyShootoutEndTrigger = _triggers["PenaltyShootoutEnd"];
            }

            /// <summary>
            /// Builds one Trigger, and its child triggers recursively, from an XML element. A node
            /// without a Name attribute yields null.
            /// </summary>
            private Trigger parseTrigger(System.Xml.XmlNode triggerNode)
            {
                // Name is the only required attribute; the checks below each handle one optional
                // attribute.
                System.Xml.XmlNode node = triggerNode.Attributes.GetNamedItem("Name");

                if (node == null)
                {
                    return null;
                }

                Mult mult = null;
                string name = node.Value.ToString();
                Trigger trigger = new Trigger(name, null);

                // A Mult attribute must name a mult already in _mults, so parseMults has to run
                // before triggers are parsed, or this throws.
                node = triggerNode.Attributes.GetNamedItem("Mult");
                if (node != null)
                {
                    string multName = node.Value.ToString();
                    if (_mults.ContainsKey(multName))
                    {
                        mult = _mults[multName];
                        trigger.Mult = mult;
                    }
                    else
                    {
                        throw new Exception("Mult " + multName + " is not exist!");
                    }
                }

                node = triggerNode.Attributes.GetNamedItem("Weight");
                if (node != null)
                {
                    string weightString = triggerNode.Attributes.GetNamedItem("Weight").Value.ToString();
                    trigger.Weight = new RpnParser.Formula(weightString);
                }
                else
                {
                    // Without a Weight attribute the trigger gets the constant formula "1".
                    trigger.Weight = new RpnParser.Formula("1");
                }

                node = triggerNode.Attributes.GetNamedItem("NextTrigger");
                if (node != null)
                {
                    string nextTriggerName = triggerNode.Attributes.GetNamedItem("NextTrigger").Value.ToString();
                    trigger.NextTrigger = nextTriggerName;
                }

                // int.Parse throws on a non-integer Priority value. Without the attribute,
                // Priority keeps whatever Trigger sets by default.
                node = triggerNode.Attributes.GetNamedItem("Priority");
                if (node != null)
                {
                    trigger.Priority = int.Parse(triggerNode.Attributes.GetNamedItem("Priority").Value.ToString());
                }

                // A missing Conditions element is allowed; parseTriggerConditions then returns an
                // empty set.
                System.Xml.XmlNode conditionsNode = triggerNode.SelectSingleNode("Conditions");
                trigger.Conditions = parseTriggerConditions(conditionsNode);

                // Only direct child elements named Trigger are parsed, each through this same
                // method, so nesting can go to any depth.
                System.Xml.XmlNodeList childTriggerList = triggerNode.SelectNodes("Trigger");
                foreach (System.Xml.XmlNode childTriggerNode in childTriggerList)
                {
                    Trigger childTrigger = parseTrigger(childTriggerNode);
                    trigger.ChildTriggers.Add(childTrigger);
                }

                // A trigger with children may not also name a NextTrigger; that combination aborts
                // loading with an exception.
                if (trigger.NextTrigger != "" && trigger.ChildTriggers.Count > 0)
                {
                    throw new Exception("Parent trigger " + trigger.Name + " must not have NextTrigger attribute!");
                }

                return trigger;
            }

            /// <summary>
            /// Wraps each child element of the Conditions node as a condition, in document order. A
            /// null node gives an empty Conditions object.
            /// </summary>
            private Conditions parseTriggerConditions(System.Xml.XmlNode conditionsNode)
            {
                Conditions conditions = new Conditions();
                if (conditionsNode != null)
                {
                    foreach (System.Xml.XmlNode conditionNode in conditionsNode.ChildNodes)
                    {
                        ComputableCondition condition = parseComputableCondition(conditionNode);
                        conditions.conditions.Add(condition);
                    }
                }

                return conditions;
            }

            /// <summary>
            /// Recursive descent over the condition tree: Operator elements become
            /// ConditionsOperator nodes whose children are parsed the same way, and every other
            /// element is a leaf Condition.
            /// </summary>
            private ComputableCondition parseComputableCondition(System.Xml.XmlNode conditionNode)
            {
                ComputableCondition result = null;
                switch (conditionNode.Name)
                {
                    case "Operator":
                        {
                            string operatorTypeString = conditionNode.Attributes.GetNamedItem("Type").Value.ToString();
                            // The operator type is matched case-insensitively; an unknown Type
                            // value makes Enum.Parse throw ArgumentException.
                            OperatorType operatorType = (OperatorType)Enum.Parse(typeof(OperatorType), operatorTypeString, true);
                            
                            ConditionsOperator conditionOperator = new ConditionsOperator(operatorType);

                            foreach (System.Xml.XmlNode childConditionNode in conditionNode.ChildNodes)
                            {
                                var childCondition = parseComputableCondition(childConditionNode);
                                conditionOperator.conditions.Add(childCondition);
                            }
                            result = conditionOperator;
                            break;
                        }
                    default: // conditions
                        {
                            // The element name itself is the condition type, matched
                            // case-insensitively, and its Value1 and Value2 attribute strings are
                            // passed through unparsed.
                            var type = (ConditionType)Enum.Parse(typeof(ConditionType), conditionNode.Name, true);
                            string value1 = conditionNode.Attributes.GetNamedItem("Value1").Value.ToString();
                            string value2 = conditionNode.Attributes.GetNamedItem("Value2").Value.ToString();

                            result = new Condition(type, value1, value2);
                            break;
                        }
                }

                return result;
            }

            /// <summary>
            /// Read-only access to the shared dictionaries; callers get the live objects, not
            /// copies.
            /// </summary>
            internal static System.Collections.Generic.Dictionary<string, Trigger> Triggers
            {
                get { return _triggers; }
            }

            internal static System.Collections.Generic.Dictionary<string, Mult> Mults
            {
                get { return _mults; }
            }

            internal static CommonTriggers CommonTriggers
            {
                get { return _commonTriggers; }
            }

            /// <summary>
            /// Loads every embedded resource except config, triggers and version as a mult, keyed
            /// by resource name. A second call would hit duplicate keys in _mults.Add and throw.
            /// </summary>
            internal void parseMults()
            {
                // Enumerates the resource set for the current UI culture, creating it if needed
                // and falling back to parent cultures.
                var resourceSetEnumerator = Properties.Resources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true).GetEnumerator();

                System.Collections.DictionaryEntry entry;
                while (resourceSetEnumerator.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)resourceSetEnumerator.Current;

                    string resName = entry.Key.ToString();

                    // These three resources hold other data and are skipped; every other resource
                    // is treated as mult text.
                    if (resName == "config"
                        || resName == "triggers"
                        || resName == "version"
                        )
                    {
                        continue;
                    }

                    string multText = entry.Value.ToString();

                    // Any parse error, and a duplicate key from Add, is rethrown with the resource
                    // name appended so the failing file is identifiable.
                    try
                    {
                        Mult mult = parseMult(multText);
                        _mults.Add(resName, mult);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message + ". File: " + resName);
                    }
                }
            }

            /// <summary>
            /// Parses mult text into an ordered list of function calls. Block comments are removed
            /// first, then each line is stripped of a // comment, split into a name and arguments,
            /// and bound to an entry of _multFunctions.
            /// </summary>
            public static Mult parseMult(string dirtyTextMult)
            {

                Mult mult = new Mult();
                int oneLineCommentStart;

                while (((oneLineCommentStart = dirtyTextMult.IndexOf("/*")) != -1))
                {
                    int textEnd = dirtyTextMult.Length;
                    int oneLineCommentEnd = dirtyTextMult.IndexOf("*/");
                    if (oneLineCommentEnd != -1)
                    {
                        dirtyTextMult = dirtyTextMult.Substring(0, oneLineCommentStart) + dirtyTextMult.Substring(oneLineCommentEnd + 2, textEnd - oneLineCommentEnd - 2);
                    }
                    else
                    {
                        dirtyTextMult = dirtyTextMult.Substring(0, oneLineCommentStart);
                    }
                }

                // Normalises Windows line endings so the split below works on "\n" alone.
                dirtyTextMult = dirtyTextMult.Replace("\r\n", "\n");

                string[] multLinesArray = dirtyTextMult.Split('\n');

                foreach (var multLine in multLinesArray)
                {
                    string trimmedLineWithComments = multLine.Trim();
                    string trimmedClearLine = trimmedLineWithComments;

                    if ((oneLineCommentStart = trimmedLineWithComments.IndexOf("//")) != -1)
                    {
                        trimmedClearLine = trimmedLineWithComments.Substring(0, oneLineCommentStart);
                    }

                    // Commas and both parentheses all act as separators, so "Foo(1.5, Bar)" splits
                    // into "Foo", "1.5", " Bar" and a trailing empty piece after ")".
                    string[] functionNameAndParameters = trimmedClearLine.Split(new char[] { ',', '(', ')' });

                    // Blank lines and comment-only lines leave an empty first token and are
                    // skipped.
                    if (functionNameAndParameters[0] == "")
                    {
                        continue;
                    }

                    try
                    {
                        // An unknown function name throws KeyNotFoundException here, which is
                        // rewrapped below with the offending line.
                        var func = _multFunctions[functionNameAndParameters[0]];
                        // Starts from the default value, so a bare name without parentheses leaves
                        // parameters null.
                        DelegateParameters delegateParameters = default(DelegateParameters);
                        delegateParameters.func = func;

                        int parametersCount = 0;

                        if (functionNameAndParameters.Length > 1)
                        {
                            // Subtracts the name and the empty piece after ")". For "Foo(1.5,
                            // Bar)" the length 4 gives 2 parameters, and for "Foo()" the length 3
                            // gives 0.
                            parametersCount = functionNameAndParameters.Length - 2;
                            delegateParameters.parameters = new MultFunctionParameters[parametersCount];
                            for (int pos = 1; pos <= parametersCount; ++pos)
                            {
                                try
                                {
                                    // try float parse
                                    delegateParameters.parameters[pos - 1].floatParameter = float.Parse(functionNameAndParameters[pos].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                                    // Each argument is tried as an invariant-culture float first,
                                    // so "1.5" becomes 1.5 with an empty string parameter.
                                    delegateParameters.parameters[pos - 1].stringParameter = "";
                                }
                                catch
                                {
                                    // Non-numbers are tried as a MultFunctionsEnum name, ignoring
                                    // case. Anything that fits neither is kept as its trimmed
                                    // string.
                                    try
                                    {
                                        // try enum parse
                                        delegateParameters.parameters[pos - 1].enumParameter = (MultFunctionsEnum)Enum.Parse(typeof(MultFunctionsEnum), functionNameAndParameters[pos].Trim(), true);
                                        delegateParameters.parameters[pos - 1].stringParameter = "";
                                    }
                                    catch
                                    {
                                        // else set string parameter
                                        delegateParameters.parameters[pos - 1].stringParameter = functionNameAndParameters[pos].Trim();
                                    }
                                }
                            }
                        }

                        // Functions are stored in line order, which is the order in which the mult
                        // applies them.
                        mult.functions.Add(delegateParameters);
                    }
                    catch (Exception e)
                    {
                        // Wraps the failure with the raw line text; parseMults then adds the
                        // resource name.
                        throw new Exception("Error parsing mult. String: " + multLine + ". " + e.Message);
                    }
                }

                return mult;
            }

            /// <summary>
            /// Returns FIELD_WIDTH unchanged, the same value used as the x coordinate of both
            /// posts.
            /// </summary>
            internal static float getFieldHalfWidth()
            {
                return Generator.Configuration.FIELD_WIDTH;
            }

            internal static float getFootballerWidth()
            {
                return FOOTBALLER_WIDTH;
            }

            internal static int getMaxFootballersInWall()
            {
                return MAX_FOOTBALLERS_IN_WALL;
            }

            /// <summary>
            /// Looks up the precomputed pair for a pass length. Fractions are dropped, and lengths
            /// outside 5 to 44 use the nearest end row.
            /// </summary>
            internal Pair<float, float> getImpossibleInterceptionSection(float passDistance)
            {
                // For example, 12.7 truncates to 12 and gives index 7. A length of 3 gives -2, and
                // 60 gives 55.
                int tableIndex = (int)Math.Truncate(passDistance) - 5;

                // The clamp turns -2 into 0 and 55 into 39, so any length maps to a valid row.
                Geometry.clamp<int>(ref tableIndex, 0, _impossibleInterceptionSectionsTable.Length - 1);

                return _impossibleInterceptionSectionsTable[tableIndex];
            }

            /// <summary>
            /// Precomputes, for each whole pass distance from 5 to 44, the two horizontal distances
            /// along the pass at which the ball's height crosses FOOTBALLER_HEIGHT. It must run
            /// before getImpossibleInterceptionSection is used, or that method returns the unset
            /// default entries.
            /// </summary>
            internal void calcImpossibleInterceptionSectionsTable()
            {
                for (int i = 0; i < _impossibleInterceptionSectionsTable.Length; ++i)
                {
                    int passDistance = i + 5;
                    // For example, a distance of 15 gives a speed of 15 / 15 + 2 = 3.
                    float passSpeed = getPassSpeedByDistance(passDistance);
                    // Flight time in whole steps plus one: for distance 15 and speed 3, 15 / 3 =
                    // 5, so the total time is 6.
                    float totalTime = (int)Math.Truncate(passDistance / passSpeed) + 1;
                    // With height s*t + gravity*t²/2, choosing s = -gravity*T/2 makes the height
                    // zero again at t = T, so the ball lands exactly at the end of the flight
                    // time.
                    float startZSpeed = (-Ball.gravity * totalTime / 2);
                    // Discriminant of gravity/2*t² + s*t - FOOTBALLER_HEIGHT = 0, whose roots are
                    // the times at which the ball is exactly at footballer height.
                    float discriminant = startZSpeed * startZSpeed + 2 * Ball.gravity * FOOTBALLER_HEIGHT;
               
                    // With no real root the height never reaches FOOTBALLER_HEIGHT, and the row is
                    // filled with the pair (1, 1).
                    if (discriminant < 0)
                    {
                        _impossibleInterceptionSectionsTable[i] = new Pair<float, float>(1, 1);
                        continue;
                    }

                    // The two roots of that quadratic give the times of the two height crossings.
                    float firstCrossing = (float)((-startZSpeed + Math.Sqrt(discriminant)) / Ball.gravity);
                    float secondCrossing = (float)((-startZSpeed - Math.Sqrt(discriminant)) / Ball.gravity);

                    // Closed form of 1 + w + w² + … + w^(T-1), the total distance covered in T
                    // steps per unit of starting speed when speed is multiplied by windage w every
                    // step.
                    float geometricSum = (float)((Math.Pow(Ball.windage, totalTime) - 1) / (Ball.windage - 1));
                    // Starting horizontal speed chosen so that T decaying steps cover exactly
                    // passDistance.
                    float V1 = passDistance / geometricSum;

                    // Fractional part of the first crossing time, used to add a partial step to
                    // the distance covered in whole steps.
                    float residualTime = firstCrossing % 1;
                    // Distance covered by the truncated crossing time, summed as a geometric
                    // series of decaying step lengths, plus the fractional share of the following
                    // step.
                    float firstEdgePoint = (float)(V1 * (1 - Math.Pow(Ball.windage, Math.Truncate(firstCrossing))) / (1 - Ball.windage) + residualTime * V1 * Math.Pow(Ball.windage, Math.Truncate(firstCrossing) + 1));
                    float secondEdgePoint = (float)(V1 * (1 - Math.Pow(Ball.windage, Math.Truncate(secondCrossing))) / (1 - Ball.windage) + residualTime * V1 * Math.Pow(Ball.windage, Math.Truncate(secondCrossing) + 1));

                    // Stored as a (first, second) pair of distances along the pass for this row.
                    _impossibleInterceptionSectionsTable[i] = new Pair<float, float>(firstEdgePoint, secondEdgePoint);
                }
            }
            #region Pass speed, depends on pass distance

            /// <summary>
            /// Linear in distance: 15 gives 3, and 30 gives 4.
            /// </summary>
            internal static float getPassSpeedByDistance(float passDist)
            {
                return passDist / 15 + 2;
            }

            #endregion

            #region Calculated areas

            /// <summary>
            /// These areas start as null here, and the getters below return whatever value is
            /// stored, so reading one before it is assigned yields null.
            /// </summary>
            public static Rectangle _penaltyArea = null;
            public static Rectangle _endField = null;
            public static Rectangle _freekickWithWallArea = null;
            public static Rectangle _freekickShotArea = null;
            public static Circle _teleportCornerArea = null;
            public static Circle _teleportGoalkickArea = null;
            public static Circle _underTribune = null;
            public static Rectangle _crossZone = null;
            public static StadiumGeometry _stadiumGeometry = new StadiumGeometry();

            internal static Rectangle PenaltyArea
            {
                get { return _penaltyArea; }
            }

            internal static Rectangle EndField
            {
                get { return _endField; }
            }

            internal static Rectangle FreekickWithWallArea
            {
                get { return _freekickWithWallArea; }
            }

            internal static Rectangle FreekickShotArea
            {
                get { return _freekickShotArea; }
            }

            internal static Circle TeleportCornerArea
            {
                get { return _teleportCornerArea; }
            }

            internal static Circle TeleportGoalkickArea
            {
                get { return _teleportGoalkickArea; }
            }

            internal static Circle UnderTribune
            {
                get { return _underTribune; }
            }

            internal static Rectangle CrossZone
            {
                get { return _crossZone; }
            }
            internal static Dictionary<RunningType, float> RunningTypeSpeeds
            {
                get { return _runningTypeSpeeds; }
            }

            internal static Dictionary<Positions, PositionsCoords> TacticPositions
            {
                get { return _tacticPositions; }
            }

            internal static StadiumGeometry StadiumGeometry
            {
                get { return _stadiumGeometry; }
            }

            #endregion
        }

        private static partial class Geometry
        {
            #region Debug circles

            /// <summary>
            /// Empties the shared debug circle lists, so any drawn circles and their radii are
            /// discarded together.
            /// </summary>
            internal static void clearDebugData()
            {
                circles.Clear();
                circlesRadiuses.Clear();
            }

            #endregion

            private const float EPSILON = 0.000000000000000000000000000001f;

            /// <summary>
            /// Plain Euclidean distance in the XY plane; Z is not involved for Coords.
            /// </summary>
            internal static float calcDistance(Coords beginCoords, Coords endCoords)
            {
                float df1 = (beginCoords.X - endCoords.X) * (beginCoords.X - endCoords.X);
                float df2 = (beginCoords.Y - endCoords.Y) * (beginCoords.Y - endCoords.Y);

                return (float)Math.Sqrt(df1 + df2);
            }

            /// <summary>
            /// Three-dimensional distance: points (0,0,0) and (1,2,2) give sqrt(1+4+4) = 3.
            /// </summary>
            internal static float calcDistance(Coords3d beginCoords, Coords3d endCoords)
            {
                float df1 = (beginCoords.X - endCoords.X) * (beginCoords.X - endCoords.X);
                float df2 = (beginCoords.Y - endCoords.Y) * (beginCoords.Y - endCoords.Y);
                float df3 = (beginCoords.Z - endCoords.Z) * (beginCoords.Z - endCoords.Z);

                return (float)Math.Sqrt(df1 + df2 + df3);
            }

            /// <summary>
            /// Returns the value itself when it is positive and its negation otherwise, so 0 gives
            /// 0 and -2.5 gives 2.5.
            /// </summary>
            internal static float abs(float value)
            {
                return value > 0 ? value : -value;
            }

            internal static int abs(int value)
            {
                return value > 0 ? value : -value;
            }

            /// <summary>
            /// Length of a 2D vector; (3,4) gives 5.
            /// </summary>
            internal static float calcVectorLength(Coords vector)
            {
                float df1 = vector.X * vector.X;
                float df2 = vector.Y * vector.Y;

                return (float)Math.Sqrt(df1 + df2);
            }

            /// <summary>
            /// Length of a 3D vector; the sound code divides this by 9 for the board-hit volume.
            /// </summary>
            internal static float calcVectorLength(Coords3d vector)
            {
                float df1 = vector.X * vector.X;
                float df2 = vector.Y * vector.Y;
                float df3 = vector.Z * vector.Z;

                return (float)Math.Sqrt(df1 + df2 + df3);
            }

            /// <summary>
            /// Returns the squared distance without the square root. Because sqrt keeps order,
            /// comparing these values ranks points the same as real distances, but they must not be
            /// mixed with calcDistance results.
            /// </summary>
            internal static float calcDistanceToCompare(Coords beginCoords, Coords endCoords)
            {
                float df1 = (beginCoords.X - endCoords.X) * (beginCoords.X - endCoords.X);
                float df2 = (beginCoords.Y - endCoords.Y) * (beginCoords.Y - endCoords.Y);

                return df1 + df2;
            }

            internal static float calcDistanceToCompare(Coords3d beginCoords, Coords3d endCoords)
            {
                float df1 = (beginCoords.X - endCoords.X) * (beginCoords.X - endCoords.X);
                float df2 = (beginCoords.Y - endCoords.Y) * (beginCoords.Y - endCoords.Y);
                float df3 = (beginCoords.Z - endCoords.Z) * (beginCoords.Z - endCoords.Z);

                return df1 + df2 + df3;
            }

            /// <summary>
            /// Picks a random angle and a random distance scaled by r, then converts from polar to
            /// Cartesian around (x, y). For example, an angle of π/2 and a distance of 1 from (0,0)
            /// give (0,1).
            /// </summary>
            internal static Coords getRandomCoordsInCircle(Random random, float x, float y, float r)
            {
                double rad = 2 * Math.PI * random.NextFloat();
                double dist = r * random.NextFloat();

                float tx = (float)(x + dist * Math.Cos(rad));
                float ty = (float)(y + dist * Math.Sin(rad));

                return new Coords(tx, ty);
            }

            /// <summary>
            /// Convenience overload that unpacks the centre coordinates and forwards to the version
            /// above.
            /// </summary>
            internal static Coords getRandomCoordsInCircle(Random random, Coords center, float r)
            {
                return getRandomCoordsInCircle(random, center.X, center.Y, r);
            }
        }
    }
}
