/*
 * xUnit tests that drive the menu (level 1), the shop (level 2) and the play level (level 3)
 * through the host, one frame or one wait at a time. Each test opens a level with Open, acts with
 * Click, Host.Press or by setting Host.axes, moves time on with Host.Wait or Run, then checks
 * objects found by name, their TextMesh text, PlayerPrefs, Time.timeScale and the captured log.
 * The stubs only print for links, Java calls and quitting, and lines such as "ad shown" and
 * "plays" appear in the same log, so many checks look for those lines, and Count checks that a
 * line appears exactly once. Play's constructor resets prefs, time scale, the platform and the
 * axes before each test, because the tests share these statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Menu : Play
{
    [Fact]
    public void PlayOpensTheShopAndALaterReturnShowsTheGameEndAd()
    {
        Open(1);
        Assert.Contains("banner shown", Log);
        // Both the banner and the exit ad's loading are checked right after the first frame,
        // before any input.
        Assert.Contains("ad loaded: " + MoPubAds._interstitialOnExit, Log);
        Click("play");
        Assert.Equal(2, Application.loadedLevel);
        Application.LoadLevel(1);
        // LoadLevel takes effect only at the end of a frame, so one frame is run before counting;
        // coming back to the menu must show the game-end ad exactly once.
        Host.Frame(Host.step);
        Assert.Equal(1, Count("ad shown: " + MoPubAds._interstitialOnGpEndId));
    }

    [Fact]
    public void ExitAsksFirst()
    {
        Open(1);
        Host.Press(KeyCode.Escape);
        Assert.True(Find("exitdialog").activeInHierarchy);
        Assert.False(Find("play").activeInHierarchy);
        Assert.Contains("ad shown: " + MoPubAds._interstitialOnExit, Log);
        Click("no");
        Assert.False(Find("exitdialog").activeInHierarchy);
        Assert.True(new[] { "play", "moreapps", "feedback", "exit" }.All(n => Find(n).activeInHierarchy));
        Click("exit");
        // Quit in the stub only prints, so quitting is checked by its printed line.
        Click("yes");
        Assert.Contains("Quit: the player closes", Log);
    }

    [Fact]
    public void MoreAppsAndFeedbackOpenLinks()
    {
        Open(1);
        // OpenURL in the stub prints the address, so both links are checked in the log.
        Click("moreapps");
        Click("feedback");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en", Log);
        Assert.Contains("OpenURL mailto:?subject=Feedback", Log);
    }
}

public class Shop : Play
{
    [Fact]
    public void BrowsesTheTwoVehicles()
    {
        // Cash is set before Open so the shop shows 7000 from its first frame; the price texts
        // show the red vehicle costs 5000 and the yellow one nothing.
        PlayerPrefs.SetInt("Cash", 7000);
        Open(2);
        Assert.Equal("7000$", Text("cash"));
        Assert.Equal("0$", Text("price"));
        Assert.Equal(Color.gray, Find("yellow").GetComponent<Renderer>().materials[0].color);
        Click("left");
        Assert.True(Find("red").activeInHierarchy && Find("buy").activeInHierarchy);
        Assert.False(Find("yellow").activeInHierarchy);
        Assert.Equal("5000$", Text("price"));
        Assert.Equal(Color.white, Find("red").GetComponent<Renderer>().materials[0].color);
        Click("right");
        Assert.True(Find("yellow").activeInHierarchy);
        Assert.Equal("0$", Text("price"));
        Host.Press(KeyCode.Return);
        // Return selects the shown vehicle; the check is on the name of material 44 in the
        // camera's excavatorselectionscript.
        Assert.Equal("mat2", Camera.main.GetComponent<excavatorselectionscript>().materials[44].name);
    }

    [Fact]
    public void BuysTheRedVehicleWithEnoughCash()
    {
        PlayerPrefs.SetInt("Cash", 7000);
        Open(2);
        Click("left");
        Click("buy");
        Assert.Equal(1, PlayerPrefs.GetInt("redtruckstatus"));
        // 7000 − 5000 = 2000 is both saved and shown.
        Assert.Equal(2000, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("2000$", Text("cash"));
        Assert.False(Find("cashdialog").activeInHierarchy);
    }

    [Fact]
    public void TooLittleCashOpensTheDialogAndChangesNothing()
    {
        // 4999 is one short of the 5000 price, so buying must open the dialog and leave status and
        // cash unchanged.
        PlayerPrefs.SetInt("Cash", 4999);
        Open(2);
        Click("left");
        Click("buy");
        Assert.True(Find("cashdialog").activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("redtruckstatus"));
        Assert.Equal("4999$", Text("cash"));
        Click("okbutton");
        Assert.False(Find("cashdialog").activeInHierarchy);
        Click("buy");
        Click("right");
        Assert.False(Find("cashdialog").activeInHierarchy);
    }

    [Fact]
    public void SelectOpensTheFirstLevel()
    {
        Open(2);
        Click("select");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void BackKeyGoesBackOnlyOnAndroid()
    {
        Open(2);
        Host.Press(KeyCode.Escape);
        Assert.Equal(2, Application.loadedLevel);
        Application.platform = RuntimePlatform.Android;
        Open(2);
        Assert.Contains("Java: com.unity.exitdialog.MainActivity.CreateExitDialog()", Log);
        Host.Press(KeyCode.Escape);
        // On LinuxPlayer, Escape keeps level 2; after switching to Android and reopening, the Java
        // exit dialog is created and Escape returns to level 1.
        Assert.Equal(1, Application.loadedLevel);
    }
}

public class Level : Play
{
    [Fact]
    public void TimerCountsDownAndTimesUp()
    {
        Open(3);
        Host.Wait(1);
        Assert.Equal("198/200", Text("time"));
        // Run(200, 1) runs 200 one-second frames, past the 200-second limit shown in the text.
        Run(200, 1);
        Assert.True(Find("timesupdialog").activeInHierarchy);
        Assert.False(Find("controls").activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("ad shown: " + MoPubAds._interstitialOnGpEndId));
    }

    [Fact]
    public void PauseOpensTheDialogAndFreezesTheCountdown()
    {
        Open(3);
        Click("pause");
        // The text is read after pausing; with timeScale 0 it must be the same five seconds later.
        var shown = Text("time");
        Host.Wait(5);
        Assert.True(Find("pauseddialog").activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(shown, Text("time"));
    }

    [Fact]
    public void DiggingHandsDrivingToTheDumper()
    {
        PlayerPrefs.SetInt("choice", 1);
        Open(3);
        Assert.False(Find("excavator1").activeInHierarchy);
        Assert.True(Find("excavator2").activeInHierarchy);
        var cam = Camera.main.transform;
        // The camera's offset from the excavator is recorded so that, after the hand-over, the
        // camera must sit at that same offset from the dumper.
        var offset = cam.position - Find("excavator2").transform.position;
        Click("joystick");
        Assert.Contains("excavator2 plays animation Take 001", Log);
        Assert.Equal("joyReverse", Find("joystick").GetComponent<SpriteRenderer>().sprite.name);
        Host.Wait(3);
        Assert.True(Find("dumperarrow").activeInHierarchy);
        Assert.False(Find("joystick").activeInHierarchy);
        Assert.True(Find("dumper").GetComponent<CarController>().enabled);
        Assert.Equal(Find("dumper").transform.position + offset, cam.position);
    }

    [Fact]
    public void ASecondTapWhileDiggingIsIgnored()
    {
        PlayerPrefs.SetInt("choice", 1);
        Open(3);
        Click("joystick");
        Host.Wait(1);
        // A tap one second into the dig must not restart it: the animation is logged once and the
        // dumper is ready after 1 + 2 = 3 seconds, as with one tap.
        Click("joystick");
        Host.Wait(2);
        Assert.Equal(1, Count("excavator2 plays animation Take 001"));
        Assert.True(Find("dumperarrow").activeInHierarchy);
    }

    [Fact]
    public void TheDumperDrivesTurnsAndBrakes()
    {
        var dumper = Dig().transform;
        var excavator = Find("excavator2").transform.position;
        Host.axes["Vertical"] = 1;
        Host.Wait(1);
        var z = dumper.position.z;
        Assert.True(z > 0);
        Host.axes["Vertical"] = -1;
        Host.Wait(3);
        Assert.True(dumper.position.z < z);
        Host.axes["Vertical"] = 0;
        Host.axes["Horizontal"] = 1;
        Host.Wait(1);
        // forward.x above 0.5 means that, for a turn about the vertical axis alone, the heading
        // has swung more than 30 degrees toward +x.
        Assert.True(dumper.forward.x > 0.5f);
        Camera.main.GetComponent<VehicleController>().ApplyBreaks(true);
        var stopped = dumper.position;
        Host.Wait(1);
        Assert.Equal(stopped, dumper.position);
        Assert.Equal(excavator, Find("excavator2").transform.position);
    }

    [Fact]
    public void RestingOnTheFinalBaseSucceeds()
    {
        Dig();
        Host.axes["Vertical"] = 1;
        Host.Wait(10);
        Assert.True(Find("successdialog").activeInHierarchy);
        Assert.False(Find("controls").activeInHierarchy);
        Assert.False(Find("frontfan").GetComponent<fanrotation>().enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.DoesNotContain("dumper plays levelfail", Log);
        Assert.Equal(1, Find("dumper").GetComponent<AudioSource>().volume);
        Host.Press(KeyCode.Return);
        Assert.Contains("dumper plays levelfail", Log);
    }

    [Fact]
    public void NoSuccessOnceTheTimeIsUp()
    {
        Dig();
        Host.axes["Vertical"] = 1;
        Host.Wait(5);
        // The static flag is set directly, as if the countdown had ended; three more seconds of
        // driving must then bring no success dialog.
        TimeController.isTimeOver = true;
        Host.Wait(3);
        Assert.False(Find("successdialog").activeInHierarchy);
    }

    [Fact]
    public void DrivingIntoTheRockFails()
    {
        Dig();
        Host.axes["Horizontal"] = -1;
        Host.Wait(2);
        Host.axes["Horizontal"] = 0;
        Host.axes["Vertical"] = 1;
        Host.Wait(5);
        Assert.True(Find("faileddialog").activeInHierarchy);
        // The name comes from the stub's Instantiate adding (Clone); Assert.True relies on
        // Object's bool conversion, true when Find returned an object.
        Assert.True(Find("explosion(Clone)"));
        Assert.False(Find("backfan").GetComponent<fanrotation>().enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("ad shown: " + MoPubAds._interstitialOnGpEndId));
        Host.Wait(1);
        // After one more second the fail sound must still have played just once.
        Assert.Equal(1, Count("dumper plays levelfail"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void TheTurretFiresUntilNoLifeIsLeft()
    {
        Dig();
        Assert.DoesNotContain("fire enemy", Log);
        Host.axes["Vertical"] = -1;
        // Reversing in 0.1-second frames for about 700 frames, until the turret has fired and all
        // five lives are hidden.
        Run(70, 0.1f);
        Assert.Contains("fire enemy", Log);
        Assert.True(Find("faileddialog").activeInHierarchy);
        Assert.Contains("dumper plays levelfail", Log);
        Assert.All(new[] { "life1", "life2", "life3", "life4", "life5" }, n => Assert.False(Find(n).activeInHierarchy));
        Assert.False(Find("mainrotator").GetComponent<rotationexcavator>().enabled);
        Assert.False(Find("backrotator").GetComponent<rotationexcavator>().enabled);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SceneryMoves()
    {
        Open(3);
        var fan = Find("frontfan").transform.rotation;
        var rotor = Find("mainrotator").transform.rotation;
        Host.Wait(0.1f);
        Assert.NotEqual(fan, Find("frontfan").transform.rotation);
        Assert.NotEqual(rotor, Find("mainrotator").transform.rotation);
        Click("waterfallswitch");
        Assert.True(Find("waterfall").activeInHierarchy);
        Assert.Equal(1, Count("music plays music"));
    }
}

public class Layout : Play
{
    [Fact]
    public void MapsTheLayoutOntoTheScreenAndReportsTheBackKey()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        // The expected 960 is 400 × 1920/800 and 540 is 240 × 1080/480, a ratio to the stub's
        // default 800 × 480 screen.
        Assert.Equal(new[] { 960f, 960f, 540f, 540f }, new[] { Utils.getX(400), Utils.percX(400), Utils.getY(240), Utils.percY(240) });
        // The size is put back because Play's constructor does not reset Screen.
        Screen.width = 800;
        Screen.height = 480;
        Host.keysDown.Add(KeyCode.Return);
        Assert.False(new Utils().isBackKeyPressed());
        Host.keysDown.Add(KeyCode.Escape);
        Assert.True(new Utils().isBackKeyPressed());
        // Cleared so no later frame sees Return or Escape as pressed.
        Host.keysDown.Clear();
    }
}
