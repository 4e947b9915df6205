/*
 * Drops the notes of one hard-coded chart onto four lanes in step with a song clock. Start writes
 * the chart size to the static ScoreData.totalNotes. Each Update reads conductor.songPosition and
 * spawns every chart entry whose time is no more than the flight time away, advancing one shared
 * index through the chart. SpawnNote places a prefab copy at the lane's X and at spawnY, tints it
 * by lane, and hands speed, hit time and lane to its NoteMovement component. Unity runs Start
 * before this object's first Update, so the total is set before any note appears.
 */
using UnityEngine;

/// <summary>
/// Unity serializes the public fields, so values saved with a scene or prefab override the
/// initializers below. Editing a default here does not change an instance that is already placed.
/// </summary>
public class NoteSpawner1 : MonoBehaviour
{
    [Header("Ссылки")]
    public GameObject notePrefab;
    /// <summary>
    /// Source of songPosition, read every frame. Chart times are compared with it directly, so both
    /// must use the same unit and zero point. While it is unassigned, Update does nothing.
    /// </summary>
    public Conductor conductor;

    [Header("Настройки спавна")]
    public float spawnY = 6f;
    /// <summary>
    /// Used only for the fall distance in Update; nothing in this class is placed at this height.
    /// </summary>
    public float hitZoneY = -4f;
    /// <summary>
    /// Units per second, also passed to NoteMovement.speed. With the defaults the lead is (6 - -4)
    /// / 5 = 2 s. At zero the float division gives positive infinity, so the whole chart spawns in
    /// one frame. A negative value makes the lead negative, and notes then appear after their time.
    /// </summary>
    public float flightSpeed = 5f;

    /// <summary>
    /// Indexed directly by NoteData.lane with no bounds check. The chart uses lanes 0 to 3, so the
    /// array needs at least four entries or SpawnNote throws IndexOutOfRangeException.
    /// </summary>
    [Header("X-координаты дорожек")]
    public float[] laneXPositions = new float[] { -3f, -1f, 1f, 3f };

