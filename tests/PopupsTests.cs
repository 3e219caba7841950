/*
 * Opens the message, info and host-migration popups and checks their text, timing and close
 * events, then drives DLCManager both without and with Steam set up. Closes are counted through
 * each popup's close event, so a repeated close or a timer firing after an early close would show
 * as an extra count. OpenHostMigrationPopup hooks the popup's Update to a new UpdateHandler and
 * logs minTimeVisible and close with the real time to one decimal. StartWithSteam registers app
 * ids 1001 to 1008 and an extra 2000 on SteamHost before calling Start.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;
using Xunit;

public class PopupsTests : TestHost
{
    [Fact]
    public void MessagePopupContinueClosesItAndRaisesCloseOnce()
    {
        Start();
        MessagePopup popup = new MessagePopup("Title", "Message");
        int closes = 0;
        popup.close += (BasePopup p) => closes++;
        popup.Open();
        Assert.Equal("Title", Text(popup.skin.transform, "Background/ErrorTitle"));
        Assert.Equal("Message", Text(popup.skin.transform, "Background/Description"));
        Assert.Equal("Continue", Text(popup.skin.transform, "Background/ButtonContainer/POPUP_LIST_ITEM/Label"));
        Key(KeyCode.Return);
        // The second Return is expected to do nothing, so close is still raised only once.
        Key(KeyCode.Return);
        Assert.False(popup.skin.activeSelf);
        Assert.Equal(1, closes);
    }

    [Fact]
    public void GameInfoButtonPopupSlidesUpAndClosesItselfAfterFiveSeconds()
    {
        GameInfoButtonPopup popup = new GameInfoButtonPopup();
        int closes = 0;
        popup.close += (BasePopup p) => closes++;
        popup.Open();
        RectTransform message = popup.skin.transform.Find("Message").GetComponent<RectTransform>();
        // The message starts at -150 and slides to 60 within 0.3 seconds. It stays there until
        // about five seconds, then slides back to -150, after which the popup hides and closes
        // once.
        Assert.Equal(-150f, message.anchoredPosition.y);
        Frames(0.3f);
        Assert.Equal(60f, message.anchoredPosition.y, 3);
        Frames(4.6f);
        Assert.Equal(0, closes);
        Frames(0.5f);
        Assert.Equal(-150f, message.anchoredPosition.y, 3);
        Assert.False(popup.skin.activeSelf);
        Assert.Equal(1, closes);
    }

    [Fact]
    public void GameInfoButtonPopupClosedEarlyIsNotClosedAgainByItsTimer()
    {
        GameInfoButtonPopup popup = new GameInfoButtonPopup();
        int closes = 0;
        popup.close += (BasePopup p) => closes++;
        popup.Open();
        Frames(1f);
        popup.Close();
        // Two manual closes and the later expiry of the timer still add up to a single close
        // event.
        popup.Close();
        Frames(6f);
        Assert.Equal(1, closes);
    }

    private static HostMigrationPopup OpenHostMigrationPopup(List<string> events)
    {
        HostMigrationPopup popup = new HostMigrationPopup();
        // Real time is logged because one test sets timeScale to 0.
        popup.minTimeVisible += () => events.Add("min " + Time.realtimeSinceStartup.ToString("0.0"));
        popup.close += (BasePopup p) => events.Add("close " + Time.realtimeSinceStartup.ToString("0.0"));
        new GameObject("Host").AddComponent<UpdateHandler>().update += popup.Update;
        popup.Open();
        return popup;
    }

    [Fact]
    public void HostMigrationPopupSwitchesTextBlinksAndDelaysAnEarlyClose()
    {
        List<string> events = new List<string>();
        HostMigrationPopup popup = OpenHostMigrationPopup(events);
        GameObject icon = popup.skin.transform.Find("HostDropped/Image").gameObject;
        // The icon blinks: it is on after one frame, off by about 0.7 seconds and on again 0.3
        // seconds later.
        Frames(FRAME);
        Assert.True(icon.activeSelf);
        Frames(0.7f);
        Assert.False(icon.activeSelf);
        Frames(0.3f);
        Assert.True(icon.activeSelf);
        // A close at about one second is held back: events stay empty and the skin stays visible
        // until the three-second minimum, when min and close both fire at 3.0.
        popup.Close();
        Assert.Equal("The host has left the game", Text(popup.skin.transform, "HostDropped/TextBack"));
        Frames(0.6f);
        // By 1.6 seconds the front text has switched to the swapping message.
        Assert.Equal("Swapping host...", Text(popup.skin.transform, "HostDropped/TextFront"));
        Assert.Empty(events);
        Assert.True(popup.skin.activeSelf);
        Frames(1.5f);
        Assert.Equal(new string[] { "min 3.0", "close 3.0" }, events);
        Assert.False(popup.skin.activeSelf);
        // The minimum counts again from this reopen, so the second pair of events lands three
        // seconds later, at 6.2.
        popup.Open();
        Frames(1.6f);
        Assert.Equal("Swapping host...", Text(popup.skin.transform, "HostDropped/TextFront"));
        popup.Close();
        Frames(1.5f);
        Assert.Equal(new string[] { "min 3.0", "close 3.0", "min 6.2", "close 6.2" }, events);
    }

    [Fact]
    public void HostMigrationPopupKeepsRealTimeWhilePausedAndClosesAtOnceAfterThreeSeconds()
    {
        List<string> events = new List<string>();
        HostMigrationPopup popup = OpenHostMigrationPopup(events);
        // With timeScale at 0 the minimum still passes at 3.0 real seconds, so a close at 3.1
        // happens at once.
        Time.timeScale = 0;
        Frames(3.1f);
        Assert.Equal(new string[] { "min 3.0" }, events);
        popup.Close();
        Assert.Equal(new string[] { "min 3.0", "close 3.1" }, events);
    }

    [Fact]
    public void PcDlcOwnsNothingAndItsStoreShowsTheConnectionPopupUntilClosed()
    {
        Start();
        // Without Steam set up, nothing is owned and the store shows a Connection problem popup
        // that Return dismisses.
        Assert.Empty(DLCManager.instance.CheckDLC());
        DLCManager.instance.OpenStore();
        Assert.Equal("Connection problem", Text(Root("Popups").transform.GetChild(0), "Background/ErrorTitle"));
        Key(KeyCode.Return);
        Assert.Equal(0, Root("Popups").transform.childCount);
    }

    [Fact]
    public void PcDlcIgnoresAMappingIdThatIsNotAString()
    {
        Start();
        // An id that is not a string is skipped, so the string mapping is accepted and a second
        // string mapping for the same name throws ArgumentException.
        DLCManager.instance.AddDLCMapping("EXTRA", 7);
        DLCManager.instance.AddDLCMapping("EXTRA", "EXTRA_ID");
        Assert.Throws<ArgumentException>(() => DLCManager.instance.AddDLCMapping("EXTRA", "OTHER_ID"));
    }

    private void StartWithSteam()
    {
        SteamHost.Start();
        for (uint appId = 1001; appId <= 1008; appId++)
        {
            SteamHost.AddDLC(appId, "Add-on " + appId);
        }
        SteamHost.AddDLC(2000, "Unmapped add-on");
        Start();
    }

    [Fact]
    public void SteamDlcOwnsNothingUnpaidAndItsStoreShowsThePopupOrThePage()
    {
        StartWithSteam();
        int returns = 0;
        DLCManager.instance.returnFromStore += () => returns++;
        // With nothing subscribed, CheckDLC is empty. With the overlay off, OpenStore shows a
        // popup and opens no page; with it on, it opens a page and returnFromStore fires once.
        Assert.Empty(DLCManager.instance.CheckDLC());
        SteamHost.overlayEnabled = false;
        DLCManager.instance.OpenStore();
        Assert.Equal("Overlay not available", Text(Root("Popups").transform.GetChild(0), "Background/ErrorTitle"));
        Key(KeyCode.Return);
        Assert.Equal(0, Root("Popups").transform.childCount);
        Assert.Null(SteamHost.lastWebPage);
        SteamHost.overlayEnabled = true;
        DLCManager.instance.OpenStore();
        Assert.NotNull(SteamHost.lastWebPage);
        Assert.Equal(1, returns);
    }

    [Fact]
    public void SteamDlcListsSubscribedMappedAddOnsAndRechecksThemOnTheOverlayCallback()
    {
        StartWithSteam();
        SteamHost.Subscribe(1002);
        SteamHost.Subscribe(2000);
        // A subscription made after Start is not seen until the overlay-closed callback rechecks;
        // 2000 has no mapping, so only 1002's name appears.
        Assert.Empty(DLCManager.instance.ownedDLC);
        SteamHost.CloseOverlay();
        Assert.Equal(new string[] { DLCName.CANDY_BRICK_DLC }, DLCManager.instance.ownedDLC);
    }

    [Fact]
    public void SteamDlcStoreWithoutConnectionShowsNothing()
    {
        StartWithSteam();
        // When the network is unreachable, OpenStore shows no popup and opens no page whether the
        // overlay is on or off.
        Application.internetReachability = NetworkReachability.NotReachable;
        SteamHost.overlayEnabled = false;
        DLCManager.instance.OpenStore();
        SteamHost.overlayEnabled = true;
        DLCManager.instance.OpenStore();
        Assert.DoesNotContain(EngineHost.roots, g => g.name == "Popups" && g.transform.childCount > 0);
        Assert.Null(SteamHost.lastWebPage);
    }
}
