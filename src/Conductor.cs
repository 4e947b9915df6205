using UnityEngine;

/// <summary>
/// Часы песни: позиция берётся из времени самой музыки, поэтому на паузе она стоит на месте.
/// </summary>
public class Conductor : MonoBehaviour
{
    [Header("Музыка")]
    public AudioSource musicSource; // Источник музыки песни (тот же, что у ResultsScreen)

    [Header("Позиция в песне")]
    public float songPosition; // Текущее время песни (секунды)

    void Start()
    {
        // Запускаем музыку при старте сцены
        musicSource.Play();
    }

    void Update()
    {
        // Каждый кадр берём время из самой музыки
        songPosition = musicSource.time;
    }

    // Вызывается из PauseManager
    public void PauseMusic()
    {
        musicSource.Pause();
    }

    public void ResumeMusic()
    {
        musicSource.UnPause();
    }
}
