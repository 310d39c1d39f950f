/*
 * Connects the HamiIAP plugin to the CSIAP layer. Awake attaches handlers to the HamiIAPManager
 * callbacks and then initializes the plugin, while static methods send product, purchase and
 * restore requests. A completed purchase is not granted directly: its transaction state is
 * requested first, and only state 1 grants the product. Product data from the last request is
 * cached for price lookup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public	class CSIAP_Hami : MonoBehaviour 
{
	/// <summary>
	/// Null until a product request completes, so GetProductPrice returns empty before then.
	/// </summary>
	static	List< HamiProduct >		s_allProducts;

	void Awake()
	{
		RegisterDelegate();
	}
		
	void RegisterDelegate()
	{
		HamiIAPManager.m_onRequestLoginSucceeded += delegate()
		{
			Debug.Log( "Login succeeded" );
		};
		HamiIAPManager.m_onRequestLoginCanceled += delegate()
		{
			Debug.Log( "Login canceled" );
		};
		HamiIAPManager.m_onRequestProductCompleted += delegate( List< HamiProduct > allProducts )
		{
			Debug.Log( "Received products count: " + allProducts.Count );
			s_allProducts = allProducts;
		};
		HamiIAPManager.m_onRequestProductFailed += delegate( string[] identifiers )
		{
			Debug.Log( "Received invalid product: " + identifiers );
		};
		HamiIAPManager.m_onPurchaseProductCompleted += delegate( HamiTransaction info )
		{			
			Debug.Log( "Purchased product: " + info );			
            HamiIAP.RequestTransactionState(info.m_productIdentifier, info.m_transactionIdentifier, info.m_receipt);
		};		
		HamiIAPManager.m_onPurchaseProductCanceled += delegate()
		{
			Debug.Log( "Purchase cancled" );	
			CSIAP.PurchaseCancelled( string.Empty );
		};
		HamiIAPManager.m_onRequestTransactionStateCompleted += delegate( string productIdentifier , int state )
		{
			Debug.Log( "TransactionState Completed" );
			// Any state other than 1 is reported as a failure, with the state number in the
			// message.
			if( state == 1 )
		    {
		        CSIAP.GetProduct( productIdentifier , 1 , string.Empty , string.Empty , false );
    		}
		    else
		    {
		        CSIAP.PurchaseFailed( "RequestTransactionState: " + state );
		    }
		};		
		HamiIAPManager.m_onRequestRestoreCompleted += delegate( HamiTransaction info ) 
		{
			Debug.Log( "Restore Completed" );			
			// Each restored transaction is granted with the restore flag set and with no order id
			// or token.
			CSIAP.GetProduct( info.m_productIdentifier , 1 , string.Empty , string.Empty , true );
		};		
		HamiIAPManager.m_onRequestRestoreFinished += delegate()
		{
			Debug.Log( "Restore Finished" );
		};
		HamiIAPManager.m_onRequestRestoreCanceled += delegate()
		{
			CSEtceteraScript.MessageBox( string.Empty , "Restore canceled" , "Cancel" );		
		};
		
		// Init runs after every handler is attached and receives this GameObject's name.
		HamiIAP.Init( gameObject.name );
	}
	
	
	public static bool CanMakePayments()
    {
        return (true);
    }
	
	public static void RequestProductData( string[] productIdentifiers )
	{
		HamiIAP.RequeseProducts( "SlidingAngel" , productIdentifiers );			
	}
	
	public static bool PurchaseProduct( string productIdentifier , int quantity = 1 )
    {
		return HamiIAP.PurchaseProduct( productIdentifier , quantity );		
    }

    public static void RestoreCompletedTransactions()
	{
		HamiIAP.RequestRestore( "SlidingAngel" );
	}
	
	public static string GetProductPrice( string productIdentifier )
	{
		if( s_allProducts != null )
		{
			foreach( HamiProduct product in s_allProducts )
			{
				if( product.m_identifier == productIdentifier )
				{
					string price = product.m_price;
					// TWD prices are rounded up and prefixed with the locale code, e.g. "29.5"
					// becomes "TWD30"; other locales keep the raw price string after their code.
					if( product.m_locale == "TWD" )
					{
						double newPrice = System.Math.Ceiling( float.Parse( price ) );
						price = newPrice.ToString();
					}
					return product.m_locale + price;
				}
			}
		}
		return string.Empty;    
    }
	
}
