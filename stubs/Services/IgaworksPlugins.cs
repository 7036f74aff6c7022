// Stand-in for the IGAWorks iOS plugins (AdPopcorn, AdBrix, Nanoo, Coupon, LiveOps) and AdBrix's commerce models: each call is logged and kept in IgaworksLog.Calls.
using System.Collections.Generic;
using UnityEngine;

public static class IgaworksLog
{
    // every call that reached the SDK, as logged
    public static List<string> Calls = new List<string>();

    internal static void Call(string method, params object[] args)
    {
        string[] parts = new string[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            parts[i] = Show(args[i]);
        }
        string call = method + "(" + string.Join(", ", parts) + ")";
        Calls.Add(call);
        Debug.Log(call);
    }

    internal static string Show(object arg)
    {
        if (arg == null)
        {
            return "null";
        }
        if (arg is Dictionary<string, string> dic)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> kv in dic)
            {
                pairs.Add(kv.Key + "=" + kv.Value);
            }
            return "{" + string.Join(", ", pairs) + "}";
        }
        if (arg is List<AdBrixCommerceProductModel> list)
        {
            List<string> items = new List<string>();
            foreach (AdBrixCommerceProductModel p in list)
            {
                items.Add(Show(p));
            }
            return "[" + string.Join(", ", items) + "]";
        }
        return arg.ToString();
    }
}

public class AdPopcornOfferwallPluginIOS
{
    /// <summary>
    /// The plugin hands this name to the native SDK, which later sends its events to that
    /// GameObject; this stub only logs it, so no callback ever comes back.
    /// </summary>
    public static void AdPopcornOfferwallSetCallbackHandler(string handlerName) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.AdPopcornOfferwallSetCallbackHandler", handlerName);
    public static void OpenOfferWallWithViewController(bool isSetDelegate, Dictionary<string, string> userDataDictionaryForFilter) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.OpenOfferWallWithViewController", isSetDelegate, userDataDictionaryForFilter);
    public static void SetAdPopcornOfferwallTitle(string title) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.SetAdPopcornOfferwallTitle", title);
    public static void SetAdPopcornOfferwallTitleColor(int r, int g, int b) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.SetAdPopcornOfferwallTitleColor", r, g, b);
    public static void LoadVideAd(bool isSetDelegate) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.LoadVideAd", isSetDelegate);
    public static void ShowVideoAdWithViewController(bool isSetDelegate) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.ShowVideoAdWithViewController", isSetDelegate);
    public static void DidGiveRewardItemWithRewardKey(string rewardKey) => IgaworksLog.Call("AdPopcornOfferwallPluginIOS.DidGiveRewardItemWithRewardKey", rewardKey);
}

public class AdBrixPluginIOS
{
    static readonly string[] s_Currencies = { "KRW", "USD", "JPY", "EUR", "GBP", "CNY" };
    static readonly string[] s_PaymentMethods = { "CreditCard", "BankTransfer", "MobilePayment", "Points" };
    static readonly string[] s_SharingChannels = { "Facebook", "KakaoTalk", "KakaoStory", "Line", "WhatsApp", "QQ", "WeChat", "SMS", "Email", "CopyUrl", "ETC" };

    public static void FirstTimeExperience(string name) => IgaworksLog.Call("AdBrixPluginIOS.FirstTimeExperience", name);
    public static void Retention(string name) => IgaworksLog.Call("AdBrixPluginIOS.Retention", name);
    public static void Buy(string activityName) => IgaworksLog.Call("AdBrixPluginIOS.Buy", activityName);
    public static void CrossPromotionShowAD(string activityName) => IgaworksLog.Call("AdBrixPluginIOS.CrossPromotionShowAD", activityName);
    public static void ShowViralCPINotice() => IgaworksLog.Call("AdBrixPluginIOS.ShowViralCPINotice");

    // Codes count from 1.
    public static string AdBrixCurrencyName(int currency) => NameOf(s_Currencies, currency);
    public static string AdBrixPaymentMethodName(int method) => NameOf(s_PaymentMethods, method);
    public static string AdBrixSharingChannelName(int channel) => NameOf(s_SharingChannels, channel);

    static string NameOf(string[] names, int code)
    {
        return code >= 1 && code <= names.Length ? names[code - 1] : code.ToString();
    }

