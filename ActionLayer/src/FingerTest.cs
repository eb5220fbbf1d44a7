/*
 * Turns a finger swipe on the ball into a curved shot for a ball game. The Start method wires the
 * down, move and up detector events to handlers that build a raw path in canvas coordinates, and
 * the path is checked for winding, self-crossing and direction on each move. On release, the
 * swipe's end is found on the goal plane, and the bend is turned into a quadratic control point by
 * law-of-sines geometry. The handlers then hand a filled shootPath to the game event or a Lua
 * event. GeometryUtil gives the 2D cross, dot, angle and rotation helpers, and PathRenderer keeps
 * the drawn points.
 */
using System.Collections;
using System.Collections.Generic;
using ActionLayer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads swipes only after OnTouchShootActivated or OnTrainTouchShootActivated has set touchable
/// and the goal corners, and the handlers clear touchable again once a shot is sent.
/// </summary>
[RequireComponent(typeof(FingerDownDetector))]
[RequireComponent(typeof(FingerMotionDetector))]
[RequireComponent(typeof(FingerUpDetector))]
[RequireComponent(typeof(ScreenRaycaster))]
public class FingerTest : MonoBehaviour
{
    /// <summary>
    /// Gate for all swipe handling. SubmitShoot, the training branch and the auto-shoot callback
    /// clear it, so each activation yields at most one shot.
    /// </summary>
    public bool touchable;

