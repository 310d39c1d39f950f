/*
 * Builds radial shine effects. For each ShiningObject, Start fans its sprite out into m_SplitCount
 * copies spaced evenly around this object. When alpha is on, each copy also gets an endless yoyo
 * fade to transparent. Update spins every copy when rotation is on.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class CSShiningEffectScript : MonoBehaviour 
{
	
	[System.Serializable]
	public class ShiningObject
	{
		public UISprite m_Sprite;
		public int m_SplitCount;
		
		public bool m_IsRotate;
		public float m_RoateSpeed;
		
		public bool m_IsAlpha;
		public float m_AlphaBlendingTime;
		
		public List<UISprite> m_SpriteList;
	}
	public ShiningObject[] m_ObjArray;
	#region MonoBehaviour Functions
	
	void Start ()
	{
		foreach (ShiningObject obj in m_ObjArray)
		{
			obj.m_SpriteList = new List<UISprite>();
			// For example, a split count of 6 gives 60 degrees. The original sprite keeps its own
			// angle and the five clones sit at 60, 120, 180, 240 and 300 degrees.
			float splitAngle = 360.0f / obj.m_SplitCount;
			obj.m_SpriteList.Add(obj.m_Sprite);
			for (int i=0; i<(obj.m_SplitCount-1); ++i)
			{
				GameObject go = MonoBehaviour.Instantiate(obj.m_Sprite.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
				go.transform.parent = transform;
				go.transform.localRotation = Quaternion.Euler(0f, 0f, splitAngle * i + splitAngle);
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = new Vector3 (obj.m_Sprite.GetAtlasSprite().inner.width, obj.m_Sprite.GetAtlasSprite().inner.height, 0f);
				obj.m_SpriteList.Add (go.GetComponent<UISprite>());
			}
		}
		
		foreach (ShiningObject obj in m_ObjArray)
		{
			foreach (UISprite sprite in obj.m_SpriteList)
			{
				if (obj.m_IsAlpha)
				{
					sprite.color = Color.white;
					
					TweenParms parms = new TweenParms();
					parms.AutoKill(true);
					parms.Prop("color", new Color(1f, 1f, 1f, 0f));
					parms.Ease(EaseType.EaseOutSine);
					parms.Loops(-1, LoopType.Yoyo);
					
					// Each sprite gets its own tween, going from white to clear and back, each leg
					// lasting m_AlphaBlendingTime seconds.
					HOTween.To(sprite, obj.m_AlphaBlendingTime, parms);
				}
			}			
		}
	}
	void Update ()
	{
		foreach (ShiningObject obj in m_ObjArray)
		{
			foreach (UISprite sprite in obj.m_SpriteList)
			{
				if (obj.m_IsRotate)
				{
					sprite.transform.Rotate(0, 0, obj.m_RoateSpeed * Time.deltaTime);
				}
			}
		}
	}
	#endregion
}
