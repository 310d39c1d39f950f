/*
 * Moves the player's sliding body with a Rigidbody. Play releases it with a forward impulse,
 * FixedUpdate pushes it forward up to a buff-scaled speed cap and adds sideways force, and Update
 * turns it along its travel, banks it while steering and picks the angel's pose. Steering comes
 * from the accelerometer or from InputControl presses smoothed in UpdateInputControl, and the buff
 * script may reverse it. SlidingFinish switches to a scripted launch that moves the body up and
 * forward and then fades the screen. After the fade it hands off to the picture tutorial or to
 * capture mode.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(Rigidbody))]
public class CSSlidingScript : MonoBehaviour 
{
    public enum SLIDING_CONTROLLER
    {
        TRACKER,
        SLIDING_FINISH
    };

    public Transform m_Angel;
    public SLIDING_CONTROLLER m_controller;

    /// <summary>
    /// The base forward speed cap, multiplied by the buff speed factor in FixedUpdate. Update also
    /// uses it as the turn rate.
    /// </summary>
    const float k_speedLimit = 10f;

    /// <summary>
    /// Position at the last heading update. Update turns the body toward the horizontal offset from
    /// here.
    /// </summary>
    Vector3 m_lastPos;
    float m_direction;
    /// <summary>
    /// The bank angle around z, eased toward a steering target and back toward zero in Update.
    /// </summary>
    float m_inclination;

    float m_speed;

    bool m_start;
    GameObject m_waterSpark;

    float m_inputDirection;
    float m_horizontal;

    CSAngelScript m_AngelScript;
    CSBuffScript m_BuffScript;
    CSCheckOutOfBoundsScript m_CheckOutOfBoundsScript;
    CSCaptureModeScript m_CaptureModeScript;

    public CSFollowCameraScript m_FollowCamera;

    Vector3 m_FinishPoint;
    Vector3 m_FinishDir;
    /// <summary>
    /// The controller saved by SlidingFinish and restored after the finish fade.
    /// </summary>
    SLIDING_CONTROLLER m_ControllerType;
    float m_FinishSpeed;

    GameObject m_FinishWaterSpark;
    GameObject m_SpeedLine;

    /// <summary>
    /// Set true by Play and false by TakeOffSwimRing, which also makes later ring calls do nothing.
    /// </summary>
    public bool m_hasSwimRing;

    public CSBuffScript BuffScript { get { return m_BuffScript;} }
    public bool IsStart { get { return m_start;} }

    /////////////////////////////////////////////////
    void Start()
    {
        if (m_Angel)
        {
            m_Angel.parent = transform;
            m_AngelScript = m_Angel.GetComponent<CSAngelScript>();
            m_CaptureModeScript = m_Angel.GetComponent<CSCaptureModeScript>();
        }
        m_CheckOutOfBoundsScript = GetComponent<CSCheckOutOfBoundsScript>();
        m_BuffScript = GetComponent<CSBuffScript>();

        EnableWaterSpark(false);

        // Starts kinematic so the body cannot move before Play makes it dynamic. The 500-unit
        // forward force in FixedUpdate acts against a mass of 45.
        rigidbody.isKinematic = true;
        rigidbody.mass = 45.0f;
        rigidbody.freezeRotation = true;
        collider.enabled = false;

        m_speed = 0f;
    }

    void FixedUpdate()
    {
        if (!m_start)
            return;

        if (m_controller == SLIDING_CONTROLLER.TRACKER)
        {
            float speedFactor = m_BuffScript.GetSpeedFactor();
            // A speed factor of exactly 0 skips every force this step, so the body only coasts
            // under physics.
            if (speedFactor == 0f)
            {
                return;
            }
            m_speed = Vector3.Dot(rigidbody.velocity, transform.forward);

            // Below the cap, a constant forward force of 500 is applied with zero drag. At or
            // above it, drag 1 slows the body. For example, a factor of 1.5 gives a cap of 15.
            if (m_speed < k_speedLimit * speedFactor)
            {
                rigidbody.AddRelativeForce(0f, 0f, 500f, ForceMode.Force);
                rigidbody.drag = 0f;
            }
            else
            {
                rigidbody.drag = 1f;
            }

            float horizontal = GetHorizontal();
            if (!Mathf.Approximately(horizontal, 0f))
            {
                // Sideways acceleration scales with both steering and forward speed, plus a small
                // forward 5. At speed 10 and full steering, that is 10 sideways.
                rigidbody.AddRelativeForce(horizontal * m_speed, 0f, 5f, ForceMode.Acceleration);   //這個力的作用方向會不一樣
            }
        }
    }

    void Update()
    {
        if (m_start)
        {
            if (m_controller == SLIDING_CONTROLLER.TRACKER)
            {
                UpdateInputControl();
                float speed = GetSpeed();

                // The heading follows movement only above speed 2, and y is zeroed so turning
                // stays horizontal. The lerp factor, frame time times 10, is clamped to 1.
                if (speed > 2f)
                {
                    if (!transform.position.Equals(m_lastPos))
                    {
                        Vector3 dir = transform.position - m_lastPos;
                        dir.y = 0f;

                        transform.forward = Vector3.Lerp(transform.forward, dir.normalized, Mathf.Clamp01(Time.deltaTime * k_speedLimit));

                        m_direction = transform.rotation.eulerAngles.y;

                        m_lastPos = transform.position;
                    }
                }

                Vector3 angles = transform.rotation.eulerAngles;

                float horizontal = GetHorizontal();

                if (!Mathf.Approximately(horizontal, 0f))
                {
                    // The steering effect grows with speed and is full at 30. For example, speed
                    // 15 with full right steering banks toward -40 degrees.
                    float scaleFactor = Mathf.Clamp01(speed / 30f);

                    m_direction += 3f * horizontal * scaleFactor;

                    m_inclination = Mathf.Lerp(m_inclination, -80f * horizontal * scaleFactor, Time.deltaTime * 2);
                }

                // Always eases the bank back toward zero, so banking fades once steering stops and
                // partly offsets the steering lerp above.
                m_inclination = Mathf.Lerp(m_inclination, 0f, Time.deltaTime * 2);

                angles.z = m_inclination;
                transform.rotation = Quaternion.Euler(angles);

                // The swimring types listed below always use the ROCKET pose. Other rings and no
                // ring choose forward, left or right from the sign of the steering.
                if (!m_BuffScript.CannotChangePose())
                {
                    if (m_hasSwimRing)
                    {
                        switch (CSSelectScript.m_SelectSwimring.m_SwimringType)
                        {
                        case CSGlobalDefineScript.SWIMRING_TYPE.SWIMRING_09:
                        case CSGlobalDefineScript.SWIMRING_TYPE.SWIMRING_11:
                        case CSGlobalDefineScript.SWIMRING_TYPE.SWIMRING_12:
                        case CSGlobalDefineScript.SWIMRING_TYPE.SWIMRING_13:
                            m_AngelScript.PlaySlidingPose(CSAngelScript.SLIDING_POSE.ROCKET);
                            break;
                        default:
                            if (Mathf.Approximately(horizontal, 0f))
                            {
                                m_AngelScript.PlaySlidingPose(CSAngelScript.SLIDING_POSE.SWIM_RING_FORWARD);
                            }
                            else
                            {
                                m_AngelScript.PlaySlidingPose(horizontal > 0f ? CSAngelScript.SLIDING_POSE.SWIM_RING_RIGHT : CSAngelScript.SLIDING_POSE.SWIM_RING_LEFT);
                            }
                            break;
                        }
                    }
                    else
                    {
                        if (Mathf.Approximately(horizontal, 0f))
                        {
                            m_AngelScript.PlaySlidingPose(CSAngelScript.SLIDING_POSE.FORWARD);
                        }
                        else
                        {
                            m_AngelScript.PlaySlidingPose(horizontal > 0f ? CSAngelScript.SLIDING_POSE.RIGHT : CSAngelScript.SLIDING_POSE.LEFT);
                        }
                    }
                }
            }
        }
        else if (m_controller == SLIDING_CONTROLLER.SLIDING_FINISH)
        {
            // This branch runs only while m_start is false, so the finish launch moves the body
            // only after Stop has ended the run.
            SlidingWithFinish();
        }
    }
    
    ///////////////////////////////////////
    float GetHorizontal()
    {
        // Reversal is applied on read, so m_horizontal itself keeps the player's real input.
        if (m_BuffScript.IsControlReverse())
        {
            return -m_horizontal;
        }
        else
        {
            return m_horizontal;
        }
    }

    float GetVerticalInput()
    {
        // Tilt within ±0.05 is a dead zone. Beyond it, the reading is scaled by 4 and clamped, so
        // full input is reached at a tilt of 0.25.
        if (Input.acceleration.y > 0.05f || Input.acceleration.y < -0.05f)
        {
            return Mathf.Clamp(Input.acceleration.y * 4f, -1f, 1f);
        }

        return 0f;
    }

    float GetHorizontalInput()
    {
        if (Input.acceleration.x > 0.05f || Input.acceleration.x < -0.05f)
        {
            return Mathf.Clamp(Input.acceleration.x * 4f, -1f, 1f);
        }

        return 0f;
    }

    void UpdateInputControl()
    {
        // With the accelerometer option, steering takes the tilt directly and skips the smoothing
        // below.
        if (CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer)
        {
            m_horizontal = GetHorizontalInput();
            return;
        }

        // Button steering ramps m_horizontal by 3 per second toward the pressed side, first
        // snapping to 0 if it was on the other side. With no press, it returns toward 0 at the
        // same rate. Holding right from 0 reaches 1 in about a third of a second.
        if (m_inputDirection < 0f)
        {
            if (m_horizontal > 0f)
            {
                m_horizontal = 0f;
            }
            else
            {
                m_horizontal = Mathf.Clamp(m_horizontal - Time.deltaTime * 3f, -1f, 0f);
            }
        }
        else if (m_inputDirection > 0f)
        {
            if (m_horizontal < 0f)
            {
                m_horizontal = 0f;
            }
            else
            {
                m_horizontal = Mathf.Clamp(m_horizontal + Time.deltaTime * 3f, 0f, 1f);
            }
        }
        else
        {
            if (m_horizontal < 0f)
            {
                m_horizontal = Mathf.Clamp(m_horizontal + Time.deltaTime * 3f, -1f, 0f);
            }
            else if (m_horizontal > 0f)
            {
                m_horizontal = Mathf.Clamp(m_horizontal - Time.deltaTime * 3f, 0f, 1f);
            }
        }
    }

    /// <summary>
    /// Only the sign matters: negative steers left, positive steers right, zero releases.
    /// </summary>
    public void InputControl(int direction)
    {
        m_inputDirection = direction;
    }

    public void EnableWaterSpark(bool enable)
    {
        // The spark effect is created on the first call and rotated. Later calls only toggle it.
        if (m_waterSpark == null)
        {
            m_waterSpark = CSEffectManagerScript.PlayEffect(CSEffectManagerScript.SALVATION_EFFECT.SPARK_EFFECT, transform, CSEffectManagerScript.CAMERA_TYPE.CAMERA_3D);
            m_waterSpark.transform.localRotation = Quaternion.Euler(0f, 180f, 180f);
        }

        if (m_waterSpark)
        {
            m_waterSpark.SetActive(enable);
        }
    }

    public float GetSpeed()
    {
        return m_speed;
    }

    public bool IsPlayingSpeedLine()
    {
        return m_BuffScript.IsSpeedUp();
    }

    public void ShowSwimRing()
    {
        if (m_hasSwimRing && m_AngelScript.Swimring)
        {
            m_AngelScript.Swimring.SetActive(true);
        }
    }

    public void HideSwimRing()
    {
        if (m_hasSwimRing && m_AngelScript.Swimring)
        {
            m_AngelScript.Swimring.SetActive(false);
        }
    }

    public void TakeOffSwimRing()
    {
        // Detaches and hides the ring, then spawns a copy at the angel with a Rigidbody. The copy
        // is pushed forward and up, spun, and destroyed after one second.
        if (m_hasSwimRing)
        {
            m_hasSwimRing = false;

            if (m_AngelScript.Swimring)
            {
                m_AngelScript.Swimring.SetActive(false);
                m_AngelScript.Swimring.transform.parent = null;
                m_AngelScript.Swimring.transform.localPosition = Vector3.zero;
                m_AngelScript.Swimring.transform.localRotation = Quaternion.identity;

                GameObject go = Instantiate(m_AngelScript.Swimring, m_Angel.position, m_Angel.rotation) as GameObject;
                Rigidbody rb = go.AddComponent<Rigidbody>();
                Vector3 dir = transform.forward + transform.up * 0.5f;
                rb.AddForce(dir.normalized * 400f);
                rb.AddTorque(5000f, 0f, 5000f);
                Destroy(go, 1f);
            }
        }
    }

    public void SetStartPoint(Transform startPoint)
    {
        // Kills tweens on this transform before placing it, so a running tween cannot move it
        // afterwards. With no start point, it stays at the origin.
        HOTween.Kill(transform);
        transform.position = Vector3.zero;
        if (startPoint)
        {
            transform.position = startPoint.position;
            transform.rotation = startPoint.rotation;
        }
    }

    /// <summary>
    /// Plays the fail pose, drops the ring, then ends the run.
    /// </summary>
    public void Fail()
    {
        m_AngelScript.PlaySlidingPose(CSAngelScript.SLIDING_POSE.FAIL);
        TakeOffSwimRing();
        Stop();
    }

    public void Play()
    {
        // Guarded by m_start, so repeated calls do nothing. Steering and the heading reference are
        // reset before the body is released, and the body gets a 300 forward impulse only in
        // TRACKER.
        if (!m_start)
        {
            m_start = true;

            m_inputDirection = 0f;
            m_horizontal = 0f;

            m_direction = transform.rotation.eulerAngles.y;
            m_lastPos = transform.position;

            if (m_controller == SLIDING_CONTROLLER.TRACKER)
            {
                rigidbody.isKinematic = false;
                rigidbody.AddRelativeForce(0f, 0f, 300f, ForceMode.Impulse);  
            }
            else 
            {
                rigidbody.isKinematic = true;
            }

            m_hasSwimRing = true;

            EnableWaterSpark(true);

            m_CheckOutOfBoundsScript.Enable();

            CSMissionScript.Instance.ClearGameplayTempData();

            //ios禁止休眠
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
    }

    public void Stop()
    {
        // Also guarded by m_start. It makes the body kinematic again, clears buffs and turns off
        // the spark and bounds checking.
        if (m_start)
        {
            m_start = false;
            rigidbody.isKinematic = true;

            m_BuffScript.RemoveAllBuff();

            EnableWaterSpark(false);

            m_CheckOutOfBoundsScript.Disable();

            //ios可以休眠
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public void SlidingFinish()
    {
        // The launch direction is forward plus half up, normalized. The launch speed is double the
        // current forward speed, so 10 becomes 20.
        m_FinishPoint = transform.position;
        m_FinishDir = transform.forward + Vector3.up * 0.5f;
        m_FinishDir.Normalize();
        m_ControllerType = m_controller;
        m_controller = SLIDING_CONTROLLER.SLIDING_FINISH;
        m_FinishSpeed = GetSpeed() * 2f;

        m_FinishWaterSpark = CSEffectManagerScript.PlayEffect(CSEffectManagerScript.SALVATION_EFFECT.FINISH_WATER_EFFECT, CSEffectManagerScript.CAMERA_TYPE.CAMERA_3D);
        m_FinishWaterSpark.transform.position = m_FinishPoint;
        m_SpeedLine = CSEffectManagerScript.PlayEffect(CSEffectManagerScript.SALVATION_EFFECT.FINISH_SPEED_EFFECT, Camera.main.transform, CSEffectManagerScript.CAMERA_TYPE.CAMERA_3D);
        m_SpeedLine.transform.localPosition = new Vector3(0, 0, -20.0f);
        m_SpeedLine.transform.localRotation = Quaternion.identity;

        CSPostProcessScript.RadialBlur(2.0f, 0.5f);
        TakeOffSwimRing();
        // The camera trails the body in fly mode until SlidingWithFinish freezes it.
        m_FollowCamera.SwitchToFly();
        m_AngelScript.PlayFlyPose();
    }

    public void SlidingWithFinish()
    {
        // Moves the body along the launch direction every frame. Once it is 7.5 units from the
        // finish point, the camera is set to READY and placed 3 units along the launch direction,
        // looking back. At speed 20, that distance is reached in about 0.375 s.
        Vector3 distance = transform.position - m_FinishPoint;
        if (distance.magnitude >= 7.5f)
        {
            CSFollowCameraScript camera = Camera.main.GetComponent<CSFollowCameraScript>();
            camera.Mode = CSFollowCameraScript.MODE.READY;
            Camera.main.transform.position = transform.position + m_FinishDir * 3;
            Camera.main.transform.LookAt(transform.position);

            // Checking for no active fade keeps the fade in from being started again on later
            // frames.
            if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
            {
                CSFadeUIScript.Instance.SetActive(true);
                CSFadeUIScript.CallFadeIn(SlidingWithFinishFadeOver, 1);
            }
        }
        transform.position += m_FinishDir * Time.deltaTime * m_FinishSpeed;
    }

    void SlidingWithFinishFadeOver()
    {
        // Unregisters itself and restores the saved controller. On the tutorial step, the effects
        // are left in place for TakePictureTutorialOver to destroy.
        CSPanelControllerScript.HideHUD();

        CSFadeUIScript.DestoryFadeInAction(SlidingWithFinishFadeOver);

        if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_LV1_RUN)
        {
            m_controller = m_ControllerType;
            CSPanelControllerScript.ShowTakePictureTutorial();
            CSFadeUIScript.CallFadeOut(null, 2);
        }
        else
        {
            CSFadeUIScript.CallFadeOut(null, 2);

            m_controller = m_ControllerType;

            Destroy(m_FinishWaterSpark);
            Destroy(m_SpeedLine);

            m_CaptureModeScript.StartFlyToStage();
        }

        CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_LOBBY, true, true);
    }

    /// <summary>
    /// Ends the tutorial path with the same cleanup as the non-tutorial branch of
    /// SlidingWithFinishFadeOver.
    /// </summary>
    public void TakePictureTutorialOver()
    {
        CSFadeUIScript.CallFadeOut(null, 2);

        m_controller = m_ControllerType;

        Destroy(m_FinishWaterSpark);
        Destroy(m_SpeedLine);

        m_CaptureModeScript.StartFlyToStage();
    }

}
