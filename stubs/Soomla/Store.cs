// Stand-in for the Soomla Store SDK (Soomla.Store), the billing service. Its market answers every
// purchase unpaid; only a test's own call sets Paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name;
		public string ItemId;

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			ItemId = itemId;
		}
	}

	public class PurchaseWithMarket
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseWithMarket PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId)
			: base(name, description, itemId)
		{
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		/// <summary>
		/// Amount and currency id are dropped, so a pack credits no currency in this stub, unlike
		/// Soomla.
		/// </summary>
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType)
		{
		}
	}

	public class VirtualCategory
	{
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		/// <summary>
		/// Whether the market answers purchases paid; only a test sets it.
		/// </summary>
		public static bool Paid;

		public static void Initialize(IStoreAssets storeAssets)
		{
			assets = storeAssets;
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action OnSoomlaStoreInitialized;
		public static Action<int> OnUnexpectedStoreError;
	}

	public static class StoreInventory
	{
		/// <summary>
		/// Asks the market for the item, among the store's goods and currency packs.
		/// </summary>
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = SoomlaStore.assets == null ? null : SoomlaStore.assets.GetGoods()
				.Concat<PurchasableVirtualItem>(SoomlaStore.assets.GetCurrencyPacks()).FirstOrDefault(i => i.ItemId == itemId);
			if (item == null)
			{
				// An unknown item id raises the error event here; Soomla throws
				// VirtualItemNotFoundException instead.
				StoreEvents.OnUnexpectedStoreError?.Invoke(0);
				return;
			}
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			Debug.Log("Market: purchase of " + item.Name + " for " + item.PurchaseType.Price + (SoomlaStore.Paid ? ", paid" : ", unpaid"));
			if (SoomlaStore.Paid)
			{
				StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
				StoreEvents.OnItemPurchased?.Invoke(item, "");
			}
		}
	}
}
