/*
 * Places the camera once per LateUpdate according to a mode. READY leaves it alone. TRACKER
 * follows behind the target with damped height and yaw. FLYTOSTAGE trails the target while easing
 * toward its forward. LOOKATSTAGE drifts to a stand point, CAMERASHOT eases toward a follow/look
 * pair or hands control to the drag orbit component, and FLYFAIL only aims at the target.
 * SwitchToFly overwrites the tracking values, and SwitchToSlide restores the copies taken in
 * Start, so Start must run before SwitchToSlide. Update separately shows the fail-water object for
 * about a second on a timer.
 */
using UnityEngine;

public class CSFollowCameraScript : MonoBehaviour
{
    public enum MODE
    {
        READY = 0,
        TRACKER = 1,
        CAMERASHOT = 2,
        FLYTOSTAGE = 3,
        FLYFAIL = 4,
        LOOKATSTAGE = 5,
    }

    public MODE m_mode = MODE.READY;

    /// <summary>
    /// Setting the mode enables the drag orbit component only in CAMERASHOT and disables it
    /// otherwise. It fetches the component if it is not cached yet, in case the setter runs before
    /// Start.
    /// </summary>
    public MODE Mode
    {
        get
        {
            return this.m_mode;
        }
        set
        {
            m_mode = value;
            if (m_DragOrbit == null)
            {
                m_DragOrbit = this.GetComponent<CSCaptureHandleScript>();
            }
            if (m_mode == MODE.CAMERASHOT)
            {
                m_DragOrbit.enabled = true;
            }
            else
            {
                m_DragOrbit.enabled = false;
            }
        }
    }

    public float distance = 1.0f;
    public float height = 0.2f;

    public float heightDamping = 4.0f;
    public float rotationDamping = 6.0f;

    public float targetHeightOffset = 1.1f;
    public Transform m_Target;

    public Transform m_FollowCamera;
    public Transform m_LookTarget;

    public Transform m_StandPoint;

    /// <summary>
    /// When true, CAMERASHOT eases toward m_FollowCamera and m_LookTarget. When false, the drag
    /// orbit component positions the camera instead.
    /// </summary>
    protected bool m_LockCamera = true;

    public bool LockCamera
    {
        get { return m_LockCamera; }
        set { m_LockCamera = value; }
    }

    /// <summary>
    /// Empty helper objects whose positions are smoothed toward the follow and look transforms in
    /// CAMERASHOT. They are created in Start and destroyed in OnDestroy.
    /// </summary>
    protected GameObject m_CurrentFollowCamera = null;
    protected GameObject m_CurrentLookTarget = null;

    protected CSCaptureHandleScript m_DragOrbit = null;
    protected CSCaptureGyroScript m_CaptureGyro = null;

    /// <summary>
    /// Copies of the inspector tracking values taken in Start, so SwitchToSlide can restore them
    /// after SwitchToFly has overwritten them.
    /// </summary>
    protected float m_DistanceTemp;
    protected float m_HeightTemp;
    protected float m_HeightDampingTemp;
    protected float m_RotationDampingTemp;
    protected float m_TargetHeightOffsetTemp;

    protected Vector3 m_TargetDir;
    protected Vector3 m_LookDir;
    protected Vector3 m_TargetPrePos;

    protected float m_Timer;
    public GameObject m_FailWater;
    protected bool m_IsPlayFailWater = true;

