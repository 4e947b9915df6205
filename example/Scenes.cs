using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Сцены игры вместо файлов сцен Unity: объекты из классов игры, поля заданы как в инспекторе.
/// Музыки нет: песни играют беззвучные клипы-заглушки.
/// </summary>
public static class Scenes
{
    // Список сборки: 0 — меню, 2 и 3 — песни (SceneLoader грузит их по номеру)
    public static void Register()
    {
        SceneManager.AddScene(0, "MainMenu", MainMenu);
        // Index 1 is never registered, so loading it throws; the float is the clip length in
        // seconds, which fixes when the song's time stops.
        SceneManager.AddScene(2, "RythmGameFirst", () => Song(190f, (conductor, note) =>
        {
            // The callback runs inside Song once the conductor and prefab exist, so each song
            // differs only in the spawner class it adds.
            var spawner = new GameObject("NoteSpawner").AddComponent<NoteSpawner>();
            spawner.conductor = conductor;
            spawner.notePrefab = note;
        }));
        SceneManager.AddScene(3, "RythmGameSecond", () => Song(100f, (conductor, note) =>
        {
            var spawner = new GameObject("NoteSpawner").AddComponent<NoteSpawner1>();
            spawner.conductor = conductor;
            spawner.notePrefab = note;
        }));
    }

    static void MainMenu()
    {
        new GameObject("SceneLoader").AddComponent<SceneLoader>();
        new GameObject("ResetScores").AddComponent<ResetScores>();
        new GameObject("Decoration").AddComponent<RotateObject>();

        // Панель обучения с четырьмя слайдами внутри
        var tutorial = new GameObject("TutorialManager").AddComponent<TutorialManager>();
        // The slides are children of TutorialPanel, so hiding the panel hides them too through
        // activeInHierarchy.
        tutorial.tutorialPanel = new GameObject("TutorialPanel");
        tutorial.slide1 = Child("Slide1", tutorial.tutorialPanel);
        tutorial.slide2 = Child("Slide2", tutorial.tutorialPanel);
        tutorial.slide3 = Child("Slide3", tutorial.tutorialPanel);
        tutorial.slide4 = Child("Slide4", tutorial.tutorialPanel);
        tutorial.gameSceneName = "RythmGameFirst";
    }

    static void Song(float clipSeconds, Action<Conductor, GameObject> addSpawner)
    {
        var conductor = new GameObject("Conductor").AddComponent<Conductor>();
        conductor.musicSource = conductor.gameObject.AddComponent<AudioSource>();
        conductor.musicSource.clip = AudioClip.Create("Silence", (int)(clipSeconds * 1000), 1, 1000, false);

        // Префаб ноты: вне сцены, пока спавнер его не скопирует
        var note = GameObject.CreatePrefab("Note");
        note.AddComponent<SpriteRenderer>();
        note.AddComponent<NoteMovement>();
        // The spawner gets the conductor and the prefab as fields, so it can only be added after
        // both exist.
        addSpawner(conductor, note);

        new GameObject("PlayerInput").AddComponent<PlayerInput>();
        var score = new GameObject("ScoreText").AddComponent<TextMeshProUGUI>();
        // ScoreDisplay sits on the same object as the text it writes to.
        score.gameObject.AddComponent<ScoreDisplay>().scoreText = score;

        // Панель паузы включена в сцене: PauseManager находит её по имени и прячет
        new GameObject("PausePanel");
        new GameObject("PauseManager").AddComponent<PauseManager>().conductor = conductor;

        var results = new GameObject("ResultsScreen").AddComponent<ResultsScreen>();
        results.resultsPanel = new GameObject("ResultsPanel");
        // The result texts are children of ResultsPanel, so they show and hide with it.
        results.scoreText = Child("ResultsScore", results.resultsPanel).AddComponent<TextMeshProUGUI>();
        results.ratingText = Child("ResultsRating", results.resultsPanel).AddComponent<TextMeshProUGUI>();
        // PauseButton is a root object of its own, not a child of either panel.
        results.pauseButton = new GameObject("PauseButton");
        // The results read the conductor's own AudioSource, so both see one time and one playing
        // state.
        results.musicSource = conductor.musicSource;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // Parenting makes the child's activeInHierarchy follow its parent's.
        child.transform.parent = parent.transform;
        return child;
    }
}
