/*
 * Keeps a single match clock that Unity's per-frame delta advances, with running, pause, suspend
 * and stop states, plus a playback mode in which the clock advances whatever the state.
 * UpdateFunction advances the clock and ends expired pauses and suspensions, while
 * LateUpdateFunction suspends it and calls GameHub.FreezeAll when the clock comes within a buffer
 * of DataProvider.latestTime. Freezes are counted, so each TLFreeze needs a matching TLUnfreeze,
 * and the last unfreeze rewinds the clock to where the pause began. Fast-forward and time-proceed
 * control set Unity's global Time.timeScale, based on a default of 1.1.
 */
using UnityEngine;
using ActionLayer;

public class TimeLine : IBehaviorScheduler
{
	private static TimeLine instance = null;
	//游戏时间
	private float currentTime;
	//当前计时器时间状态
	private TimeState ts;
	//总时间状态（用于暂停和恢复）
	private TimeState preTs;
	//上次记录时间
	private float previousTime;
	//上一帧和当前帧的间隔
	private float deltaTime;
	//计时器暂停时的游戏时间
	private float timeBeforePauseStart = 0.0f;
	//计时器暂停的时间
	private float pauseStartTime = 0.0f;
	/// <summary>
	/// Length of the current pause in clock seconds, measured from pauseStartTime; PositiveInfinity
	/// marks a freeze that UpdateFunction never ends by itself.
	/// </summary>
	private float pauseTime;
	static readonly float DEFAULT_TIME_SCALE = 1.1f;
	//冻结游戏时间流动的状态标识
	private bool freezeTimeProceed = false;
	//冻结次数计数器
	private int freezeCounter = 0;
	//时间悬挂阀值，当前时间大于latestTime-SUSPEND_BUFFER_TIME时将时间悬挂SUSPEND_DURATION时长
	private static readonly float SUSPEND_BUFFER_TIME = 3;
	//时间恢复阀值，latestTime不小于当前时间加该值时将时间恢复
	private static readonly float AFTER_SUSPEND_BUFFER_TIME = 5;
	//悬挂状态为true时 计时器开始计时
	private float suspendStartTime = 0;
	//悬挂时间总时长
	private static readonly float SUSPEND_DURATION = 5;
	//---快进相关----
	//是否处于快进状态
	private bool inFastForward;
	//快进的时间倍数，1.5、2倍等等
	private float timeScaleMultiple;
	//是否在历史回放状态下
	private bool inPlayback;

	private TimeLine()
	{
		// Reset writes Time.timeScale, so the first GetInstance call also changes Unity's global
		// time scale.
		Reset();
	}

	public static TimeLine GetInstance()
	{
		if (instance == null)
		{
			instance = new TimeLine();
		}
		return instance;
	}

	public void UpdateFunction()
	{
		if (inPlayback)
		{
			previousTime = currentTime;
			// During playback the clock advances whatever ts holds, even while paused or stopped.
			currentTime += Time.deltaTime;
			deltaTime = Time.deltaTime;
		}
		else
		{
			// The clock keeps moving while paused so the pause length can be measured; TLMatchTime
			// reports pauseStartTime meanwhile, and TLUnfreeze rewinds to it.
			if (ts == TimeState.running || ts == TimeState.pause)
			{
				previousTime = currentTime;

				currentTime += Time.deltaTime;
				deltaTime = Time.deltaTime;
			}
			// Example: TLFreeze(2) at clock 10 gives pauseStartTime 10 and pauseTime 2, so the
			// pause ends once the clock reaches 12.
			if (ts == TimeState.pause && currentTime - pauseStartTime >= pauseTime)
			{
				TLUnfreeze();

			}
			if (ts == TimeState.suspend)
			{
				CheckSuspension();
			}
			if (ts == TimeState.running)
			{
				CheckManualOperateResume();
			}
		}
	}

	public void LateUpdateFunction()
	{
		if(!inPlayback)
		{
			if (ShouldSuspend())
			{
				DoSuspension();
			}
		}
	}

	public void FixedUpdateFunction()
	{

	}