    /// <summary>
    /// Indexed the same way as laneXPositions, with the same four-entry minimum. With the defaults,
    /// lane 0 is green, 1 red, 2 yellow and 3 blue.
    /// </summary>
    [Header("Цвета дорожек")]
    public Color[] laneColors = new Color[]
    {
        Color.green,
        Color.red,
        Color.yellow,
        Color.blue
    };
    /// <summary>
    /// This field is private and not marked for serialization, so the chart comes only from this
    /// initializer and cannot be edited in the Inspector. Times are seconds on the conductor's
    /// clock and lanes run 0 to 3. Entries that share a time form chords.
    /// </summary>
    private NoteData[] noteTimes = new NoteData[]
    {
        new NoteData { time = 14.82f, lane = 0 },
        new NoteData { time = 14.82f, lane = 1 },
        new NoteData { time = 14.93f, lane = 2 },
        new NoteData { time = 15.33f, lane = 1 },
        new NoteData { time = 15.33f, lane = 0 },
        new NoteData { time = 15.42f, lane = 2 },
        new NoteData { time = 15.84f, lane = 0 },
        new NoteData { time = 15.84f, lane = 1 },
        new NoteData { time = 15.93f, lane = 2 },
        new NoteData { time = 16.44f, lane = 1 },
        new NoteData { time = 16.44f, lane = 0 },
        new NoteData { time = 16.91f, lane = 3 },
        new NoteData { time = 16.91f, lane = 1 },
        new NoteData { time = 17.44f, lane = 2 },
        new NoteData { time = 17.44f, lane = 0 },
        new NoteData { time = 17.83f, lane = 0 },
        new NoteData { time = 17.91f, lane = 2 },
        new NoteData { time = 18.02f, lane = 0 },
        new NoteData { time = 18.49f, lane = 2 },
        new NoteData { time = 18.49f, lane = 0 },
        new NoteData { time = 18.96f, lane = 3 },
        new NoteData { time = 18.98f, lane = 1 },
        new NoteData { time = 19.47f, lane = 0 },
        new NoteData { time = 19.49f, lane = 2 },
        new NoteData { time = 19.85f, lane = 0 },
        new NoteData { time = 19.94f, lane = 2 },
        new NoteData { time = 20.02f, lane = 0 },
        new NoteData { time = 20.49f, lane = 0 },
        new NoteData { time = 20.51f, lane = 2 },
        new NoteData { time = 21.03f, lane = 1 },
        new NoteData { time = 21.03f, lane = 3 },
        new NoteData { time = 21.50f, lane = 2 },
        new NoteData { time = 21.50f, lane = 0 },
        new NoteData { time = 21.90f, lane = 0 },
        new NoteData { time = 21.99f, lane = 2 },
        new NoteData { time = 22.09f, lane = 0 },
        new NoteData { time = 22.56f, lane = 2 },
        new NoteData { time = 22.56f, lane = 0 },
        new NoteData { time = 23.12f, lane = 1 },
        new NoteData { time = 23.12f, lane = 3 },
        new NoteData { time = 23.61f, lane = 0 },
        new NoteData { time = 23.61f, lane = 2 },
        new NoteData { time = 23.97f, lane = 0 },
        new NoteData { time = 24.06f, lane = 2 },
        new NoteData { time = 24.18f, lane = 0 },
        new NoteData { time = 24.65f, lane = 2 },
        new NoteData { time = 24.65f, lane = 0 },
        new NoteData { time = 25.14f, lane = 1 },
        new NoteData { time = 25.16f, lane = 3 },
        new NoteData { time = 25.63f, lane = 2 },
        new NoteData { time = 25.63f, lane = 0 },
        new NoteData { time = 26.00f, lane = 0 },
        new NoteData { time = 26.10f, lane = 2 },
        new NoteData { time = 26.23f, lane = 0 },
        new NoteData { time = 26.68f, lane = 2 },
        new NoteData { time = 26.68f, lane = 0 },
        new NoteData { time = 27.21f, lane = 1 },
        new NoteData { time = 27.23f, lane = 3 },
        new NoteData { time = 27.68f, lane = 2 },
        new NoteData { time = 27.68f, lane = 0 },
        new NoteData { time = 28.04f, lane = 0 },
        new NoteData { time = 28.15f, lane = 2 },
        new NoteData { time = 28.26f, lane = 0 },
        new NoteData { time = 28.68f, lane = 2 },
        new NoteData { time = 28.68f, lane = 0 },
        new NoteData { time = 29.20f, lane = 1 },
        new NoteData { time = 29.18f, lane = 3 },
        new NoteData { time = 29.71f, lane = 2 },
        new NoteData { time = 29.69f, lane = 0 },
        new NoteData { time = 30.09f, lane = 0 },
        new NoteData { time = 30.20f, lane = 2 },
        new NoteData { time = 30.31f, lane = 0 },
        new NoteData { time = 30.73f, lane = 0 },
        new NoteData { time = 30.73f, lane = 2 },
        new NoteData { time = 31.24f, lane = 1 },
        new NoteData { time = 31.24f, lane = 3 },
        new NoteData { time = 31.80f, lane = 2 },
        new NoteData { time = 32.23f, lane = 2 },
        new NoteData { time = 32.55f, lane = 0 },
        new NoteData { time = 32.67f, lane = 0 },
        new NoteData { time = 32.80f, lane = 0 },
        new NoteData { time = 32.91f, lane = 0 },
        new NoteData { time = 33.04f, lane = 0 },
        new NoteData { time = 33.14f, lane = 0 },
        new NoteData { time = 33.27f, lane = 0 },
        new NoteData { time = 33.34f, lane = 1 },
        new NoteData { time = 33.59f, lane = 1 },
        new NoteData { time = 33.85f, lane = 1 },
        new NoteData { time = 33.83f, lane = 0 },
        new NoteData { time = 34.08f, lane = 1 },
        new NoteData { time = 34.36f, lane = 1 },
        new NoteData { time = 34.59f, lane = 1 },
        new NoteData { time = 34.87f, lane = 0 },
        new NoteData { time = 34.85f, lane = 1 },
        new NoteData { time = 35.13f, lane = 1 },
        new NoteData { time = 35.38f, lane = 1 },
        new NoteData { time = 35.64f, lane = 1 },
        new NoteData { time = 35.87f, lane = 0 },
        new NoteData { time = 35.90f, lane = 1 },
        new NoteData { time = 36.15f, lane = 1 },
        new NoteData { time = 36.41f, lane = 1 },
        new NoteData { time = 36.60f, lane = 1 },
        new NoteData { time = 36.90f, lane = 0 },
        new NoteData { time = 36.90f, lane = 1 },
        new NoteData { time = 37.15f, lane = 2 },
        new NoteData { time = 37.41f, lane = 1 },
        new NoteData { time = 37.65f, lane = 1 },
        new NoteData { time = 37.90f, lane = 0 },
        new NoteData { time = 37.90f, lane = 1 },
        new NoteData { time = 38.18f, lane = 1 },
        new NoteData { time = 38.43f, lane = 1 },
        new NoteData { time = 38.69f, lane = 1 },
        new NoteData { time = 38.95f, lane = 0 },
        new NoteData { time = 38.95f, lane = 1 },
        new NoteData { time = 39.18f, lane = 1 },
        new NoteData { time = 39.48f, lane = 1 },
        new NoteData { time = 39.71f, lane = 1 },
        new NoteData { time = 39.99f, lane = 0 },
        new NoteData { time = 39.99f, lane = 1 },
        new NoteData { time = 40.25f, lane = 1 },
        new NoteData { time = 40.53f, lane = 1 },
        new NoteData { time = 40.70f, lane = 1 },
        new NoteData { time = 40.99f, lane = 0 },
        new NoteData { time = 40.99f, lane = 1 },
        new NoteData { time = 41.25f, lane = 2 },
        new NoteData { time = 41.49f, lane = 1 },
        new NoteData { time = 41.74f, lane = 1 },
        new NoteData { time = 42.02f, lane = 1 },
        new NoteData { time = 42.25f, lane = 1 },
        new NoteData { time = 42.53f, lane = 1 },
        new NoteData { time = 42.77f, lane = 1 },
        new NoteData { time = 43.04f, lane = 0 },
        new NoteData { time = 43.04f, lane = 1 },
        new NoteData { time = 43.32f, lane = 1 },
        new NoteData { time = 43.62f, lane = 1 },
        new NoteData { time = 43.83f, lane = 1 },
        new NoteData { time = 44.11f, lane = 0 },
        new NoteData { time = 44.11f, lane = 1 },
        new NoteData { time = 44.37f, lane = 1 },
        new NoteData { time = 44.58f, lane = 1 },
        new NoteData { time = 44.81f, lane = 1 },
        new NoteData { time = 45.07f, lane = 0 },
        new NoteData { time = 45.09f, lane = 1 },
        new NoteData { time = 45.39f, lane = 2 },
        new NoteData { time = 45.62f, lane = 1 },
        new NoteData { time = 45.88f, lane = 1 },
        new NoteData { time = 46.11f, lane = 0 },
        new NoteData { time = 46.11f, lane = 1 },
        new NoteData { time = 46.39f, lane = 1 },
        new NoteData { time = 46.67f, lane = 1 },
        new NoteData { time = 46.90f, lane = 1 },
        new NoteData { time = 47.16f, lane = 0 },
        new NoteData { time = 47.16f, lane = 1 },
        new NoteData { time = 47.39f, lane = 1 },
        new NoteData { time = 47.67f, lane = 1 },
        new NoteData { time = 47.91f, lane = 1 },
        new NoteData { time = 48.16f, lane = 1 },
        new NoteData { time = 48.16f, lane = 0 },
        new NoteData { time = 48.44f, lane = 1 },
        new NoteData { time = 48.65f, lane = 1 },
        new NoteData { time = 48.91f, lane = 1 },
        new NoteData { time = 49.17f, lane = 0 },
        new NoteData { time = 49.17f, lane = 1 },
        new NoteData { time = 49.44f, lane = 2 },
        new NoteData { time = 49.72f, lane = 1 },
        new NoteData { time = 49.91f, lane = 1 },
        new NoteData { time = 50.19f, lane = 1 },
        new NoteData { time = 50.19f, lane = 0 },
        new NoteData { time = 50.47f, lane = 1 },
        new NoteData { time = 50.74f, lane = 1 },
        new NoteData { time = 50.96f, lane = 1 },
        new NoteData { time = 51.23f, lane = 1 },
        new NoteData { time = 51.23f, lane = 0 },
        new NoteData { time = 51.49f, lane = 1 },
        new NoteData { time = 51.77f, lane = 1 },
        new NoteData { time = 51.96f, lane = 1 },
        new NoteData { time = 52.26f, lane = 1 },
        new NoteData { time = 52.24f, lane = 0 },
        new NoteData { time = 52.54f, lane = 1 },
        new NoteData { time = 52.79f, lane = 1 },
        new NoteData { time = 52.96f, lane = 1 },
        new NoteData { time = 53.28f, lane = 0 },
        new NoteData { time = 53.28f, lane = 1 },
        new NoteData { time = 53.56f, lane = 2 },
        new NoteData { time = 53.79f, lane = 1 },
        new NoteData { time = 54.03f, lane = 1 },
        new NoteData { time = 54.33f, lane = 0 },
        new NoteData { time = 54.33f, lane = 1 },
        new NoteData { time = 54.54f, lane = 1 },
        new NoteData { time = 54.82f, lane = 1 },
        new NoteData { time = 55.05f, lane = 1 },
        new NoteData { time = 55.31f, lane = 0 },
        new NoteData { time = 55.29f, lane = 1 },
        new NoteData { time = 55.59f, lane = 1 },
        new NoteData { time = 55.86f, lane = 1 },
        new NoteData { time = 56.08f, lane = 1 },
        new NoteData { time = 56.35f, lane = 0 },
        new NoteData { time = 56.35f, lane = 1 },
        new NoteData { time = 56.61f, lane = 1 },
        new NoteData { time = 56.87f, lane = 1 },
        new NoteData { time = 57.10f, lane = 1 },
        new NoteData { time = 57.34f, lane = 0 },
        new NoteData { time = 57.34f, lane = 1 },
        new NoteData { time = 57.59f, lane = 2 },
        new NoteData { time = 57.85f, lane = 3 },
        new NoteData { time = 57.85f, lane = 1 },
        new NoteData { time = 58.10f, lane = 2 },
        new NoteData { time = 58.38f, lane = 0 },
        new NoteData { time = 58.38f, lane = 2 },
        new NoteData { time = 58.66f, lane = 2 },
        new NoteData { time = 58.91f, lane = 2 },
        new NoteData { time = 59.15f, lane = 2 },
        new NoteData { time = 59.43f, lane = 0 },
        new NoteData { time = 59.43f, lane = 2 },
        new NoteData { time = 59.66f, lane = 2 },
        new NoteData { time = 59.94f, lane = 2 },
        new NoteData { time = 60.17f, lane = 2 },
        new NoteData { time = 60.45f, lane = 2 },
        new NoteData { time = 60.43f, lane = 0 },
        new NoteData { time = 60.71f, lane = 2 },
        new NoteData { time = 60.96f, lane = 2 },
        new NoteData { time = 61.22f, lane = 2 },
        new NoteData { time = 61.47f, lane = 2 },
        new NoteData { time = 61.47f, lane = 0 },
        new NoteData { time = 61.69f, lane = 2 },
        new NoteData { time = 61.94f, lane = 3 },
        new NoteData { time = 61.94f, lane = 1 },
        new NoteData { time = 62.20f, lane = 2 },
        new NoteData { time = 62.50f, lane = 2 },
        new NoteData { time = 62.50f, lane = 0 },
        new NoteData { time = 62.75f, lane = 2 },
        new NoteData { time = 62.99f, lane = 2 },
        new NoteData { time = 63.25f, lane = 2 },
        new NoteData { time = 63.52f, lane = 2 },
        new NoteData { time = 63.52f, lane = 0 },
        new NoteData { time = 63.76f, lane = 2 },
        new NoteData { time = 64.01f, lane = 2 },
        new NoteData { time = 64.29f, lane = 2 },
        new NoteData { time = 64.53f, lane = 0 },
        new NoteData { time = 64.55f, lane = 2 },
        new NoteData { time = 64.78f, lane = 2 },
        new NoteData { time = 65.04f, lane = 2 },
        new NoteData { time = 65.29f, lane = 2 },
        new NoteData { time = 65.53f, lane = 2 },
        new NoteData { time = 65.55f, lane = 0 },
        new NoteData { time = 65.76f, lane = 2 },
        new NoteData { time = 66.04f, lane = 3 },
        new NoteData { time = 66.04f, lane = 1 },
        new NoteData { time = 66.30f, lane = 2 },
        new NoteData { time = 66.59f, lane = 2 },
        new NoteData { time = 66.59f, lane = 0 },
        new NoteData { time = 66.85f, lane = 2 },
        new NoteData { time = 67.11f, lane = 2 },
        new NoteData { time = 67.36f, lane = 2 },
        new NoteData { time = 67.60f, lane = 0 },
        new NoteData { time = 67.60f, lane = 2 },
        new NoteData { time = 67.85f, lane = 2 },
        new NoteData { time = 68.09f, lane = 2 },
        new NoteData { time = 68.37f, lane = 2 },
        new NoteData { time = 68.58f, lane = 0 },
        new NoteData { time = 68.60f, lane = 2 },
        new NoteData { time = 68.86f, lane = 2 },
        new NoteData { time = 69.13f, lane = 2 },
        new NoteData { time = 69.37f, lane = 2 },
        new NoteData { time = 69.65f, lane = 0 },
        new NoteData { time = 69.65f, lane = 2 },
        new NoteData { time = 69.88f, lane = 2 },
        new NoteData { time = 70.14f, lane = 3 },
        new NoteData { time = 70.16f, lane = 1 },
        new NoteData { time = 70.39f, lane = 2 },
        new NoteData { time = 70.67f, lane = 2 },
        new NoteData { time = 70.67f, lane = 0 },
        new NoteData { time = 70.93f, lane = 2 },
        new NoteData { time = 71.18f, lane = 2 },
        new NoteData { time = 71.44f, lane = 2 },
        new NoteData { time = 71.69f, lane = 0 },
        new NoteData { time = 71.69f, lane = 2 },
        new NoteData { time = 71.93f, lane = 2 },
        new NoteData { time = 72.21f, lane = 0 },
        new NoteData { time = 72.29f, lane = 0 },
        new NoteData { time = 72.42f, lane = 0 },
        new NoteData { time = 72.50f, lane = 0 },
        new NoteData { time = 72.67f, lane = 0 },
        new NoteData { time = 72.76f, lane = 0 },
        new NoteData { time = 72.89f, lane = 0 },
        new NoteData { time = 72.95f, lane = 0 },
        new NoteData { time = 73.14f, lane = 0 },
        new NoteData { time = 73.25f, lane = 0 },
        new NoteData { time = 73.36f, lane = 0 },
        new NoteData { time = 73.59f, lane = 0 },
        new NoteData { time = 73.59f, lane = 1 },
        new NoteData { time = 74.21f, lane = 3 },
        new NoteData { time = 74.25f, lane = 1 },
        new NoteData { time = 74.77f, lane = 0 },
        new NoteData { time = 74.79f, lane = 2 },
        new NoteData { time = 75.15f, lane = 0 },
        new NoteData { time = 75.26f, lane = 2 },
        new NoteData { time = 75.36f, lane = 0 },
        new NoteData { time = 75.87f, lane = 2 },
        new NoteData { time = 75.87f, lane = 0 },
        new NoteData { time = 76.34f, lane = 1 },
        new NoteData { time = 76.34f, lane = 3 },
        new NoteData { time = 76.83f, lane = 2 },
        new NoteData { time = 76.81f, lane = 0 },
        new NoteData { time = 77.22f, lane = 0 },
        new NoteData { time = 77.28f, lane = 2 },
        new NoteData { time = 77.39f, lane = 0 },
        new NoteData { time = 77.84f, lane = 2 },
        new NoteData { time = 77.84f, lane = 0 },
        new NoteData { time = 78.33f, lane = 3 },
        new NoteData { time = 78.33f, lane = 1 },
        new NoteData { time = 78.84f, lane = 0 },
        new NoteData { time = 78.84f, lane = 2 },
        new NoteData { time = 79.22f, lane = 0 },
        new NoteData { time = 79.31f, lane = 2 },
        new NoteData { time = 79.42f, lane = 0 },
        new NoteData { time = 79.82f, lane = 2 },
        new NoteData { time = 79.82f, lane = 0 },
        new NoteData { time = 80.35f, lane = 1 },
        new NoteData { time = 80.35f, lane = 3 },
        new NoteData { time = 80.85f, lane = 2 },
        new NoteData { time = 80.82f, lane = 0 },
        new NoteData { time = 81.23f, lane = 0 },
        new NoteData { time = 81.34f, lane = 2 },
        new NoteData { time = 81.46f, lane = 0 },
        new NoteData { time = 81.93f, lane = 2 },
        new NoteData { time = 81.93f, lane = 0 },
        new NoteData { time = 82.40f, lane = 1 },
        new NoteData { time = 82.38f, lane = 3 },
        new NoteData { time = 82.98f, lane = 0 },
        new NoteData { time = 82.96f, lane = 2 },
        new NoteData { time = 83.36f, lane = 0 },
        new NoteData { time = 83.47f, lane = 2 },
        new NoteData { time = 83.55f, lane = 0 },
        new NoteData { time = 83.96f, lane = 2 },
        new NoteData { time = 83.96f, lane = 0 },
        new NoteData { time = 84.49f, lane = 1 },
        new NoteData { time = 84.47f, lane = 3 },
        new NoteData { time = 85.01f, lane = 0 },
        new NoteData { time = 85.01f, lane = 2 },
        new NoteData { time = 85.37f, lane = 0 },
        new NoteData { time = 85.45f, lane = 2 },
        new NoteData { time = 85.56f, lane = 0 },
        new NoteData { time = 85.97f, lane = 2 },
        new NoteData { time = 85.99f, lane = 0 },
        new NoteData { time = 86.52f, lane = 1 },
        new NoteData { time = 86.50f, lane = 3 },
        new NoteData { time = 87.03f, lane = 0 },
        new NoteData { time = 87.03f, lane = 2 },
        new NoteData { time = 87.42f, lane = 0 },
        new NoteData { time = 87.52f, lane = 2 },
        new NoteData { time = 87.63f, lane = 0 },
        new NoteData { time = 88.03f, lane = 0 },
        new NoteData { time = 88.06f, lane = 2 },
        new NoteData { time = 88.53f, lane = 1 },
        new NoteData { time = 88.53f, lane = 3 },
        new NoteData { time = 89.04f, lane = 2 },
        new NoteData { time = 89.06f, lane = 0 },
        new NoteData { time = 89.46f, lane = 0 },
        new NoteData { time = 89.55f, lane = 2 },
        new NoteData { time = 89.63f, lane = 0 },
        new NoteData { time = 90.08f, lane = 0 },
        new NoteData { time = 90.13f, lane = 2 },
        new NoteData { time = 90.64f, lane = 1 },
        new NoteData { time = 90.64f, lane = 3 },
        new NoteData { time = 91.17f, lane = 0 },
        new NoteData { time = 91.19f, lane = 3 },
        new NoteData { time = 91.51f, lane = 0 },
        new NoteData { time = 91.60f, lane = 3 },
        new NoteData { time = 91.70f, lane = 0 },
        new NoteData { time = 92.17f, lane = 0 },
        new NoteData { time = 92.17f, lane = 3 },
        new NoteData { time = 92.69f, lane = 0 },
        new NoteData { time = 92.69f, lane = 3 },
        new NoteData { time = 93.22f, lane = 3 },
        new NoteData { time = 93.24f, lane = 0 },
        new NoteData { time = 93.58f, lane = 3 },
        new NoteData { time = 93.69f, lane = 0 },
        new NoteData { time = 93.79f, lane = 3 },
        new NoteData { time = 94.22f, lane = 0 },
        new NoteData { time = 94.22f, lane = 3 },
        new NoteData { time = 94.73f, lane = 0 },
        new NoteData { time = 94.73f, lane = 3 },
        new NoteData { time = 95.25f, lane = 3 },
        new NoteData { time = 95.25f, lane = 0 },
        new NoteData { time = 95.63f, lane = 0 },
        new NoteData { time = 95.67f, lane = 3 },
        new NoteData { time = 95.80f, lane = 0 },
        new NoteData { time = 96.21f, lane = 3 },
        new NoteData { time = 96.23f, lane = 0 },
        new NoteData { time = 96.76f, lane = 0 },
        new NoteData { time = 96.76f, lane = 3 },
        new NoteData { time = 97.23f, lane = 0 },
        new NoteData { time = 97.25f, lane = 3 },
        new NoteData { time = 97.66f, lane = 0 },
        new NoteData { time = 97.66f, lane = 3 },
    };

