using UnityEngine;


using Soomla;
using Soomla.Store;

// SoomlaStore expects you to implement IStoreAssets - i.e an object that defines the static game economy for Soomla. 
// This is the definition of an object which will be sent to SoomlaStore with the defintions
// of the various virtual currencies, goods, categories and those things.
public class SoomlaAssets : IStoreAssets {
	
	//You can use this to keep track of which version of economy was loaded into the database.
	//Upon loading of SoomlaStore, this version is checked against what's in the database.
	//If the database version is older, the database is updated with the contents of this object.
	public int GetVersion() {
        // Raise this whenever the goods below change. Otherwise the stored economy stays as it
        // was.
        return 0;

		} 
	
	//The various virtual currencies in your game economy
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{};
	}
	//All the virtual goods in the game economy - both the currency packs that you sell for real money as well as the
	//upgrades, items etc. that you buy with virtual currency.
	public VirtualGood[] GetGoods() {
        // Only goods listed here are registered with the store. A good defined below but left out
        // of this list cannot be bought.
        return new VirtualGood[] {smallIAPPack, mediumIAPPack, bigIAPPack, NO_ADS};
	}
	//An array of Packs of virtual currencies (that you want to sell for real money)
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{};
		}
	 
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}


    /// <summary>
    /// Each ID is used both as the item ID and as the market product ID, so it must match the
    /// product set up in the store exactly.
    /// </summary>
    public const string SMALL_IAPPACK_ID = "com.oblevik.cowboyfarmrun.smalliappack";
    public const string MEDIUM_IAPPACK_ID = "com.oblevik.cowboyfarmrun.mediumiappack";
    public const string BIG_IAPPACK_ID = "com.oblevik.cowboyfarmrun.bigiappack";
    public const string NO_ADS_ID = "com.oblevik.cowboyfarmrun.removeads";


    /** Virtual Goods **/
    public static VirtualGood smallIAPPack = new SingleUseVG(
        "Small",
        "Small IAP Pack",
        SMALL_IAPPACK_ID,
        new PurchaseWithMarket(SMALL_IAPPACK_ID, 0.99)
    );

    /// <summary>
    /// These are single-use goods, so they can be bought again and again, and each purchase adds
    /// one unit.
    /// </summary>
    public static VirtualGood mediumIAPPack = new SingleUseVG(
       "Medium",
       "Medium IAP Pack",
       MEDIUM_IAPPACK_ID,
       new PurchaseWithMarket(MEDIUM_IAPPACK_ID, 2.99)
   );

    public static VirtualGood bigIAPPack = new SingleUseVG(
       "Big",
       "Big IAP Pack",
       BIG_IAPPACK_ID,
       new PurchaseWithMarket(BIG_IAPPACK_ID, 4.99)
   );


    //Item for NO ADS of the PREMIUM version of the application
    public static VirtualGood NO_ADS = new LifetimeVG(
        "Remove Ads",
        "Remove Ads from the game.",
        NO_ADS_ID,
        new PurchaseWithMarket(NO_ADS_ID, 1.99)
    );

}
