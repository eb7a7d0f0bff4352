using Soomla.Store;

namespace Soomla
{
    public class InAppStore : IStoreAssets
    {
		/// <summary>
		/// Every pack names this id as its currency, so renaming it means changing every pack.
		/// </summary>
		public const string MONEY_CURRENCY = "money_currency";
		/// <summary>
		/// Each product id is both the store item id and the market id, so it must match the market
		/// listing.
		/// </summary>
		public const string NO_ADDS_PRODUCT_ID = "remove_ads_paramedics";
		public const string MONEY_THOUSAND_PRODUCT_ID = "money_1000";
		public const string MONEY_FIVETHOUSAND_PRODUCT_ID = "money_5000";
		public const string MONEY_TENTHOUSAND_PRODUCT_ID = "money_10000";
		public const string MONEY_FIFTYTHOUSAND_PRODUCT_ID = "money_50000";
		/// <summary>
		/// A lifetime good stays owned once bought.
		/// </summary>
		public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
			"No Ads",							// name
			"No More Ads!",						// description
			NO_ADDS_PRODUCT_ID,					// item id
			new PurchaseWithMarket(NO_ADDS_PRODUCT_ID, 0.99));   

		public static VirtualCurrency MONEY_DOLLARS = new VirtualCurrency(
			"Money",												// name
			"",														// description
			MONEY_CURRENCY    										// item id
			);

		/// <summary>
		/// Larger packs cost less per unit: 1000 at 1.99 is about 0.002 each, and 50000 at 9.99 is
		/// about 0.0002.
		/// </summary>
		public static VirtualCurrencyPack ONETHOUSAND_PACK = new VirtualCurrencyPack(
			"1000 $",                                       // name
			"Pack of 1000$",                                // description
			MONEY_THOUSAND_PRODUCT_ID,                            // item id
			1000,                                              // number of currencies in the pack
			MONEY_CURRENCY,                                  // the currency associated with this pack
			new PurchaseWithMarket(MONEY_THOUSAND_PRODUCT_ID, 1.99));     // purchase type

		public static VirtualCurrencyPack FIVETHOUSAND_PACK = new VirtualCurrencyPack(
			"5000 $",                                       // name
			"Pack of 5000$",                                // description
			MONEY_FIVETHOUSAND_PRODUCT_ID,                             // item id
			5000,                                              // number of currencies in the pack
			MONEY_CURRENCY,                                  // the currency associated with this pack
			new PurchaseWithMarket(MONEY_FIVETHOUSAND_PRODUCT_ID, 2.99));  // purchase type

		public static VirtualCurrencyPack TENTHOUSAND_PACK = new VirtualCurrencyPack(
			"10,000 $",                                       // name
			"Pack of 10,000$",                                // description
			MONEY_TENTHOUSAND_PRODUCT_ID,                              // item id
			10000,                                              // number of currencies in the pack
			MONEY_CURRENCY,                                  // the currency associated with this pack
			new PurchaseWithMarket(MONEY_TENTHOUSAND_PRODUCT_ID, 4.99));   // purchase type

		public static VirtualCurrencyPack FIFTYTHOUSAND_PACK = new VirtualCurrencyPack(
			"50,000 $",                                       // name
			"Pack of 50,000$",                                // description
			MONEY_FIFTYTHOUSAND_PRODUCT_ID,                              // item id
			50000,                                              // number of currencies in the pack
			MONEY_CURRENCY,                                  // the currency associated with this pack
			new PurchaseWithMarket(MONEY_FIFTYTHOUSAND_PRODUCT_ID, 9.99));   // purchase type



		/// <summary>
		/// The store compares this number with the stored one to decide whether to reload these
		/// definitions, so raise it when items change.
		/// </summary>
		public int GetVersion()
		{
			return 0;
		}

		public VirtualCurrency[] GetCurrencies()
		{
			// This is the only currency, so it is the one every pack credits.
			return new[] { MONEY_DOLLARS };
		}

		public VirtualGood[] GetGoods()
		{
			return new[]{NO_ADS_LTVG};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new[] { ONETHOUSAND_PACK,FIVETHOUSAND_PACK,TENTHOUSAND_PACK,FIFTYTHOUSAND_PACK};
		}

		public VirtualCategory[] GetCategories()
		{
			// An empty array rather than null, since there are no categories.
			return new VirtualCategory[] { };
		}
    }
}
