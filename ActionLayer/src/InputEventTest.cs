/*
 * Turns a finger swipe that starts on the ball into a curved shot toward the goal, and passes
 * trigger contacts on to Lua. TrainFingerTest listens to the finger down, move and up detectors it
 * requires, but reacts only after OnTouchShootActivated or OnTrainTouchShootActivated has set
 * touchable and looked up the goal corners that the swipe checks need. A press must hit the ball,
 * each move is checked against the path shape and the goal sector, and the release must land on
 * the goal plane. RefinePath then derives a bend angle and side from the canvas path, and
 * PrepareShootInitializer reuses them to build the world shootPath, which goes to a Lua event in
 * training or to the game event hub otherwise. TriggerEventTest forwards trigger entries to a Lua
 * function on another object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using System.Collections;
using Capstones.LuaExt;
using ActionLayer;

/// <summary>
/// Start fetches all three finger detectors with GetComponent and subscribes to them directly, so
/// these attributes are what guarantee they exist.
/// </summary>
[RequireComponent(typeof(FingerDownDetector))]
[RequireComponent(typeof(FingerMotionDetector))]
[RequireComponent(typeof(FingerUpDetector))]
[RequireComponent(typeof(ScreenRaycaster))]
public class TrainFingerTest : MonoBehaviour
{
    /// <summary>
    /// Upper bound, in degrees, on the bend angle from RefinePath. Half the ball-to-end world
    /// distance is a second bound, and the smaller of the two applies.
    /// </summary>
    public float MaxAlpha = 10f;

    /// <summary>
    /// Gate for shot input. The activate methods set it, and submitting, training release or
    /// auto-shooting clears it, so later finger events are ignored.
    /// </summary>
    public bool touchable = false;

    public LineRenderer lineRenderer;
    public LineRenderer refinedLineRenderer;
    public LineRenderer debugLineRenderer;
    public Transform canvas;

    private Transform _ball;

    public Transform ball
    {
        get
        {
            if (_ball == null)
            {
                // The ball is looked up lazily and cached. A destroyed ball compares equal to null
                // in Unity, so it is found again. With no ball yet, it stays null.
                GameObject ballObject = GameObject.FindWithTag("Ball");
                _ball = ballObject != null ? ballObject.transform : null;
            }
            return _ball;
        }

        set
        {
            _ball = value;
        }
    }



    /// <summary>
    /// While set, shot input is ignored and finger motion rotates the camera instead.
    /// </summary>
    public bool isTeamStateInManualOperating = false;

    private Transform goalLowerLeftCorner;
    private Transform goalLowerRightCorner;
    private PathRenderer rawPath;
    private PathRenderer refinedPath;
    private PathRenderer debugPath;
    /// <summary>
    /// Finger down sets ScreenStartPoint to the ball's canvas position, but TestTouchEnd replaces
    /// it with the first recorded finger point, and that value is the one RefinePath reads.
    /// </summary>
    private Vector3 ScreenStartPoint;
    private Vector3 ScreenControlPoint;
    private Vector3 ScreenEndPoint;
    private Vector3 WorldEndPoint;
    /// <summary>
    /// alpha and beta are in radians and always equal. RefinePath sets them, and
    /// PrepareShootInitializer reuses them with isLeft so that the world path bends like the swipe.
    /// </summary>
    private float alpha;
    private float beta;
    private bool isLeft;

    private float touchStartTime;

    private ActionLayer.ShootPath shootPath;
    private ActionLayer.Action shootAction;

    /// <summary>
    /// Marks a swipe that began on the ball and has passed every check so far. A failed check
    /// clears it, and the rest of that swipe is then ignored until the next finger down.
    /// </summary>
    private bool isValidTouch = false;
    /// <summary>
    /// Set only by the training activation and never cleared in this class. It sends finished shots
    /// to the Lua event instead of the game event hub.
    /// </summary>
    private bool isTraining = false;

    /// <summary>
    /// Arms input for training. Unlike OnTouchShootActivated, it stores no action, registers no
    /// auto-shot callback and shows no effect.
    /// </summary>
    public void OnTrainTouchShootActivated(Transform goal)
    {
        isTraining = true;
        touchable = true;
        isValidTouch = false;
        goalLowerLeftCorner = goal.Find("LowerLeftCorner");
        goalLowerRightCorner = goal.Find("LowerRightCorner");
    }
    
    /// <summary>
    /// Arms a real shot. It stores the action that AutoShoot later reads, shows the aiming area at
    /// the ball turned toward the goal, and hands the Lua bridge a callback for shooting without a
    /// swipe.
    /// </summary>
    public void OnTouchShootActivated(Transform goal, ActionLayer.Action shootAction)
    {
        this.shootAction = shootAction;
        touchable = true;

        if (isUseBallEffect)
        {
            effectShootArea.SetActive(true);
            effectShootArea.transform.position = ball.transform.position;
            effectShootArea.transform.LookAt(goal.transform);
            StartCoroutine(FixedUpdateEffect(effectShootArea.transform, goal.transform));
        }
        
        isValidTouch = false;
        goalLowerLeftCorner = goal.Find("LowerLeftCorner");
        goalLowerRightCorner = goal.Find("LowerRightCorner");

        MatchUIDataLuaBridge.OnTouchShootActivated(delegate ()
        {
            // The touchable check makes the callback do nothing if a swipe was already submitted,
            // so one activation yields at most one shot.
            if (touchable)
            {
                touchable = false;
                AutoShoot();
            }
        });
    }

    /// <summary>
    /// Keeps the effect facing the goal once per frame. The loop ends as soon as the effect is
    /// deactivated, for example by SubmitShoot or InitBallEffect.
    /// </summary>
    private System.Collections.IEnumerator FixedUpdateEffect(Transform effect, Transform goal)
    {
        while (effect.gameObject.activeSelf)
        {
            effect.LookAt(goal);
            yield return new WaitForEndOfFrame();
        }
        
    }

    public void RemovePath()
    {
        // The delayed clear runs as a coroutine on the GameHub instance, so its lifetime follows
        // that object rather than this component.
        GameHub.GetInstance().StartCoroutine(RemovePathImpl());
    }
    

    // Use this for initialization
    void Start()
    {
        rawPath = new PathRenderer(lineRenderer, canvas);
        refinedPath = new PathRenderer(refinedLineRenderer, canvas);
        debugPath = new PathRenderer(debugLineRenderer, canvas);

        gameObject.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
        gameObject.GetComponent<FingerMotionDetector>().OnFingerMove += OnFingerMove;
        gameObject.GetComponent<FingerUpDetector>().OnFingerUp += OnFingerUp;
    }

    private bool isUseBallEffect = false;

    private GameObject effectShoot;
    private GameObject effectShootArea;
    private GameObject effectShootSelect;

    /// <summary>
    /// Does nothing without a ball. Otherwise it turns on every later effect call, parents the area
    /// and select effects to the ball at its centre, and hides all three effects.
    /// </summary>
    public void AddBallEffect(UnityEngine.Object shoot, UnityEngine.Object shootArea, UnityEngine.Object shootSelect)
    {
        if (ball != null)
        {
            isUseBallEffect = true;
            effectShoot = (shoot as GameObject);
            effectShootArea = (shootArea as GameObject);
            effectShootSelect = (shootSelect as GameObject);
            // The shoot effect keeps its current parent. PlayShootBallEffect later moves it to the
            // ball's world position instead.
            effectShoot.transform.localPosition = Vector3.zero;

            effectShootArea.transform.SetParent(ball, false);
            effectShootArea.transform.localPosition = Vector3.zero;

            effectShootSelect.transform.SetParent(ball, false);
            effectShootSelect.transform.localPosition = Vector3.zero;

            InitBallEffect();
        }
    }

    public void PlayShootBallEffect()
    {
        // Needs a prior successful AddBallEffect, because effectShoot is only assigned there.
        effectShoot.transform.position = ball.position;
        effectShoot.SetActive(true);
    }

    public void InitBallEffect()
    {
        if (isUseBallEffect)
        {
            effectShoot.SetActive(false);
            effectShootArea.SetActive(false);
            effectShootSelect.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the shot on the Lua side and blocks further input. The delayed auto-shot callback
    /// then sees touchable false and does nothing.
    /// </summary>
    private void SubmitShoot()
    {
        MatchUIDataLuaBridge.OnTouchShootDeactivated();
        touchable = false;
        if (isUseBallEffect)
        {
            effectShootSelect.SetActive(false);
            effectShootArea.SetActive(false);
        }
    }

    private void SubmitManualOperate()
    {   
        MatchUIDataLuaBridge.OnManualOperateDeactivated();
        touchable = false;
    }

    private Vector2 ScreenPointToCanvasPoint(Vector2 screenPos)
    {
        RectTransform canvasRectTransform = canvas.GetComponent<RectTransform>();
        // Pixels are scaled proportionally to the canvas rect. For example, x 960 on a 1920-pixel
        // screen with a 1280-wide canvas maps to 640. CanvasPointToScreenPoint is the inverse.
        Vector2 canvasPoint = new Vector2(screenPos.x / Camera.main.pixelWidth * canvasRectTransform.rect.width, screenPos.y / Camera.main.pixelHeight * canvasRectTransform.rect.height);
        return canvasPoint;
    }

    private Vector2 CanvasPointToScreenPoint(Vector2 canvasPos)
    {
        RectTransform canvasRectTransform = canvas.GetComponent<RectTransform>();
        Vector2 screenPoint = new Vector2(canvasPos.x * Camera.main.pixelWidth / canvasRectTransform.rect.width, canvasPos.y * Camera.main.pixelHeight / canvasRectTransform.rect.height);
        return screenPoint;
    }

    private void OnFingerDown(FingerDownEvent e)
    {
        // Each press that may start a shot first clears the previous drawn path and hides the
        // effects.
        if (touchable && !isTeamStateInManualOperating)
        {
            rawPath.Reset();
            InitBallEffect();
            Vector2 ScreenEventPosition = ScreenPointToCanvasPoint(e.Finger.Position);

            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(e.Finger.Position);
            int layerMask = LayerMask.GetMask("Ball");
            // The ray only tests the "Ball" layer, and the collider's object must also be named
            // "Ball", so other objects on that layer do not count.
            if (Physics.Raycast(ray, out hitInfo, Mathf.Infinity, layerMask) && hitInfo.collider.gameObject.name == "Ball")
            {
                isValidTouch = true;
                rawPath.AddPoint(ScreenEventPosition);
                rawPath.UpdateLines();
                ScreenStartPoint = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
                // Unscaled time keeps the measured swipe duration, and so the shot speed,
                // independent of Time.timeScale.
                touchStartTime = Time.unscaledTime;
                if (isUseBallEffect)
                {
                    effectShootArea.SetActive(false);
                    effectShootSelect.SetActive(true);
                }
            }
            else
            {
                isValidTouch = false;
            }
        }
    }

    private void OnFingerMove(FingerMotionEvent e)
    {
        if (touchable && isValidTouch && !isTeamStateInManualOperating)
        {
            Vector2 ScreenEventPosition = ScreenPointToCanvasPoint(e.Finger.Position);

            rawPath.AddPoint(ScreenEventPosition);
            rawPath.UpdateLines();

            // A failed check drops the whole swipe, not just the last point. The finger must be
            // lifted and the ball pressed again.
            if (!TestValidPathOnFingerMove())
            {
                isValidTouch = false;
                rawPath.Reset();
                if (isUseBallEffect)
                {
                    effectShootSelect.SetActive(false);
                }
            }
        }
        else if (isTeamStateInManualOperating)
        {
            // In manual mode only the per-event finger delta is used. Nothing is added to the
            // path.
            GameHub.GetInstance().gameEvent.OnCameraFingerRotate(e.Finger.DeltaPosition);
        }
    }

    private void OnFingerUp(FingerUpEvent e)
    {
        if (touchable && !isTeamStateInManualOperating)
        {
            OnShootFingerUp(e);
        }
    }

    private void OnShootFingerUp(FingerUpEvent e)
    {
        if (isValidTouch)
        {
            Vector2 ScreenEventPosition = ScreenPointToCanvasPoint(e.Finger.Position);
            Ray ray = Camera.main.ScreenPointToRay(e.Finger.Position);

            rawPath.AddPoint(ScreenEventPosition);
            rawPath.UpdateLines();

            // TestTouchEnd must run before RefinePath because it sets ScreenStartPoint,
            // ScreenEndPoint and WorldEndPoint, which RefinePath reads.
            if (!TestTouchEnd(ray))
            {
                isValidTouch = false;
                rawPath.Reset();
                if (isUseBallEffect)
                {
                    effectShootSelect.SetActive(false);
                }
            }
            else
            {
                RefinePath();
                float touchDuration = Time.unscaledTime - touchStartTime;

                // Needs the alpha, beta and isLeft values that RefinePath just stored.
                PrepareShootInitializer();

                float t0 = 0.25f;
                float t1 = 1f;
                // A longer press gives a slower shot. At 0.625 s the weight is (0.625 - 0.25) /
                // 0.75 = 0.5, so the speed is 35. Presses of 0.25 s or less give 40, and presses
                // of 1 s or more give 30.
                float weight = (Mathf.Clamp(touchDuration, t0, t1) - t0) / (t1 - t0);
                float speedMin = 30f;
                float speedMax = 40f;
                float speed = Mathf.Lerp(speedMax, speedMin, weight);

                // The flight time comes from the length of GetProjectOnGround of the start-to-end
                // vector at that speed. For example, 21 units at speed 35 give 0.6 s.
                shootPath.flyDuration = (shootPath.endPosition - shootPath.startPosition).GetProjectOnGround().magnitude / speed;

                rawPath.Reset();

                // Training sends the path to Lua and only blocks input. SubmitShoot is not called,
                // so the Lua bridge gets no deactivation from here.
                if (isTraining)
                {
                    LuaEvent.TrigClrEvent("train_start_shoot", shootPath.startPosition, shootPath.endPosition, shootPath.controlPoint, shootPath.flyDuration, shootPath.ProjectedStartPoint, shootPath.ProjectedEndPoint);
                    touchable = false;
                }
                else
                {
                    GameHub.GetInstance().gameEvent.OnTouchShootComplete(shootPath);
                    SubmitShoot();
                }
            }
        }
    }

    /// <summary>
    /// Builds a path without any swipe: from the action's last ball position to the shared shoot
    /// action's target x at the goal line's z.
    /// </summary>
    private void AutoShoot()
    {
        Vector3 p0 = shootAction.GetLastBallPosition();
        // With int arguments UnityEngine.Random.Range excludes the upper bound, so the end height
        // is 0 or 1.
        Vector3 p1 = new Vector3(GameHub.GetInstance().shootAction.athleteAction.shootAction.targetPosition.x,  UnityEngine.Random.Range(0, 2), goalLowerLeftCorner.position.z);

        Vector3 p0p = new Vector3(p0.x, 0, p0.z);
        Vector3 p1p = new Vector3(p1.x, 0, p1.z);
        // Putting the control point midway on the ground makes the path straight from above. The
        // flight uses the slowest swipe speed, 30, so 15 units take 0.5 s.
        Vector3 controlPoint = (p0p + p1p) / 2;
        float flyDuration = (p0p - p1p).magnitude / 30;

        shootPath.startPosition = p0;
        shootPath.endPosition = p1;
        shootPath.controlPoint = controlPoint;
        shootPath.flyDuration = flyDuration;

        GameHub.GetInstance().gameEvent.OnTouchShootTimeout(shootPath);
        SubmitShoot();
    }

    /// <summary>
    /// Checked on every move. A path that turns through a full circle or crosses itself is rejected
    /// at once, and the direction from first to last point must fall in the goal sector.
    /// </summary>
    private bool TestValidPathOnFingerMove()
    {
        if (Mathf.Abs(rawPath.AccumulatedAngle) >= (Mathf.PI * 2))
        {
            Debug.Log("Path accumulated angle too large");
            return false;
        }

        if (rawPath.IsSelfIntersect)
        {
            Debug.Log("Path is self intersect");
            return false;
        }

        // 判断手指滑动是否在球对两个门柱所成扇形内
        Vector3 LowerLeftCornerOnCanvas = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerLeftCorner.position));
        Vector3 LowerRightCornerOnCanvas = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerRightCorner.position));
        Vector2 goalLeft = LowerLeftCornerOnCanvas - ScreenStartPoint;
        Vector2 goalRight = LowerRightCornerOnCanvas - ScreenStartPoint;
        // The two edges are turned by a quarter pi with opposite signs, which widens the sector
        // beyond the posts themselves.
        goalLeft = GeometryUtil.RotateLeft(goalLeft, Mathf.PI / 4);
        goalRight = GeometryUtil.RotateLeft(goalRight, -Mathf.PI / 4);

        Vector2 pathDir = rawPath.Points[rawPath.Points.Count - 1] - rawPath.Points[0];

        // 通过长度屏蔽小范围范围滑动
        float screenMinLength = Mathf.Min(Screen.width, Screen.height);
        // Until the swipe covers a fifth of the shorter screen side, its direction is too
        // uncertain to judge, so it passes.
        if (pathDir.magnitude / screenMinLength < 0.2f)
        {
            return true;
        }   

        // The sign of GeometryUtil.Cross of the two edges picks the test. If it is not positive,
        // the path must lie strictly inside both edges. Otherwise it fails only when it is outside
        // both.
        if (GeometryUtil.Cross(goalLeft, goalRight) <= 0f)
        {
            if (!(GeometryUtil.Cross(pathDir, goalLeft) > 0f && GeometryUtil.Cross(goalRight, pathDir) > 0f))
            {
                Debug.Log("Path is not in valid range");
                return false;
            }
        }
        else
        {
            if (GeometryUtil.Cross(pathDir, goalLeft) < 0f && GeometryUtil.Cross(goalRight, pathDir) < 0f)
            {
                Debug.Log("Path is not in valid range");
                return false;
            }
        }

        return true;
    }

    private bool TestTouchEnd(Ray ray)
    {
        // 通过长度屏蔽小范围范围滑动
        float screenMinLength = Mathf.Min(Screen.width, Screen.height);
        // Fewer than two points means the swipe has no direction and no length.
        if (rawPath.Points.Count < 2)
        {
            Debug.Log("Raw path points count < 2");
            return false;
        }

        ScreenStartPoint = rawPath.Points[0];
        ScreenEndPoint = rawPath.Points[rawPath.Points.Count - 1];

        if ((ScreenStartPoint - ScreenEndPoint).magnitude / screenMinLength < 0.2f)
        {
            Debug.Log("Raw path length too short " + (ScreenStartPoint - ScreenEndPoint).magnitude);
            return false;
        }

        bool isHitGoalPlane = false;
        // RaycastAll returns hits in no guaranteed order, so the GoalPlane hit used is the first
        // one in the array.
        RaycastHit[] hits = Physics.RaycastAll(ray);

        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject.name == "GoalPlane")
            {
                Vector3 hitPoint = hit.point;
                // Hits below the ground are raised to y = 0 before being stored and projected back
                // to the canvas.
                if (hitPoint.y < 0.0f)
                {
                    hitPoint.y = 0.0f;
                }
                ScreenEndPoint = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(hitPoint));
                WorldEndPoint = hitPoint;
                isHitGoalPlane = true;
                break;
            }
        }
        if (!isHitGoalPlane)
        {
            Debug.Log("Path end point not in goal plane");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Finds the apex P of the triangle S, E, P with angle alpha at S and beta at E, using the law
    /// of sines. With alpha = beta = 10° and |SE| = 100, theta is 160° and SP = 100 * sin 10° / sin
    /// 160° ≈ 50.8, so P lies 10° off SE at that distance. Zero angles give SP = 0, which places P
    /// at S.
    /// </summary>
    private Vector3 CalcControlPoint(Vector3 S, Vector3 E, float alpha, float beta, bool isLeft)
    {
        float theta = Mathf.PI - alpha - beta;
        float sinTheta = Mathf.Sin(theta);
        Vector3 SE = E - S;
        float SP = Mathf.Sin(beta) * SE.magnitude / sinTheta;

        Vector3 SEdir = SE.normalized;

        // Negating alpha moves the apex to the other side of SE.
        if (!isLeft)
            alpha = -alpha;

        float sinAlpha = Mathf.Sin(alpha);
        float cosAlpha = Mathf.Cos(alpha);
        // Rotates only within x/y and drops z, so callers pass their plane as x and y.
        Vector3 NewSEdir = new Vector3(SEdir.x * cosAlpha + SEdir.y * sinAlpha, -SEdir.x * sinAlpha + SEdir.y * cosAlpha);

        Vector3 NewSE = NewSEdir * SP;
        Vector3 controlPoint = S + NewSE;

        return controlPoint;
    }

    private void RefinePath()
    {
        Vector3 S = ScreenStartPoint;
        // The point a fifth of the way along the list gives the early swipe direction. With 12
        // points, integer division picks index 2.
        Vector3 F = rawPath.Points[rawPath.Points.Count / 5];
        Vector3 SF = (F - S).normalized;
        Vector3 E = ScreenEndPoint;

        // The side is taken from the finger's own start, before S is replaced by the ball's canvas
        // position below.
        isLeft = GeometryUtil.Cross3(S, F, E) > 0f;

        S = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.transform.position));

        Vector3 SE = E - S;
        // Vector2.Angle gives an unsigned angle in degrees, 0 to 180. The side is carried only by
        // isLeft.
        float alpha = Vector2.Angle(SE, SF);
        Vector3 ES = WorldEndPoint - ball.transform.position;
        // For a ball 12 world units from the end point, the cap is min(10, 6) = 6°, so a sharp
        // swipe still bends at most 6°.
        alpha = Mathf.Min(alpha, Mathf.Min(MaxAlpha, ES.magnitude * 0.5f));

        float beta = alpha;
        alpha = Mathf.Deg2Rad * alpha;
        beta = Mathf.Deg2Rad * beta;

        Vector3 controlPoint = CalcControlPoint(S, E, alpha, beta, isLeft);

        ScreenControlPoint = controlPoint;
        this.alpha = alpha;
        this.beta = beta;
    }

    /// <summary>
    /// Draws the quadratic Bézier from start through control to end as 101 points, t = 0, 0.01, …
    /// 1.
    /// </summary>
    private void DrawRefinedPath()
    {
        refinedPath.Reset();

        for (int i = 0; i <= 100; ++i)
        {
            float lerp = (float)i / 100;
            float invLerp = 1 - lerp;

            refinedPath.AddPoint(invLerp * invLerp * ScreenStartPoint
                        + 2 * invLerp * lerp * ScreenControlPoint
                        + lerp * lerp * ScreenEndPoint);
        }

        refinedPath.UpdateLines();
    }

    private void PrepareShootInitializer()
    {
        // World x/z are packed into x/y so that CalcControlPoint bends the path on the ground
        // plane. The end of this method unpacks the result.
        Vector3 S = new Vector3(ball.position.x, ball.position.z, 0f);
        Vector3 projectedEnd = Vector3.zero;
        Vector3 E = Vector3.zero;
        // The end point is stored in canvas units, so it is converted back to pixels before
        // casting the ray.
        Ray ray = Camera.main.ScreenPointToRay(CanvasPointToScreenPoint(this.ScreenEndPoint));

        RaycastHit[] hits = Physics.RaycastAll(ray);

        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject.name == "GoalPlane")
            {
                // If several GoalPlane hits occur, the last one wins. With no hit, E and projectedEnd
                // stay at zero.
                E = ActionUtils.AdjustGoalEndPosition(hit.point);
                projectedEnd = new Vector3(E.x, E.z, 0f);
            }

        }

        // The same angles and side as the canvas bend are applied on the ground plane from ball to
        // goal end.
        Vector3 controlPoint = CalcControlPoint(S, projectedEnd, alpha, beta, isLeft);

        shootPath.startPosition = ball.position;
        shootPath.endPosition = E;
        shootPath.controlPoint = new Vector3(controlPoint.x, 0f, controlPoint.y);

        shootPath.ProjectedStartPoint = new Vector3(S.x, 0.0f, S.y);
        shootPath.ProjectedEndPoint = new Vector3(projectedEnd.x, 0.0f, projectedEnd.y);
    }

    private void DrawShootInitializer()
    {
        refinedPath.Reset();

        // Start and end are projected to the ground, and the control point already has y = 0, so
        // the preview shows the path as seen from above.
        Vector3 S = Camera.main.WorldToScreenPoint(shootPath.startPosition.GetProjectOnGround());
        Vector3 E = Camera.main.WorldToScreenPoint(shootPath.endPosition.GetProjectOnGround());
        Vector3 F = Camera.main.WorldToScreenPoint(shootPath.controlPoint);

        for (int i = 0; i <= 100; ++i)
        {
            float lerp = (float)i / 100;
            float invLerp = 1 - lerp;

            refinedPath.AddPoint(invLerp * invLerp * S
                        + 2 * invLerp * lerp * F
                        + lerp * lerp * E);
        }

        refinedPath.UpdateLines();
    }

    IEnumerator RemovePathImpl()
    {
        // WaitForSeconds uses scaled time, so the clear comes later when timeScale is below 1.
        yield return new WaitForSeconds(1f);
        if(rawPath != null)
        {
            rawPath.Reset();
        }
    }   

	public Vector2 GetBallPosOnCanvas()
	{
        return ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
    }
}


/// <summary>
/// Sends each trigger entry on this object to Lua, but only when trigObject is assigned.
/// </summary>
public class TriggerEventTest : MonoBehaviour
{

    public GameObject trigObject;

    void OnTriggerEnter(Collider other)
    {
        if (trigObject != null)
        {
            Debug.Log("OnTriggerEnter : " + gameObject.name + " <= " + other.gameObject.name);
            // Calls the Lua "OnTriggerEnter" on trigObject's CapsUnityLuaBehav with this object
            // first and the entering object second.
            trigObject.GetComponent<CapsUnityLuaBehav>().CallLuaFunc<GameObject, GameObject>("OnTriggerEnter", this.gameObject, other.gameObject);
        }
    }
}
