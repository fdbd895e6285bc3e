/*
 * Drives the menu and the loading scene: a new game, continuing a saved one, the sound switches,
 * the best-score window and the order of the ad calls, read from the console output that Play
 * captures. Each scene change is checked on Engine.Scene after Host.Wait, since a level reaches
 * the game scene only after the loading scene has run.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Valid only while the menu is the loaded scene.
    /// </summary>
    static manger Menu { get { return (manger)Scenes.Script; } }

    [Fact]
    public void NewGameReachesTheLevelOneBoardThroughLoading()
    {
        Load(Scenes.Menu);
        Assert.True(Host.Click("startGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("lvlCur"));
        Assert.Equal(0, PlayerPrefs.GetInt("killHeart"));
        Assert.Equal(1, PlayerPrefs.GetInt("gocontiniu"));
        // The loading scene comes between 0.2 and 0.4 seconds after the click, and the game scene
        // four seconds later.
        Host.Wait(0.2f);
        Assert.Equal(Scenes.Menu, Engine.Scene);
        Host.Wait(0.2f);
        Assert.Equal(Scenes.Loading, Engine.Scene);
        Host.Wait(4);
        Assert.Equal(Scenes.Game, Engine.Scene);
        // Level 1 is a 6 by 10 board of 10 kinds.
        AssertFullBoardOfPairs(6, 10, 10);
        Assert.Equal("1/50", Label("showLVL"));
        Assert.Equal("3", Label("findd"));
        Assert.Equal("5", Label("SwapTurn"));
        float clock = Game.timeline.value;
        Host.Wait(1);
        Assert.True(Game.timeline.value < clock);
    }

    [Fact]
    public void ContinueRebuildsTheSavedGame()
    {
        // Resume's split drops the trailing space, so the rebuilt board compares equal without it.
        Resume(100, "1 2 3/. 3 2/1 . 4 ", level: 7, finds: 2, swaps: 1, score: 30, time: 50, totaltime: 190);
        Host.Wait(1);
        Assert.True(Host.Click("BPause"));
        Assert.True(Host.Click("BHome"));
        Host.Wait(0.1f);
        Assert.Equal(Scenes.Menu, Engine.Scene);
        Assert.True(Host.Click("Continiu"));
        Assert.Equal(Scenes.Loading, Engine.Scene);
        Host.Wait(4);
        Assert.Equal(Scenes.Game, Engine.Scene);
        Assert.Equal("1 2 3/. 3 2/1 . 4", Board());
        // lvlCur is back to the saved 7 though Resume wrote 100, and mode 100 and totaltime 190
        // come back too.
        Assert.Equal(7, PlayerPrefs.GetInt("lvlCur"));
        Assert.Equal(new[] { "30", "7/50", "2", "1" }, new[] { Label("gold"), Label("showLVL"), Label("findd"), Label("SwapTurn") });
        Assert.InRange(Game.t, 51, 51.6f);
        Assert.Equal(190, Game.totaltime);
        Assert.Equal(100, Game.modegame);
    }

    [Fact]
    public void ContinueAfterThePauseWasClosedOnlyClicks()
    {
        Resume(2, "1 1");
        Host.Click("BPause");
        Host.Click("BContiniu");
        Host.Tile(1, 1);
        Host.Tile(2, 1);
        Assert.True(Host.Click("BHome"));
        Host.Wait(0.1f);
        // Once the level is won, Continiu still takes the click but nothing loads, while lvlCur
        // already holds level 4.
        Assert.True(Host.Click("Continiu"));
        Host.Wait(1);
        Assert.Equal(Scenes.Menu, Engine.Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("lvlCur"));
    }

    [Fact]
    public void SoundOffMutesEveryScene()
    {
        Load(Scenes.Menu);
        // offVolum swaps the switch shown, zeroes both menu sources and saves offmusic 1; onVolum
        // later restores volume 1 and saves -1.
        Assert.True(Host.Click("offVolum"));
        Assert.True(Menu.offVolumm.enabled);
        Assert.False(Menu.onVolumm.enabled);
        Assert.Equal(new float[] { 0, 0 }, new[] { Menu.audiobg.volume, Menu.audioClick.volume });
        Assert.Equal(1, PlayerPrefs.GetInt("offmusic"));
        Host.Click("startGame");
        Host.Wait(0.3f);
        // The muted setting reaches the loading and game scenes, and the menu again.
        Assert.Equal(0, ((loading)Scenes.Script).audioo.volume);
        Host.Wait(4);
        Assert.Equal(new float[] { 0, 0, 0, 0 }, new[] { Game.audioBg.volume, Game.audioClip1.volume, Game.audioClip2.volume, Game.audioClip3.volume });
        Host.Click("BPause");
        Host.Click("BHome");
        Host.Wait(0.1f);
        Assert.Equal(0, Menu.audiobg.volume);
        Assert.True(Host.Click("onVolum"));
        Assert.True(Menu.onVolumm.enabled);
        Assert.False(Menu.offVolumm.enabled);
        Assert.Equal(new float[] { 1, 1 }, new[] { Menu.audiobg.volume, Menu.audioClick.volume });
        Assert.Equal(-1, PlayerPrefs.GetInt("offmusic"));
    }

    [Fact]
    public void BestScoresWindowShowsTheTable()
    {
        // maxScore3 is left unset, so it shows as 0.
        PlayerPrefs.SetInt("maxScore1", 50);
        PlayerPrefs.SetInt("maxScore2", 30);
        Load(Scenes.Menu);
        Assert.False(Open("windowBestcore"));
        Assert.True(Host.Click("windowBestscore"));
        Assert.True(Open("windowBestcore"));
        Assert.Equal(new[] { "50", "30", "0" }, new[] { Label("bestscore1"), Label("bestscore2"), Label("bestscore3") });
        Assert.True(Host.Click("endWindowbestscore"));
        Assert.False(Open("windowBestcore"));
    }

    [Fact]
    public void MenuCreatesAndShowsTheBanner()
    {
        Load(Scenes.Menu);
        string printed = Output.ToString();
        // A missing call gives -1 and fails the order check, which then prints the captured
        // output.
        int create = printed.IndexOf("banner banner-unit-id: CreateBannerView");
        int load = printed.IndexOf("banner banner-unit-id: LoadAd");
        int show = printed.IndexOf("banner banner-unit-id: ShowBannerView");
        Assert.True(create >= 0 && create < load && load < show, printed);
    }

    [Fact]
    public void LoadingFillsThenShowsTheInterstitialAndOpensTheGameOnce()
    {
        Load(Scenes.Menu);
        Host.Click("startGame");
        Host.Wait(0.3f);
        loading screen = (loading)Scenes.Script;
        Assert.Contains("interstitial interstitial-unit-id: LoadAd", Output.ToString());
        Assert.True(screen.audioo.isPlaying);
        Host.Wait(1.5f);
        // Counting from the click, the bar is near half at 1.8 seconds and full by 3.32, when the
        // banner is hidden and the interstitial shown.
        Assert.InRange(screen.load.value, 0.45f, 0.55f);
        Assert.DoesNotContain("ShowInterstitial", Output.ToString());
        Host.Wait(1.52f);
        Assert.Equal(1, screen.load.value);
        Assert.Contains("banner banner-unit-id: HideBannerView", Output.ToString());
        Assert.Contains("interstitial interstitial-unit-id: ShowInterstitial", Output.ToString());
        // The game scene follows 0.4 to 0.6 seconds later, and the interstitial was shown only
        // once.
        Host.Wait(0.4f);
        Assert.Equal(Scenes.Loading, Engine.Scene);
        Host.Wait(0.2f);
        Assert.Equal(Scenes.Game, Engine.Scene);
        Assert.Single(Output.ToString().Split('\n'), l => l.Contains("ShowInterstitial"));
    }
}
