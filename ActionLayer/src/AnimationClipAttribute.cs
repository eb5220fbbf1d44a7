using UnityEngine;
using System;

/// <summary>
/// Frame counts are in 30 fps frames, as totalTime divides by 30; a zero totalFrame makes the ratio
/// properties divide by zero.
/// </summary>
[Serializable]
public struct AnimationClipAttribute {
    public int nameHash;
    public string name;
	public int firstTouchBallFrame;
	public int lastTouchBallFrame;
	public int totalFrame;
    public int transitionFrameCount;

    public float firstTouchBallNormalizedTime{
		get {
			if (this.firstTouchBallFrame > 0) {
				// Example: firstTouchBallFrame 12 of totalFrame 60 gives 0.2.
				return (float)this.firstTouchBallFrame / (float)this.totalFrame;
			} else {
				return 0;
			}
		}
	}

	public float lastTouchBallNormalizedTime{
		get {
            if (this.lastTouchBallFrame > 0) {
                // It is a trick here.
                // 
                // Assume an animation clip is playing finitely while it is being used
                // in animation.
                // 
                // In this case, the ball will only go to AthleteBallHolder for its Y/Z position 
                // while the animation has not completed a full playthrough. If it repeat playing
                // and reach the last frame (but not completed), this returned value should be
                // changed to make ball go back to AthleteBallHolder.
                if (this.lastTouchBallFrame + transitionFrameCount == this.totalFrame) {
                    // Example: last touch 50, transition 10, total 60 gives 49/60 instead of
                    // 50/60.
                    return (this.lastTouchBallFrame - 1) / (float)this.totalFrame;
                } else {
                    return (float)this.lastTouchBallFrame / (float)this.totalFrame;
                }
			} else {
				return 0;
			}
		}
	}

    public float transitionPercent {
        get {
            // Example: 10 transition frames of 60 gives 1 - 10/60, about 0.833.
            return 1f - (float)this.transitionFrameCount / (float)this.totalFrame;
        }
    }

    public float transitionDuration {
        get {
            // Always six frames of blend, as a fraction of the clip: 6/60 gives 0.1.
            return 6f / this.totalFrame;
        }
    }

	public float totalTime{
		get {
			return this.totalFrame / Constants.FPS;
		}
	}

	/// <summary>
	/// True only when both touch frames and the total are positive.
	/// </summary>
	public bool isWithBallClip {
		get {
			return this.firstTouchBallFrame > 0 
				&& this.lastTouchBallFrame > 0 
				&& this.totalFrame > 0;
		}
	}

	public override string ToString()
	{
        return string.Format(
            "Name: {0},\t first touch ball frame: {1},\t last touch ball frame: {2},\t total frame: {3},\t transition frame: {4}",
            this.name, this.firstTouchBallFrame, this.lastTouchBallFrame, this.totalFrame, 
            this.transitionFrameCount);
    }
}
