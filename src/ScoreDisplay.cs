using UnityEngine;
using TMPro;

public class ScoreDisplay : MonoBehaviour
{
    public TextMeshProUGUI scoreText; // Ссылка на текст на экране

    void Start()
    {
        // Runs at scene start so hits from the last level do not carry into this one's accuracy.
        ScoreData.ResetScore(); // Обнуляем очки при начале
        UpdateUI();
    }

    /// <summary>
    /// Redrawn every frame since ScoreData has no change notification.
    /// </summary>
    void Update()
    {
        // Постоянно обновляем текст
        UpdateUI();
    }

    void UpdateUI()
    {
        if (scoreText != null)
        {
            scoreText.text = "Очки: " + ScoreData.currentScore;
        }
    }
}
