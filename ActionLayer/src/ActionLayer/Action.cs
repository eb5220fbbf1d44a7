using System;
using System.Collections.Generic;
using UnityEngine;

namespace ActionLayer
{
    /// <summary>
    /// One recorded action of an athlete: what the athlete does and where the ball goes during it.
    /// </summary>
    [Serializable]
    public class Action
    {
        public AthleteAction athleteAction;
        // Ball positions over the action, in time order.
        public List<Vector3> ballPositions;

        /// <summary>
        /// Where the ball is when the action ends; the list must hold at least one position.
        /// </summary>
        public Vector3 GetLastBallPosition()
        {
            return ballPositions[ballPositions.Count - 1];
        }
    }

    [Serializable]
    public class AthleteAction
    {
        public ShootAction shootAction;
    }

    [Serializable]
    public class ShootAction
    {
        // The point on the goal line the shot aims at.
        public Vector3 targetPosition;
    }
}
