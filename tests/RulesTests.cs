/*
 * Checks the tile rules on small boards built by Resume: which pairs can be joined, and how each
 * mode from 0 to 13 moves the remaining tiles after a match, comparing the whole board once both
 * taps are made.
 */
using Example;
using Xunit;

public class RulesTests : Play
{
    // Boards are rows top first (highest stY); the pair is tapped at (x1, y1) then (x2, y2).
    [Theory]
    [InlineData("1 . 1/2 3 2", 1, 2, 3, 2, ". . ./2 3 2")]
    [InlineData(". . ./1 2 1/3 4 3", 1, 2, 3, 2, ". . ./. 2 ./3 4 3")]
    [InlineData("2 1 2/3 1 3", 1, 1, 3, 1, "2 1 2/. 1 .")]
    [InlineData(". . . ./9 . . ./. 1 . ./2 9 1 .", 1, 3, 2, 1, ". . . ./9 . . ./. 1 . ./2 9 1 .")]
    public void PairJoinsByAtMostThreeSegmentsThroughEmptyCellsOrTheBorder(string board, int x1, int y1, int x2, int y2, string after)
    {
        // The cases join a pair straight across, through the empty row above and round the bottom
        // border; the last two 9s need four segments, so that board stays unchanged.
        Resume(100, board);
        Host.Tile(x1, y1);
        Host.Tile(x2, y2);
        Assert.Equal(after, Board());
    }

    [Theory]
    [InlineData(0, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 . . 2/3 1 2 4/5 3 4 6/7 7 8 8")]
    [InlineData(1, "1 1 2 2/3 3 4 4/9 9 5 6/7 7 8 8", 1, 2, 2, 2, "1 1 2 2/3 3 4 4/7 7 5 6/. . 8 8")]
    [InlineData(2, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 1 2 2/3 3 4 4/. . 5 6/7 7 8 8")]
    [InlineData(3, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 1 2 2/3 3 4 4/5 6 . ./7 7 8 8")]
    [InlineData(4, "1 2/3 4/5 9/6 9/7 8/1 2", 2, 3, 2, 4, "1 ./3 2/5 4/6 8/7 2/1 .")]
    [InlineData(5, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 1 2 2/3 3 4 4/. 5 6 ./7 7 8 8")]
    [InlineData(6, "1 2 3 4/9 . . ./5 6 7 9/8 8 3 4", 1, 3, 4, 2, "1 2 3 4/. . . ./5 6 . 7/8 8 3 4")]
    [InlineData(7, "1 1 2 2/3 3 4 4/5 6 7 7/9 9 8 8", 1, 1, 2, 1, "1 1 2 2/3 3 4 4/. . 7 7/5 6 8 8")]
    [InlineData(7, "9 1 2 2/3 3 4 4/5 6 7 7/9 8 8 1", 1, 1, 1, 4, "3 1 2 2/. 3 4 4/. 6 7 7/5 8 8 1")]
    [InlineData(8, ". . . 9/1 2 3 4/9 5 6 7/8 8 3 4", 1, 2, 4, 4, ". . . ./1 2 3 4/8 5 6 7/. 8 3 4")]
    [InlineData(9, "1 1 2 2/3 9 . 9/5 6 7 8/7 7 8 8", 2, 3, 4, 3, "1 1 2 2/3 . . ./5 6 7 8/7 7 8 8")]
    [InlineData(10, "1 1 2 2/3 3 4 4/5 6 7 7/9 9 8 5", 1, 1, 2, 1, "1 1 2 2/3 3 4 4/5 6 7 7/. 8 5 .")]
    [InlineData(10, ". . . 1/9 2 . 2/3 3 9 4/5 5 4 1", 1, 3, 3, 2, ". . . 1/. 2 . 2/3 3 4 ./5 5 4 1")]
    [InlineData(11, "1 1 9 9/3 3 4 4/5 6 7 7/2 2 8 5", 3, 4, 4, 4, "1 1 . ./3 3 4 4/5 6 7 7/2 2 8 5")]
    [InlineData(11, "1 1 2 2/9 . 3 3/4 9 5 5/6 6 7 7", 1, 3, 2, 2, "1 1 2 2/. . 3 3/. 4 5 5/6 6 7 7")]
    [InlineData(12, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 . 2 2/3 1 4 4/5 3 8 6/7 7 . 8")]
    [InlineData(13, "1 1 2 2/3 3 4 4/5 9 9 6/7 7 8 8", 2, 2, 3, 2, "1 1 . 2/3 3 2 4/5 7 4 6/7 . 8 8")]
    public void MatchShiftsTheTilesByTheMode(int mode, string board, int x1, int y1, int x2, int y2, string after)
    {
        // In the 9 9 row, mode 0 drops the tiles above into the gap, mode 1 lifts those below,
        // mode 2 packs the row to the right, mode 3 to the left and mode 5 toward the middle.
        Resume(mode, board);
        Host.Tile(x1, y1);
        Host.Tile(x2, y2);
        Assert.Equal(after, Board());
        // No case may leave a stuck board, since the reshuffle that prints davelai would scramble
        // the expected layout.
        Assert.DoesNotContain("davelai", Output.ToString());
    }
}
