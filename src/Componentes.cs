using UnityEngine;

[System.Serializable]
public class Prefabs
{
    public Bullet bullet;
}
/// <summary>
/// The level's shared parts, reached by the player and the ads.
/// </summary>
public class Componentes : MonoBehaviour
{
    public SoundManager soundManager;
    public Prefabs prefabs;
    public ConfigNext configNext;
    public ShowAdOnStart propaganda;
    public CameraFollow cameraFollow;
    public DinheiroManager dinheiroManager;
}
