/*
 * Extension helpers for the action layer. They fold an animator state's looping normalized time
 * into a single cycle and choose which animator state to read while a transition is running. They
 * also move vectors between the 2D ground plane and 3D world, where 2D y maps to world z and
 * height is dropped. The rest compare or format vectors and rotations, and sort match events into
 * live or dead-ball play.
 */
using UnityEngine;

namespace ActionLayer
{
    public static class ActionLayerExtensition
    {
        public static float CalculateNormalizedTimeInScaleOne(this AnimatorStateInfo info)
        {
            var normalizedTime = info.normalizedTime;
            var integerPart = Mathf.Floor(normalizedTime);
            // Subtracting the floor keeps only the fraction within the current loop, so 2.3 gives
            // 0.3 and -0.25 gives 0.75; the result is always in [0, 1).
            return normalizedTime - integerPart;
        }

        public static AnimatorStateInfo GetAnimatorStateInfoNextPreferred(this Animator anim, int layer = 0)
        {
            // While a transition runs, the target state is reported instead of the one being left.
            if (anim.IsInTransition(layer))
            {
                return anim.GetNextAnimatorStateInfo(layer);
            }
            else
            {
                return anim.GetCurrentAnimatorStateInfo(layer);
            }
        }

        public static Vector3 ToVector3(this Vector2 vec)
        {
            return new Vector3(vec.x, 0, vec.y);
        }

        public static Vector2 ToVector2(this Vector3 vec)
        {
            return new Vector2(vec.x, vec.z);
        }

        public static bool EqualTo(this Vector3 self, Vector3 to)
        {
            // A squared distance below 0.01 means the points are less than 0.1 units apart.
            return (self - to).sqrMagnitude < 0.01f;
        }

        public static Vector3 GetProjectOnGround(this Vector3 vec)
        {
            return new Vector3(vec.x, 0, vec.z);
        }

        public static string ToFormatString(this Vector3 vec)
        {
            return string.Format("({0:f4}, {1:f4}, {2:f4})", vec.x, vec.y, vec.z);
        }


        /// <summary>
        /// 把Quaternion转换为Vector2，只保留x和z轴上的数据
        /// </summary>
        /// <param name="rot">Rot.</param>
        public static Vector2 ToVector2(this Quaternion rot)
        {
            // The forward direction is rotated and its height dropped, so the length shrinks below
            // 1 when the rotation tilts it out of the ground plane.
            return (rot * Vector3.forward).ToVector2();
        }

        public static string ToFormatString(this Quaternion rot)
        {
            // Components print in w, x, y, z order, not Unity's x, y, z, w.
            return string.Format("({0:f2}, {1:f2}, {2:f2}, {3:f2})", rot.w, rot.x, rot.y, rot.z);
        }


        /// <summary>
        /// 判断比赛是否暂停
        /// </summary>
        /// <returns>true if this instance is game pause; otherwise, false.</returns>
        public static bool IsDeadBallEvent(this MatchEventType type)
        {
            // Every event type other than these four counts as a dead ball, including enum values
            // added later.
            return type != MatchEventType.NormalPlayOn && type != MatchEventType.PrepareToKickOff && type != MatchEventType.GameOver && type != MatchEventType.Invalid;
        }

	}
}
