/*
 * Base of all match events: it holds only the event type, set once by a subclass constructor and
 * read-only afterwards.
 */
using System;

namespace Library11x11
{
    [Serializable]
    public abstract class AbstractGameEvent
    {
        private GameEventType _eventType;

        protected AbstractGameEvent(GameEventType eventType)
        {
            _eventType = eventType;
        }

        public GameEventType EventType
        {
            get { return _eventType; }
        }
    }
}
