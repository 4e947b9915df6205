using UnityEngine;

/// <summary>
/// Static state lives across scene loads until reset explicitly.
/// </summary>
public static class ScoreData
{
    // Очки, которые отображаются на экране в игре
    public static int currentScore = 0;
    
    // Общее количество нот в текущем уровне
    public static int totalNotes = 0;
    
    // Количество нот, по которым игрок попал в правильный такт/время
    public static int hitNotes = 0;
    
    // Увеличивает очки и засчитывает попадание по ноте
    public static void AddScore(int amount)
    {
        // Every call counts as one hit regardless of amount.
        currentScore += amount;
        hitNotes++;
    }

    // Сбрасывает очки в начале каждой новой сцены
    public static void ResetScore()
    {
        // totalNotes is left alone here, so a count set for the level before this runs is kept.
        currentScore = 0;
        hitNotes = 0;
    }

    // Полный сброс всех данных
    public static void ResetAll()
    {
        currentScore = 0;
        hitNotes = 0;
        totalNotes = 0;
    }
}
