// Plain stand-in for the outside store's billing: every purchase is answered unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using VellaDor.Utils;

namespace VellaDor.Service
{
	/// <summary>
	/// In-app purchases. Stand-in billing: the store never answers with products, so it finishes
	/// initialising without a controller, and it answers every purchase unpaid.
	/// </summary>
	public class IAPService
	{
		public static event Action<IAPProduct> OnPurchaseSucceed;
		public static event Action<string> OnPurchaseDiscard;
		public static event Action<bool> OnInitializationFinished;

		public IStoreController StoreController { get; private set; }

		List<IAPProduct> products;

		public IAPService ()
		{
			products = JsonUtility.FromJson<IAPConfiguration> (Resources.Load<TextAsset> ("IAPConfig").text).products;
			ServiceLocator.Set<IAPService> (this);
		}

		public void Initialize ()
		{
			if (OnInitializationFinished != null) {
				OnInitializationFinished (StoreController != null);
			}
		}

		public void BuyProductID (string productID)
		{
			if (OnPurchaseDiscard != null) {
				OnPurchaseDiscard ("unpaid");
			}
		}
	}
}
