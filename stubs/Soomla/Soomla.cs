// Stand-in for the Soomla Store (in-app billing) SDK: no network and nothing is ever paid.
// SoomlaStore.Initialize only registers and logs the asset set's goods; there is no purchase
// member because no script calls one.
using System.Collections.Generic;
using System.Globalization;

namespace Soomla
{
    // Shared base of the economy items: a name, a description and an item id.
    public abstract class SoomlaEntity
    {
        protected SoomlaEntity(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }

        internal string Name { get; }
        internal string Description { get; }
        internal string ItemId { get; }
    }
}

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

    public abstract class PurchaseType
    {
    }

    public class PurchaseWithMarket : PurchaseType
    {
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        internal string ProductId { get; }
        internal double Price { get; }
    }

    // The scripts only build empty arrays of these three.
    public class VirtualCurrency
    {
    }

    public class VirtualCurrencyPack
    {
    }

    public class VirtualCategory
    {
    }

    public abstract class VirtualGood : SoomlaEntity
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }

        internal PurchaseType PurchaseType { get; }
    }

    // Consumable: can be bought again and again.
    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    // Bought once, kept forever.
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public static class SoomlaStore
    {
        private static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

        public static void Initialize(IStoreAssets storeAssets)
        {
            goods.Clear();
            foreach (VirtualGood good in storeAssets.GetGoods())
            {
                goods[good.ItemId] = good;
                PurchaseWithMarket market = good.PurchaseType as PurchaseWithMarket;
                string price = market == null ? "n/a" : market.Price.ToString(CultureInfo.InvariantCulture);
                UnityEngine.Debug.Log("Soomla: registered " + good.ItemId + " at " + price);
            }
            UnityEngine.Debug.Log("Soomla: store initialized, version " + storeAssets.GetVersion()
                + ", " + goods.Count + " goods");
        }

        internal static void Reset()
        {
            goods.Clear();
        }
    }
}
