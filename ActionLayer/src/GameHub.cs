using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match's hub on the scene: holds the match state the scripts share and runs the match's
/// schedulers (TimeLine among them) every frame.
/// </summary>
public class GameHub : MonoBehaviour
{
    private static GameHub instance;

    public GameEvent gameEvent = new GameEvent();
    // The shot the player is asked to take by touch.
    public ActionLayer.Action shootAction;
    public bool isDemoMatch;
    // Run in order from Update, LateUpdate and FixedUpdate.
    public List<IBehaviorScheduler> schedulers = new List<IBehaviorScheduler>();

    /// <summary>
    /// The live hub, or null while there is none.
    /// </summary>
    public static GameHub GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        schedulers.Add(TimeLine.GetInstance());
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void Update()
    {
        // Indexed, so a scheduler may add another while the list runs.
        for (int i = 0; i < schedulers.Count; i++)
        {
            schedulers[i].UpdateFunction();
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < schedulers.Count; i++)
        {
            schedulers[i].LateUpdateFunction();
        }
    }

    void FixedUpdate()
    {
        for (int i = 0; i < schedulers.Count; i++)
        {
            schedulers[i].FixedUpdateFunction();
        }
    }

    /// <summary>
    /// Stops the match time (Time.timeScale 0) until UnFreezeAll.
    /// </summary>
    public void FreezeAll()
    {
        TimeLine.GetInstance().StopTimeProceed();
    }

    public void UnFreezeAll()
    {
        TimeLine.GetInstance().ResumeTimeProceed();
    }
}
