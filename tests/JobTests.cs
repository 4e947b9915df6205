using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job of shared/JOBS.md, played as a player would.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Menu_opens_and_its_decoration_turns_about_z()
    {
        Run(1f);

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        var decoration = Find<RotateObject>();
        // After 60 frames of 1/60 s, the z angle equals rotationSpeed only if the turn is
        // rotationSpeed per second of deltaTime.
        Assert.Equal(decoration.rotationSpeed, decoration.transform.eulerAngles.z, 0.01f);
    }

    /// <summary>
    /// Each row gives the loader method, the scene it opens, the logged note count, and the first
    /// note's hit time and lane.
    /// </summary>
    [Theory]
    [InlineData("LoadFirstSong", "RythmGameFirst", 660, 7.12f, 2)]
    [InlineData("LoadSecondSong", "RythmGameSecond", 396, 14.82f, 0)]
    public void Song_spawns_its_notes_ahead_in_their_lanes(string button, string scene, int notes, float firstTime, int firstLane)
    {
        // The button's method is looked up by name and called on the menu's SceneLoader; the menu
        // comes from GameTest's constructor.
        typeof(SceneLoader).GetMethod(button).Invoke(Find<SceneLoader>(), null);
        // The load happens outside a frame, so it is immediate; this one frame runs the new
        // scene's Start methods.
        Run(Frame);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.True(Find<Conductor>().musicSource.isPlaying);
        Assert.Contains("Всего нот в песне: " + notes, log.ToString());

        // Two seconds before its hit time the first note must already be in the scene.
        PlayTo(firstTime - 2f);
        var note = Find<NoteMovement>();
        Assert.Equal(firstTime, note.hitTime);
        Assert.Equal(firstLane, note.lane);
        // Lanes are 2 units apart from x = -3: lane 2 gives -3 + 4 = 1, and lane 0 gives -3.
        Assert.Equal(-3f + 2f * firstLane, note.transform.position.x);
        Assert.Equal(6f, note.transform.position.y);
        // Lane colours by index: 0 green, 1 red, 2 yellow, 3 blue.
        Assert.Equal(new[] { Color.green, Color.red, Color.yellow, Color.blue }[firstLane], note.gameObject.GetComponent<SpriteRenderer>().color);

        PlayTo(firstTime);
        // The note falls from y 6 to -4 in the 2 s left, that is 10 units, so it reaches the line
        // on its beat.
        Assert.Equal(-4f, note.transform.position.y, 0.1f);
    }

    [Fact]
    public void A_key_on_its_notes_beat_scores_and_removes_the_note()
    {
        Find<SceneLoader>().LoadFirstSong();
        // J goes down on the frame that reaches 7.12 s, the beat of the first song's lane 2 note.
        PlayTo(7.12f, KeyCode.J);

        Assert.Equal(2, ScoreData.currentScore);
        Assert.Equal(1, ScoreData.hitNotes);
        // Destroy takes effect at the end of the keyed frame, which PlayTo has finished.
        Assert.DoesNotContain(Object.FindObjectsByType<NoteMovement>(), n => n.hitTime == 7.12f);
    }

    [Fact]
    public void Score_text_follows_the_score_from_zero_at_the_songs_start()
    {
        // Points added in the menu must not carry over: the text shows 0 after the load.
        ScoreData.AddScore(2);
        Find<SceneLoader>().LoadSecondSong();
        Run(Frame);
        var text = GameObject.Find("ScoreText").GetComponent<TextMeshProUGUI>();
        Assert.Equal("Очки: 0", text.text);

        ScoreData.AddScore(2);
        Run(Frame);
        Assert.Equal("Очки: 2", text.text);
    }

    [Fact]
    public void Escape_pauses_the_song_and_its_notes_until_pressed_again()
    {
        Find<SceneLoader>().LoadFirstSong();
        var panel = GameObject.Find("PausePanel");
        // Escape goes down at 6 s, before the first note's 7.12 s beat.
        PlayTo(6f, KeyCode.Escape);
        var conductor = Find<Conductor>();
        var song = conductor.songPosition;
        var note = Find<NoteMovement>();
        var y = note.transform.position.y;
        var notes = Object.FindObjectsByType<NoteMovement>().Length;

        // Two paused seconds must leave song time, the note's height and the note count all
        // unchanged.
        Run(2f);
        Assert.True(panel.activeSelf);
        Assert.False(conductor.musicSource.isPlaying);
        Assert.Equal(song, conductor.songPosition);
        Assert.Equal(y, note.transform.position.y);
        Assert.Equal(notes, Object.FindObjectsByType<NoteMovement>().Length);

        Run(1f, KeyCode.Escape);
        Assert.False(panel.activeSelf);
        // One second after resuming, the song is about 1 s on; 0.02 allows roughly one frame of
        // 1/60 s.
        Assert.Equal(song + 1f, conductor.songPosition, 0.02f);
        Assert.True(note.transform.position.y < y);

        // Paused with the note due at 7.12 s in reach: its key judges nothing.
        Find<PauseManager>().PauseGame();
        Run(Frame, KeyCode.J);
        Assert.Equal(0, ScoreData.hitNotes);
        // Leaving from the pause menu must clear the static pause flag, or the next scene would
        // start paused.
        Find<PauseManager>().GoToMainMenu();
        Assert.False(PauseManager.IsPaused);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Songs_end_shows_results_once_and_keeps_the_record()
    {
        Find<SceneLoader>().LoadSecondSong();
        // D goes down on the beat at 14.82 s, the second song's first note, in lane 0.
        PlayTo(14.82f, KeyCode.D);
        var panel = Find<ResultsScreen>().resultsPanel;
        // The clip is 100 s long: at about 94.8 s the results are still hidden, and by 100.8 s
        // they show.
        Run(80f);
        Assert.False(panel.activeSelf);

        Run(6f);
        Assert.True(panel.activeSelf);
        Assert.Null(GameObject.Find("PauseButton"));
        var results = Find<ResultsScreen>();
        Assert.Equal("Очки: 2", results.scoreText.text);
        // One hit of 396 is 0.25%, shown rounded as 0% and rated in the lowest, red band.
        Assert.Equal("ПЛОХО... (0%)", results.ratingText.text);
        Assert.Equal(Color.red, results.ratingText.color);
        // The record keeps the unrounded percentage, 100 × 1 / 396 ≈ 0.2525, under a key named
        // after the scene.
        Assert.Equal(100f / 396f, PlayerPrefs.GetFloat("BestScore_RythmGameSecond", 0f), 0.0001f);
        // The record is written to the prefs file, not only held in memory.
        Assert.Contains("BestScore_RythmGameSecond", PrefsFileText);

        // Points added after the results show must not change the text already on them.
        ScoreData.AddScore(2);
        Run(Frame);
        Assert.Equal("Очки: 2", results.scoreText.text);

        results.GoToMainMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Reset_deletes_both_records_saves_and_reloads_the_menu()
    {
        PlayerPrefs.SetFloat("BestScore_RythmGameFirst", 50f);
        PlayerPrefs.SetFloat("BestScore_RythmGameSecond", 40f);
        // Saving first puts both records in the file, so the check below sees the reset remove
        // them from it.
        PlayerPrefs.Save();
        var menu = Find<ResetScores>();

        menu.DeleteAllRecords();

        Assert.Equal(0f, PlayerPrefs.GetFloat("BestScore_RythmGameFirst", 0f));
        Assert.Equal(0f, PlayerPrefs.GetFloat("BestScore_RythmGameSecond", 0f));
        Assert.DoesNotContain("BestScore", PrefsFileText);
        Assert.Contains("Все рекорды сброшены!", log.ToString());
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // A different ResetScores instance shows the menu scene was built again.
        Assert.NotSame(menu, Find<ResetScores>());
    }

    [Fact]
    public void Tutorial_shows_four_slides_in_turn_then_opens_the_game()
    {
        Run(Frame);
        var tutorial = Find<TutorialManager>();
        var slides = new[] { tutorial.slide1, tutorial.slide2, tutorial.slide3, tutorial.slide4 };
        // After the first frame the tutorial panel is hidden.
        Assert.False(tutorial.tutorialPanel.activeSelf);

        tutorial.OpenTutorial();
        Assert.True(tutorial.tutorialPanel.activeSelf);
        for (var shown = 0; shown < 4; shown++)
        {
            // Exactly one slide is active at a time, the one at index shown.
            Assert.Equal(new[] { 0, 1, 2, 3 }.Select(i => i == shown), slides.Select(s => s.activeSelf));
            if (shown < 3) tutorial.NextSlide();
        }

        // NextSlide on the last slide opens gameSceneName instead of a fifth slide.
        tutorial.NextSlide();
        Assert.Equal("RythmGameFirst", SceneManager.GetActiveScene().name);
    }
}
