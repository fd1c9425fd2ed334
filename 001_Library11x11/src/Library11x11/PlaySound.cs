using System;

namespace Library11x11
{
    /// <summary>
    /// A sound for the client to play; the volume may exceed 1.
    /// </summary>
    [Serializable]
    public class PlaySound : AbstractGameEvent
    {
        private string _soundName;
        private float _volume;

        public PlaySound(string soundName, float volume) : base(GameEventType.PLAY_SOUND)
        {
            _soundName = soundName;
            _volume = volume;
        }

        public string SoundName
        {
            get { return _soundName; }
        }

        public float Volume
        {
            get { return _volume; }
        }
    }
}
