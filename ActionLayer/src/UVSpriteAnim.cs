/*
 * Rolls a RawImage's UV rectangle vertically through a strip of equal-height cells, one cell being
 * offsetY tall. Init derives the start offset from startNumber and a per-second speed from
 * collapseNumber and needTime, then restarts the clock. While the flag is set, Update moves the
 * rectangle by the fractional distance travelled in unscaled real time. Once needTime has passed,
 * it snaps to an end position set by endNumber. Play and Stop only toggle the flag, so timing
 * always runs from the last Init call.
 */
using UnityEngine;

using UnityEngine.UI;
/// <summary>
/// Description: UI图片滚动效果（上下移动）
/// </summary>
public class UVSpriteAnim : MonoBehaviour {

    RawImage mImage;
    Rect mUvRect;
    /// <summary>
    /// 总的偏移量
    /// </summary>
    float mTotalOffset;
    /// <summary>
    /// 每秒内减少的偏移量
    /// </summary>
    float mPerOffset;

    /// <summary>
    /// This is set by Init and is the baseline for elapsed time in Update.
    /// </summary>
    float mStartTime;
    /// <summary>
    /// 每一次动画播放需要的时间
    /// </summary>
    public float needTime = 0.45f;   
    /// <summary>
    /// 起始的编号（同时也是播放的起始独立帧的编号）
    /// </summary>
    public int startNumber;
    /// <summary>
    /// 起始偏移量
    /// </summary>
    float mStartOffset;

    public int collapseNumber;

    [HideInInspector]
    public bool bStetup;

    /// <summary>
    /// This is the UV height of one cell; it is hidden in the inspector, so code must set it before
    /// Init.
    /// </summary>
    [HideInInspector]
    public float offsetY;

    /// <summary>
    /// 结束点编号，-1 为按滚动数量计算结束位置
    /// </summary>
    int endNumber;

    void Start()
    {
        Init();
    }

    void Update()
    {
        if (!bStetup) return;
        // Unscaled real time keeps the roll going while Time.timeScale is zero.
        float passTime = Time.realtimeSinceStartup - mStartTime;
        if (passTime > needTime)
        {
            if (endNumber == -1)
            {
                // With offsetY 0.1, startNumber 2 and collapseNumber 13: 1.3 - 1 + 0.2 = 0.5, then
                // (10 - 5) * 0.1 = 0.5.
                mUvRect.y = collapseNumber * offsetY - (int)(collapseNumber * offsetY) + mStartOffset;
                mUvRect.y = (10 - mUvRect.y * 10) * offsetY;
                
                mImage.uvRect = mUvRect;
            }
            else
            {
                // With endNumber 3 and offsetY 0.1, the first step gives 0.3 and the second gives
                // 0.7.
                mUvRect.y = endNumber * offsetY;
                mUvRect.y = (10 - mUvRect.y * 10) * offsetY;

                mImage.uvRect = mUvRect;
            }
            return;
        }
        float current = passTime * mPerOffset;
        // Keeping only the fraction wraps the travelled distance so the strip repeats instead of
        // running off.
        float own = current - (int)current;
        float toatalOffset = own + mStartOffset;
        mUvRect.y = toatalOffset;
        mImage.uvRect = mUvRect;
    }

    void Init()
    {
        if (!mImage)
        {
            mImage = GetComponent<RawImage>();
        }
        //起始偏移量
        mStartOffset = startNumber * offsetY;
        mUvRect = mImage.uvRect;
        mUvRect.y = 1 - mStartOffset;
        mTotalOffset = offsetY * collapseNumber;
        //每秒内减少的偏移量
        mPerOffset = mTotalOffset / needTime;
        //开始时间
        mStartTime = Time.realtimeSinceStartup;
        mImage.uvRect = mUvRect;
    }
    public void Play()
    {
        bStetup = true;
    }
    public void Stop()
    {
        bStetup = false;
    }
    public void SetDefaultValue(int number)
    {
        bStetup = false;
        startNumber = number;
        Init();
    }
    public void InitComp(int number)
    {
        if (!mImage)
        {
            mImage = GetComponent<RawImage>();
        }
        mUvRect = mImage.uvRect;
        // This uses a fixed 0.1 step, not offsetY, and only updates the stored rectangle.
        mUvRect.y = 0.1f * number;
    }

    public void PlayCrossAnimation(int startNumber, int collapseNumber, float durationTime)
    {
        this.startNumber = startNumber;
        this.collapseNumber = collapseNumber;
        this.needTime = durationTime;
        Init();
        // This is set after Init; -1 selects the end position based on collapseNumber.
        endNumber = -1;
        bStetup = true;
    }

    public void PlayCrossAnimationBySpeed(int startNumber, float speed, float durationTime, int endNumber)
    {
        this.startNumber = startNumber;
        this.needTime = durationTime;
        Init();
        // Overrides the speed that Init derived from collapseNumber and needTime.
        this.mPerOffset = speed;
        this.endNumber = endNumber;
        bStetup = true;
    }
}
