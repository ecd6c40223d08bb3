/*
 * Checks the hall and its side panels through scripted sessions against a TestServer, comparing
 * exact shown lines with the account the server keeps. Most tests log in, click through one panel
 * and read single lines with Player.Line. The money-payment test instead creates ServerClass and
 * GlobalPanel objects itself, sets GlobalClass fields and steps Engine.Frame until the pay result
 * arrives. The settings test passes one data directory from Player.NewDataDir to three separate
 * runs, so a later run sees what an earlier one saved.
 */
using GameServer;
using UnityEngine;

namespace Game.Tests;

/// <summary>The hall: its information, sign-in, activities and bulletins, shop, paying, settings, binding and the ways into Five and the arena.</summary>
public class HallTests
{
    [Fact]
    public void HallShowsTheAccountScoreLevelVipAndSignInPrizes()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // A registered account shows as Nick, with 10000 points and level 1.
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Signin\nshow");
        Assert.Equal("HallPanel/Label_UserAccount label=\"Nick\"", Player.Line(output, "HallPanel/Label_UserAccount"));
        Assert.Equal($"HallPanel/Label_UserID label=\"{a.UserId}\"", Player.Line(output, "HallPanel/Label_UserID"));
        Assert.Equal("HallPanel/Label_UserScore label=\"10000\"", Player.Line(output, "HallPanel/Label_UserScore"));
        Assert.Equal("HallPanel/Label_UserLevel label=\"1\"", Player.Line(output, "HallPanel/Label_UserLevel"));
        // Not equal to "" only requires the VIP sprite to be listed at all.
        Assert.NotEqual("", Player.Line(output, "HallPanel/Pro_LevelExp/Sprite_VIP"));
        Assert.Equal("SignInPanel/Label_PrizeAccount/Label0 label=\"点数500\"", Player.Line(output, "SignInPanel/Label_PrizeAccount/Label0"));
        Assert.Equal("SignInPanel/Sprite_Prize/Sprite2 sprite=\"lb\"", Player.Line(output, "SignInPanel/Sprite_Prize/Sprite2"));
    }

    [Fact]
    public void SignInRewardRaisesTheScore()
    {
        using var srv = new TestServer();
        srv.Register();
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Signin\nclick SignInPanel/Btn_Receive\nwait 1\nshow");
        Assert.Equal("TipsPanel/Label_Tips label=\"签到成功!\\r\\n您已获得奖励!\"", Player.Line(output, "TipsPanel/Label_Tips"));
        // Signing in adds the 500 from the first prize label, giving 10500, and disables
        // Btn_Receive.
        Assert.Equal("HallPanel/Label_UserScore label=\"10500\"", Player.Line(output, "HallPanel/Label_UserScore"));
        Assert.Equal("SignInPanel/Btn_Receive disabled", Player.Line(output, "SignInPanel/Btn_Receive"));
        Assert.NotEqual("", Player.Line(output, "SignInPanel/Tick/Sprite0"));
    }

    [Fact]
    public void ActivityRewardIsClaimedAndABulletinIsRead()
    {
        using var srv = new TestServer();
        srv.Register();
        const string row = "Activity_Bulletin_Panel/ActivityPanel/Grid/Go_Activity_Info(Clone)/Btn_ReceiveActivity";
        const string bulletin = "HallPanel/Bulletin Log/BulletinPanel/Table/Go_Bulletin_Info(Clone)";
        var output = Player.Play(Player.LogIn + $"click HallPanel/Btn_Activity_Bulletin\nclick {row}\nwait 2.5\nclick {bulletin}/Button\nwait 0.5\nshow");
        Assert.Equal(row + " disabled", Player.Line(output, row));
        // The activity reward adds 1000: 10000 → 11000.
        Assert.Equal("HallPanel/Label_UserScore label=\"11000\"", Player.Line(output, "HallPanel/Label_UserScore"));
        Assert.Equal(bulletin + "/Tween/Label_Description label=\"欢迎来到游戏！\\n\\r每日签到可领取奖励。\"",
            Player.Line(output, bulletin + "/Tween/Label_Description"));
    }

    [Fact]
    public void BuyingALoudspeakerTakesItsPriceAndRaisesTheCountAndTooFewPointsAreRefused()
    {
        using var srv = new TestServer();
        // With 200 points the first loudspeaker purchase succeeds and the second is refused. The
        // 50 left shows the price was 150.
        srv.Register().Score = 200;
        const string buy = "click PropsPanel(Clone)/Props2/Grid/BuyPropsInfo(Clone)/Btn_BuyProps_Score\nwait 0.5\nshow TipsPanel\n";
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Mall\nclick PropsPanel(Clone)/Toggle_GameProps\n"
            + buy + buy + "click PropsPanel(Clone)/Toggle_MyProps\nshow");
        // The first TipsPanel show must hold the success tip. The last one holds the refusal.
        Assert.Contains("TipsPanel/Label_Tips label=\"购买成功！\"", output.Split("end\n")[0]);
        Assert.Equal("TipsPanel/Label_Tips label=\"点数不足！\"", Player.Line(output, "TipsPanel/Label_Tips"));
        Assert.Equal("PropsPanel(Clone)/Label_Props_TotalScore label=\"50\"", Player.Line(output, "PropsPanel(Clone)/Label_Props_TotalScore"));
        Assert.Equal("PropsPanel(Clone)/Props3/Label_LoudSpeakerAmount label=\"1\"", Player.Line(output, "PropsPanel(Clone)/Props3/Label_LoudSpeakerAmount"));
    }

    [Fact]
    public void BuyingPointsOrAYearOfVipWithMoneyEndsOnThePaymentFailedTip()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Mall\nclick PropsPanel(Clone)/Props0/Grid/BuyScoreInfo(Clone)/Btn_BuyProps_Score\nwait 1\nshow\n"
            + "click PropsPanel(Clone)/Btn_CloseProps\nclick HallPanel/Btn_VIPHall\nclick VIPPanel/Btn_VIPYear\nclick VIPPanel/Btn_RenewVIP\nwait 1");
        // Both money purchases must go through OpenPay and end on the failure tip, leaving the
        // score at 10000.
        Assert.Contains("支付消息OpenPay", Player.LastLog);
        Assert.Equal("TipsPanel/Label_Tips label=\"订单支付失败！\"", Player.Line(output, "TipsPanel/Label_Tips"));
        Assert.Equal("HallPanel/Label_UserScore label=\"10000\"", Player.Line(output, "HallPanel/Label_UserScore"));
        // The VIP year request must reach the log carrying the user id and the account name.
        Assert.Contains($"13#{a.UserId}#tester#VIP#298", Player.LastLog);
    }

    [Fact]
    public void PayingWithMoneySucceedsOnlyWhenTheTestSetsTheBillingStandInToPaid()
    {
        using var srv = new TestServer();
        var a = srv.Register();
        // Only the PayPanel prefab path gets a script, PayPanel; every other path maps to null.
        Engine.PrefabScripts = path => path == "GlobalPanelPrefabs/PayPanel" ? new[] { typeof(PayPanel) } : null;
        new GameObject("ServerClass").AddComponent<ServerClass>();
        // Web requests go to the test server's host on port 8089.
        ServerClass.str_WebName = TestServer.Host + ":8089";
        new GameObject("GlobalPanel").AddComponent<GlobalPanel>();
        (GlobalClass.GameClass.str_ScoreIDindex, GlobalClass.GameClass.str_ScoreIDAmount, GlobalClass.GameClass.str_RealMoney) = ("1", "600", "6");
        (GlobalClass.UserInfo.str_UserID, GlobalClass.UserInfo.str_lastUserAccount) = (a.UserId.ToString(), a.Name);
        // BillingPaid holds the order's money value, 6, only while the loop runs, and is reset to
        // null before the asserts.
        Engine.BillingPaid = "6";
        GlobalClass.GameClass.isSendBuyScoreInfo = true;
        // Runs up to 250 frames of 0.02 s, sleeping 20 ms each, until a pay result cause is set.
        for (int i = 0; i < 250 && GlobalClass.PayInfo.str_Pay_errorCause == null; i++) { Engine.Frame(0.02f); Thread.Sleep(20); }
        Engine.BillingPaid = null;
        Assert.Equal("9000", GlobalClass.PayInfo.str_Pay_errorCause);
        Assert.Equal(6, GlobalClass.PayInfo.double_PayMoney);
    }

    [Fact]
    public void SettingsSurviveANewStartAndLogOutReturnsToLogin()
    {
        using var srv = new TestServer();
        srv.Register();
        var data = Player.NewDataDir();
        const string music = "SettingPanel/Toggle/Toggle_Music", sound = "SettingPanel/Toggle/Toggle_Sound";
        Player.Play(Player.LogIn + $"click HallPanel/Btn_SettingHall\nclick {music}\nclick {sound}\nclick SettingPanel/Btn_CloseSetting", dataDir: data);
        // The second run must find both toggles still on from the first run's clicks, then
        // switches them off again.
        var settings = Player.Play(Player.LogIn + $"click HallPanel/Btn_SettingHall\nshow SettingPanel\nclick {music}\nclick {sound}\nclick SettingPanel/Btn_CloseSetting", dataDir: data);
        Assert.Equal(music + " toggle=True", Player.Line(settings, music));
        Assert.Equal(sound + " toggle=True", Player.Line(settings, sound));
        var blocks = Player.Play(Player.LogIn + "click HallPanel/Btn_SettingHall\nshow SettingPanel\nclick SettingPanel/Btn_LogOut\nwait 1\nshow", dataDir: data).Split("end\n");
        // The third run sees both off, so the second run's change was saved as well.
        Assert.Equal(music + " toggle=False", Player.Line(blocks[0], music));
        Assert.Equal(sound + " toggle=False", Player.Line(blocks[0], sound));
        // The split leaves an empty last element, so [^2] is the final show: the login scene after
        // logging out.
        Assert.StartsWith("scene Login_Phone", blocks[^2]);
    }

    [Fact]
    public void APhoneIsBoundWithItsCodeNotAWrongOneAndUnbound()
    {
        using var srv = new TestServer();
        srv.Register();
        // The wrong code 000000 is refused. 123456 binds the phone and adds 2000 (12000). Getting
        // a code again and confirming unbinds it, leaving the stored phone "0" and the button
        // reading 绑定.
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Binding\ntype BindingPanel/Input_PhoneNum 13800000000\nclick BindingPanel/Btn_GetCode\nwait 0.5\n"
            + "type BindingPanel/Input_SecurityCode 000000\nclick BindingPanel/Btn_Sure\nwait 0.5\nshow TipsPanel\n"
            + "type BindingPanel/Input_SecurityCode 123456\nclick BindingPanel/Btn_Sure\nwait 0.5\nshow\n"
            + "click BindingPanel/Btn_GetCode\nwait 0.5\ntype BindingPanel/Input_SecurityCode 123456\nclick BindingPanel/Btn_Sure\nwait 0.5\nshow BindingPanel");
        Assert.Equal("TipsPanel/Label_Tips label=\"验证码错误\"", Player.Line(output.Split("end\n")[0], "TipsPanel/Label_Tips"));
        var bound = output.Split("end\n")[1];
        Assert.Contains("BindingPanel/Btn_Sure/Label label=\"解绑\"", bound);
        Assert.Contains("HallPanel/Label_UserScore label=\"12000\"", bound);
        Assert.Equal("BindingPanel/Btn_Sure/Label label=\"绑定\"", Player.Line(output, "BindingPanel/Btn_Sure/Label"));
        Assert.Equal("0", srv.Store.Find("tester").BoundPhone);
    }

    [Fact]
    public void ArenaIsRefusedBelowItsLevelAndWhileAGameIsKept()
    {
        using var srv = new TestServer();
        srv.Register().Newbie = false;
        // ArenaLevel 2 is above the level 1 a fresh account has.
        srv.Server.ArenaLevel = 2;
        var output = Player.Play(Player.LogIn + "click HallPanel/Btn_Stone\nwait 0.5\nshow TipsPanel\nclick HallPanel/Btn_Start\nwait 2\n"
            + "click GamePanel/Btn_ExitGame\nclick ExitPanel/Btn_KeepExit\nwait 1\nclick HallPanel/Btn_Stone\nwait 0.5\nshow");
        Assert.Contains("TipsPanel/Label_Tips label=\"您的等级需达到  [000000]2级[-]  才能进入石头剪刀布！\"", output);
        // The final show is still the hall, and its tip mentions giving up points because a game
        // is kept.
        Assert.StartsWith("scene Hall_Phone", output.Split("end\n")[^2]);
        Assert.Contains("放弃点数", Player.Line(output, "TipsPanel/Label_Tips"));
    }
}
