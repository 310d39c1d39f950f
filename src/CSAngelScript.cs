using UnityEngine;

/// <summary>
/// The 3D angel on the object tagged Angel; her parent is the body that moves her. She wears one
/// angel model, a bikini and a swim ring, and plays her legacy animation clips by name.
/// </summary>
public class CSAngelScript : MonoBehaviour
{
	public enum SLIDING_POSE
	{
		FORWARD,
		LEFT,
		RIGHT,
		SWIM_RING_FORWARD,
		SWIM_RING_LEFT,
		SWIM_RING_RIGHT,
		ROCKET,
		FAIL,
	};

	/// <summary>
	/// The angel models by ANGEL_TYPE; only the one worn is active.
	/// </summary>
	public GameObject[] m_AngelArray = new GameObject[0];
	/// <summary>
	/// The swim ring models by SWIMRING_TYPE, kept under the angel.
	/// </summary>
	public GameObject[] m_SwimringArray = new GameObject[0];
	/// <summary>
	/// A bikini is the texture at this path plus its BIKINI_TYPE name, e.g. Texture/Bikini/BIKINI_01.
	/// </summary>
	public string m_BikiniPath = "Texture/Bikini/";
	/// <summary>
	/// Holds the children "Camera01" and "Camera01.Target" that photo mode frames her with.
	/// </summary>
	public GameObject m_CameraLensMove;
	/// <summary>
	/// Photo poses start this long after the landing pose and each is held for m_PoseTime.
	/// </summary>
	public float m_LandingTime = 1f;
	public float m_PoseTime = 2f;

	protected CSGlobalDefineScript.ANGEL_TYPE m_AngelType;
	protected CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;
	protected CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
	protected bool m_ShowSwimring;
	protected string m_Clip;

	protected bool m_IsPosing;
	protected float m_PoseTimer;
	protected int m_PoseIndex;
	protected int m_PoseLevelIndex;

	public GameObject CameraLensMove { get { return m_CameraLensMove; } }
	public GameObject Swimring { get { return GetItem(m_SwimringArray, (int)m_SwimringType); } }
	/// <summary>
	/// The attribute (ATTRIBUTE_TYPE as int) of the photo pose she holds.
	/// </summary>
	public int PoseIndex { get { return m_PoseIndex; } }
	/// <summary>
	/// The place of that pose among the bikini's poses, which is its place in the photo album.
	/// </summary>
	public int PoseLevelIndex { get { return m_PoseLevelIndex; } }

	void Update()
	{
		if (m_IsPosing && Time.time >= m_PoseTimer)
		{
			NextPose();
			m_PoseTimer = Time.time + m_PoseTime;
		}
	}

	/// <summary>
	/// Voices come in blocks of 12 per angel (11, 23, 35); the fourth and fifth angel share the
	/// first two blocks, as the buy sounds use them.
	/// </summary>
	static int GetVoice(CSGlobalDefineScript.ANGEL_TYPE type)
	{
		return 11 + 12 * ((int)type % 3);
	}

	public static void PlayAngelGoodItemSound()
	{
		CSAudioManager.PlaySound(GetVoice(CSSelectScript.m_SelectAngel.m_AngelType) + 1);
	}

	/// <summary>
	/// Shows the model of the given angel. With wearSelect she puts on the selected bikini and swim
	/// ring, otherwise she keeps what she wore.
	/// </summary>
	public void SwitchAngel(CSGlobalDefineScript.ANGEL_TYPE type, bool wearSelect)
	{
		m_AngelType = type;
		for (int i = 0; i < m_AngelArray.Length; i++)
		{
			if (m_AngelArray[i])
			{
				m_AngelArray[i].SetActive(i == (int)type);
			}
		}

		if (wearSelect)
		{
			Wear(CSSelectScript.m_SelectBikini.m_BikiniType, CSSelectScript.m_SelectSwimring.m_SwimringType);
		}
		else
		{
			Wear(m_BikiniType, m_SwimringType);
		}

		// The new model takes up the clip the old one was playing.
		if (m_Clip != null)
		{
			PlayClip(m_Clip);
		}
	}

	public void CheckWearOnPlay()
	{
		SwitchAngel(CSSelectScript.m_SelectAngel.m_AngelType, true);
		ShowSwimring(false);
	}

	public void CheckWearOnSelect(bool showSwimring)
	{
		SwitchAngel(CSSelectScript.m_SelectAngel.m_AngelType, true);
		ShowSwimring(showSwimring);
	}

	/// <summary>
	/// Stands her on the body for the count down, turned to the link point where the slide starts.
	/// </summary>
	public void Ready(Transform linkPoint)
	{
		ReadyToFly();
		if (linkPoint)
		{
			Vector3 dir = linkPoint.position - transform.position;
			dir.y = 0f;
			if (dir.magnitude > 0f)
			{
				transform.rotation = Quaternion.LookRotation(dir);
			}
		}
		PlayClip("Ready");
	}

