using UnityEngine;

/// <summary>
/// Spins at rotationSpeed degrees per second around Z, independent of frame rate.
/// </summary>
public class RotateObject : MonoBehaviour
{
    public float rotationSpeed = 100f; 

    void Update()
    {
        // Вращаем вокруг оси Z
        // Умножаем на скорость и время кадра для плавности
        transform.Rotate(0, 0, rotationSpeed * Time.deltaTime);
    }
}