    public static class Commerce
    {
        public static void Purchase(string productID, double price, string currency, string paymentMethod) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Purchase", productID, price, currency, paymentMethod);
        public static void Purchase(string orderID, AdBrixCommerceProductModel product, double discount, double deliveryCharge, string paymentMethod) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Purchase", orderID, product, discount, deliveryCharge, paymentMethod);
        public static void Purchase(string orderID, List<AdBrixCommerceProductModel> products, double discount, double deliveryCharge, string paymentMethod) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Purchase", orderID, products, discount, deliveryCharge, paymentMethod);
        public static void DeeplinkOpen(string deeplinkUrl) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.DeeplinkOpen", deeplinkUrl);
        public static void ProductView(AdBrixCommerceProductModel product) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.ProductView", product);
        public static void Refund(string orderID, AdBrixCommerceProductModel product, double penaltyCharge) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Refund", orderID, product, penaltyCharge);
        public static void RefundBulk(string orderID, List<AdBrixCommerceProductModel> products, double penaltyCharge) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.RefundBulk", orderID, products, penaltyCharge);
        public static void AddToCart(AdBrixCommerceProductModel product) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.AddToCart", product);
        public static void AddToCartBulk(List<AdBrixCommerceProductModel> products) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.AddToCartBulk", products);
        public static void Login(string usn) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Login", usn);
        public static void AddToWishList(AdBrixCommerceProductModel product) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.AddToWishList", product);
        public static void CategoryView(AdBrixCommerceProductCategoryModel category) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.CategoryView", category);
        public static void ReViewOrder(string orderID, AdBrixCommerceProductModel product, double discount, double deliveryCharge) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.ReViewOrder", orderID, product, discount, deliveryCharge);
        public static void ReViewOrderBulk(string orderID, List<AdBrixCommerceProductModel> products, double discount, double deliveryCharge) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.ReViewOrderBulk", orderID, products, discount, deliveryCharge);
        public static void PaymentView(string orderID, List<AdBrixCommerceProductModel> products, double discount, double deliveryCharge) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.PaymentView", orderID, products, discount, deliveryCharge);
        public static void Search(List<AdBrixCommerceProductModel> products, string keyword) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Search", products, keyword);
        public static void Share(string channel, AdBrixCommerceProductModel product) => IgaworksLog.Call("AdBrixPluginIOS.Commerce.Share", channel, product);
    }
}

public class AdBrixCommerceProductModel
{
    public string productId;
    public string productName;
    public double price;
    public double discount;
    public int quantity;
    public string currency;
    public AdBrixCommerceProductCategoryModel category;
    public AdBrixCommerceProductAttrModel extraAttrs;

    public static AdBrixCommerceProductModel create(string productId, string productName, double price, double discount, int quantity, string currencyString, AdBrixCommerceProductCategoryModel category, AdBrixCommerceProductAttrModel extraAttrs)
    {
        AdBrixCommerceProductModel m = new AdBrixCommerceProductModel();
        m.productId = productId;
        m.productName = productName;
        m.price = price;
        m.discount = discount;
        m.quantity = quantity;
        m.currency = currencyString;
        m.category = category;
        m.extraAttrs = extraAttrs;
        return m;
    }

    public override string ToString()
    {
        return productId + " " + productName + " " + price + " " + discount + " x" + quantity + " " + currency + " " + category + " " + extraAttrs;
    }
}

public class AdBrixCommerceProductCategoryModel
{
    public List<string> categories = new List<string>();

    public static AdBrixCommerceProductCategoryModel create(string category1, string category2, string category3)
    {
        return create(category1, category2, category3, null, null);
    }

    public static AdBrixCommerceProductCategoryModel create(string category1, string category2, string category3, string category4, string category5)
    {
        AdBrixCommerceProductCategoryModel m = new AdBrixCommerceProductCategoryModel();
        foreach (string c in new[] { category1, category2, category3, category4, category5 })
        {
            if (c != null)
            {
                m.categories.Add(c);
            }
        }
        return m;
    }

    public override string ToString()
    {
        return string.Join("/", categories);
    }
}

public class AdBrixCommerceProductAttrModel
{
    public Dictionary<string, string> attrData;

    public static AdBrixCommerceProductAttrModel create(Dictionary<string, string> attrData)
    {
        AdBrixCommerceProductAttrModel m = new AdBrixCommerceProductAttrModel();
        m.attrData = new Dictionary<string, string>(attrData);
        return m;
    }

    public override string ToString()
    {
        return IgaworksLog.Show(attrData);
    }
}

