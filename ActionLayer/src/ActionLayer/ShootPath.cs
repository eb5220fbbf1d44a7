using UnityEngine;

namespace ActionLayer
{
    /// <summary>
    /// A shot built from a swipe: the ball flies from startPosition to endPosition, bending toward
    /// controlPoint, in flyDuration seconds. Public fields, so a stored copy can be changed in place.
    /// </summary>
    public struct ShootPath
    {
        public Vector3 startPosition;
        public Vector3 endPosition;
        public Vector3 controlPoint;
        public float flyDuration;
        // Start and end on the ground, as (x, 0, z).
        public Vector3 ProjectedStartPoint;
        public Vector3 ProjectedEndPoint;
    }
}
