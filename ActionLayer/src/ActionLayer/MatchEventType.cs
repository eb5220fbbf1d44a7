namespace ActionLayer
{
    /// <summary>
    /// Events of a football match. Invalid, PrepareToKickOff, NormalPlayOn and GameOver keep the ball
    /// in play or end the match; every other one stops play (ActionLayerExtensition.IsDeadBallEvent).
    /// </summary>
    public enum MatchEventType
    {
        Invalid,
        PrepareToKickOff,
        NormalPlayOn,
        Goal,
        GoalKick,
        CornerKick,
        FreeKick,
        Penalty,
        ThrowIn,
        Offside,
        Foul,
        HalfTimeEnd,
        GameOver,
    }
}
