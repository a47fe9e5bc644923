using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform player;
    public bool seguir;

    public void FollowPlayer(bool follow)
    {
        seguir = follow;
    }

    /// <summary>
    /// While following, the camera takes the player's x and y and keeps its own z.
    /// </summary>
    void LateUpdate()
    {
        if (seguir)
        {
            transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
        }
    }
}
