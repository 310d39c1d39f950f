// Stand-in for the Hami in-app purchase plugin: unpaid. Every purchase is cancelled through m_onPurchaseProductCanceled unless a test's own call sets it paid (HamiIAP.SetPaidForTest).
using System;
using System.Collections.Generic;
using UnityEngine;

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
	static bool s_paid;
	static List<string> s_transactions = new List<string>();

	static HamiIAP()
	{
		Engine.OnReset += () => { s_paid = false; s_transactions.Clear(); };
	}

	/// <summary>
	/// Test-only: with paid set, a purchase completes and its transaction state answers 1.
	/// </summary>
	public static void SetPaidForTest(bool paid) { s_paid = paid; }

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
		if (!s_paid)
		{
			PluginQueue.Later(() => { if (HamiIAPManager.m_onPurchaseProductCanceled != null) HamiIAPManager.m_onPurchaseProductCanceled(); });
			return true;
		}
		HamiTransaction info = new HamiTransaction { m_productIdentifier = identifier, m_transactionIdentifier = "stand-in." + (s_transactions.Count + 1), m_receipt = "stand-in" };
		s_transactions.Add(info.m_transactionIdentifier);
		PluginQueue.Later(() => { if (HamiIAPManager.m_onPurchaseProductCompleted != null) HamiIAPManager.m_onPurchaseProductCompleted(info); });
		return true;
	}

	public static void RequestTransactionState(string identifier, string transactionIdentifier, string receipt)
	{
		int state = s_transactions.Contains(transactionIdentifier) ? 1 : 0;
		PluginQueue.Later(() => { if (HamiIAPManager.m_onRequestTransactionStateCompleted != null) HamiIAPManager.m_onRequestTransactionStateCompleted(identifier, state); });
	}

	public static void RequestRestore(string game)
	{
		PluginQueue.Later(() => { if (HamiIAPManager.m_onRequestRestoreFinished != null) HamiIAPManager.m_onRequestRestoreFinished(); });
	}
}