	private bool ShouldSuspend()
	{
		// Example: at clock 20 with latestTime 22, 20 + 3 > 22, so the clock suspends unless a
		// shooting, demo-match or manual-operate condition blocks it.
		return ts == TimeState.running && DataProvider.isRunning &&
			currentTime + SUSPEND_BUFFER_TIME > DataProvider.latestTime &&
			!TeamStateManager.GetInstance().inShooting &&
			!GameHub.GetInstance().isDemoMatch && !IsWaitingResumeFromManualOperateView;
	}

	private bool ShouldResume()
	{
		// Resumes once latestTime leads the clock by at least 5 seconds, e.g. clock 20 needs
		// latestTime 25, or when DataProvider has stopped and neither shooting nor manual-operate
		// touch is active.
		return DataProvider.latestTime >= currentTime + AFTER_SUSPEND_BUFFER_TIME || (!DataProvider.isRunning && !TeamStateManager.GetInstance().inShooting && !GameHub.GetInstance().gameEvent.inManualOperateTouch);
	}

	public bool IsWaitingResumeFromManualOperateView {
		get;
		set;
	}

	/// <summary>
	/// 检测是否需要从手动定制传球过程中恢复
	/// 如果需要恢复（满足恢复条件），那么显示比赛3D UI，恢复，并指定恢复完成
	/// </summary>
	private void CheckManualOperateResume()
	{
		if (IsWaitingResumeFromManualOperateView)
		{
			// Same lead rule as ShouldResume, but only a stopped DataProvider is needed for the
			// alternative branch.
			if (!DataProvider.isRunning || (DataProvider.latestTime >= currentTime + AFTER_SUSPEND_BUFFER_TIME))
			{
				IsWaitingResumeFromManualOperateView = false;
				MatchUIDataLuaBridge.OnManualOperateEnd();
			}
		}
	}

	private void DoSuspension()
	{
		// The state before suspending is stored so CheckSuspension can restore it.
		preTs = ts;
		ts = TimeState.suspend;
		suspendStartTime = Time.realtimeSinceStartup;
		GameHub.GetInstance().FreezeAll();
	}

	private void CheckSuspension()
	{
		if (ShouldResume())
		{
			ts = preTs;
			GameHub.GetInstance().UnFreezeAll();
		}
		else
		{
			suspendStartTime = Time.realtimeSinceStartup;
		}
	}

	public bool isDuring()
	{
		return ts == TimeState.running || inPlayback;
	}

	/// <summary>
	/// 是否只通过比赛时间推进
	/// </summary>
	/// <returns></returns>
	public bool isRunningByMatchTime()
	{
		return ts == TimeState.running;
	}

	public bool IsPausing()
	{
		return ts == TimeState.pause;
	}

	public bool IsSuspend()
	{
		return ts == TimeState.suspend;
	}

	public void TLStart()
	{
		ts = TimeState.running;
	}

	/// <summary>
	/// UnityEngine生命周期函数中增加此注解，可以在发布ios时被替换为c#实现
	/// </summary>
	[Wrap]
	public void TLFreeze()
	{
		freezeCounter++;
		if (ts == TimeState.running)
		{
			ts = TimeState.pause;
			// Infinite length makes the expiry check in UpdateFunction never fire, so only
			// TLUnfreeze calls end this freeze.
			pauseTime = float.PositiveInfinity; //被无限时间冻结
			pauseStartTime = currentTime;
			timeBeforePauseStart = previousTime;
		}
	}

	[Wrap]
	public void TLFreeze(float freezeTime)
	{
		freezeCounter++;
		if (ts == TimeState.pause)
		{
			//如果已经是冻结状态，只增加冻结时间
			if (pauseTime < 10000) // 表示还不是无限冻结
			{
				// Extends the pause to run freezeTime from now: paused at 10 for 2, then at clock
				// 11 TLFreeze(3) sets pauseTime 4, ending at 14.
				pauseTime = freezeTime + (currentTime - pauseStartTime);
			}
		}
		else
		{
			ts = TimeState.pause;
			pauseTime = freezeTime;
			pauseStartTime = currentTime;
			timeBeforePauseStart = previousTime;
		}
	}

	[Wrap]
	public void TLUnfreeze()
	{
		freezeCounter--;

		if (freezeCounter > 0)
		{
			return;
		}

		freezeCounter = 0;

		ts = TimeState.running;
		// Rewinds the clock to where the pause began, so time that passed while paused does not
		// count as match time.
		currentTime = pauseStartTime;
		previousTime = timeBeforePauseStart;
		deltaTime = pauseStartTime - timeBeforePauseStart;
	}

