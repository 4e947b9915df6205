using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Pause state lives in a static flag so other scripts such as ResultsScreen can read it without a
/// reference; it survives scene loads, so leaving must clear it.
/// </summary>
public class PauseManager : MonoBehaviour
{
    [Header("Настройки паузы")]
    public GameObject pauseMenuUI; // Перетащи панель меню SuperScreen сюда
    public Conductor conductor;    // Перетащи Conductor сюда (чтобы музыка останавливалась)
    
    // Эта переменная показывает, стоит ли игра на паузе
    public static bool IsPaused { get; private set; }
    private void Start()
    {
        // Если ссылки нет, пробуем найти панель автоматически
        if (pauseMenuUI == null)
        {
            // Lookup by name only finds an active object, so the panel must start enabled in the
            // scene for this fallback to work.
            pauseMenuUI = GameObject.Find("PausePanel");
        }

        // Всегда выключаем панель при старте игры
        if (pauseMenuUI != null)
        {
            pauseMenuUI.SetActive(false);
        }
    }
    void Update()
    {
        // Если нажата клавиша ESC
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles, so one key both opens and closes the menu.
            if (IsPaused) ResumeGame();
            else PauseGame();
        }
    }

    public void PauseGame()
    {
        if (pauseMenuUI != null) 
        {
            pauseMenuUI.SetActive(true);
        }
        
        if (conductor != null) 
        {
            conductor.PauseMusic();
        }

        IsPaused = true; 
    }

    public void ResumeGame()
    {
        if (pauseMenuUI != null) 
        {
            pauseMenuUI.SetActive(false);
        }

        if (conductor != null) 
        {
            conductor.ResumeMusic();
        }

        IsPaused = false;
    }

    public void GoToMainMenu()
    {
        // Restores normal time before loading, so the menu scene never starts frozen if timeScale
        // was changed elsewhere.
        Time.timeScale = 1f;
        // Cleared by hand because the static flag would otherwise stay true in the next scene and
        // block ResultsScreen.
        IsPaused = false; 
        SceneManager.LoadScene("MainMenu");
    }
}
