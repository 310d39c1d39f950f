/*
 * Animates a pooled set of spark sprites. Start turns each template in m_Sparks into m_BackupCount
 * inactive objects held in m_InstanceList. Sparking moves random idle sparks into m_PoolList,
 * starts a 2.5 second fade and gives them an upward push. MoveToPlus sends one spark toward the
 * last target, and SparkFinish returns it to the idle list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSSparkScript : MonoBehaviour 
{
	/// <summary>
	/// Copies per template, including the template itself. Example: two templates with 10 give 20
	/// sparks.
	/// </summary>
	public int m_BackupCount = 10;
	public GameObject[] m_Sparks;
	
	/// <summary>
	/// Idle sparks available to Sparking.
	/// </summary>
	protected List<GameObject>		         m_InstanceList  = new List<GameObject>();
	/// <summary>
	/// Sparks currently shown.
	/// </summary>
	protected List<GameObject>		         m_PoolList = new List<GameObject>();	
	protected Vector3                        m_TargetPosition;
	

	void Start()
	{
	    m_InstanceList.Clear();
	    m_PoolList.Clear();
		
		foreach(GameObject obj in m_Sparks)
		{
			m_InstanceList.Add(obj);
			
			// Loops to m_BackupCount - 1 because the template itself is already the first copy.
			for(int i = 0;i < m_BackupCount - 1;i++)
			{
				GameObject clone = Instantiate(obj,Vector3.zero,Quaternion.identity) as GameObject;
				clone.transform.parent = this.transform;
				clone.transform.localPosition = obj.transform.localPosition;
				clone.transform.localScale    = obj.transform.localScale;
				m_InstanceList.Add(clone);
					
				clone.SetActive(false);
			}
			
			obj.SetActive(false);
		}
	    
	}
	
	public void Sparking(int count,Vector3 startpoint,Vector3 target)
	{
		for(int i = 0;i < count;i++)
		{
		    // If count exceeds the idle sparks, the loop stops early; for example 25 requested
		    // with 20 idle shows 20.
		    if(m_InstanceList.Count <= 0)
			    break;
			
			GameObject spark;
			
			int index = Random.Range(0,m_InstanceList.Count);
			
			spark  = m_InstanceList[index];
			spark.SetActive(true);
			spark.transform.localPosition = startpoint;
					
			UISprite uisprite = spark.GetComponent<UISprite>();
			if(uisprite != null)
			{
				uisprite.color = Color.white;
				

				Holoville.HOTween.TweenParms tparam = new Holoville.HOTween.TweenParms();
				    tparam.AutoKill(true);
				tparam.Prop("color",new Color(1,1,1,0));
				tparam.Ease(Holoville.HOTween.EaseType.EaseOutSine);
				tparam.OnComplete(this.gameObject,"SparkFinish",spark,SendMessageOptions.DontRequireReceiver);
				
				Holoville.HOTween.HOTween.To(uisprite,2.5f,tparam);
			}
					
			// The push is 1 to 2 units up, with a random sideways part between -1 and 1.
			spark.rigidbody.AddForce(new Vector3(Random.Range(-1f,1f),Random.Range(1f,2f),0));
			
			m_PoolList.Add(spark);
			m_InstanceList.Remove(spark);
		}
		
		// Set after the loop, so MoveToPlus always aims at the target of the most recent Sparking
		// call.
		m_TargetPosition = target;
		
	}
	
	public void MoveToPlus(GameObject obj)
	{
		// The fade from Sparking is stopped, so only this move returns the spark to the pool.
		Holoville.HOTween.HOTween.Kill(obj.GetComponent<UISprite>());
		Holoville.HOTween.TweenParms tparam = new Holoville.HOTween.TweenParms();
		    tparam.AutoKill(true);
		tparam.Prop("localPosition",m_TargetPosition);
		tparam.Ease(Holoville.HOTween.EaseType.EaseOutQuart);
		tparam.OnComplete(this.gameObject,"SparkFinish",obj,SendMessageOptions.DontRequireReceiver);
				
		Holoville.HOTween.HOTween.To(obj.transform,1,tparam);
	}

    /// <summary>
    /// Zeroing the velocity keeps the pushed motion from carrying over when the spark is reused.
    /// </summary>
    public void SparkFinish(GameObject obj)
	{			
		obj.SetActive(false);
	    obj.rigidbody.velocity = Vector3.zero;
		
		m_InstanceList.Add(obj);
		m_PoolList.Remove(obj);
	}
}
