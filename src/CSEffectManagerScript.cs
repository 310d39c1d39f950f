using UnityEngine;

/// <summary>
/// Makes effect objects from the prefabs under Resources/Effect. A missing prefab gives an empty
/// object of the same name. CAMERA_2D effects join their parent's (UI) layer so the UI camera
/// shows them; CAMERA_3D effects keep the prefab's layer for the main camera.
/// </summary>
public class CSEffectManagerScript {

	public enum CAMERA_TYPE
	{
		CAMERA_2D,
		CAMERA_3D,
	}

	public enum SALVATION_EFFECT
	{
		SPARK_EFFECT,
		FINISH_WATER_EFFECT,
		FINISH_SPEED_EFFECT,
	}

	/// <summary>
	/// Prefab paths by SALVATION_EFFECT.
	/// </summary>
	private static readonly string[] s_EffectPaths = {
		"Effect/SparkEffect",
		"Effect/FinishWaterEffect",
		"Effect/FinishSpeedEffect",
	};

	/// <summary>
	/// Prefab paths by sprite effect code; 0 is the UI button click.
	/// </summary>
	private static readonly string[] s_SpritePaths = {
		"Effect/UIButtonClickSprite",
	};

	/// <summary>
	/// Sprite effects play once and are removed after this many seconds.
	/// </summary>
	private const float SPRITE_LIFE_TIME = 1f;

	public static GameObject PlayEffect(SALVATION_EFFECT effect, CAMERA_TYPE cameraType)
	{
		return Create(s_EffectPaths[(int)effect], null, cameraType);
	}

	public static GameObject PlayEffect(SALVATION_EFFECT effect, Transform parent, CAMERA_TYPE cameraType)
	{
		return Create(s_EffectPaths[(int)effect], parent, cameraType);
	}

	public static GameObject PlaySprite(int code, Transform parent, CAMERA_TYPE cameraType)
	{
		GameObject obj = Create(s_SpritePaths[code], parent, cameraType);
		Object.Destroy(obj, SPRITE_LIFE_TIME);
		return obj;
	}

	private static GameObject Create(string path, Transform parent, CAMERA_TYPE cameraType)
	{
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		GameObject obj;
		if (prefab != null)
			obj = (GameObject)Object.Instantiate(prefab);
		else
			obj = new GameObject(path.Substring(path.LastIndexOf('/') + 1));

		if (parent != null)
		{
			Vector3 scale = obj.transform.localScale;
			obj.transform.parent = parent;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = scale;

			if (cameraType == CAMERA_TYPE.CAMERA_2D)
				obj.layer = parent.gameObject.layer;
		}
		return obj;
	}
}