    void Start()
    {
        camera.aspect = (float)Screen.width / (float)Screen.height;

        m_CurrentFollowCamera = new GameObject("CurrentFollowCamera");
        m_CurrentLookTarget  = new GameObject("CurrentLookTarget");

        m_CurrentFollowCamera.transform.position = Vector3.zero;
        m_CurrentFollowCamera.transform.rotation = Quaternion.identity;
        m_CurrentLookTarget.transform.position = Vector3.zero;
        m_CurrentLookTarget.transform.rotation = Quaternion.identity;

        m_DragOrbit = this.GetComponent<CSCaptureHandleScript>();
        // The drag orbit stays off until the Mode setter enters CAMERASHOT, and the gyro script is
        // kept off as well.
        m_DragOrbit.enabled = false;

        m_CaptureGyro = this.GetComponent<CSCaptureGyroScript>();
        m_CaptureGyro.enabled = false;


        m_DistanceTemp = distance;
        m_HeightTemp = height;
        m_HeightDampingTemp = heightDamping;
        m_RotationDampingTemp = rotationDamping;
        m_TargetHeightOffsetTemp = targetHeightOffset;

    }

    void OnDestroy()
    {
        Destroy(m_CurrentFollowCamera);
        Destroy(m_CurrentLookTarget);
    }

    void Update()
    {
        // Once at least a second has passed since m_Timer, a hidden object is shown and the timer
        // restarted, while a shown one is hidden, which ends the cycle. For example, PlayFailWater
        // at t=10 with the object hidden shows it at about 11 and hides it at about 12.
        if (m_IsPlayFailWater == true)
        {
            if (Time.time - m_Timer >= 1.0f)
            {
                if (m_FailWater.activeSelf == true)
                {
                    m_FailWater.SetActive(false);
                    m_IsPlayFailWater = false;
                }
                else
                {
                    m_FailWater.SetActive(true);
                    m_Timer = Time.time;
                }
            }
        }
    }

