/*
 * Turns key presses into note hits: each frame, a pressed key's index in hitKeys is its lane, that
 * lane's note nearest y = -4 is picked, and it scores only if its hitTime is within hitWindow of
 * the Conductor's songPosition.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    [Header("Настройки")]
    public KeyCode[] hitKeys = { KeyCode.D, KeyCode.F, KeyCode.J, KeyCode.K };
    public float hitWindow = 0.2f; // Окно времени для попадания

    void Update()
    {
        // На паузе клавиши не судят ноты: песня и ноты стоят
        if (PauseManager.IsPaused) return;

        for (int i = 0; i < hitKeys.Length; i++)
        {
            if (Input.GetKeyDown(hitKeys[i]))
            {
                TryHitNote(i);
            }
        }
    }

    void TryHitNote(int laneIndex)
    {
        // Ищем все ноты
        NoteMovement[] notes = FindObjectsByType<NoteMovement>();
        
        NoteMovement closestNote = null;
        float minDistance = float.MaxValue;

        foreach (NoteMovement note in notes)
        {
            if (note.lane == laneIndex)
            {
                float dist = Mathf.Abs(note.transform.position.y - -4f);
                if (dist < minDistance) { minDistance = dist; closestNote = note; }
            }
        }

        if (closestNote != null)
        {
            Conductor song = FindAnyObjectByType<Conductor>();
            // E.g. hitTime 10.0 and songPosition 10.15 differ by 0.15, within 0.2, so the note
            // scores; a miss leaves it in place.
            if (Mathf.Abs(closestNote.hitTime - song.songPosition) <= hitWindow)
            {
                ScoreData.AddScore(2); 
                Destroy(closestNote.gameObject); 
            }
        }
    }
}
