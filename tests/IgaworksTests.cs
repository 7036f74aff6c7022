/*
 * Drives an advertising SDK sample scene through its drawn buttons and its message callbacks, and
 * checks the calls the scene records in IgaworksLog.Calls. Start builds the scene, runs it until
 * idle and then clears the log, so each test sees only the calls its own clicks or messages cause.
 * It returns the shared list itself, which keeps filling as the test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class IgaworksTests
{
    static List<string> Start()
    {
        Fresh.Start();
        Scene.BuildIgaworksSample();
        Engine.RunUntilIdle(10f);
        // Clearing after the idle run drops the calls the sample made while starting up.
        IgaworksLog.Calls.Clear();
        return IgaworksLog.Calls;
    }

    [Fact]
    public void ScreenListsItsButtonsAndEscapeQuits()
    {
        Start();
        string shown = Scene.Show();
        Assert.StartsWith("gui    Igaworks AD Sample App", shown);
        Assert.Contains("gui    Show Offers", shown);
        Assert.EndsWith("gui    CV2 Share", shown);
        // GuiLog begins with the title and then holds the button labels; 38 entries in all are
        // drawn.
        Assert.Equal(38, Engine.GuiLog.Count);

        bool quit = false;
        Action onQuit = () => quit = true;
        // Escape is detected through Application.quitting; the handler is removed in finally so it
        // does not stay attached for later tests.
        Application.quitting += onQuit;
        try
        {
            Engine.PressKey(KeyCode.Escape);
            Engine.Step();
        }
        finally
        {
            Application.quitting -= onQuit;
        }
        Assert.True(quit);
    }

    [Fact]
    public void EachButtonCallsItsSdk()
    {
        List<string> calls = Start();
        // The first entry is skipped because it is the title. ToList takes a fixed copy, so
        // redraws during clicks cannot change the sequence being enumerated.
        foreach (string button in Engine.GuiLog.Skip(1).ToList())
        {
            int before = calls.Count;
            Engine.Click(button);
            Engine.Step();
            // The button label is the failure message, so a failure names the button that logged
            // no call.
            Assert.True(calls.Count > before, button);
        }
        Assert.Contains("AdPopcornOfferwallPluginIOS.OpenOfferWallWithViewController(True, {age=10, gender=Male})", calls);
        Assert.Contains("AdPopcornDAPluginIOS.DAInitWithBannerViewSize(0, 0, 518, YOUR_MEDIA_KEY, YOUR_BANNER_SPOT_KEY)", calls);
        Assert.Contains("LiveOpsPluginIOS.LiveOpsSetTargetingNumberData(86, age)", calls);
        Assert.Contains("AdBrixPluginIOS.Commerce.Purchase(productID, 2000, KRW, Points)", calls);
        Assert.Contains("AdBrixPluginIOS.Commerce.CategoryView(Cat1/Cat2/Cat3/Cat4/Cat5)", calls);
        Assert.Contains(calls, c => c.StartsWith("AdBrixPluginIOS.Commerce.Share(Line, CV2_Share_productId01 CV2_Share_product_Name01 1000 500 x1 KRW Cat1/Cat2/Cat3 {Att1=Value1"));
        // Split returns one more piece than there are matches, so 6 pieces minus 1 means five
        // product ids were passed in the single RefundBulk call.
        Assert.Equal(5, calls.Single(c => c.StartsWith("AdBrixPluginIOS.Commerce.RefundBulk(")).Split("CV2_RefundBulk_productId").Length - 1);
    }

    [Fact]
    public void CallbacksAnswerTheSdk()
    {
        List<string> calls = Start();
        GameObject sample = GameObject.Find("IgaworksSample");
        // The result is a list of key=value fields joined by &; only the reward key RK123 is
        // passed on in the confirming call.
        sample.SendMessage("HandleOnRewardRequestResult", "isSuccess=true&resultCode=1&resultMessage=ok&campaignKey=c1&campaignName=Camp&quantity=5&rewardKey=RK123&itemName=gold");
        sample.SendMessage("HandleDAInterstitialAdDidLoad");
        sample.SendMessage("HandleDAPopupAdDidLoad");
        sample.SendMessage("HandleDAOneSpotAdDidLoad");
        sample.SendMessage("HandleLiveOpsPopupGetPopupsResponded");
        sample.SendMessage("HandleLiveOpsPopupSetPopupLinkListenerCalled", "space,link");
        // Comparing the whole list also shows the calls come in the order the messages were sent,
        // with none extra.
        Assert.Equal(new[]
        {
            "AdPopcornOfferwallPluginIOS.DidGiveRewardItemWithRewardKey(RK123)",
            "AdPopcornDAPluginIOS.DAInterstitialAdPresentFromViewController()",
            "AdPopcornDAPluginIOS.DAPopupAdPresentFromViewController()",
            "AdPopcornDAPluginIOS.DAOneSpotAdPresentFromViewController()",
            "LiveOpsPluginIOS.LiveOpsPopupShowPopups(haha)",
            "LiveOpsPluginIOS.LiveOpsPopupDestroyPopup()",
        }, calls);
    }

    [Fact]
    public void ShortResultsFailAndGiveNoReward()
    {
        List<string> calls = Start();
        GameObject sample = GameObject.Find("IgaworksSample");
        // seven fields, and eight with no value in the reward key field
        Assert.Throws<IndexOutOfRangeException>(() => sample.SendMessage("HandleOnRewardRequestResult", "a&b&c&d&e&f&rewardKey=RK"));
        Assert.Throws<IndexOutOfRangeException>(() => sample.SendMessage("HandleOnRewardRequestResult", "a&b&c&d&e&f&RK&h"));
        // "space" has no comma, so the second part the handler reads does not exist.
        Assert.Throws<IndexOutOfRangeException>(() => sample.SendMessage("HandleLiveOpsPopupSetPopupLinkListenerCalled", "space"));
        // The log stays empty, so none of the three handlers logged a call before it threw.
        Assert.Empty(calls);
    }
}
