/*
 * Drives the game scene through the Play base: a test seeds PlayerPrefs and loads the scene, or
 * rebuilds a board with Resume, then taps tiles with Host.Tile, presses buttons with Host.Click
 * and lets time pass with Host.Wait, checking board, labels, windows and saved keys. Host.Tile
 * takes a column and a row counted from 1 at the bottom left, so on "1 2/3 4" Tile(1, 1) taps the
 * 3.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// Counts drawn path pieces by their clone name; a match of two neighbours draws one.
    /// </summary>
    static int Lines()
    {
        return Game.listItemprefebb.GetComponentsInChildren<UISprite>().Count(s => s.name == "Line(Clone)");
    }

    [Fact]
    public void LaterLevelCarriesScoreFindsAndSwaps()
    {
        // gocontiniu 1, not the -1 that Resume writes, makes the scene build a fresh board for
        // level 13 while the score, finds and swaps come from intOld[0], [5] and [6].
        PlayerPrefs.SetInt("lvlCur", 13);
        PlayerPrefs.SetInt("gocontiniu", 1);
        PlayerPrefs.SetInt("intOld[0]", 120);
        PlayerPrefs.SetInt("intOld[5]", 2);
        PlayerPrefs.SetInt("intOld[6]", 4);
        Load(Scenes.Game);
        AssertFullBoardOfPairs(9, 14, 16);
        Assert.Equal(new[] { "120", "13/50", "2", "4" }, new[] { Label("gold"), Label("showLVL"), Label("findd"), Label("SwapTurn") });
        Assert.Equal(7, Game.modegame);
        Assert.Equal(210, Game.totaltime);
    }

    [Fact]
    public void MatchRemovesThePairAndDrawsThePath()
    {
        Resume(100, "1 2 3 4/5 6 7 8/5 1 3 ./2 2 4 6");
        Host.Tile(1, 1);
        // The first tap greys its tile's bg and keeps that tile in firstItem.
        Assert.Equal(Color.grey, Game.firstItem.GetComponent<codeItem>().bg.color);
        Host.Tile(2, 1);
        Assert.Equal("1 2 3 4/5 6 7 8/5 1 3 ./. . 4 6", Board());
        Assert.Equal("10", Label("gold"));
        Assert.Equal(1, Lines());
        Host.Wait(0.7f);
        Assert.Equal(0, Lines());
        // Another kind clears the selection.
        Host.Tile(1, 3);
        // Kept aside because firstItem is null after the second tap, yet this tile's bg must be
        // white again.
        codeItem first = Game.firstItem.GetComponent<codeItem>();
        Host.Tile(2, 3);
        Assert.True(Game.firstItem == null);
        Assert.Equal(Color.white, first.bg.color);
        // No path releases the pair.
        Host.Tile(2, 2);
        // Both are 1s, but no route of three segments or fewer joins (2, 2) to (1, 4), so nothing
        // changes.
        Host.Tile(1, 4);
        Assert.True(Game.firstItem == null);
        Assert.Equal("1 2 3 4/5 6 7 8/5 1 3 ./. . 4 6", Board());
        Assert.Equal("10", Label("gold"));
    }

    [Fact]
    public void BonusShrinksWithTheTimeSinceTheLastMatch()
    {
        Resume(100, "4 3 4 3/2 5 2 5/9 9 8 8/7 7 6 6");
        // Each wait counts from the last match: waits of 0, 5, 8 and 11 seconds earn 10, 8, 6 and
        // 5, giving the running totals below.
        int[] waits = { 0, 5, 8, 11 };
        int[][] pairs = { new[] { 1, 1, 2, 1 }, new[] { 3, 1, 4, 1 }, new[] { 1, 2, 2, 2 }, new[] { 3, 2, 4, 2 } };
        string[] scores = { "10", "18", "24", "29" };
        for (int i = 0; i < 4; i++)
        {
            Host.Wait(waits[i]);
            Host.Tile(pairs[i][0], pairs[i][1]);
            Host.Tile(pairs[i][2], pairs[i][3]);
            Assert.Equal(scores[i], Label("gold"));
        }
    }

    [Fact]
    public void StuckBoardReshufflesByItself()
    {
        // Matching the 3s leaves 1 2 over 2 1, where neither pair can be joined, so the board
        // reshuffles by itself and prints davelai.
        Resume(100, "1 2 3/2 1 3");
        Host.Tile(3, 1);
        Host.Tile(3, 2);
        string board = Board();
        Assert.Contains("davelai", Output.ToString());
        // The shuffle avoids both stuck layouts, keeps two of each kind and leaves the emptied
        // right column in place.
        Assert.NotEqual("1 2 ./2 1 .", board);
        Assert.NotEqual("2 1 ./1 2 .", board);
        Assert.Equal("..1122", string.Concat(board.Replace("/", " ").Split(' ').OrderBy(c => c)));
        Assert.EndsWith(".", board.Split('/')[0]);
        Assert.EndsWith(".", board.Split('/')[1]);
    }

    [Fact]
    public void HintSpendsAFindAndPulsesAJoinablePair()
    {
        Resume(100, "1 2 3/4 5 6/7 7 8", finds: 1);
        Assert.True(Host.Click("BScale2icon"));
        Assert.Equal("0", Label("findd"));
        // Only the 7s can be joined, so they are the pair that pulses ('*'), for more than 5
        // seconds and less than 5.2.
        Assert.Equal("1 2 3/4 5 6/7* 7* 8", Board());
        Host.Wait(5);
        Assert.Equal("1 2 3/4 5 6/7* 7* 8", Board());
        Host.Wait(0.2f);
        Assert.Equal("1 2 3/4 5 6/7 7 8", Board());
        // With no finds left the click changes nothing.
        Host.Click("BScale2icon");
        Assert.Equal("0", Label("findd"));
        Assert.Equal("1 2 3/4 5 6/7 7 8", Board());
    }

    [Fact]
    public void SwapSpendsASwapAndShufflesTheTilesLeft()
    {
        Resume(100, "1 2 3 4/. 4 . 3/2 1 5 5", swaps: 1);
        Host.Tile(1, 1);
        Assert.True(Host.Click("BSwapMap"));
        Assert.Equal("0", Label("SwapTurn"));
        string board = Board();
        // The empty first and third cells of the middle row stay empty; only the tiles move, still
        // two of each kind.
        Assert.Equal(". .", string.Join(" ", board.Split('/')[1].Split(' ').Where((c, i) => i % 2 == 0)));
        Assert.Equal("..1122334455", string.Concat(board.Replace("/", " ").Split(' ').OrderBy(c => c)));
        Host.Tile(1, 3);
        Assert.True(Game.firstItem != null);
        // With no swaps left nothing changes, even with a tile selected.
        Host.Click("BSwapMap");
        Assert.Equal("0", Label("SwapTurn"));
        Assert.Equal(board, Board());
    }

    [Fact]
    public void PauseStopsTheClockUntilResumed()
    {
        Resume(100, "1 2 3/. 3 2/1 . 4", level: 5, score: 40, time: 10);
        Host.Wait(0.1f);
        Assert.True(Host.Click("BPause"));
        Assert.True(Open("WindowPause"));
        // Pausing saves the game; DataMapOld lists cells bottom row first with -1 for empty, so "1
        // 2 3/. 3 2/1 . 4" is stored as "1 -1 4 -1 3 2 1 2 3 ".
        Assert.Equal(-1, PlayerPrefs.GetInt("gocontiniu"));
        Assert.Equal(new[] { 40, 3, 3, 100, 5 }, new[] { "intOld[0]", "intOld[1]", "intOld[2]", "intOld[9]", "lvlcurr" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("1 -1 4 -1 3 2 1 2 3 ", PlayerPrefs.GetString("DataMapOld"));
        float clock = Game.timeline.value;
        Host.Wait(2);
        Assert.Equal(clock, Game.timeline.value);
        Assert.True(Host.Click("BContiniu"));
        Assert.False(Open("WindowPause"));
        Host.Wait(1);
        Assert.True(Game.timeline.value < clock);
    }

    [Theory]
    [InlineData(3, 4, 2, 6)]
    [InlineData(40, 40, 8, 16)]
    public void LastPairWinsAndNextLevelCarriesTheScore(int level, int next, int mode, int rows)
    {
        Resume(0, "1 1", level: level, finds: 2, swaps: 4, score: 50);
        Host.Tile(1, 1);
        Host.Tile(2, 1);
        Assert.True(Open("WindowGameWin"));
        int find = PlayerPrefs.GetInt("intOld[5]"), swap = PlayerPrefs.GetInt("intOld[6]");
        // The win adds one in total to finds or swaps, shown as +1 and +0, and the score goes from
        // 50 to 60.
        Assert.Equal(7, find + swap);
        Assert.Equal(new[] { "+" + (find - 2), "+" + (swap - 4) }, new[] { Label("adddFind"), Label("adddSwap") });
        // Level 3 moves on to 4, but level 40 stays at 40.
        Assert.Equal(next, PlayerPrefs.GetInt("lvlCur"));
        Assert.Equal(60, PlayerPrefs.GetInt("intOld[0]"));
        Assert.True(Host.Click("Nextlvl"));
        Assert.Equal(Scenes.Loading, Engine.Scene);
        Host.Wait(4);
        Assert.Equal(Scenes.Game, Engine.Scene);
        Assert.Equal(new[] { "60", next + "/50", "" + find, "" + swap }, new[] { Label("gold"), Label("showLVL"), Label("findd"), Label("SwapTurn") });
        Assert.Equal(mode, Game.modegame);
        Assert.Equal(rows, Board().Split('/').Length);
    }

    [Theory]
    [InlineData(150, "150 100 50")]
    [InlineData(70, "100 70 50")]
    [InlineData(30, "100 50 30")]
    [InlineData(10, "100 50 20")]
    public void TimeOutEntersTheScoreInTheTopThreeAndDropsTheSave(int score, string table)
    {
        PlayerPrefs.SetInt("maxScore1", 100);
        PlayerPrefs.SetInt("maxScore2", 50);
        PlayerPrefs.SetInt("maxScore3", 20);
        // With half a second left the game ends within the next second; the score takes its place
        // in the top three, so 70 against 100, 50, 20 gives 100 70 50, and 10 changes nothing.
        Resume(100, "1 2 3/. 3 2/1 . 4", score: score, time: 199.5f, totaltime: 200);
        Assert.False(Open("WindowGameover"));
        Host.Wait(1);
        Assert.True(Open("WindowGameover"));
        Assert.Equal(table, string.Join(" ", new[] { "maxScore1", "maxScore2", "maxScore3" }.Select(PlayerPrefs.GetInt)));
        Assert.Equal(0, PlayerPrefs.GetInt("intOld[1]"));
    }

    [Fact]
    public void ReplayNeedsASwapLeft()
    {
        Resume(100, "1 2 3/. 3 2/1 . 4", level: 1, swaps: 0);
        Host.Click("BPause");
        // With no swaps left, Replay ends the game in this scene instead of reloading.
        Assert.True(Host.Click("Replay"));
        Assert.True(Open("WindowGameover"));
        Assert.Equal(Scenes.Game, Engine.Scene);
        Resume(100, "1 2 3/. 3 2/1 . 4", level: 1, swaps: 2);
        Host.Click("BPause");
        Assert.True(Host.Click("Replay"));
        // With swaps left, Replay sets killHeart to 1 and reloads level 1 through the loading
        // scene.
        Assert.Equal(1, PlayerPrefs.GetInt("killHeart"));
        Assert.Equal(Scenes.Loading, Engine.Scene);
        Host.Wait(4);
        Assert.Equal("1/50", Label("showLVL"));
        Assert.Equal(6, Board().Split('/').Length);
    }

    [Fact]
    public void HomeOpensTheMenu()
    {
        Resume(100, "1 2 3/. 3 2/1 . 4");
        Host.Click("BPause");
        Assert.True(Host.Click("BHome"));
        Assert.Equal(Scenes.Menu, Engine.Scene);
    }

    [Fact]
    public void RemovedTileAndFlaggedBackgroundHide()
    {
        Resume(100, "1 2 2/. 3 3/1 . 4");
        // Tiles come bottom row first, so tiles[0] and tiles[6] are the 1s tapped at (1, 1) and
        // (1, 3).
        codeItem[] tiles = Game.listItemprefebb.GetComponentsInChildren<codeItem>();
        Host.Tile(1, 1);
        Host.Tile(1, 3);
        Assert.All(new[] { tiles[0], tiles[6] }, t => Assert.False(t.GetComponent<UISprite>().enabled || t.bg.enabled));
        codebgItem background = tiles[1].bg.GetComponent<codebgItem>();
        // Setting endd hides that bg on the next frame and clears the flag, leaving the tile's own
        // sprite on.
        background.endd = true;
        Engine.Frame();
        Assert.False(tiles[1].bg.enabled);
        Assert.False(background.endd);
        Assert.True(tiles[1].GetComponent<UISprite>().enabled);
    }
}
