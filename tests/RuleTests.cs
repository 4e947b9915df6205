/*
 * Tests the edges that the jobs rest on: the hit window around a note's beat, the rating bands and
 * colours, when a record is replaced, and results held back by the pause. The rating and record
 * tests set ScoreData's hit and total counts after the second song's first frame and then play
 * past the end of its 100 s clip.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The rules that the jobs rest on: the hit window, the rating, the record and the pause.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Press_counts_only_inside_the_window_and_in_a_lane_with_a_note()
    {
        Find<SceneLoader>().LoadFirstSong();
        // K goes down at 6 s with no note due nearby, so nothing counts.
        PlayTo(6f, KeyCode.K);
        Assert.Equal(0, ScoreData.hitNotes);

        // The first note, lane 2, is due at 7.12 s: 0.2 s and more early is a miss.
        PlayTo(6.9f, KeyCode.J);
        Assert.Equal(0, ScoreData.currentScore);
        Assert.Contains(Object.FindObjectsByType<NoteMovement>(), n => n.hitTime == 7.12f);

        // At about 0.19 s early the same note is inside the window and scores 2.
        PlayTo(6.93f, KeyCode.J);
        Assert.Equal(2, ScoreData.currentScore);
    }

    [Theory]
    [InlineData(9, 10, "ОТЛИЧНО! (90%)", 1f, 1f, 0f)]
    [InlineData(6, 10, "ХОРОШО! (60%)", 0f, 1f, 0f)]
    [InlineData(5, 10, "ПЛОХО... (50%)", 1f, 0f, 0f)]
    [InlineData(0, 0, "ПЛОХО... (0%)", 1f, 0f, 0f)]
    public void Rating_bands_start_at_90_and_60_percent(int hit, int total, string rating, float r, float g, float b)
    {
        PlaySecondSongToItsEnd(hit, total);

        var results = Find<ResultsScreen>();
        Assert.Equal(rating, results.ratingText.text);
        // Colour alpha defaults to 1: 90% and up is yellow, 60% and up green, and below that red;
        // 0 of 0 gives 0% without failing.
        Assert.Equal(new Color(r, g, b), results.ratingText.color);
    }

    [Theory]
    [InlineData(9, 10)]
    [InlineData(5, 10)]
    public void Result_equal_to_or_below_the_record_leaves_it(int hit, int total)
    {
        // Records are stored as percentages, so 90 here stands for 9 of 10.
        PlayerPrefs.SetFloat("BestScore_RythmGameSecond", 90f);

        PlaySecondSongToItsEnd(hit, total);

        Assert.True(Find<ResultsScreen>().resultsPanel.activeSelf);
        Assert.Equal(90f, PlayerPrefs.GetFloat("BestScore_RythmGameSecond", 0f));
        Assert.DoesNotContain("НОВЫЙ РЕКОРД", log.ToString());
    }

    [Fact]
    public void Results_wait_while_the_game_is_paused()
    {
        Find<SceneLoader>().LoadSecondSong();
        // The pause starts at 2 s; 100 s played after resuming still covers the clip, but only if
        // the paused second did not count.
        PlayTo(2f, KeyCode.Escape);
        Run(1f);
        Assert.False(Find<ResultsScreen>().resultsPanel.activeSelf);

        Run(1f, KeyCode.Escape);
        Run(100f);
        Assert.True(Find<ResultsScreen>().resultsPanel.activeSelf);
    }

    void PlaySecondSongToItsEnd(int hit, int total)
    {
        Find<SceneLoader>().LoadSecondSong();
        Run(Frame);
        // The counts are set after the first frame, once the song's start has reset the score.
        ScoreData.hitNotes = hit;
        ScoreData.totalNotes = total;
        // 101 s runs past the 100 s clip end.
        Run(101f);
    }
}
