using System;

namespace ActionLayer
{
    /// <summary>
    /// A key moment of a recorded match: the match time and the event that happens then.
    /// </summary>
    [Serializable]
    public class MatchKeyFrame
    {
        public float Time;
        public MatchEventType MatchEvent;
    }
}