    /// <summary>
    /// This is the index of the next chart entry to spawn. It assumes the chart is in time order,
    /// since the entries are checked in turn and the first one not yet due stops the check. A few
    /// entries sit slightly out of order, such as 29.20 before 29.18. Each of these waits for the
    /// entry before it and spawns in the same frame, a few hundredths of a second late.
    /// </summary>
    private int nextNoteIndex = 0;

    void Start()
    {
        // The total is set from the chart length before any note spawns. It counts every entry,
        // so scoring expects each of them to be hit.
        ScoreData.totalNotes = noteTimes.Length;
        // Logs the total once when the component starts, so the count can be checked against the
        // chart in the console.
        Debug.Log($"[СПАВНЕР] Всего нот в песне: {ScoreData.totalNotes}");
    }

    void Update()
    {
        // A missing reference ends the frame without moving the index, so no entry is skipped.
        // Once both are set, the next frame catches up and spawns every overdue entry at once.
        if (conductor == null || notePrefab == null) return;
        // After the last entry the component stays idle. Nothing in this class resets the index,
        // so the chart plays through once per instance.
        if (nextNoteIndex >= noteTimes.Length) return;

        // Only the next entry's time is read. Later entries are not looked at until this one has
        // spawned.
        float noteTime = noteTimes[nextNoteIndex].time;
        // Lead time from spawn to hit is fall distance over speed: the defaults give 10 / 5 = 2 s,
        // so the entry at 14.82 spawns once songPosition reaches 12.82. The lead is recomputed
        // every frame, so Inspector changes to the three fields apply to notes spawned afterwards.
        float flightTime = (spawnY - hitZoneY) / flightSpeed;

        // Every note whose spawn moment has come spawns in this frame, so chords at the same
        // time, like the two notes at 14.82, start together and land in step.
        while (conductor.songPosition + flightTime >= noteTime)
        {
            // The spawn comes before the increment. If SpawnNote throws, nextNoteIndex is not
            // advanced and the same entry is tried again on the next frame.
            SpawnNote(noteTimes[nextNoteIndex]);
            nextNoteIndex++;
            // Returning here avoids reading noteTimes at an index equal to its length once the
            // last entry has spawned.
            if (nextNoteIndex >= noteTimes.Length) return;
            // Refreshes the loop bound for the new next entry. At songPosition 13.35 both 15.33
            // entries pass, since 13.35 + 2 = 15.35 ≥ 15.33. Then 15.42 fails and the loop stops
            // until a later frame.
            noteTime = noteTimes[nextNoteIndex].time;
        }
    }

