/*
 * Sells two families of coin packs, five childhood-coin and five game-coin, through an in-app
 * store, and turns a confirmed purchase into coin balances. Each product's integer value indexes
 * the parallel tables of store ids, coin amounts, prices and analytics event names. A purchase
 * either goes to the store component added in Awake or, in the China region, through a
 * confirmation dialog. Either way GetProduct ends up sending a verification packet with the coin
 * amounts. OnIapVerifyCompleted handles the answer, updating the saved coins, showing the result
 * and hiding the waiting indicator that PurchaseProduct showed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public	class CSIAP : MonoBehaviour
{
	static IAP_PRODUCT m_tempProduct;
	
	/// <summary>
	/// Order matters: position i is the store id for the product whose integer value is i, and
	/// Awake builds the reverse lookup from that.
	/// </summary>
	public	static	string[]	s_productIds = {
		"com.tallelia.bg.cc_1",
		"com.tallelia.bg.cc_2",
		"com.tallelia.bg.cc_3",
		"com.tallelia.bg.cc_4",
		"com.tallelia.bg.cc_5",
		"com.tallelia.bg.gc_1",
		"com.tallelia.bg.gc_2",
		"com.tallelia.bg.gc_3",
		"com.tallelia.bg.gc_4",
		"com.tallelia.bg.gc_5",
	};

	/// <summary>
	/// Amount granted per product outside China, by the same index; the first five are childhood
	/// coins and the last five game coins.
	/// </summary>
	static int[] s_exchange = {
		30, 165, 345, 900, 1875,
		5000, 27500, 57500, 150000, 320000	
	};

	static int[] s_exchangeChina = {
		60, 315, 660, 1725, 3600,
		6000, 31500, 66000, 172500, 360000
	};

	/// <summary>
	/// Static and filled in Awake, so it is empty until a CSIAP has woken; Dictionary.Add throws if
	/// a second instance's Awake runs in the same session.
	/// </summary>
	public	static	Dictionary< string , IAP_PRODUCT >	s_identifierToType = new Dictionary< string , IAP_PRODUCT >();

	void Awake()
	{
		for( int i = 0 ; i < 10 ; i++ )
		{
			s_identifierToType.Add( s_productIds[i] , (IAP_PRODUCT)i );
		}
		gameObject.AddComponent< CSIAP_GoogleIAB >();	
	}

	void OnEnable()
	{
        CSReceivePacketScript.onIapVerifyCompleted += OnIapVerifyCompleted;
	}

	void OnDisable()
	{
        CSReceivePacketScript.onIapVerifyCompleted -= OnIapVerifyCompleted;
	}
	
	/// <summary>
	/// A result of 1 means success, and -1 in cc or gc means that balance is left unchanged; both
	/// branches end by hiding the waiting indicator.
	/// </summary>
	void OnIapVerifyCompleted( int result , int cc , int gc , string pid )
	{
		if( result == 1 )
		{
			if( cc != -1 )
			{
				CSSaveDataScript.RestoreCCoins( cc );
			}

			if( gc != -1 )
			{
				CSSaveDataScript.RestoreGCoins( gc );
			}
			CSEtceteraScript.MessageBox( CSLocalizedStringScript.GetString( 361 ) , string.Empty , "Okay" );
			if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
			{
				UmengAnalyticsSuccessEvent( s_identifierToType[ pid ] );
			}
		}
		else
		{
			CSEtceteraScript.MessageBox( CSLocalizedStringScript.GetString( 362 ) , "Purchase verify failed!" , "Cancel" );
			if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
			{
				UmengAnalyticsFailureEvent();
			}
		}
		CSIAPWaitingScript.Show( false );
	}

	/// <summary>
	/// Sets only the output that matches the product's family and leaves the other at 0, so the
	/// caller can send both values. For example, a product with value 5 yields cc 0 and gc 5000, or
	/// 6000 in China.
	/// </summary>
	static void GetProductExchange( IAP_PRODUCT product , out int cc , out int gc )
	{
		cc = 0;
		gc = 0;
		switch( product )
		{
		case IAP_PRODUCT.CHILDHOOD_COIN_1:
		case IAP_PRODUCT.CHILDHOOD_COIN_2:
		case IAP_PRODUCT.CHILDHOOD_COIN_3:
		case IAP_PRODUCT.CHILDHOOD_COIN_4:
		case IAP_PRODUCT.CHILDHOOD_COIN_5:
			if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
			{
				cc = s_exchangeChina[(int)product];
			}
			else
			{
				cc = s_exchange[(int)product];
			}
			break;
		case IAP_PRODUCT.GAME_COIN_1:
		case IAP_PRODUCT.GAME_COIN_2:
		case IAP_PRODUCT.GAME_COIN_3:
		case IAP_PRODUCT.GAME_COIN_4:
		case IAP_PRODUCT.GAME_COIN_5:
			if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
			{
				gc = s_exchangeChina[(int)product];
			}
			else
			{
				gc = s_exchange[(int)product];
			}
			break;
		}
	}
	
	public	static	void	RequestProductData()
	{
		CSIAP_GoogleIAB.RequestProductData( s_productIds );
	}


    public static void RestoreCompletedTransactions()
    {
        CSIAP_GoogleIAB.RestoreCompletedTransactions();
    }
	
	/// <summary>
	/// In China the price is fixed text, such as "RMB 30" for value 1. Elsewhere it is the store's
	/// price string, and a null or empty result falls back to the TWD table, so value 2 gives "TWD
	/// 300".
	/// </summary>
	public	static	string	GetProductPrice( IAP_PRODUCT product )
	{
		string txt = null;
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			int[] prices = { 6 , 30 , 60 , 150 , 300 , 
							 6 , 30 , 60 , 150 , 300   };
			txt = "RMB " + prices[(int)product];
		}
		else
		{
			txt = CSIAP_GoogleIAB.GetProductPrice( s_productIds[ (int)product ] );
		}
		if( string.IsNullOrEmpty( txt ) || txt == string.Empty )
		{
			int[] prices = { 30 , 150 , 300 , 750 , 1490,
							 30 , 150 , 300 , 750 , 1490};	
			return "TWD " + prices[(int)product];
		}
		else
		{
			return txt;
		}
	}	

	/// <summary>
	/// Localized string 443 gets the price as its first argument and text such as the coin title
	/// followed by " X 345" as its second.
	/// </summary>
	public	static	string	GetPurchaseMessage( IAP_PRODUCT product )	
	{
		string price = GetProductPrice( product );		
		string descript = GetProductDescript( product );

		switch( product )
		{
		case IAP_PRODUCT.CHILDHOOD_COIN_1:
		case IAP_PRODUCT.CHILDHOOD_COIN_2:
		case IAP_PRODUCT.CHILDHOOD_COIN_3:
		case IAP_PRODUCT.CHILDHOOD_COIN_4:
		case IAP_PRODUCT.CHILDHOOD_COIN_5:
			descript = CSLocalizedStringScript.GetString( CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN ) + " X " + descript;
			break;
		case IAP_PRODUCT.GAME_COIN_1:
		case IAP_PRODUCT.GAME_COIN_2:
		case IAP_PRODUCT.GAME_COIN_3:
		case IAP_PRODUCT.GAME_COIN_4:
		case IAP_PRODUCT.GAME_COIN_5:
			descript = CSLocalizedStringScript.GetString( CSLocalizedStringScript.TITLE_ID.COIN ) + " X " + descript;
			break;
		}
		return string.Format( CSLocalizedStringScript.GetString( 443 ) , price , descript );
	}
	
	
	public	static	string	GetProductDescript( IAP_PRODUCT product )
	{
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			return s_exchangeChina[ (int)product ].ToString();
		}
		else
		{
			return s_exchange[ (int)product ].ToString();
		}
	}

	static void UmengAnalyticsFailureEvent()
	{
		MobclickAgent.onEvent( "Pay_Failure" );
	}

	static void UmengAnalyticsSuccessEvent( IAP_PRODUCT product )
	{
		string[] events = { 
			"PayC6" , "PayC30" , "PayC60" , "PayC150" , "PayC300" , 
			"PayL6" , "PayL30" , "PayL60" , "PayL150" , "PayL300"
		};

		// The bounds check keeps an out-of-range product from indexing past the event table; such
		// a product sends no event.
		if( (int)product < events.Length )
		{
			MobclickAgent.onEvent( "Pay_Success" , events[(int)product] );
		}
	}
	
	/// <summary>
	/// The China path ignores quantity and, after the player confirms, calls GetProduct with
	/// quantity 1 and empty transaction and receipt. Elsewhere the waiting indicator appears only
	/// when the store call reports that a purchase started.
	/// </summary>
	public	static	void	PurchaseProduct( IAP_PRODUCT product , int quantity = 1 )
	{
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			m_tempProduct = product;
			CSEtceteraScript.MessageBox( string.Empty , GetPurchaseMessage( product ) , CSLocalizedStringScript.GetString( 382 ) , CSLocalizedStringScript.GetString( 383 ) , ( bool isOk ) =>
			{
				if( isOk )
				{
					GetProduct( s_productIds[ (int)product ] , 1 , string.Empty , string.Empty , false );
				}
			});
		}
		else
		{
			if( CSIAP_GoogleIAB.PurchaseProduct( s_productIds[ (int)product ] , quantity ) )
			{
				CSIAPWaitingScript.Show( true );
			}
		}
	}

	
	/// <summary>
	/// These three store callbacks each hide the waiting indicator before showing their error, so a
	/// failed or cancelled purchase leaves no indicator on screen.
	/// </summary>
	public	static	void	PurchaseCancelled( string error )
	{
		CSIAPWaitingScript.Show( false );
		CSEtceteraScript.MessageBox( CSLocalizedStringScript.GetString( 363 ) , error , "Cancel" );			
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			UmengAnalyticsFailureEvent();
		}
	}
	
	public	static	void	PurchaseFailed( string error )
	{
		CSIAPWaitingScript.Show( false );
		CSEtceteraScript.MessageBox( CSLocalizedStringScript.GetString( 362 ) , error , "Cancel" );			
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			UmengAnalyticsFailureEvent();
		}
	}	

	public	static	void	CunsumePurchaseFailed( string error )
	{
		CSIAPWaitingScript.Show( false );
		CSEtceteraScript.MessageBox( "Consume Purchase Failed" , error , "Cancel" );			
		if( CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.CHINA )
		{
			UmengAnalyticsFailureEvent();
		}
	}

	/// <summary>
	/// The productIdentifier must be one of s_productIds; an unknown id makes the dictionary lookup
	/// throw before anything is sent. Coin balances change only later, when the verification reply
	/// reaches OnIapVerifyCompleted.
	/// </summary>
	public	static	void	GetProduct( string productIdentifier , int quantity , string transactionIdentifier , string receipt , bool isRestore )
	{
		int cc , gc;
		GetProductExchange( s_identifierToType[ productIdentifier ] , out cc , out gc );

		CSSendPacketScript.SendVerifyIAP( 2 , 
			productIdentifier , 
			quantity ,
			transactionIdentifier , 
			receipt ,
			cc , gc );

		// 记录关卡编号
		int indexLevel = 0 ;
		// Scans theme slots 3 to 5 and levels 0 to 3 and keeps the last unlocked one, giving an
		// index from 0 to 11. For example, slot 4, level 2 gives (4-3)*4+2 = 6. If nothing is
		// unlocked, the index stays 0.
		for( int i= 3 ; i < 6 ; i++ )
		{
			for( int level = 0 ; level < 4 ; level++ )
			{
				if( CSSaveDataScript.m_ThemeSceneSaveData[i].m_LevelUnLock[level] )
				{
					indexLevel = ( i - 3 ) * 4 + level;
				}
			}
		}
		// 记录玩家购买数量
		if(productIdentifier.Contains("childhood_coin")||productIdentifier.Contains("com.childhood.slidingangel.coin")||productIdentifier.Contains(".cc_"))
		{
				// The ids in s_productIds match the ".cc_" and ".gc_" tests, so each reports with
				// the balance of its own coin type.
				CSFlurryEventHandler.Instance.Castle_Buy(indexLevel,CSSaveDataScript.m_TotalChildhoodCoins,productIdentifier);
		}
		else
		if(productIdentifier.Contains("childhood_gcoin")||productIdentifier.Contains("com.childhood.slidingangel.gcoin")||productIdentifier.Contains(".gc_"))
		{
			CSFlurryEventHandler.Instance.Castle_Buy(indexLevel,CSSaveDataScript.m_TotalCoins,productIdentifier);	
		}
	}
}