public class IgaworksNanooPluginIOS
{
    public static void IgaworksNanooSetCallbackHandler(string handlerName) => IgaworksLog.Call("IgaworksNanooPluginIOS.IgaworksNanooSetCallbackHandler", handlerName);
    public static void GetNanooFanPage() => IgaworksLog.Call("IgaworksNanooPluginIOS.GetNanooFanPage");
}

public class IgaworksCouponPluginIOS
{
    public static void IgaworksCouponSetCallbackHandler(string handlerName) => IgaworksLog.Call("IgaworksCouponPluginIOS.IgaworksCouponSetCallbackHandler", handlerName);
    public static void ShowCoupon() => IgaworksLog.Call("IgaworksCouponPluginIOS.ShowCoupon");
}

public class AdPopcornDAPluginIOS
{
    /// <summary>
    /// As with the other handlers, no banner, interstitial, popup or native ad is created here, so
    /// the named GameObject receives no load or failure events.
    /// </summary>
    public static void AdPopcornDASetCallbackHandler(string handlerName) => IgaworksLog.Call("AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler", handlerName);
    public static void DAInitWithBannerViewSize(int size, float originX, float originY, string appKey, string spotKey) => IgaworksLog.Call("AdPopcornDAPluginIOS.DAInitWithBannerViewSize", size, originX, originY, appKey, spotKey);
    public static void DABannerViewSetAdRefreshRate(int adRefreshRate) => IgaworksLog.Call("AdPopcornDAPluginIOS.DABannerViewSetAdRefreshRate", adRefreshRate);
    public static void DABannerViewSetDelegate() => IgaworksLog.Call("AdPopcornDAPluginIOS.DABannerViewSetDelegate");
    public static void DACloseBannerView() => IgaworksLog.Call("AdPopcornDAPluginIOS.DACloseBannerView");
    public static void DAInterstitialAdInitWithKey(string appKey, string spotKey) => IgaworksLog.Call("AdPopcornDAPluginIOS.DAInterstitialAdInitWithKey", appKey, spotKey);
    public static void DAInterstitialAdSetDelegate() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAInterstitialAdSetDelegate");
    public static void DAInterstitialAdPresentFromViewController() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAInterstitialAdPresentFromViewController");
    public static void DAPopupAdInitWithKey(string appKey, string spotKey) => IgaworksLog.Call("AdPopcornDAPluginIOS.DAPopupAdInitWithKey", appKey, spotKey);
    public static void DAPopupAdSetDelegate() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAPopupAdSetDelegate");
    public static void DAPopupAdPresentFromViewController() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAPopupAdPresentFromViewController");
    public static void DAOneSpotAdInitWithKey(string appKey, string spotKey) => IgaworksLog.Call("AdPopcornDAPluginIOS.DAOneSpotAdInitWithKey", appKey, spotKey);
    public static void DAOneSpotAdSetDelegate() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAOneSpotAdSetDelegate");
    public static void DAOneSpotAdPresentFromViewController() => IgaworksLog.Call("AdPopcornDAPluginIOS.DAOneSpotAdPresentFromViewController");
    public static void DANativeAdInitWithKey(string appKey, string spotKey) => IgaworksLog.Call("AdPopcornDAPluginIOS.DANativeAdInitWithKey", appKey, spotKey);
    public static void DANativeAdSetDelegate() => IgaworksLog.Call("AdPopcornDAPluginIOS.DANativeAdSetDelegate");
    public static void DANativeAdLoadAd() => IgaworksLog.Call("AdPopcornDAPluginIOS.DANativeAdLoadAd");
}

public class LiveOpsPluginIOS
{
    public static void LiveOpsSetCallbackHandler(string handlerName) => IgaworksLog.Call("LiveOpsPluginIOS.LiveOpsSetCallbackHandler", handlerName);
    public static void LiveOpsPopupGetPopups() => IgaworksLog.Call("LiveOpsPluginIOS.LiveOpsPopupGetPopups");
    public static void LiveOpsSetTargetingNumberData(int obj, string key) => IgaworksLog.Call("LiveOpsPluginIOS.LiveOpsSetTargetingNumberData", obj, key);
    public static void LiveOpsPopupShowPopups(string popupSpaceKey) => IgaworksLog.Call("LiveOpsPluginIOS.LiveOpsPopupShowPopups", popupSpaceKey);
    public static void LiveOpsPopupDestroyPopup() => IgaworksLog.Call("LiveOpsPluginIOS.LiveOpsPopupDestroyPopup");
}
