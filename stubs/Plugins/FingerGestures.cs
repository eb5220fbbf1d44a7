// Stand-in for the FingerGestures plug-in (not the real library): finger detectors raising C# events.
// Touch is a device, so the host feeds it (screen points in pixels):
//     FingerGestures.FingerDown(int finger, Vector2 position)
//     FingerGestures.FingerMove(int finger, Vector2 position)
//     FingerGestures.FingerUp(int finger, Vector2 position)
// Each call at once raises OnFingerDown / OnFingerMove / OnFingerUp on every active and enabled detector
// of that kind in the scene; DeltaPosition is the move from the finger's previous position (zero on down).
// No SendMessage is done: the project listens through the events only.
using System.Collections.Generic;
using UnityEngine;

public static class FingerGestures
{
    public class Finger
    {
        public Vector2 Position;
        public Vector2 DeltaPosition;
    }

    private static readonly Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();

    private static Finger Track(int index, Vector2 position, bool down)
    {
        Finger f;
        if (!fingers.TryGetValue(index, out f))
        {
            fingers[index] = f = new Finger { Position = position };
        }
        f.DeltaPosition = down ? Vector2.zero : position - f.Position;
        f.Position = position;
        return f;
    }

    private static void Send<T>(T e) where T : FingerEvent
    {
        foreach (var d in Object.FindObjectsOfType<FingerEventDetector<T>>())
        {
            if (d.isActiveAndEnabled)
            {
                d.Raise(e);
            }
        }
    }

    public static void FingerDown(int finger, Vector2 position)
    {
        var e = new FingerDownEvent { Finger = Track(finger, position, true) };
        Send(e);
    }

    public static void FingerMove(int finger, Vector2 position)
    {
        var e = new FingerMotionEvent { Finger = Track(finger, position, false) };
        Send(e);
    }

    public static void FingerUp(int finger, Vector2 position)
    {
        var e = new FingerUpEvent { Finger = Track(finger, position, false) };
        fingers.Remove(finger);
        Send(e);
    }
}

public delegate void FingerEventHandler<T>(T eventData) where T : FingerEvent;

public abstract class FingerEvent
{
    public FingerGestures.Finger Finger;
}

public class FingerDownEvent : FingerEvent
{
}

public class FingerMotionEvent : FingerEvent
{
}

public class FingerUpEvent : FingerEvent
{
}

// What the three detectors share: the handlers of their one event, which FingerGestures raises.
public abstract class FingerEventDetector<T> : MonoBehaviour where T : FingerEvent
{
    protected FingerEventHandler<T> handlers;

    internal void Raise(T e)
    {
        if (handlers != null)
        {
            handlers(e);
        }
    }
}

public class FingerDownDetector : FingerEventDetector<FingerDownEvent>
{
    public event FingerEventHandler<FingerDownEvent> OnFingerDown
    {
        add { handlers += value; }
        remove { handlers -= value; }
    }
}

public class FingerMotionDetector : FingerEventDetector<FingerMotionEvent>
{
    public event FingerEventHandler<FingerMotionEvent> OnFingerMove
    {
        add { handlers += value; }
        remove { handlers -= value; }
    }
}

public class FingerUpDetector : FingerEventDetector<FingerUpEvent>
{
    public event FingerEventHandler<FingerUpEvent> OnFingerUp
    {
        add { handlers += value; }
        remove { handlers -= value; }
    }
}

// Picks the objects under a finger in the real plug-in; the project only requires it on its objects.
public class ScreenRaycaster : MonoBehaviour
{
}
