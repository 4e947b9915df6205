using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows four slides in turn and loads the gameplay scene after the last one.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    [Header("Панель и Слайды")]
    public GameObject tutorialPanel; // Сама панель обучения
    public GameObject slide1;
    public GameObject slide2;
    public GameObject slide3;
    public GameObject slide4;

    [Header("Название сцены для перехода")]
    public string gameSceneName = "Game"; // Напиши сюда точное имя сцены с геймплеем!

    private int currentSlide = 1;

    void Start()
    {
        // В начале игры прячем панель обучения
        if (tutorialPanel != null)
        {
            tutorialPanel.SetActive(false);
        }
    }

    // Вешается на кнопку "Обучение"
    public void OpenTutorial()
    {
        // Not null-checked, unlike in Start; the panel and all four slides must be assigned.
        tutorialPanel.SetActive(true);
        // Always restarts from the first slide when reopened.
        currentSlide = 1;
        UpdateSlides();
    }

    // Вешается на кнопки стрелок вправо (на каждый слайд свою)
    public void NextSlide()
    {
        // Counter runs 1 to 4; reaching 5 means the last slide was passed.
        currentSlide++;

        // Если листанули последний слайд (4-й) и нажали стрелку дальше — начинаем игру!
        if (currentSlide > 4)
        {
            FinishTutorial();
        }
        else
        {
            UpdateSlides();
        }
    }

    // Эта функция зажигает нужный слайд и гасит остальные
    void UpdateSlides()
    {
        // Exactly one slide is active at a time; the others are hidden.
        slide1.SetActive(currentSlide == 1);
        slide2.SetActive(currentSlide == 2);
        slide3.SetActive(currentSlide == 3);
        slide4.SetActive(currentSlide == 4);
    }

    // Переход на игровую сцену
    public void FinishTutorial()
    {
        // Scene name must match a scene in the build settings exactly, or loading fails.
        SceneManager.LoadScene(gameSceneName);
    }
}
