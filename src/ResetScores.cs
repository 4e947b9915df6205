/*
 * Deletes the two best-score keys that ResultsScreen writes per scene name, and flushes
 * PlayerPrefs to disk before reloading the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetScores : MonoBehaviour
{
    public void DeleteAllRecords()
    {
        // Стираем два наших рекорда
        PlayerPrefs.DeleteKey("BestScore_RythmGameFirst");
        PlayerPrefs.DeleteKey("BestScore_RythmGameSecond");
        PlayerPrefs.Save();

        Debug.Log("Все рекорды сброшены!");

        // Перезагружаем сцену, чтобы изменения применились
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
