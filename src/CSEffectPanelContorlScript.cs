/*
 * Keeps a pool of coin sprites, cloned from the m_Coin template, and builds a star pool the same
 * way from m_Star. Pool1 holds hidden sprites ready for use and Pool2 holds coins in flight.
 * PlayCoinToPool moves the first free coin from Pool1 to Pool2 and starts its flight. RestoreCoin
 * is called by the coin itself on arrival; it moves the coin back, hides it and plays a sound.
 * Start fills the pools, so it must run before any PlayCoinToPool call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSEffectPanelContorlScript : MonoBehaviour 
{
	public UISprite m_Coin;
	public UISprite m_Star;
	public UISprite m_Heart;
	
	public int m_CoinBackupCount = 30;
	public int m_StarBackupCount = 10;

	protected List<UISprite> m_CoinPool1 = new List<UISprite>();
	protected List<UISprite> m_CoinPool2 = new List<UISprite>();
	
	protected List<UISprite> m_StartPool1 = new List<UISprite>();
	protected List<UISprite> m_StartPool2 = new List<UISprite>();
	
#region MonoBehaviour Functions
	void Start () 
	{
		//Coin
        m_CoinPool1.Clear();
        m_CoinPool2.Clear();
        // The template is pooled too, so the pool holds m_CoinBackupCount + 1 coins, e.g. 31 with
        // the default of 30.
        m_CoinPool1.Add(m_Coin);
        for(int i = 0; i < m_CoinBackupCount; ++i)
        {
            GameObject go = GameObject.Instantiate(m_Coin.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            if(go)
            {
                // Instantiate puts clones at the world origin, so each is reparented beside the
                // template and copies its local position and scale.
                go.transform.parent = m_Coin.transform.parent;
                go.transform.localPosition = m_Coin.transform.localPosition;
                go.transform.localScale = m_Coin.transform.localScale;
				
                UISprite sprite = go.GetComponent<UISprite>();
                m_CoinPool1.Add(sprite);
            }
        }
		
        foreach(UISprite sprite in m_CoinPool1)
        {
            sprite.gameObject.SetActive(false);
        }
		
		//Star
        m_StartPool1.Clear();
        m_StartPool2.Clear();
        m_StartPool1.Add(m_Star);
        for(int i = 0; i < m_StarBackupCount; ++i)
        {
            GameObject go = GameObject.Instantiate(m_Star.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
            if(go)
            {
                go.transform.parent = m_Star.transform.parent;
                go.transform.localPosition = m_Star.transform.localPosition;
                go.transform.localScale = m_Star.transform.localScale;
				
                UISprite sprite = go.GetComponent<UISprite>();
                m_StartPool1.Add(sprite);
            }
        }
		
        foreach(UISprite sprite in m_StartPool1)
        {
            sprite.gameObject.SetActive(false);
        }
	}
#endregion
	
	public void PlayCoinToPool(Vector3 start, Vector3 end)
	{
		// When every coin is in flight, the request is dropped and the pool does not grow.
		if (m_CoinPool1.Count == 0) return;
		
        UISprite sprite = m_CoinPool1[0];
        sprite.gameObject.SetActive(true);
		
        CSEffectCoinScript controller = sprite.GetComponent<CSEffectCoinScript>();
		
        controller.PlayCoinToPool(start, end);
		
        m_CoinPool2.Add(sprite);
        m_CoinPool1.Remove(sprite);
	}
	
	public void RestoreCoin(UISprite coin)
	{
        m_CoinPool1.Add(coin);
        m_CoinPool2.Remove(coin);
        coin.gameObject.SetActive(false);
		CSAudioManager.PlaySound (1);
	}
}
