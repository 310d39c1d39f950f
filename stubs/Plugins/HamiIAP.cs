// Stand-in for the Hami in-app purchase plugin: unpaid. Every purchase is cancelled through m_onPurchaseProductCanceled.
using System;
using System.Collections.Generic;

public class HamiProduct
{
	public string m_identifier;
	public string m_price = string.Empty;
	public string m_locale = string.Empty;
}

public class HamiTransaction
{
	public string m_productIdentifier;
	public string m_transactionIdentifier;
	public string m_receipt;

	public override string ToString()
	{
		return "<HamiTransaction> " + m_productIdentifier + ", " + m_transactionIdentifier;
	}
}

public static class HamiIAPManager
{
	public static Action m_onRequestLoginSucceeded;
	public static Action m_onRequestLoginCanceled;
	public static Action<List<HamiProduct>> m_onRequestProductCompleted;
	public static Action<string[]> m_onRequestProductFailed;
	public static Action<HamiTransaction> m_onPurchaseProductCompleted;
	public static Action m_onPurchaseProductCanceled;
	public static Action<string, int> m_onRequestTransactionStateCompleted;
	public static Action<HamiTransaction> m_onRequestRestoreCompleted;
	public static Action m_onRequestRestoreFinished;
	public static Action m_onRequestRestoreCanceled;
}

public static class HamiIAP
{
	/// <summary>
	/// gameObjectName is ignored. Answers come back through PluginQueue to the HamiIAPManager
	/// delegates, not as messages sent to a named object.
	/// </summary>
	public static void Init(string gameObjectName) { }

	public static void RequeseProducts(string game, string[] identifiers)
	{
		List<HamiProduct> products = new List<HamiProduct>();
		foreach (string id in identifiers)
			products.Add(new HamiProduct { m_identifier = id });
		PluginQueue.Later(() => { if (HamiIAPManager.m_onRequestProductCompleted != null) HamiIAPManager.m_onRequestProductCompleted(products); });
	}

	public static bool PurchaseProduct(string identifier, int quantity)
	{
		PluginQueue.Later(() => { if (HamiIAPManager.m_onPurchaseProductCanceled != null) HamiIAPManager.m_onPurchaseProductCanceled(); });
		// true is returned even though a cancel always follows.
		return true;
	}

	public static void RequestTransactionState(string identifier, string transactionIdentifier, string receipt)
	{
		PluginQueue.Later(() => { if (HamiIAPManager.m_onRequestTransactionStateCompleted != null) HamiIAPManager.m_onRequestTransactionStateCompleted(identifier, 0); });
	}

	public static void RequestRestore(string game)
	{
		PluginQueue.Later(() => { if (HamiIAPManager.m_onRequestRestoreFinished != null) HamiIAPManager.m_onRequestRestoreFinished(); });
	}
}
