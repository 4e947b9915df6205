using UnityEngine;

/// <summary>
/// Падающая нота: спавнер задаёт ей скорость, время удара и дорожку.
/// </summary>
public class NoteMovement : MonoBehaviour
{
    [Header("Данные ноты")]
    public float speed;   // Скорость падения (единиц в секунду)
    public float hitTime; // Время в песне, когда по ноте нужно ударить (секунды)
    public int lane;      // Дорожка: 0-3

    void Update()
    {
        // На паузе нота стоит на месте, иначе она уйдёт с бита
        if (PauseManager.IsPaused) return;

        // Падаем вниз со скоростью speed
        transform.Translate(0, -speed * Time.deltaTime, 0);
    }
}
