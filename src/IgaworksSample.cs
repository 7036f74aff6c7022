/*
 * Draws an immediate-mode test screen of buttons, where each button calls one or a short sequence
 * of static methods on the *PluginIOS classes: offerwall, video ad, display ads, LiveOps popups,
 * coupon, fan page, and AdBrixPluginIOS tracking and commerce events. OnGUI places the buttons in
 * a three-column grid by advancing two counters after each button, so the order in which buttons
 * are drawn fixes where each one appears. Buttons that expect replies first register
 * "IgaworksSample" as the callback handler, and the public Handle methods at the end receive those
 * replies. Most handlers only log, but several split a delimited string, and some make a follow-up
 * plugin call, such as presenting an ad once it has loaded or passing a reward key back. Nothing
 * persists between OnGUI calls; styles, counters and payloads are rebuilt on every call.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The component declares no fields, so each callback works only from its own string argument and
/// the static plugin classes, and no state carries from one click to the next.
/// </summary>
public class IgaworksSample : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once before the first Update; it is empty, so nothing is initialised up
	/// front and each button registers what it needs inside its own click branch.
	/// </summary>
	void Start ()
	{
        
    }

	/// <summary>
	/// Runs once when the component loads, before Start; it only writes a log line, and handler
	/// registration happens later, at the top of each button's click branch in OnGUI.
	/// </summary>
	void Awake()
	{
        Debug.Log("C#: Awaking and adding AdPopcorn Events");
    }

	/// <summary>
	/// Empty, so disabling the component runs no teardown; the only close call shown for the banner
	/// is the one behind the Hide Banner button.
	/// </summary>
	void OnDisable()
	{
    }
		
	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, so this whole body reruns
	/// each time: the resolution request, the styles, the counters and the button checks.
	/// GUI.Button returns true only during the event that completes a click, and that is the only
	/// time a branch's plugin calls run.
	/// </summary>
	void OnGUI ()
	{
		// Requests a 480 by 800 full-screen resolution on every OnGUI call; the grid below uses
		// fixed pixel offsets that fit that width, since three 135-pixel columns starting at x=10
		// end at x=415.
		Screen.SetResolution (480, 800, true);

		// Used only for the title label: white 20-point text, left-aligned and centred vertically,
		// with word wrap on.
		GUIStyle btnStyle = new GUIStyle ();
		btnStyle.alignment = TextAnchor.MiddleLeft;
		btnStyle.normal.textColor = Color.white;
		btnStyle.wordWrap = true;
		btnStyle.fontSize = 20;

		float statePosX = Screen.width / 2;
		float stateWidth = 50;
		// Each cell is 135 by 50 pixels, and the step between cells equals the cell size, so
		// neighbouring buttons touch with no gap.
		float buttonWidth = 135;
		float buttonHeight = 50;
		float stateCount = 2;
		float statePosY = 70;

		// newLine picks the column through newLine % 3, and countLine picks the row through
		// countLine / 3 using integer division. Both are incremented together after every button,
		// so they stay equal and the grid fills left to right, then moves down a row.
		int newLine = 0;
		int countLine = 0;

		// Copies the skin's button style, so setting font size 10 changes only these buttons and
		// leaves the shared GUI.skin.button untouched.
		GUIStyle buttonState = new GUIStyle (GUI.skin.button);
		buttonState.fontSize = 10;
		
		// Press android back button or 'Esc'.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Application.Quit is ignored in the Editor; in a built player it ends the
			// application.
			Application.Quit ();
		}

		// The title is drawn at y=20 with height 20, so it ends just above the first button row at
		// y=50.
		GUI.Label (new Rect (10, 20, 400, 20), "Igaworks AD Sample App", btnStyle);

		// Cell 0: x = 10 + 135*0 = 10 and y = 50 + 50*(0/3) = 50. The targeting dictionary is
		// built fresh on each click, and because Dictionary.Add throws ArgumentException on a
		// repeated key, "age" and "gender" can each appear only once.
		if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Offers", buttonState)) {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("age", "10");
            dic.Add("gender", "Male");

            // The handler is registered before the offerwall opens, so its replies, including the
            // reward strings parsed by HandleOnRewardRequestResult, have a receiver. Every branch
            // that expects callbacks repeats this same literal.
            AdPopcornOfferwallPluginIOS.AdPopcornOfferwallSetCallbackHandler ("IgaworksSample");
            AdPopcornOfferwallPluginIOS.OpenOfferWallWithViewController (true, dic);
		}
        // This pair of increments has to follow every button. If a pair is left out, the next
        // button gets the same cell and the two are drawn on top of each other.
        newLine++;
        countLine++;


        // Cell 1: x = 10 + 135*1 = 145, y = 50.
        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "Set Theme(for test)", buttonState))
        {
            AdPopcornOfferwallPluginIOS.AdPopcornOfferwallSetCallbackHandler("IgaworksSample");
            AdPopcornOfferwallPluginIOS.SetAdPopcornOfferwallTitle("Test Offerwall");
            // Three integer colour components are passed straight through; any range limit is left
            // to the plugin, because nothing here checks them.
            AdPopcornOfferwallPluginIOS.SetAdPopcornOfferwallTitleColor(100, 100, 100);
        }
        newLine++;
        countLine++;


        // Cell 2 sits at x=280, y=50 and ends the first row. The next button, cell 3, wraps to
        // x=10, y=100, because 3 % 3 = 0 and 3 / 3 = 1.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Load VideoAd", buttonState)) {
			AdPopcornOfferwallPluginIOS.AdPopcornOfferwallSetCallbackHandler ("IgaworksSample");
			// Load results come back through HandleLoadVideAdSuccess or
			// HandleLoadVideAdFailedWithError. Nothing on this screen stops Show VideoAd from
			// being pressed before a load has succeeded.
			AdPopcornOfferwallPluginIOS.LoadVideAd (true);
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show VideoAd", buttonState)) {
			AdPopcornOfferwallPluginIOS.AdPopcornOfferwallSetCallbackHandler ("IgaworksSample");
			// Show results arrive through the video open and close handlers, or through
			// HandleShowVideAdFailedWithError with an error string.
			AdPopcornOfferwallPluginIOS.ShowVideoAdWithViewController (true);
		}
        newLine++;
        countLine++;


        // This button and the tracking buttons that follow it, up to Viral CPI Notice, register no
        // callback handler. Each one passes a fixed activity or placement string, or no argument
        // at all, and ignores any return value.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "AdBrix FTE Activity", buttonState)) {
			AdBrixPluginIOS.FirstTimeExperience ("NotifyPid");
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "AdBrix Retention Activity", buttonState)) {
			AdBrixPluginIOS.Retention ("activity_2");
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "AdBrix Buy Activity", buttonState)) {
			AdBrixPluginIOS.Buy ("activity_3");
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Cross Promotion AD", buttonState)) {
			// The placement string is a fixed literal, so this button always requests the same
			// cross-promotion slot.
			AdBrixPluginIOS.CrossPromotionShowAD ("game_end");
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Viral CPI Notice", buttonState)) {
			AdBrixPluginIOS.ShowViralCPINotice ();
		}
        newLine++;
        countLine++;


        // Cell 9 starts the fourth row: 9 % 3 = 0 gives x = 10, and 9 / 3 = 3 gives y = 50 + 50*3
        // = 200. The fan page address comes back as a string to HandleGetNanooFanPageDidComplete.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Get Nanoo FanPage", buttonState)) {
			IgaworksNanooPluginIOS.IgaworksNanooSetCallbackHandler ("IgaworksSample");
			IgaworksNanooPluginIOS.GetNanooFanPage ();
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Coupon", buttonState)) {
			// Coupon results come back through HandleIgaworksCouponValidationDidComplete, which
			// reads two comma-separated parts.
			IgaworksCouponPluginIOS.IgaworksCouponSetCallbackHandler ("IgaworksSample");
			IgaworksCouponPluginIOS.ShowCoupon ();
		}
        newLine++;
        countLine++;


        // The banner setup runs in a fixed order on every click: register the handler, call init
        // with size values and keys, set the refresh value, then set the delegate. Pressing the
        // button again repeats the whole sequence with the same arguments.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Banner", buttonState)) {
			AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler ("IgaworksSample");
			AdPopcornDAPluginIOS.DAInitWithBannerViewSize (0, 0.0f, 518.0f, "YOUR_MEDIA_KEY", "YOUR_BANNER_SPOT_KEY");
			AdPopcornDAPluginIOS.DABannerViewSetAdRefreshRate (37);
			AdPopcornDAPluginIOS.DABannerViewSetDelegate ();
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Hide Banner", buttonState)) {
			// No flag records whether a banner exists, so this close call is made even when Show
			// Banner was never pressed.
			AdPopcornDAPluginIOS.DACloseBannerView ();
		}
        newLine++;
        countLine++;


        // Interstitial, popup and one-spot ads follow one pattern: register the handler, init with
        // keys, then set the delegate. The click never presents the ad. Presentation is called
        // only from the matching DidLoad handler: HandleDAInterstitialAdDidLoad,
        // HandleDAPopupAdDidLoad or HandleDAOneSpotAdDidLoad.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Interstital Ad", buttonState)) {
			AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler ("IgaworksSample");
			AdPopcornDAPluginIOS.DAInterstitialAdInitWithKey ("YOUR_MEDIA_KEY", "YOUR_INTERSTITIAL_SPOT_KEY");
			AdPopcornDAPluginIOS.DAInterstitialAdSetDelegate ();
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show Popup Ad", buttonState)) {
			AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler ("IgaworksSample");
			AdPopcornDAPluginIOS.DAPopupAdInitWithKey ("YOUR_MEDIA_KEY", "YOUR_POPUP_SPOT_KEY");
			AdPopcornDAPluginIOS.DAPopupAdSetDelegate ();
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show OneSpot Ad", buttonState)) {
			AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler ("IgaworksSample");
			// The one-spot ad takes its own pair of key literals rather than the media key literal
			// the other display-ad buttons share.
			AdPopcornDAPluginIOS.DAOneSpotAdInitWithKey ("YOUR_ONESPOT_MEDIA_KEY", "YOUR_ONESPOT_SPOT_KEY");
			AdPopcornDAPluginIOS.DAOneSpotAdSetDelegate ();
		}
        newLine++;
        countLine++;


        // Of the display-ad buttons, only the native ad makes an explicit load call, after setting
        // the delegate. Its result string reaches HandleDANativeAdDidFinishLoading, which only
        // logs it.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Request Native Ad", buttonState)) {
			AdPopcornDAPluginIOS.AdPopcornDASetCallbackHandler ("IgaworksSample");
			AdPopcornDAPluginIOS.DANativeAdInitWithKey ("YOUR_MEDIA_KEY", "YOUR_NATIVE_SPOT_KEY");
			AdPopcornDAPluginIOS.DANativeAdSetDelegate ();
			AdPopcornDAPluginIOS.DANativeAdLoadAd ();
		}
        newLine++;
        countLine++;


        // Fetching and showing are split: this click only requests the popups, and
        // HandleLiveOpsPopupGetPopupsResponded shows them once the response comes back.
        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "Show LiveOps Popup", buttonState)) {
			LiveOpsPluginIOS.LiveOpsSetCallbackHandler ("IgaworksSample");
			LiveOpsPluginIOS.LiveOpsPopupGetPopups ();
		}
        newLine++;
        countLine++;


        if (GUI.Button (new Rect (10 + buttonWidth * (newLine % 3), 50 + buttonHeight* (countLine/3), buttonWidth, buttonHeight), "LiveOps SetTargeting", buttonState)) {
			LiveOpsPluginIOS.LiveOpsSetCallbackHandler ("IgaworksSample");
			// The argument order is value first, then key: the number 86 is set under "age".
			LiveOpsPluginIOS.LiveOpsSetTargetingNumberData (86, "age");
		}
        newLine++;
        countLine++;

        // CPE ==================

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "AdBrix CPE Call", buttonState))
        {
            // This is the same FirstTimeExperience call the FTE button makes, with a different
            // activity string.
            AdBrixPluginIOS.FirstTimeExperience("kakaologin");
        }

        newLine++;
        countLine++;

        // CommerceV2 ==================

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 Purchase", buttonState))
        {
            // AdBrixCurrencyName and AdBrixPaymentMethodName turn integer codes into the strings
            // the commerce calls take. The codes are fixed, so every CV2 button that asks for a
            // currency passes code 1, and every payment method request passes code 4.
            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);
            string paymentMethodName = AdBrixPluginIOS.AdBrixPaymentMethodName(4);
            // This is the simplest purchase form: a product ID string, the number 2000, the
            // currency and the payment method, with no product model.
            AdBrixPluginIOS.Commerce.Purchase("productID", 2000, currency, paymentMethodName);
        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 PurchaseII", buttonState))
        {

            // This attribute dictionary feeds AdBrixCommerceProductAttrModel.create, and the same
            // five-key block is rebuilt in each CV2 branch below. Dictionary.Add throws on a
            // repeated key, so any new attribute needs a new name.
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);
            string paymentMethodName = AdBrixPluginIOS.AdBrixPaymentMethodName(4);

            // The product model nests a three-level category model and the attribute model. The
            // call then passes 2000, 3500 and the payment method. The same shape recurs in later
            // calls: order ID, then one product or a product list, then two numbers. Some of them
            // also take the trailing payment method and some do not.
            AdBrixPluginIOS.Commerce.Purchase("CV2_purchase2_orderID", AdBrixCommerceProductModel.create("CV2_purchase2_productId01", "CV2_purchase2_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1","Cat2","Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)), 2000, 3500, paymentMethodName);

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 PurchaseBulk", buttonState))
        {

            // Each bulk variant builds a List of five product models that differ only in ID and
            // name, then sends the whole list in a single call.
            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);
            string paymentMethodName = AdBrixPluginIOS.AdBrixPaymentMethodName(4);

            // All five create calls receive the same attrDic reference and the same currency
            // string, so any change made to attrDic before these lines would reach every product.
            products.Add(AdBrixCommerceProductModel.create("CV2_PurchaseBulk_productId01", "CV2_PurchaseBulk_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_PurchaseBulk_productId02", "CV2_PurchaseBulk_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_PurchaseBulk_productId03", "CV2_PurchaseBulk_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_PurchaseBulk_productId04", "CV2_PurchaseBulk_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_PurchaseBulk_productId05", "CV2_PurchaseBulk_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // Purchase is overloaded: this call passes a product list where the PurchaseII call
            // passed a single product model.
            AdBrixPluginIOS.Commerce.Purchase("CV2_purchaseBulk_orderID", products, 2000, 3500, paymentMethodName);

        }
        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 DeeplinkOpen", buttonState))
        {

            // A fixed string is passed as the deeplink; nothing here parses or checks it as a URL.
            AdBrixPluginIOS.Commerce.DeeplinkOpen("DeeplinkOpenURL");

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 ProductView", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            // The single-product events ProductView, AddToCart and AddToWishList take only a
            // product model, with no order ID and no extra numbers.
            AdBrixPluginIOS.Commerce.ProductView(AdBrixCommerceProductModel.create("CV2_ProductView_productId01", "CV2_ProductView_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

        }

        newLine++;
        countLine++;


        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 Refund", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            // Refund takes an order ID, one product model and an amount. The (double)2000 cast
            // makes the literal a double at the call site, which affects overload resolution,
            // whereas the Purchase calls pass int literals.
            AdBrixPluginIOS.Commerce.Refund("Refund_OrderID", AdBrixCommerceProductModel.create("CV2_Refund_productId01", "CV2_Refund_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)), (double)2000);

        }
        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 RefundBulk", buttonState))
        {

            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            products.Add(AdBrixCommerceProductModel.create("CV2_RefundBulk_productId01", "CV2_RefundBulk_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_RefundBulk_productId02", "CV2_RefundBulk_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_RefundBulk_productId03", "CV2_RefundBulk_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_RefundBulk_productId04", "CV2_RefundBulk_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_RefundBulk_productId05", "CV2_RefundBulk_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // RefundBulk passes 20000 as a double for the five-product list, ten times the 2000
            // passed to the single refund.
            AdBrixPluginIOS.Commerce.RefundBulk("RefundBulk_OrderID", products, (double)20000);

        }
        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 AddToCart", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            AdBrixPluginIOS.Commerce.AddToCart(AdBrixCommerceProductModel.create("CV2_AddToCart_productId01", "CV2_AddToCart_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 AddToCartBulk", buttonState))
        {

            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            products.Add(AdBrixCommerceProductModel.create("CV2_AddToCartBulk_productId01", "CV2_AddToCartBulk_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_AddToCartBulk_productId02", "CV2_AddToCartBulk_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_AddToCartBulk_productId03", "CV2_AddToCartBulk_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_AddToCartBulk_productId04", "CV2_AddToCartBulk_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_AddToCartBulk_productId05", "CV2_AddToCartBulk_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // AddToCartBulk takes only the product list, with no order ID and no numbers.
            AdBrixPluginIOS.Commerce.AddToCartBulk(products);

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 Login", buttonState))
        {

            // Login sends one fixed user identifier string, so every press reports the same user.
            AdBrixPluginIOS.Commerce.Login("_iga_test_usn_");

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 AddToWishList", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            AdBrixPluginIOS.Commerce.AddToWishList(AdBrixCommerceProductModel.create("CV2_AddToWishList_productId01", "CV2_AddToWishList_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 CategoryView", buttonState))
        {

            // CategoryView receives five category levels, while the product models elsewhere use
            // three, so the category factory accepts at least these two counts.
            AdBrixPluginIOS.Commerce.CategoryView(AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3", "Cat4", "Cat5"));

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 ReviewOrder", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            // ReViewOrder takes an order ID, one product model and two numbers, but no payment
            // method, unlike the Purchase overloads.
            AdBrixPluginIOS.Commerce.ReViewOrder("CV2_ReviewOrder_orderID", AdBrixCommerceProductModel.create("CV2_ReviewOrder_productId01", "CV2_ReviewOrder_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)), 2000, 3500);

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 ReviewOrderBulk", buttonState))
        {

            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            products.Add(AdBrixCommerceProductModel.create("CV2_ReviewOrderBulk_productId01", "CV2_ReviewOrderBulk_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_ReviewOrderBulk_productId02", "CV2_ReviewOrderBulk_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_ReviewOrderBulk_productId03", "CV2_ReviewOrderBulk_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_ReviewOrderBulk_productId04", "CV2_ReviewOrderBulk_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_ReviewOrderBulk_productId05", "CV2_ReviewOrderBulk_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // This is the list form of ReViewOrder, with the same order-ID-first layout and two
            // trailing numbers.
            AdBrixPluginIOS.Commerce.ReViewOrderBulk("CV2_ReviewOrderBulk_orderID", products, 2000, 3500);

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 PaymentView", buttonState))
        {

            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            products.Add(AdBrixCommerceProductModel.create("CV2_PaymentView_productId01", "CV2_PaymentView_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_purchase2_productId02", "CV2_PaymentView_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_purchase2_productId03", "CV2_PaymentView_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_purchase2_productId04", "CV2_PaymentView_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_purchase2_productId05", "CV2_PaymentView_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // PaymentView takes an order ID, the product list and two numbers, with no payment
            // method argument.
            AdBrixPluginIOS.Commerce.PaymentView("CV2_purchaseBulk_orderID", products, 2000, 3500);

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 Search", buttonState))
        {

            List<AdBrixCommerceProductModel> products = new List<AdBrixCommerceProductModel>();
            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);

            products.Add(AdBrixCommerceProductModel.create("CV2_Search_productId01", "CV2_Search_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_Search_productId02", "CV2_Search_product_Name02", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_Search_productId03", "CV2_Search_product_Name03", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_Search_productId04", "CV2_Search_product_Name04", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));
            products.Add(AdBrixCommerceProductModel.create("CV2_Search_productId05", "CV2_Search_product_Name05", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

            // Search puts the product list first and the keyword string second, the reverse of the
            // order-ID-first calls above.
            AdBrixPluginIOS.Commerce.Search(products, "KeyWord");

        }

        newLine++;
        countLine++;

        if (GUI.Button(new Rect(10 + buttonWidth * (newLine % 3), 50 + buttonHeight * (countLine / 3), buttonWidth, buttonHeight), "CV2 Share", buttonState))
        {

            Dictionary<string, string> attrDic = new Dictionary<string, string>();
            attrDic.Add("Att1", "Value1");
            attrDic.Add("Att2", "Value2");
            attrDic.Add("Att3", "Value3");
            attrDic.Add("Att4", "Value4");
            attrDic.Add("Att5", "Value5");

            string currency = AdBrixPluginIOS.AdBrixCurrencyName(1);
            // AdBrixSharingChannelName converts code 4 into the channel string that Share takes as
            // its first argument.
            string sharingChannel = AdBrixPluginIOS.AdBrixSharingChannelName(4);

            AdBrixPluginIOS.Commerce.Share(sharingChannel, AdBrixCommerceProductModel.create("CV2_Share_productId01", "CV2_Share_product_Name01", 1000D, 500D, 1, currency, AdBrixCommerceProductCategoryModel.create("Cat1", "Cat2", "Cat3"), AdBrixCommerceProductAttrModel.create(attrDic)));

        }

        // After these increments the counters stand at 37, since 37 buttons are drawn. The last
        // button, cell 36, sits at x=10, y = 50 + 50*12 = 650. A button added below would go to x
        // = 10 + 135*(37 % 3) = 145, y = 50 + 50*(37/3) = 650.
        newLine++;
        countLine++;


    }

    /// <summary>
    /// Receives an '&amp;'-separated string and needs at least eight parts, because indices 0 to 7
    /// are all read for the log. With fewer parts, an IndexOutOfRangeException is thrown before any
    /// reward key is passed back.
    /// </summary>
    public void HandleOnRewardRequestResult (string rewardRequestResult)
	{
		string [] choppedResultRewardRequestResult = rewardRequestResult.Split ('&');
		Debug.Log ("IgaworksSample : OnRewardRequestResult : " + choppedResultRewardRequestResult[0] + ", " + choppedResultRewardRequestResult[1] + ", " + choppedResultRewardRequestResult[2] + ", " + choppedResultRewardRequestResult[3] + ", " + choppedResultRewardRequestResult[4] + ", " + choppedResultRewardRequestResult[5] + ", " + choppedResultRewardRequestResult[6] + ", " + choppedResultRewardRequestResult[7]);

		// Part 6 is split on '=' and its second piece becomes the reward key. For a part "key=abc"
		// the key is "abc". If the part has no '=', reading [1] throws. If it has several, only
		// the text between the first and second '=' is kept.
		string [] splitResult = choppedResultRewardRequestResult[6].Split('=');
		string rewardKey = splitResult [1];

		Debug.Log ("IgaworksSample : OnRewardRequestResult : rewardKey : " + rewardKey);
		// Call AdPopcornOfferwallPluginIOS.DidGiveRewardItemWithRewardKey(String rewardKey).
		AdPopcornOfferwallPluginIOS.DidGiveRewardItemWithRewardKey (rewardKey);
	}
	
	/// <summary>
	/// Needs at least four '&amp;'-separated parts, all of which are only logged; fewer parts throw
	/// IndexOutOfRangeException inside the log line.
	/// </summary>
	public void HandleOnRewardCompleteResult (string rewardCompleteResult)
	{
		string [] choppedResultRewardCompleteResult = rewardCompleteResult.Split ('&');
		Debug.Log ("IgaworksSample : OnRewardCompleteResult " + choppedResultRewardCompleteResult[0] + ", " + choppedResultRewardCompleteResult[1] + ", " + choppedResultRewardCompleteResult[2] + ", " + choppedResultRewardCompleteResult[3]);
	}

    /// <summary>
    /// Splits on commas and logs the first two parts; a string with no comma throws when [1] is
    /// read.
    /// </summary>
    public void HandleDidSaveConversionKey(string conversionInfo)
    {
        string[] choppedConversionInfo = conversionInfo.Split(',');
        Debug.Log("IgaworksSample : HandleDidSaveConversionKey " + choppedConversionInfo[0] + ", " + choppedConversionInfo[1]);
    }

    public void HandleDidReceiveDeeplink (string deepLink)
	{
		// The deeplink string is logged unchanged; nothing routes on it.
		Debug.Log ("IgaworksSample : HandleDidReceiveDeeplink " + deepLink);
	}

	/// <summary>
	/// The four offerwall lifecycle handlers only log, so any game reaction to the offerwall
	/// opening or closing would go in these bodies.
	/// </summary>
	public void HandleOfferWallWillOpen ()
	{
		Debug.Log ("IgaworksSample : OfferWallWillOpen");
	}

	public void HandleOfferWallOpened ()
	{
		Debug.Log ("IgaworksSample : OfferWallOpened");
	}

	public void HandleOfferWallWillClose ()
	{
		Debug.Log ("IgaworksSample : OfferWallWillClose");
	}

	public void HandleOfferWallClosed ()
	{
		Debug.Log ("IgaworksSample : OfferWallClosed");
	}

	/// <summary>
	/// The video ad handlers only log. The load-failure and show-failure handlers receive the error
	/// text as their single string argument.
	/// </summary>
	public void HandleLoadVideAdSuccess ()
	{
		Debug.Log ("IgaworksSample : HandleLoadVideAdSuccess");
	}

	public void HandleLoadVideAdFailedWithError (string error)
	{
		Debug.Log ("IgaworksSample HandleLoadVideAdFailedWithError : " + error);
	}

	public void HandleWillOpenVideoAd ()
	{
		Debug.Log ("IgaworksSample : HandleWillOpenVideoAd");
	}

	public void HandleDidOpenVideoAd ()
	{
		Debug.Log ("IgaworksSample : HandleDidOpenVideoAd");
	}

	public void HandleWillCloseVideoAd ()
	{
		Debug.Log ("IgaworksSample : HandleWillCloseVideoAd");
	}

	public void HandleDidCloseVideoAd ()
	{
		Debug.Log ("IgaworksSample : HandleDidCloseVideoAd");
	}

	public void HandleShowVideAdFailedWithError (string error)
	{
		Debug.Log ("IgaworksSample HandleShowVideAdFailedWithError : " + error);
	}

	public void HandleGetNanooFanPageDidComplete (string nanooFanPageurl)
	{
		// Logs the fan page address passed back after the Get Nanoo FanPage click; the four fan
		// page open and close handlers after it take no argument.
		Debug.Log ("IgaworksSample GetNanooFanPageDidComplete : " + nanooFanPageurl);
	}

	public void HandleGetNanooFanPageFailedWithError (string error)
	{
		Debug.Log ("IgaworksSample GetNanooFanPageFailedWithError : " + error);
	}

	public void HandleWillOpenNanooFanPage ()
	{
		Debug.Log ("IgaworksSample WillOpenNanooFanPage");
	}

	public void HandleDidOpenNanooFanPage ()
	{
		Debug.Log ("IgaworksSample DidOpenNanooFanPage");
	}

	public void HandleWillCloseNanooFanPage ()
	{
		Debug.Log ("IgaworksSample WillCloseNanooFanPage");
	}

	public void HandleDidCloseNanooFanPage ()
	{
		Debug.Log ("IgaworksSample DidCloseNanooFanPage");
	}

	public void HandleDABannerViewDidFailToReceiveAdWithError (string error)
	{
		// The display-ad and LiveOps handlers log with the prefix IgaworksADSample rather than
		// IgaworksSample, so a log filter on one prefix misses the other group.
		Debug.Log ("IgaworksADSample HandleDABannerViewDidFailToReceiveAdWithError : " + error);
	}

	public void HandleDABannerViewDidLoadAd ()
	{
		Debug.Log ("IgaworksADSample HandleDABannerViewDidLoadAd");
	}

	public void HandleDABannerViewWillLeaveApplication ()
	{
		Debug.Log ("IgaworksADSample HandleDABannerViewWillLeaveApplication");
	}

	public void HandleDAInterstitialAdDidFailToReceiveAdWithError (string error)
	{
		Debug.Log ("IgaworksADSample HandleDAInterstitialAdDidFailToReceiveAdWithError : " + error);
	}

	public void HandleDAInterstitialAdDidLoad ()
	{
		Debug.Log ("IgaworksADSample HandleDAInterstitialAdDidLoad");
		// Presents the interstitial as soon as it reports loaded. The click only initialises it,
		// so this is the only place shown where the interstitial is put on screen.
		AdPopcornDAPluginIOS.DAInterstitialAdPresentFromViewController ();
	}

	public void HandleDAInterstitialAdWillLeaveApplication ()
	{
		Debug.Log ("IgaworksADSample HandleDAInterstitialAdWillLeaveApplication");
	}

	public void HandleDAPopupAdDidFailToReceiveAdWithError (string error)
	{
		Debug.Log ("IgaworksADSample HandleDAPopupAdDidFailToReceiveAdWithError : " + error);
	}

	public void HandleDAPopupAdDidLoad ()
	{
		Debug.Log ("IgaworksADSample HandleDAPopupAdDidLoad");
		// As with the interstitial, the popup ad is presented here on load rather than from the
		// click that set it up.
		AdPopcornDAPluginIOS.DAPopupAdPresentFromViewController ();
	}

	public void HandleDAPopupAdWillLeaveApplication ()
	{
		Debug.Log ("IgaworksADSample HandleDAPopupAdWillLeaveApplication");
	}

	public void HandleDANativeAdDidFailWithError (string error)
	{
		Debug.Log ("IgaworksADSample HandleDANativeAdDidFailWithError : " + error);
	}

    /// <summary>
    /// Only logs the result string; nothing here parses it or draws the native ad.
    /// </summary>
    public void HandleDANativeAdDidFinishLoading(string nativeAdvertisingResultJson)
    {
        Debug.Log("IgaworksADSample HandleDANativeAdDidFinishLoading : " + nativeAdvertisingResultJson);
    }

    /// <summary>
    /// The interstitial open and close handlers, and the popup ones after them, only log and take
    /// no argument.
    /// </summary>
    public void HandleDAInterstitialAdWillOpen()
    {
        Debug.Log("IgaworksADSample HandleDAInterstitialAdWillOpen");
    }

    public void HandleDAInterstitialAdDidOpen()
    {
        Debug.Log("IgaworksADSample HandleDAInterstitialAdDidOpen");
    }

    public void HandleDAInterstitialAdWillClose()
    {
        Debug.Log("IgaworksADSample HandleDAInterstitialAdWillClose");
    }

    public void HandleDAInterstitialAdDidClose()
    {
        Debug.Log("IgaworksADSample HandleDAInterstitialAdDidClose");
    }

    public void HandleDAPopupAdWillOpen()
    {
        Debug.Log("IgaworksADSample HandleDAPopupAdWillOpen");
    }

    public void HandleDAPopupAdDidOpen()
    {
        Debug.Log("IgaworksADSample HandleDAPopupAdDidOpen");
    }

    public void HandleDAPopupAdWillClose()
    {
        Debug.Log("IgaworksADSample HandleDAPopupAdWillClose");
    }

    public void HandleDAPopupAdDidClose()
    {
        Debug.Log("IgaworksADSample HandleDAPopupAdDidClose");
    }

    public void HandleDAOneSpotAdDidFailToReceiveAdWithError (string error)
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdDidFailToReceiveAdWithError : " + error);
	}

	public void HandleDAOneSpotAdDidLoad ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdDidLoad");
		// The one-spot ad is presented here on load, following the same pattern as the
		// interstitial and popup handlers.
		AdPopcornDAPluginIOS.DAOneSpotAdPresentFromViewController ();
	}

	public void HandleDAOneSpotAdWillLeaveApplication ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdWillLeaveApplication");
	}

	public void HandleDAOneSpotAdWillOpen ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdWillOpen");
	}

	public void HandleDAOneSpotAdDidOpen ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdDidOpen");
	}

	public void HandleDAOneSpotAdWillClose ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdWillClose");
	}

	public void HandleDAOneSpotAdDidClose ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdDidClose");
	}

	/// <summary>
	/// Logs completion of the one-spot video ad; the method takes no argument, so no reward detail
	/// reaches it.
	/// </summary>
	public void HandleDAOneSpotAdDidCompleteVideoAd ()
	{
		Debug.Log ("IgaworksADSample HandleDAOneSpotAdDidCompleteVideoAd");
	}

	public void HandleLiveOpsPopupGetPopupsResponded ()
	{
		Debug.Log ("IgaworksADSample HandleLiveOpsPopupGetPopupsResponded");
		// Runs after the request made by the Show LiveOps Popup click is answered, and immediately
		// calls LiveOpsPopupShowPopups with the fixed string argument; the click itself never
		// shows popups.
		LiveOpsPluginIOS.LiveOpsPopupShowPopups ("haha");
	}

	public void HandleLiveOpsPopupSetPopupLinkListenerCalled (string popupLinkListenerResult)
	{
		// Expects at least two comma-separated parts and logs them; with fewer parts an
		// IndexOutOfRangeException is thrown before the destroy call below is reached.
		string[] choppedResultPopupLinkListenerResult = popupLinkListenerResult.Split (',');
		Debug.Log ("IgaworksADSample : HandleLiveOpsPopupSetPopupLinkListenerCalled " + choppedResultPopupLinkListenerResult[0] + ", " + choppedResultPopupLinkListenerResult[1]);
		
		// Every link callback that parses successfully ends with LiveOpsPopupDestroyPopup.
		LiveOpsPluginIOS.LiveOpsPopupDestroyPopup ();
	}

	public void HandleLiveOpsPopupSetPopupCloseListenerCalled (string popupCloseListenerResult)
	{
		string [] choppedResultPopupCloseListenerResult = popupCloseListenerResult.Split (',');
		// Needs at least four comma-separated parts. Unlike the link handler, it does not call
		// LiveOpsPopupDestroyPopup.
		Debug.Log ("IgaworksADSample : HandleLiveOpsPopupSetPopupCloseListenerCalled " + choppedResultPopupCloseListenerResult[0] + ", " + choppedResultPopupCloseListenerResult[1] + ", " + choppedResultPopupCloseListenerResult[2] + ", " + choppedResultPopupCloseListenerResult[3]);
	}

	public void HandleIgaworksCouponValidationDidComplete (string result)
	{
		// Expects at least two comma-separated parts and only logs them; fewer parts throw
		// IndexOutOfRangeException.
		string [] validationCouponResult = result.Split (',');
		Debug.Log ("IgaworksADSample : HandleIgaworksCouponValidationDidComplete " + validationCouponResult[0] + ", " + validationCouponResult[1]); 
	}
}