    /// <summary>
    /// Creates one note for one chart entry. data is a struct copy, so nothing here changes the
    /// chart. The note starts at the lane's X and spawnY, at z 0 and unrotated.
    /// </summary>
    private void SpawnNote(NoteData data)
    {
        float xPos = laneXPositions[data.lane];
        Vector3 spawnPos = new Vector3(xPos, spawnY, 0f);

        // Instantiate runs Awake on the copy's components at once but runs their Start only later.
        // So the NoteMovement fields set below are in place before its Start and Update, though
        // not during its Awake.
        GameObject note = Instantiate(notePrefab, spawnPos, Quaternion.identity);

        // GetComponent searches only the root object of the copy. If the prefab keeps its
        // SpriteRenderer on a child, the tint is skipped and the note keeps the prefab's colour.
        SpriteRenderer sr = note.GetComponent<SpriteRenderer>();
        if (sr != null) sr.color = laneColors[data.lane];

        // The same root-only lookup as above. Without NoteMovement the note is still created at
        // spawnY but gets none of the values below.
        NoteMovement movement = note.GetComponent<NoteMovement>();
        if (movement != null)
        {
            // This is the same speed used for the lead time, so a note moving straight down at
            // this rate covers spawnY to hitZoneY within the lead.
            movement.speed = flightSpeed;
            // The chart time is passed, not the spawn time. A note therefore appears up to the
            // lead before it, less by however late the frame that spawned it came.
            movement.hitTime = data.time;
            // The same index that chose the X position and colour above.
            movement.lane = data.lane;
        }
    }

    /// <summary>
    /// Serializable lets Unity store NoteData when it sits in a serialized field. noteTimes is
    /// private and unmarked, so this attribute alone does not put the chart in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct NoteData
    {
        /// <summary>
        /// Seconds on conductor.songPosition's clock. Update compares it with songPosition plus the
        /// lead, and SpawnNote passes it on as NoteMovement.hitTime.
        /// </summary>
        public float time;
        /// <summary>
        /// Index into laneXPositions and laneColors; it must be below both array lengths.
        /// </summary>
        public int lane;
        /// <summary>
        /// Every entry in this chart sets only time and lane, so this stays at its default of 0.
        /// </summary>
        public float endTime;
    }
}
