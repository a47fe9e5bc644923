using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Vector2 moveDirection;

    /// <summary>
    /// Moves along moveDirection, in units per second.
    /// </summary>
    void Update()
    {
        transform.position += moveDirection * Time.deltaTime;
    }
}
