/*
 * Bridges Google Play billing events to the CSIAP layer. Static methods start queries, purchases
 * and restores through GoogleIAB, and the handlers, subscribed while the component is enabled,
 * carry the results back. A successful purchase is consumed at once, and only a successful consume
 * hands the product to CSIAP.GetProduct. Inventory results are cached in static fields so that
 * price lookup and restore can use them later. Payments are refused until the billing-supported
 * callback sets the flag, and s_restoring tells the consume handlers whether a consume came from a
 * restore or from a fresh purchase.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CSIAP_GoogleIAB : MonoBehaviour
{
	/// <summary>
	/// Owned purchases from the last successful inventory query; null until one arrives, and reused
	/// by RestoreCompletedTransactions.
	/// </summary>
	private	static	List<GooglePurchase>	s_purchases = null;
	
	static List<GoogleSkuInfo> s_skus;
	static bool s_canMakePayments;
	/// <summary>
	/// True while consuming purchases found in inventory or by a restore, false once a new purchase
	/// starts; it is passed on as the restore flag and mutes consume failures.
	/// </summary>
	static	bool	s_restoring;

	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += OnBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += OnPurchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += OnPurchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailedEvent;
	}


	/// <summary>
	/// Paired with OnEnable so a disabled or destroyed component stops receiving the static events.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= OnBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= OnBillingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= OnPurchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailedEvent;
	}


	void Start()
	{
		// Enter your base-64 encoded RSA public key from the developer console here.
		string publicKey = "YOUR_BASE64_RSA_PUBLIC_KEY";

		// Will not be able to make purchases until BillingSupported event is fired (success or failure)
		GoogleIAB.init( publicKey );
		GoogleIAB.areSubscriptionsSupported();
	}


	void OnBillingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		s_canMakePayments = true;
	}
	
	
	void OnBillingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
		s_canMakePayments = false;
	}
	
	
	void OnQueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( "queryInventorySucceededEvent" );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
	
		s_purchases = purchases;		
		s_skus = skus;
		// Each owned purchase returned here is consumed straight away, so it is granted again
		// through the consume handler with the restore flag set.
		if(purchases!=null && purchases.Count > 0)
		{		
			s_restoring = true;
			string[] purchasedIds = new string[ purchases.Count ];
			for( int i = 0 ; i < purchases.Count; i++ )
			{
				purchasedIds[i] = purchases[i].productId;
			}
			GoogleIAB.consumeProducts( purchasedIds );
		}
	}


	void OnQueryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	void OnPurchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}


	void OnPurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		// The purchase is consumed before it is granted; the grant happens in
		// OnConsumePurchaseSucceededEvent.
		GoogleIAB.consumeProduct( purchase.productId );
	}


	void OnPurchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		CSIAP.PurchaseFailed( error );
	}


	void OnConsumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		CSIAP.GetProduct( purchase.productId , 1 , purchase.orderId , purchase.purchaseToken , s_restoring );
	}


	void OnConsumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		// Consume failures during a restore are only logged; only a failed consume after a fresh
		// purchase reaches CSIAP.
		if( !s_restoring )
		{
			CSIAP.CunsumePurchaseFailed( error );
		}
	}


	public static bool CanMakePayments()
	{
        return s_canMakePayments;
	}
	
	
	public static void RequestProductData( string[] productIdentifiers )
	{
		GoogleIAB.queryInventory( productIdentifiers );
	}

	public static bool PurchaseProduct( string productIdentifier , int quantity = 1 )
    {
        if (!CanMakePayments())
            return false;

		// Clears the restore flag so that the coming consume is reported as a new purchase.
		s_restoring = false;
		Debug.Log( "GoogleIAB.purchaseProduct(" + productIdentifier + ")" );
		GoogleIAB.purchaseProduct( productIdentifier );
		
		return (true);
    }
	

	public static void RestoreCompletedTransactions()
	{
		// Works only from the cached inventory, so with none cached it does nothing and shows no
		// message; the message box appears right after the consume request, before any results
		// arrive.
		if( s_purchases != null && s_purchases.Count > 0 )
		{
			s_restoring = true;
			string[] purchasedIds = new string[ s_purchases.Count ];
			for( int i = 0 ; i < s_purchases.Count; i++ )
			{
				purchasedIds[i] = s_purchases[i].productId;
			}
			GoogleIAB.consumeProducts( purchasedIds );
			CSEtceteraScript.MessageBox( string.Empty , "Restore finished" , "Okay" );			
		}
	}
    
	public static string GetProductPrice( string productIdentifier )
	{
		if( s_skus != null )
		{
			foreach( GoogleSkuInfo sku in s_skus)
			{
				if ( sku.productId == productIdentifier )
				{
					string priceString = sku.price;
				    // Splits the price at its first digit into a currency prefix and a number,
				    // reformats the number and rejoins them, e.g. "NT$30.50" becomes "NT$31" and
				    // "$0.99" stays "$0.99". A price with no digit, an unknown id or no cached
				    // SKUs yields an empty string.
				    for (int i = 0; i < priceString.Length; i++)
				    {
				        if (char.IsDigit(priceString[i]))
				        {
				            var symbol = priceString.Substring(0, i);
				            var price = priceString.Substring(i);
							// Only the NT$ prefix is rounded up to a whole number; other
							// currencies are parsed and reprinted with their fraction.
							if( symbol == "NT$" )
							{
								double newPrice = System.Math.Ceiling( float.Parse( price ) );
								price = newPrice.ToString();
							}
							else
							{
								float pf = float.Parse( price );
								price = pf.ToString();
							}
				            return symbol + price;
				        }
				    }
					break;
				}
			}
		}
		return string.Empty;
	}
}
