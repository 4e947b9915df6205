using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    // Эти методы будем вешать на кнопки в главном меню
    public void LoadFirstSong() 
    { 
        // Loads by build index, so reordering scenes in the build settings changes which song
        // opens.
        SceneManager.LoadScene(2); // Грузим первую песню
    }

    public void LoadSecondSong() 
    { 
        SceneManager.LoadScene(3); // Грузим вторую песню
    }
}
