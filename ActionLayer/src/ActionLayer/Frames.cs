using System;

namespace ActionLayer
{
    // Recorded per-frame data of a match, kept in PlayerActionAndFrameHolder; nothing here reads
    // their contents.

    /// <summary>One frame of an athlete.</summary>
    [Serializable]
    public class Frame
    {
    }

    /// <summary>One frame of the ball.</summary>
    [Serializable]
    public class BallFrame
    {
    }

    /// <summary>One frame of a team.</summary>
    [Serializable]
    public class TeamFrame
    {
    }

    /// <summary>A skill an athlete uses in the match.</summary>
    [Serializable]
    public class AthleteSkill
    {
    }
}
