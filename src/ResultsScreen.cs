using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Detects the end of the track from the AudioSource and shows score, rating and saved best
/// accuracy once.
/// </summary>
public class ResultsScreen : MonoBehaviour
{
    [Header("UI Элементы")]
    public GameObject resultsPanel;    // Панель с итоговыми результатами
    public TextMeshProUGUI scoreText;  // Текст для набранных очков
    public TextMeshProUGUI ratingText; // Текст для оценки (Отлично/Хорошо)
    public GameObject pauseButton;     // Кнопка паузы в игре

    [Header("Ссылки")]
    public AudioSource musicSource;    // Ссылка на источник музыки (чтобы знать, когда песня кончилась)

    private bool resultsShown = false; // Флаг, чтобы результаты показались только один раз

    void Start()
    {
        // Скрываем панель результатов в начале
        if (resultsPanel != null) 
            resultsPanel.SetActive(false);
        
        // На всякий случай убеждаемся, что музыка играет без повтора
        if (musicSource != null) 
            musicSource.loop = false;
    }

    void Update()
    {
        // Если результаты уже показаны, дальше ничего не проверяем
        if (resultsShown) return;
        
        // Если игра на паузе, музыка остановлена, поэтому мы ждем возобновления
        if (PauseManager.IsPaused) return;

        // ПРОВЕРКА ОКОНЧАНИЯ ТРЕКА:
        // 1. У нас есть источник музыки
        // 2. Свойство isPlaying равно false (музыка закончилась)
        // 3. Время песни (time) больше 1 секунды (чтобы проверка не сработала сразу при старте, когда время = 0)
        if (musicSource != null && !musicSource.isPlaying && musicSource.time > 1f)
        {
            // A paused source also reports isPlaying false, which is why the IsPaused check above
            // must come first.
            ShowResults();
        }
    }

    void ShowResults()
    {
        // Set before anything else so a later frame never saves or shows results twice.
        resultsShown = true;

        // Включаем саму панель UI
        if (resultsPanel != null) 
        {
            resultsPanel.SetActive(true);
        }

        // Прячем кнопку паузы, чтобы её нельзя было нажать на экране итогов
        if (pauseButton != null)
        {
            pauseButton.SetActive(false);
        }

        // РАСЧЕТ ПРОЦЕНТА ПОПАДАНИЙ В ТАКТ
        float accuracyPercent = 0f;
        // With zero notes accuracy stays 0, avoiding division by zero.
        if (ScoreData.totalNotes > 0)
        {
            // 45 hits of 50 notes gives 90%, which rates as the top grade.
            accuracyPercent = ((float)ScoreData.hitNotes / ScoreData.totalNotes) * 100f;
        }

        // СОХРАНЕНИЕ РЕКОРДА В ПАМЯТЬ КОМПЬЮТЕРА
        string currentScene = SceneManager.GetActiveScene().name;
        // Record is kept per scene name; a missing key reads as 0.
        float oldBestScore = PlayerPrefs.GetFloat("BestScore_" + currentScene, 0f);

        // Strictly greater, so an equal result does not rewrite the record.
        if (accuracyPercent > oldBestScore)
        {
            PlayerPrefs.SetFloat("BestScore_" + currentScene, accuracyPercent);
            PlayerPrefs.Save();
            Debug.Log("НОВЫЙ РЕКОРД! Сохранено: " + accuracyPercent + "%");
        }

        // ВЫВОД НА ЭКРАН
        if (scoreText != null)
        {
            scoreText.text = "Очки: " + ScoreData.currentScore.ToString();
        }

        if (ratingText != null)
        {
            // Округляем точность до целых чисел
            int roundedAccuracy = Mathf.RoundToInt(accuracyPercent);

            // Выводим красивую оценку на основе процента попадания в такт
            if (accuracyPercent >= 90f)
            {
                // Thresholds use the unrounded value: 89.6% rounds to 90 on screen but still rates
                // as good.
                ratingText.text = "ОТЛИЧНО! (" + roundedAccuracy + "%)";
                ratingText.color = Color.yellow; // Золотой цвет
            }
            else if (accuracyPercent >= 60f)
            {
                ratingText.text = "ХОРОШО! (" + roundedAccuracy + "%)";
                ratingText.color = Color.green;  // Зеленый цвет
            }
            else
            {
                ratingText.text = "ПЛОХО... (" + roundedAccuracy + "%)";
                ratingText.color = Color.red;    // Красный цвет
            }
        }
    }

    public void GoToMainMenu()
    {
        // Restores normal speed in case a timeScale change carried over into the menu.
        Time.timeScale = 1f; // Возвращаем нормальную скорость времени
        SceneManager.LoadScene("MainMenu"); // Возвращаемся в главное меню
    }
}