	/// <summary>
	/// Back to her plain state on the body: no pose held, no swim ring shown.
	/// </summary>
	public void ReadyToFly()
	{
		m_IsPosing = false;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		ShowSwimring(false);
		PlayClip("Idle");
	}

	/// <summary>
	/// Puts the body on the capture point and starts the photo poses.
	/// </summary>
	public void ReadyToScreanShot(Transform capturePoint)
	{
		ReadyToFly();
		if (capturePoint && transform.parent)
		{
			transform.parent.position = capturePoint.position;
			transform.parent.rotation = capturePoint.rotation;
		}
		StartPosing(0f);
	}

	public void PlayRunPose()
	{
		transform.localRotation = Quaternion.identity;
		PlayClip("Run");
	}

	public void StartSliding(bool voice)
	{
		m_IsPosing = false;
		transform.localRotation = Quaternion.identity;
		ShowSwimring(true);
		PlaySlidingPose(Swimring ? SLIDING_POSE.SWIM_RING_FORWARD : SLIDING_POSE.FORWARD);
		if (voice)
		{
			CSAudioManager.PlaySound(GetVoice(m_AngelType) + 4);
		}
	}

	public void PlaySlidingPose(SLIDING_POSE pose)
	{
		string clip = "Slide_" + pose.ToString();
		if (clip != m_Clip)
		{
			PlayClip(clip);
		}
	}

	public void PlayFlyPose()
	{
		PlayClip("Fly");
	}

	public void PlayLandingPose()
	{
		PlayClip("Landing");
		StartPosing(m_LandingTime);
	}

	public void PlayFailPose()
	{
		m_IsPosing = false;
		ShowSwimring(false);
		PlayClip("Fail");
	}

	public void PlaySelectPose(bool voice)
	{
		m_IsPosing = false;
		PlayClip("Select");
		if (voice)
		{
			CSAudioManager.PlaySound(GetVoice(m_AngelType));
		}
	}

	void StartPosing(float delay)
	{
		m_IsPosing = true;
		m_PoseTimer = Time.time + delay;
		m_PoseLevelIndex = -1;
	}

	/// <summary>
	/// Takes the next of the bikini's poses; without pose data she shows one pose per attribute.
	/// </summary>
	void NextPose()
	{
		CSDataBaseScript.CSBikiniData data = null;
		if (CSDataBaseScript.instance != null)
		{
			data = CSDataBaseScript.instance.GetBikiniData(m_BikiniType);
		}
		CSDataBaseScript.CSBikiniPoseData[] poses = (data != null && data.m_BikiniPoseData != null && data.m_BikiniPoseData.Length > 0) ? data.m_BikiniPoseData : null;

		int count = poses != null ? poses.Length : (int)CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX;
		m_PoseLevelIndex = (m_PoseLevelIndex + 1) % count;
		m_PoseIndex = poses != null ? (int)poses[m_PoseLevelIndex].m_AttributeType : m_PoseLevelIndex;

		int clipIndex = poses != null ? poses[m_PoseLevelIndex].m_Index : 0;
		PlayClip("Pose_" + ((CSGlobalDefineScript.ATTRIBUTE_TYPE)m_PoseIndex).ToString() + "_" + clipIndex);
	}

	void Wear(CSGlobalDefineScript.BIKINI_TYPE bikini, CSGlobalDefineScript.SWIMRING_TYPE swimring)
	{
		m_BikiniType = bikini;
		m_SwimringType = swimring;

		GameObject model = GetItem(m_AngelArray, (int)m_AngelType);
		if (model)
		{
			Texture texture = Resources.Load(m_BikiniPath + bikini.ToString(), typeof(Texture2D)) as Texture;
			foreach (Renderer ren in model.GetComponentsInChildren<Renderer>())
			{
				ren.material.mainTexture = texture;
			}
		}

		ShowSwimring(m_ShowSwimring);
	}

	void ShowSwimring(bool show)
	{
		m_ShowSwimring = show;
		for (int i = 0; i < m_SwimringArray.Length; i++)
		{
			GameObject ring = m_SwimringArray[i];
			if (ring == null)
			{
				continue;
			}

			// A ring thrown off at the end of a run comes back onto her.
			if (ring.transform.parent != transform)
			{
				ring.transform.parent = transform;
				ring.transform.localPosition = Vector3.zero;
				ring.transform.localRotation = Quaternion.identity;
			}
			ring.SetActive(show && i == (int)m_SwimringType);
		}
	}

	void PlayClip(string clip)
	{
		m_Clip = clip;
		GameObject model = GetItem(m_AngelArray, (int)m_AngelType);
		Animation anim = model ? model.GetComponentInChildren<Animation>() : animation;
		if (anim)
		{
			anim.CrossFade(clip);
		}
	}

	static GameObject GetItem(GameObject[] array, int index)
	{
		if (index < 0 || index >= array.Length)
		{
			return null;
		}
		return array[index];
	}
}
