/*
 * Checks the menus: the main menu's slide-in, ads and fuel, and the sound toggle as heard from the
 * gun. It also covers level select's open marks, stars and page swipes, and where the level select
 * buttons lead.
 */
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuSlidesInShowsAdsFillsFuelAndPlayOpensLevelSelect()
    {
        using Game game = new Game();
        // After four seconds the main menu items are at their final positions and the launch
        // content has been shown, but no interstitial yet.
        string start = game.Play("wait 4", "show", "prefs");
        Assert.Contains("AdMob: banner shown", start);
        Assert.Contains("Upsight: content game_launch", start);
        Assert.DoesNotContain("interstitial shown", start);
        Assert.Contains("pos=(0, -150, -2)", start.Line("mainmenubtns"));
        Assert.Contains("pos=(0, 150, -2)", start.Line("Logo"));
        Assert.Contains("pos=(0, -40, -2)", start.Line("Play"));
        Assert.Contains("Fuel = 1", start);

        // Loading the main menu a second time shows an interstitial and does not repeat the launch
        // content.
        string again = game.Play("load MainMenu");
        Assert.Contains("AdMob: interstitial shown", again);
        Assert.DoesNotContain("game_launch", again);
        Assert.Contains("== scene LevelMenu ==", game.Play("send MainMenu ButtonPlayPresssed"));
    }

    [Fact]
    public void SoundButtonSilencesTheGunsAndTurnsThemBackOn()
    {
        using Game game = new Game();
        // The sound setting survives scene loads: once silenced in the menu, the level's gun stays
        // quiet until the button is pressed again.
        Assert.DoesNotContain("(sound: top)", game.Play("send MainMenu ButtonSoundPresssed", "load ep1lvl1", "press 0 0 FireGun", "release"));
        Assert.Contains("(sound: top)", game.Play("load MainMenu", "send MainMenu ButtonSoundPresssed", "load ep1lvl1", "press 0 0 FireGun"));
    }

    [Fact]
    public void LevelSelectMarksOpenLevelsWithBestStarsAndSwipesBothWays()
    {
        using Game game = new Game();
        string fresh = game.Play("send MainMenu ButtonPlayPresssed", "wait 2", "show LevelMenu/LevelUpTo10");
        // On a fresh game only level 1 is marked open. The trailing space picks the button line,
        // not its star children.
        Assert.Contains("sprite=1", fresh.Line("LevelMenu/LevelUpTo10/1 "));
        Assert.Contains("sprite=0", fresh.Line("LevelMenu/LevelUpTo10/2 "));

        game.Play("load ep1lvl1");
        game.KillAll();
        string won = game.Play("send LevelCompletePanel onBackPressed",
            "wait 2", "show LevelMenu/LevelUpTo10");
        Assert.Contains("sprite=1", won.Line("LevelMenu/LevelUpTo10/2 "));
        Assert.Contains("sprite=8", won.Line("LevelMenu/LevelUpTo10/1/Star3"));
        Assert.Contains("sprite=0", won.Line("LevelMenu/LevelUpTo10/2/Star1"));

        // A drag from x 600 to 400 moves to the page of levels 11 to 20, and the reverse drag
        // moves back. After the third swipe the first page is no longer listed.
        Assert.Contains("LevelMenu/LevelUpTo20/11 pos=(-270, 60, -2)", game.Play("press 600 0", "release 400 0", "wait 1", "show LevelMenu"));
        Assert.Contains("LevelMenu/LevelUpTo10/1 pos=(-270, 60, -2)", game.Play("press 400 0", "release 600 0", "wait 1", "show LevelMenu"));
        string third = game.Play("press 600 0", "release 400 0", "wait 1", "show LevelMenu");
        Assert.Contains("LevelMenu/LevelUpTo20/11 pos=(-270, 60, -2)", third);
        Assert.DoesNotContain("LevelUpTo10", third);
    }

    [Fact]
    public void LockedLevelDoesNothingOpenOneLoadsUpgradeAndBackLoadsMainMenu()
    {
        using Game game = new Game();
        game.Play("send MainMenu ButtonPlayPresssed", "wait 2");
        // Pressing locked level 2 loads no scene, even after a second.
        Assert.DoesNotContain("== scene", game.Play("press 0 60 2", "release", "send LevelMenu LevelButtonPress", "wait 1"));
        Assert.Contains("== scene UpgradeScene ==", game.Play("press 0 60 1", "release", "send LevelMenu LevelButtonPress"));
        Assert.Contains("UpgradeScene/NextButton", game.Play("wait 0.1", "show UpgradeScene"));
        Assert.Contains("== scene MainMenu ==", game.Play("load LevelMenu", "send LevelMenu BackButtonPressed"));
    }
}