    public Transform ball
    {
        get
        {
            // Unity's overloaded == also treats a destroyed transform as null, so a destroyed ball
            // is looked up again on the next read.
            if (_ball == null)
            {
                // The lookup by tag is lazy and cached. It gives null if no object is tagged Ball.
                var ballObject = GameObject.FindWithTag("Ball");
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
    /// Training variant: it registers no timeout callback and sets no shootAction, so a finished
    /// swipe is sent through the Lua event branch in OnShootFingerUp.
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
    /// Turns the effect toward the goal once per frame and stops when the effect is deactivated,
    /// for example by SubmitShoot or by a valid touch on the ball.
    /// </summary>
    IEnumerator FixedUpdateEffect(Transform effect, Transform goal)
    {
        while(effect.gameObject.activeSelf)
        {
            effect.LookAt(goal);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// The goal corners are needed both by the direction test while swiping and by AutoShoot, so
    /// this must run before either.
    /// </summary>
    public void OnTouchShootActivated(Transform goal, ActionLayer.Action shootAction)
    {
        this.shootAction = shootAction;
        touchable = true;

        if(isUseBallEffect)
        {
            effectShootArea.SetActive(true);
            effectShootArea.transform.position = ball.transform.position;
            effectShootArea.transform.LookAt(goal.transform);
            this.StartCoroutine(FixedUpdateEffect(effectShootArea.transform, goal.transform));
        }

        isValidTouch = false;
        goalLowerLeftCorner = goal.Find("LowerLeftCorner");
        goalLowerRightCorner = goal.Find("LowerRightCorner");

        // The bridge is given a fallback that shoots automatically. It acts only if touchable is
        // still set, so after a swipe has already submitted, it does nothing.
        MatchUIDataLuaBridge.OnTouchShootActivated(() =>
        {

            if (touchable)
            {
                touchable = false;
                AutoShoot();
            }
        });
    }

    /// <summary>
    /// Runs on GameHub's coroutine host, so the delayed clear does not depend on this object
    /// staying active.
    /// </summary>
    public void RemovePath()
    {
        GameHub.GetInstance().StartCoroutine(RemovePathImpl());
    }

    /// <summary>
    /// The path renderers are built before the detector events are subscribed, because every
    /// handler writes to rawPath.
    /// </summary>
    private void Start()
    {
        rawPath = new PathRenderer(lineRenderer, canvas);
        refinedPath = new PathRenderer(refinedLineRenderer, canvas);
        debugPath = new PathRenderer(debugLineRenderer, canvas);

        gameObject.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
        gameObject.GetComponent<FingerMotionDetector>().OnFingerMove += OnFingerMove;
        gameObject.GetComponent<FingerUpDetector>().OnFingerUp += OnFingerUp;
    }

    /// <summary>
    /// Effects are used only if a ball exists at this point, otherwise isUseBallEffect stays false
    /// and every effect branch is skipped. The area and select effects are parented to the ball at
    /// its origin and shoot is only zeroed, and then all three start hidden.
    /// </summary>
    public void AddBallEffect(Object shoot, Object shootArea, Object shootSelect)
    {
        if(ball != null)
        {
            isUseBallEffect = true;
            effectShoot = shoot as GameObject;
            effectShootArea = shootArea as GameObject;
            effectShootSelect = shootSelect as GameObject;
            effectShoot.transform.localPosition = Vector3.zero;
            effectShootArea.transform.SetParent(ball, false);
            effectShootArea.transform.localPosition = Vector3.zero;
            effectShootSelect.transform.SetParent(ball, false);
            effectShootSelect.transform.localPosition = Vector3.zero;


            InitBallEffect();
        }
    }

    /// <summary>
    /// Needs AddBallEffect to have run first, because effectShoot is only assigned there.
    /// </summary>
    public void PlayShootBallEffect()
    {
        effectShoot.transform.position = this.ball.position;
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
    /// Ends a normal touch shot: it tells the bridge, drops touchable and hides the aiming effects.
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

    /// <summary>
    /// Scales pixel coordinates to the canvas rect. For example, on a 1920×1080 camera with a
    /// 960×540 canvas, the point (960, 540) maps to (480, 270).
    /// </summary>
    private Vector2 ScreenPointToCanvasPoint(Vector2 screenPos)
    {
        var rect = canvas.GetComponent<RectTransform>();
        var result = new Vector2(screenPos.x / Camera.main.pixelWidth * rect.rect.width,
            screenPos.y / Camera.main.pixelHeight * rect.rect.height);
        return result;
    }

    /// <summary>
    /// Exact inverse of ScreenPointToCanvasPoint, used to cast rays from stored canvas points.
    /// </summary>
    private Vector2 CanvasPointToScreenPoint(Vector2 canvasPos)
    {
        var rect = canvas.GetComponent<RectTransform>();
        var result = new Vector2(canvasPos.x * Camera.main.pixelWidth / rect.rect.width,
                 canvasPos.y * Camera.main.pixelHeight / rect.rect.height);
        return result;
    }

    /// <summary>
    /// A touch becomes valid only when the ray hits a collider named Ball on the Ball layer. Any
    /// other touch clears isValidTouch, so the move and up handlers ignore it.
    /// </summary>
    private void OnFingerDown(FingerDownEvent e)
    {
        if (touchable && !GameHub.GetInstance().gameEvent.inManualOperateTouch)
        {
            rawPath.Reset();
            InitBallEffect();

            var screenPos = ScreenPointToCanvasPoint(e.Finger.Position);

            RaycastHit hit;
            var ray = Camera.main.ScreenPointToRay(e.Finger.Position);
            var mask = LayerMask.GetMask("Ball");
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
            {
                if (hit.collider.gameObject.name == "Ball")
                {
                    isValidTouch = true;
                    rawPath.AddPoint(screenPos);
                    rawPath.UpdateLines();

                    // The ball's canvas position, not the finger's, is the origin used by the
                    // direction test while the finger moves.
                    var ballPos = Camera.main.WorldToScreenPoint(ball.position);
                    ScreenStartPoint = ScreenPointToCanvasPoint(ballPos);
                    // Unscaled time keeps the swipe duration, and so the shot speed, independent
                    // of the time scale.
                    touchStartTime = Time.unscaledTime;

                    if(isUseBallEffect)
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
            else
            {
                isValidTouch = false;
            }
        }
    }

    /// <summary>
    /// An invalid move resets the path and the touch. The finger has to be lifted and put on the
    /// ball again before a new swipe can start.
    /// </summary>
    private void OnFingerMove(FingerMotionEvent e)
    {
        if (touchable && isValidTouch && !GameHub.GetInstance().gameEvent.inManualOperateTouch)
        {
            var screenPos = ScreenPointToCanvasPoint(e.Finger.Position);
            rawPath.AddPoint(screenPos);
            rawPath.UpdateLines();

            if (!TestValidPathOnFingerMove())
            {
                isValidTouch = false;
                rawPath.Reset();
                if(isUseBallEffect)
                {
                    effectShootSelect.SetActive(false);
                }
            }
        }
        else if (GameHub.GetInstance().gameEvent.inManualOperateTouch)
        {
            // During manual-operate touches, finger movement rotates the camera instead of drawing
            // a path.
            GameHub.GetInstance().gameEvent.OnCameraFingerRotate(e.Finger.DeltaPosition);
        }
    }

    private void OnFingerUp(FingerUpEvent e)
    {
        if (touchable && !GameHub.GetInstance().gameEvent.inManualOperateTouch)
        {
            OnShootFingerUp(e);
        }
    }

    private void OnShootFingerUp(FingerUpEvent e)
    {
        if (isValidTouch)
        {
            var screenPos = ScreenPointToCanvasPoint(e.Finger.Position);
            rawPath.AddPoint(screenPos);
            rawPath.UpdateLines();

            var ray = Camera.main.ScreenPointToRay(e.Finger.Position);

            // TestTouchEnd also sets ScreenStartPoint, ScreenEndPoint and WorldEndPoint.
            // RefinePath and PrepareShootInitializer depend on these.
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
                // Order matters here: RefinePath sets alpha, beta and isLeft, which
                // PrepareShootInitializer reads to build shootPath.
                RefinePath();
                PrepareShootInitializer();

                float speedBegin = 40, speedEnd = 30;
                // Hold time is clamped to [0.25, 1] s and mapped to [0, 1]. For example, 0.625 s
                // gives 0.5, so the speed lerps to 35. Any hold under 0.25 s gives the fastest
                // speed, 40.
                float timerBegin = 0.25f, timerEnd = 1, timer = (Mathf.Clamp(Time.unscaledTime - touchStartTime, timerBegin, timerEnd) - timerBegin) / (timerEnd - timerBegin);
                float flySpeed = Mathf.Lerp(speedBegin, speedEnd, timer);
                
                // Duration is the ground distance divided by the speed. For example, 14 units at
                // 35 gives 0.4 s.
                shootPath.flyDuration = ((shootPath.endPosition - shootPath.startPosition).GetProjectOnGround().magnitude) / flySpeed;

                rawPath.Reset();

                // Training sends the path to Lua and only clears touchable. It skips SubmitShoot,
                // so the bridge is not notified and the effects stay as they are.
                if (isTraining)
                {
                    Capstones.LuaExt.LuaEvent.TrigClrEvent("train_start_shoot", shootPath.startPosition, shootPath.endPosition, shootPath.controlPoint,
                        shootPath.flyDuration, shootPath.ProjectedStartPoint, shootPath.ProjectedEndPoint);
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
    /// Timeout shot: it aims at the action's target x on the goal line with no bend. The control
    /// point is the ground midpoint and the fixed speed is 30, so 15 units flies in 0.5 s.
    /// </summary>
    private void AutoShoot()
    {
        var ballPos = shootAction.GetLastBallPosition();
        // With int arguments, Random.Range excludes the upper bound, so the target height is 0 or
        // 1.
        var targetPos = new Vector3(GameHub.GetInstance().shootAction.athleteAction.shootAction.targetPosition.x, UnityEngine.Random.Range(0, 2), goalLowerLeftCorner.position.z);
        var ballPosGround = new Vector3(ballPos.x, 0, ballPos.z);
        var targetPosGround = new Vector3(targetPos.x, 0, targetPos.z);
        var controlPosGround = (ballPosGround + targetPosGround) / 2;
        var flyDuration = (ballPosGround - targetPosGround).magnitude / 30f;

        shootPath.startPosition = ballPos;
        shootPath.endPosition = targetPos;
        shootPath.controlPoint = controlPosGround;
        shootPath.flyDuration = flyDuration;

        GameHub.GetInstance().gameEvent.OnTouchShootTimeout(shootPath);
        SubmitShoot();
    }

    /// <summary>
    /// Returns false to cancel the swipe. The checks are a full turn of winding, a self-crossing,
    /// or, once the swipe is long enough, a start-to-end direction outside the widened goal wedge.
    /// </summary>
    private bool TestValidPathOnFingerMove()
    {
        //累计手指划动夹角小于360度且路径不自交叉
        if (Mathf.Abs(rawPath.AccumulatedAngle) >= 2 * Mathf.PI)
        {
            Debug.Log("Path accumulated angle too large");
            return false;
        }
        if (rawPath.IsSelfIntersect)
        {
            Debug.Log("Path is self intersect");
            return false;
        }

        //判断起始点与终点连线方向是否在大门两端点与起始点连线方向内部

        //按理说，应该在手指开始滑动的时候判断，但这时goalLowerLeftCorner.position的投影点与ScreenStartPoint可能是重合的
        //导致模糊角的出现，因此放在这里过滤
        Vector3 glp = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerLeftCorner.position));
        Vector3 grp = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerRightCorner.position));

        // Both edges start at the ball's canvas position stored on finger down.
        var dirLeft = (Vector2)(glp - ScreenStartPoint);
        var dirRight = (Vector2)(grp - ScreenStartPoint);
        dirLeft = GeometryUtil.RotateLeft(dirLeft, Mathf.PI / 4); //在球门区域的纵深轴线方向左右各扩大了45度
        dirRight = GeometryUtil.RotateLeft(dirRight, -Mathf.PI / 4);
        var dirSE = rawPath.Points[rawPath.Points.Count - 1] - rawPath.Points[0];
        // Mixes canvas-unit path length with pixel screen size. For example, a 1080-pixel short
        // side needs a 216-unit swipe before the direction is checked.
        var screenMin = Mathf.Min(Screen.width, Screen.height);
        //只有当滑动路径足够长的时候才进行过滤，滑动太短时候不足以判断方向代替的会带来崩溃问题
        //滑动距离不小于0.2*（屏幕宽度或高度的最小值）时才进行方向过滤
        if (dirSE.magnitude / screenMin < 0.2f)
        {
            return true;
        }

        // If dirRight lies clockwise of dirLeft, the wedge is under 180°, and dirSE must be
        // strictly counterclockwise of dirRight and clockwise of dirLeft. If the widened wedge is
        // wider, only a direction outside both edges is rejected.
        if (GeometryUtil.Cross(dirLeft, dirRight) <= 0)
        {
            if (GeometryUtil.Cross(dirSE, dirLeft) <= 0 || GeometryUtil.Cross(dirRight, dirSE) <= 0)
            {
                Debug.Log("Path is not in valid range");
                return false;
            }
        }
        else if (GeometryUtil.Cross(dirSE, dirLeft) < 0 && GeometryUtil.Cross(dirRight, dirSE) < 0)
        {
            Debug.Log("Path is not in valid range");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires at least two points and a start-to-end distance of at least 0.2 of the smaller
    /// screen side. It also requires the finger ray to hit an object named GoalPlane.
    /// </summary>
    private bool TestTouchEnd(Ray ray)
    {
        var screenMin = Mathf.Min(Screen.width, Screen.height);
        if (rawPath.Points.Count < 2)
        {
            Debug.Log("Raw path points count < 2");
            return false;
        }
        // ScreenStartPoint is overwritten here with the first finger point, replacing the ball
        // position set on finger down.
        ScreenStartPoint = rawPath.Points[0];
        ScreenEndPoint = rawPath.Points[rawPath.Points.Count - 1];
        //确保路径长度在一定水平以上
        if ((ScreenStartPoint - ScreenEndPoint).magnitude / screenMin < 0.2f)
        {
            Debug.Log("Raw path length too short " + (ScreenStartPoint - ScreenEndPoint).magnitude);
            return false;
        }

        var touchEnd = false;
        // The first GoalPlane hit in the returned array is used. A hit below the ground is lifted
        // to y = 0, so the end never lies underground.
        var raycast = Physics.RaycastAll(ray);
        foreach (var t in raycast)
        {
            if (t.collider.gameObject.name == "GoalPlane")
            {
                var hitPoint = t.point;
                if (hitPoint.y < 0)
                {
                    hitPoint.y = 0;
                }

                ScreenEndPoint = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(hitPoint));
                WorldEndPoint = hitPoint;
                touchEnd = true;
                break;
            }
        }

        if (!touchEnd)
        {
            Debug.Log("Path end point not in goal plane");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Solves triangle S-G-E with angle alpha at S and beta at E by the law of sines, and returns
    /// the apex G as the bend point. Only x and y are rotated, so G keeps S's z.
    /// </summary>
    private Vector3 CalcControlPoint(Vector3 S, Vector3 E, float alpha, float beta, bool isLeft)
    {
        //GE = GS' + S'E = GS' + S'S_1 + S_1E
        var radian = Mathf.PI - alpha - beta;
        var sinRadian = Mathf.Sin(radian);

        var SE = E - S;
        // For example, with alpha = beta = 6° the apex angle is 168°, so SG = |SE|·sin6°/sin168° ≈
        // 0.503·|SE|, about 50.3 for |SE| = 100.
        var SG = Mathf.Sin(beta) * SE.magnitude / sinRadian;
        var unit = SE.normalized;
        //首先计算SE方向上逆时针旋转alpha角度后且长度为SG的向量
        if (!isLeft)
        {
            alpha = -alpha;
        }
        var sinT = Mathf.Sin(alpha);
        var cosT = Mathf.Cos(alpha);
        // Rotates the unit SE direction by alpha, and isLeft picks which side of SE the apex falls
        // on.
        var v = new Vector3(unit.x * cosT + unit.y * sinT, -unit.x * sinT + unit.y * cosT);
        var vd = v * SG;
        var G = S + vd;
        return G;
    }

 //算法流程暂定如下：
    //根据SGE所构成的UMF问题求得G,使得|SG|+|GE|最小
    //1. 求出a，a为SE向量与起始点处路径切线所成夹角，求出b，b为SE向量与方向盘向量(Ball到控制点的向量)所成夹角
    //2. 将a更新为a与b中较小者，记更新后的结果为c
    //3. 根据c构造SGE
    //4. 求G的坐标，改变方向盘位置和方向
    private void RefinePath()
    {
        //计算SGE三顶点坐标
        var S = ScreenStartPoint;
        // The point a fifth of the way along the path, such as index 4 of 20, gives the start
        // tangent, which smooths out jitter at the first point.
        var Sm = rawPath.Points[rawPath.Points.Count / 5];
        var STangent = (Sm - S).normalized;
        var E = ScreenEndPoint;
        // Positive when the end lies counterclockwise of the start tangent, which is the side the
        // curve bends toward.
        isLeft = GeometryUtil.Cross3(S, Sm, E) > 0; //是否在左侧

        // From here on S is the ball's canvas position, while the tangent still comes from the
        // finger.
        S = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
        var SE = E - S;
        //计算SE向量与STangent夹角的绝对值
        var a = Vector2.Angle(SE, STangent);
        // b caps the bend angle at half the ball's distance to the goal-plane end, in degrees, and
        // at MaxAlpha.
        var bv = WorldEndPoint - ball.position;
        var b = Mathf.Min(MaxAlpha, bv.magnitude * 0.5f);
        a = Mathf.Min(a, b);
        // Beta equals alpha, so the triangle is isosceles and the control point sits over the
        // middle of SE. For example, a 25° tangent with the ball 12 units out becomes 6°.
        var beta = a;
        a = Mathf.Deg2Rad * a;
        beta = Mathf.Deg2Rad * beta;

        //根据alpha和beta的大小确定G点的位置
        var G = CalcControlPoint(S, E, a, beta, isLeft);
        ScreenControlPoint = G;
        this.alpha = a;
        this.beta = beta;
    }

    /// <summary>
    /// Samples the quadratic Bézier through the canvas start, control and end points at 101 steps
    /// of t from 0 to 1.
    /// </summary>
    private void DrawRefinedPath()
    {
        refinedPath.Reset();

            for (var i = 0; i <= 100; i += 1)
            {
                var t = i / 100f;
                var opposite = 1 - t;
                refinedPath.AddPoint(opposite * opposite * ScreenStartPoint + 2 * opposite * t * ScreenControlPoint +
                                     t * t * ScreenEndPoint);
            }
        refinedPath.UpdateLines();
    }

    /// <summary>
    /// Works in a plane built from world x and z, so the same alpha, beta and isLeft give a ground
    /// control point. If no GoalPlane hit is found, E and projectedEnd stay at the zero vector.
    /// </summary>
    private void PrepareShootInitializer()
    {
        var S = new Vector3(ball.position.x, ball.position.z, 0);
        var E = new Vector3();
        var projectedEnd = new Vector3();

        var ray = Camera.main.ScreenPointToRay(CanvasPointToScreenPoint(ScreenEndPoint));
        var raycast = Physics.RaycastAll(ray);
        // Unlike TestTouchEnd, this loop does not break, so when more than one GoalPlane hit is
        // returned, the last one in the array is used.
        foreach (var t in raycast)
        {
            if (t.collider.gameObject.name == "GoalPlane")
            {
                E = ActionUtils.AdjustGoalEndPosition(t.point);
                projectedEnd = new Vector3(E.x, E.z, 0);
            }
        }

        // Plane coordinates (x, y) map back to world (x, 0, y), so the control point lies on the
        // ground.
        var unproject = CalcControlPoint(S, projectedEnd, alpha, beta, isLeft);

        shootPath.startPosition = ball.position;
        shootPath.endPosition = E;
        shootPath.controlPoint = new Vector3(unproject.x, 0, unproject.y);
        shootPath.ProjectedStartPoint = new Vector3(S.x, 0, S.y);
        shootPath.ProjectedEndPoint = new Vector3(projectedEnd.x, 0, projectedEnd.y);
    }

    /// <summary>
    /// Draws the same Bézier from shootPath's world points, projected to pixel positions, not
    /// canvas positions.
    /// </summary>
    private void DrawShootInitializer()
    {
        refinedPath.Reset();

        var startPos = Camera.main.WorldToScreenPoint(shootPath.startPosition.GetProjectOnGround());
        var endPos = Camera.main.WorldToScreenPoint(shootPath.endPosition.GetProjectOnGround());

        var controlPos = Camera.main.WorldToScreenPoint(shootPath.controlPoint);
        for (var i = 0; i <= 100; i += 1)
        {
            var t = i / 100f;
            var opposite = 1 - t;

            refinedPath.AddPoint(opposite*opposite*startPos + 2*opposite*t*controlPos + t*t*endPos);
        }

        refinedPath.UpdateLines();
    }

    /// <summary>
    /// The 0.2 s wait leaves the finished stroke visible briefly before it is cleared.
    /// </summary>
    private IEnumerator RemovePathImpl()
    {
        yield return new WaitForSeconds(0.2f);
        if (rawPath != null)
        {
            rawPath.Reset();
        }
    }

	#region Train

	public Vector2 GetBallPosOnCanvas()
	{
		return ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
	}

	#endregion

    public Transform canvas;

    public LineRenderer lineRenderer;   //原始
    public LineRenderer refinedLineRenderer;    //重定义路径后
    public LineRenderer debugLineRenderer;  //调试用

    private Transform _ball;
    private Transform goalLowerLeftCorner;
    private Transform goalLowerRightCorner;
    private PathRenderer rawPath;
    private PathRenderer refinedPath;
    private PathRenderer debugPath;

    /// <summary>
    /// Holds the ball's canvas position during a swipe, then the first finger point after
    /// TestTouchEnd.
    /// </summary>
    private Vector3 ScreenStartPoint;
    private Vector3 ScreenControlPoint;
    private Vector3 ScreenEndPoint;
    private Vector3 WorldEndPoint;

    /// <summary>
    /// Both are stored in radians by RefinePath.
    /// </summary>
    private float alpha;    //SGE中alpha角的值
    private float beta; //SGE中beta角的值

    /// <summary>
    /// In degrees. It caps the bend angle used by RefinePath.
    /// </summary>
    public float MaxAlpha = 10f;

    private bool isLeft = false;
    private float touchStartTime;
    private ActionLayer.ShootPath shootPath;
    private ActionLayer.Action shootAction;
    private bool isValidTouch;
    private bool isTraining;

    private GameObject effectShoot;
    private GameObject effectShootArea;
    private GameObject effectShootSelect;

    private bool isUseBallEffect = false;

}

/// <summary>
/// Plain 2D helpers in an x-right, y-up frame. They are used for path validation and direction
/// tests.
/// </summary>
public class GeometryUtil
{
    public const float EPS = 1e-6f;

    //向量叉积(由于是二维向量，此处计算出的是有向面积的两倍，其结果等价于a.x * b.y - a.y * b.x)
    //且若叉积c大于0则表示ab构成右旋，反之则是左旋
    //以上结论的依据为右手螺旋定则 大拇指：z 四指弯曲方向 x->y
    //三点叉乘根据：ab = (x2 - x1, y2 - y1) ac = (x3 - x1, y3 - y1)
    public static float Cross3(Vector2 a, Vector2 b, Vector2 c)
    {
        // Equals (b−a)×(c−a), because (b−a)×(b−a) is zero.
        return (b.x - a.x) * (c.y - b.y) - (b.y - a.y) * (c.x - b.x);
    }

    //二维向量叉乘
    //ab叉乘cd = (b.x - a.x) * (d.y - c.y) - (b.y - a.y) * (d.x - c.x) = a.x * b.y - a.y * b.x
    public static float Cross(Vector2 a, Vector2 b)
    {
        return a.x * b.y - a.y * b.x;;
    }

    //向量点积(乘)
    //两向量正交：点积为0
    public static float Dot(Vector2 a, Vector2 b)
    {
        return a.x * b.x + a.y * b.y;
    }

    //三点点积
    //3点a,b,c构成2个2维向量，每个向量起点的x,y坐标分别相减，最后将结果乘起来
    public static float Dot3(Vector2 a, Vector2 b, Vector2 c)
    {
        return (b.x - a.x) * (c.x - b.x) + (b.y - a.y) * (c.y - b.y);
    }

    //向量夹角
    //返回值n为弧度
    //△ABC中，AB的长度为c，BC的长度为a，CA的长度为b，则：
    //1) cosB = (a2+c2-b2)/(2ac)
    //2) cosC = (a2+b2-c2)/(2ab)
    //3) cosA = (b2+c2-a2)/(2bc)
    public static float SignedAngle(Vector2 a, Vector2 b, Vector2 c)
    {
        // Gives the turn at b from segment a→b to b→c. It is 0 on a straight line and positive for
        // a counterclockwise turn.
        var v0 = b - a;
        var v1 = c - b;
        // The cosine is clamped to [-1, 1] so rounding cannot make Acos return NaN.
        var angle = Mathf.Acos(Mathf.Clamp((Dot(v0, v1) / (v0.magnitude * v1.magnitude)), -1f, 1f));
        var cross = Cross(v0, v1);
        return cross >= 0 ? angle : -angle;
    }

    //向量夹角
    //返回值n为弧度
    public static float SignedAngle(Vector2 a, Vector2 b)
    {
        // Turn from a to b in radians, positive for counterclockwise.
        var angle = Mathf.Acos(Dot(a, b)/(a.magnitude*b.magnitude));
        var cross = Cross(a, b);
        return cross >= 0 ? angle : -angle;
    }

    //向量绕原点逆时针旋转
        //本公式适合左手坐标系中，逆时针旋转traingle_angle
        //逆时针绕原点旋转角度【左手系】的运算公式
        //x' = x * cos(n) - y * sin(n)
        //y' = x * sin(n) + y * cos(n)
    public static Vector2 RotateLeft(Vector2 v, float angle)
    {
        var cos = Mathf.Cos(angle);
        var sin = Mathf.Sin(angle);
        // For example, (1, 0) rotated by π/2 gives (0, 1).
        return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }

    //线段相交
    public static int Sign(float f)
    {
        // Values within EPS of zero count as 0, so near-collinear points do not count as a
        // crossing.
        if (f > EPS)
        {
            return 1;
        }
        if (f < -EPS)
        {
            return -1;
        }
        return 0;
    }
    public static bool IsIntersect(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
    {
        var ab_c = Sign(Cross3(a, b, c));
        var ab_d = Sign(Cross3(a, b, d));
        var cd_a = Sign(Cross3(c, d, a));
        var cd_b = Sign(Cross3(c, d, b));
        // With signs in {−1, 0, 1}, XOR is −2 only for 1 and −1. So the segments must strictly
        // straddle each other, and touching or collinear ends return false.
        if ((ab_c ^ ab_d) == -2 && (cd_a ^ cd_b) == -2)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// Keeps a polyline of canvas points, its summed turning angle and a sticky self-crossing flag.
/// Both stay until Reset.
/// </summary>
class PathRenderer
{
    public float AccumulatedAngle { get; private set; }
    public bool IsSelfIntersect { get; private set; } //	是否已自相交
    public List<Vector3> Points = new List<Vector3>();

    public PathRenderer(LineRenderer lineRenderer, Transform parent)
    {
        this.lineRenderer = lineRenderer;
        AccumulatedAngle = 0;
        IsSelfIntersect = false;
        UpdateLines();
    }

    public void Reset()
    {
        Points.Clear();
        AccumulatedAngle = 0;
        IsSelfIntersect = false;
        UpdateLines();
    }

    public void AddPoint(Vector3 screenPos)
    {
        //计算当前点和前一个点的像素距离，如果距离小于某个范围则不添加新点
        if (Points.Count > 0)
        {
            var v1 = (Vector2)screenPos;
            var v2 = (Vector2)Points[Points.Count - 1];
            // Points under 5 units from the last kept point are dropped. This keeps every segment
            // longer than zero for the angle math.
            if((v1 - v2).sqrMagnitude < 25)
            {
                return;
            }
        }

        //这是个带符号的值，可能累积为360度
        Points.Add(screenPos);
        //更新角度之和
        if (Points.Count >= 3)
        {
            // A full loop adds up to about ±2π, which the move test rejects.
            var angeld =
                GeometryUtil.SignedAngle(Points[Points.Count - 3], Points[Points.Count - 2],
                    Points[Points.Count - 1]);
            AccumulatedAngle += angeld;

            if (!IsSelfIntersect)
            {
                var v3 = (Vector2)Points[Points.Count - 2]; //新插入点前一个点
                var v4 = (Vector2)Points[Points.Count - 1];
                // The new segment is tested against every segment ending at index Count−4 or
                // earlier. For example, at 6 points, (4,5) is checked against (0,1) and (1,2). The
                // two preceding segments are skipped because they share or nearly share its ends.
                for (var i = 0; i < Points.Count - 4; i++)  //不过滤与前3个点的交叉
                {
                    var v1 = (Vector2)Points[i];
                    var v2 = (Vector2)Points[i + 1];

                    if (GeometryUtil.IsIntersect(v3, v4, v1, v2))
                    {
                        IsSelfIntersect = true;
                    }
                }
            }
        }
    }

    public void UpdateLines()
    {
        // Points are passed to the line renderer unchanged, so it draws in canvas units.
        lineRenderer.SetVertexCount(Points.Count);
        for (var i = 0; i < Points.Count; i++)
        {
            lineRenderer.SetPosition(i, Points[i]);
        }
    }

    private LineRenderer lineRenderer;

}

/// <summary>
/// Plain data for a shot: the world start and end, the projected points, the flight time and the
/// outcome flags.
/// </summary>
public struct ShootInitializer
{
    public Vector3 StartPoint;
    public Vector3 EndPoint;
    public float FlyDuration;
    public Vector3 ProjectedStartPoint;
    public Vector3 ProjectedControlPoint;
    public Vector3 ProjectedEndPoint;

    public bool IsGoal;
    public bool IsSaved;
    public bool IsBounced;
    public bool IsShootWide;
    public bool IsShootHigh;

    public override string ToString()
    {
        // Produces a one-line summary for logs. It labels ProjectedControlPoint as the control
        // point.
        return
            string.Format(
                "Shoot initializer [ start position: {0}, end position: {1}, control point: {2}, fly duration: {3}, is goal: {4}, is saved: {5}, is bounced: {6}, is shoot wide: {7}, is shoot high: {8} ]",
                StartPoint, EndPoint, ProjectedControlPoint, FlyDuration, IsGoal, IsSaved, IsBounced, IsShootWide, IsShootHigh);
    }
}