    void LateUpdate()
    {
        if (m_Target == null)
        {
            return;
        }
        float wantedRotationAngle;
        float wantedHeight;
        float currentRotationAngle;
        float currentHeight;

        // READY leaves the transform untouched, which lets SlidingWithFinish place the camera
        // itself after switching to this mode.
        if (m_mode == MODE.READY)
        {
            return;
        }
        else if (m_mode == MODE.TRACKER)
        {
            // Calculate the current rotation angle
            wantedRotationAngle = m_Target.eulerAngles.y;
            // The lerp factors are damping times frame time. With heightDamping 4 at 60 fps (about
            // 0.0167 s), the height closes about 6.7% of the remaining gap per frame.
            wantedHeight = m_Target.position.y + height;

            currentRotationAngle = transform.eulerAngles.y;
            currentHeight = transform.position.y;

            // Damp the height

            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);


            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera
            transform.position = m_Target.position;

            // Finally we set the position
            transform.position -= currentRotation * Vector3.forward * distance;

            //Camera 不与 Stage 物件 碰撞
            Vector3 pos = transform.position;
            RaycastHit hit;
            // Casts from the target toward the new camera position, up to their distance, against
            // the Stage layer. If stage geometry lies in between, the camera height is raised to
            // at least the hit point, so it does not sink below that geometry.
            if (Physics.Raycast(m_Target.position, (pos - m_Target.position).normalized, out hit, (m_Target.position - pos).magnitude, 1 << LayerMask.NameToLayer("Stage")))
            {
                if (currentHeight < hit.point.y)
                {
                    currentHeight = hit.point.y;
                }
            }

            // Set the height of the camera
            pos.y = currentHeight;
            transform.position = pos;

            // Always look at the target
            Vector3 p = m_Target.position + Vector3.up * targetHeightOffset;
            // The aim point is raised by targetHeightOffset (1.1 by default), so the camera looks
            // above the target's pivot.
            transform.LookAt(p);
        }
        else if (m_mode == MODE.FLYTOSTAGE)
        {
            // m_TargetDir eases toward the target's forward by the frame time, and the camera sits
            // 5 units behind the target along it. SwitchToFly must have seeded m_TargetDir first.
            m_LookDir = Vector3.Slerp(m_LookDir, m_Target.forward, Time.deltaTime*1);
            m_TargetDir = Vector3.Slerp(m_TargetDir, m_Target.forward, Time.deltaTime*1);

            Vector3 pos = m_Target.position;
            transform.position = pos + m_TargetDir * -5;
            transform.localRotation.SetLookRotation(m_Target.forward, m_Target.up);
            transform.LookAt(pos);
            m_TargetPrePos = m_Target.position;
        }
        else if (m_mode == MODE.LOOKATSTAGE)
        {
            // The camera eases toward m_StandPoint while aiming at the target, so m_StandPoint
            // must be set before this mode is used.
            transform.position = Vector3.Slerp(transform.position, m_StandPoint.position, Time.deltaTime);
            transform.localRotation.SetLookRotation(m_Target.forward, m_Target.up);
            transform.LookAt(m_Target.position);
        }
        else if (m_mode == MODE.CAMERASHOT)
        {
            if (m_LockCamera)
            {
                if (m_FollowCamera == null || m_LookTarget == null)
                {
                    return;
                }
                Vector3 followCameraPos = m_FollowCamera.position;
                // Keeps the eased camera at least 0.1 above the target. For example, a follow
                // point at y=0.5 with the target at y=1 is raised to 1.1.
                if (followCameraPos.y < m_Target.position.y +0.1f)
                {
                    followCameraPos.y = m_Target.position.y + 0.1f;
                }

                // Both helpers close part of their gap each frame, scaled by frame time, so the
                // camera glides instead of snapping to new shot points.
                m_CurrentFollowCamera.transform.position = Vector3.Slerp(m_CurrentFollowCamera.transform.position, followCameraPos, Time.deltaTime);
                m_CurrentLookTarget.transform.position = Vector3.Slerp(m_CurrentLookTarget.transform.position, m_LookTarget.position, Time.deltaTime);

                this.transform.position = m_CurrentFollowCamera.transform.position;
                this.transform.LookAt(m_CurrentLookTarget.transform.position);
            }
            else
            {
                // With the camera unlocked, CSCaptureHandleScript.Apply sets the camera's
                // placement.
                if (m_DragOrbit)
                {
                    m_DragOrbit.Apply();
                }
            }
        }
        else if (m_mode == MODE.FLYFAIL)
        {
            this.transform.LookAt(m_Target.position);
        }
    }

    /// <summary>
    /// Ignores null arguments. The follow helper starts at the camera's current position so the
    /// ease begins without a jump, the look helper snaps to the look point, and the orbit is
    /// initialized around the look transform after CAMERASHOT has enabled it.
    /// </summary>
    public void ResetForCameraShot(Transform follow, Transform look)
    {
        if (follow == null || look == null)
        {
            return;
        }

        m_FollowCamera = follow;
        m_LookTarget = look;

        m_CurrentFollowCamera.transform.position = this.transform.position;
        m_CurrentLookTarget.transform.position = look.position;

        Mode = MODE.CAMERASHOT;

        if (m_DragOrbit)
        {
            m_DragOrbit.Initial(look);
        }
    }

    public void SwitchToFly()
    {
        // Seeds m_TargetDir with the target's current forward, so FLYTOSTAGE starts aligned behind
        // it. m_Target must be set.
        distance = 5.0f;
        height = 0.0f;
        heightDamping = 0.0f;
        rotationDamping = 0.0f;
        targetHeightOffset = 0.0f;
        m_TargetDir = m_Target.forward;

        Mode = MODE.FLYTOSTAGE;
    }

    public void SwitchToSlide()
    {
        // Restores the values saved in Start, hides the fail-water object, and returns to TRACKER.
        distance = m_DistanceTemp;
        height = m_HeightTemp;
        heightDamping = m_HeightDampingTemp;
        rotationDamping = m_RotationDampingTemp;
        targetHeightOffset = m_TargetHeightOffsetTemp;

        m_FailWater.SetActive(false);
        Mode = MODE.TRACKER;

    }

    public void PlayFailWater()
    {
        // Restarts the timer, so Update shows a hidden fail-water object about one second later
        // and hides it a second after that.
        m_Timer = Time.time;
        m_IsPlayFailWater = true;
    }
}