	[Wrap]
	public void TLEnd()
	{
		ts = TimeState.stop;
	}

	[Wrap]
	public float TLTime()
	{
		return currentTime;
	}

	[Wrap]
	public float TLMatchTime()
	{
		if (inPlayback)
		{
			return currentTime;
		}
		if (ts == TimeState.pause)
		{
			return pauseStartTime;
		}
		return currentTime;
	}

	[Wrap]
	public float TLDeltaTime()
	{
		return deltaTime;
	}

	//开始快进
	[Wrap]
	public void StartFastForward(float multiple)
	{
		inFastForward = true;
		timeScaleMultiple = multiple;

		// Exact float comparison: 1.5 gives timeScale 1.5, while 2 gives 1.1 × 2 = 2.2.
		if (timeScaleMultiple == 1.5f)
		{
			//快进1.5倍会导致Unity音频的随机播放的无法重复的bug
			//快进1.5倍用1.5的timescale
			Time.timeScale = timeScaleMultiple;
		}
		else
		{
			Time.timeScale = DEFAULT_TIME_SCALE * timeScaleMultiple;
		}
	}

	//停止快进
	[Wrap]
	public void StopFastForward()
	{
		inFastForward = false;
		timeScaleMultiple = DEFAULT_TIME_SCALE;
		Time.timeScale = DEFAULT_TIME_SCALE;
	}

	//是否处于快进状态
	[Wrap]
	public bool IsInFastForward()
	{
		return inFastForward;
	}

	//获取快进倍数
	[Wrap]
	public float GetTimeScaleMultiple()
	{
		return timeScaleMultiple;
	}

	public void ResetMatchEventTime(float matchEventTime)
	{
		currentTime = matchEventTime;
		previousTime = matchEventTime;
		deltaTime = 0;
	}

	//Stop and Resume the time proceeding
	public void StopTimeProceed()
	{
		if (freezeTimeProceed)
		{
			return;
		}
		Time.timeScale = 0.0f;
		freezeTimeProceed = true;
	}

	public void ResumeTimeProceed()
	{
		if (!freezeTimeProceed)
		{
			return;
		}
		// Restores the scale StartFastForward would set; outside fast-forward it uses
		// timeScaleMultiple, which Reset and StopFastForward leave at 1.1.
		Time.timeScale = inFastForward && timeScaleMultiple != 1.5f ? DEFAULT_TIME_SCALE * timeScaleMultiple : timeScaleMultiple;
		freezeTimeProceed = false;
	}

	public void Reset()
	{
		if (GameHub.GetInstance() != null && GameHub.GetInstance().isDemoMatch)
		{
			// A demo match starts the clock at the scene start time instead of zero.
			currentTime = DemoMatchUtil.GetInstance().GetSceneStartTime();
		}
		else
		{
			currentTime = 0;
		}

		ts = TimeState.stop;
		previousTime = currentTime;
		deltaTime = 0;
		timeBeforePauseStart = currentTime;
		freezeTimeProceed = false;
		freezeCounter = 0;
		suspendStartTime = 0;
		Time.timeScale = DEFAULT_TIME_SCALE;

		inFastForward = false;
		timeScaleMultiple = DEFAULT_TIME_SCALE;
		inPlayback = false;
	}

	public void Reset2MainUI()
	{
		Time.timeScale = 1.0f;
		timeScaleMultiple = 1.0f;
	}

	public void SetTimeByForce(float time)
	{
		currentTime = time;
		pauseStartTime = time;
		previousTime = time;
	}

	public void StartPlayback(float playbackStartTime)
	{
		// Raises the freeze counter even if not running; the matching TLUnfreeze in StopPlayback
		// lowers it again.
		TLFreeze();
		inPlayback = true;
		currentTime = playbackStartTime;
		deltaTime = 0;
	}

	public void StopPlayback()
	{
		inPlayback = false;
		// Unfreezing rewinds currentTime to pauseStartTime, so the match clock returns to where
		// playback began.
		TLUnfreeze();
	}
}
