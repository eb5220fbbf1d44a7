/*
 * Read-only shared values for animator state naming, ball size, frame rate, pitch size, entity ids
 * and player counts.
 */
using UnityEngine;

public static class Constants 
{
    public static readonly string DuplicateStateSuffix = "_d";

    public static readonly string ACDuplicateParameter = "duplicate";

	//球相关
	public static readonly float BallRadius = 0.1f;

	public static readonly float FPS = 30;

	//场地相关
	public static readonly float PitXLength = 74f;
	
	public static readonly float PitZLength = 110f;

	public static readonly int BallId = 8000;

	public static readonly int PlayersOnCourtBothTeam = 22;

	public static readonly int PlayersOnCourtOneTeam = 11;

	public static readonly float BallDeltaYAboveHead = 0.2f;

	public static readonly float BallDeltaYBelowHead = 0.4f;

	/// <summary>
	/// This and GoalPostHalfDistance set the goal frame used by ActionUtils' goal tests, in the
	/// same units as ball positions.
	/// </summary>
	public static readonly float GoalCrossbarHeight = 2.44f;

	public static readonly float GoalPostHalfDistance = 3.8f;

	/// <summary>
	/// The three official ids, 22 to 24, start at the same number as PlayersOnCourtBothTeam.
	/// </summary>
	public static readonly int RefereeId = 22;

	public static readonly int AssistantRefereeId = 23;

    public static readonly int FourthOfficialId = 24;
}
