using UnityEngine;

public class Dinheiro : MonoBehaviour
{
    /// <summary>
    /// Takes the coin out of the level once it is hit.
    /// </summary>
    public void Alvo()
    {
        Destroy(gameObject);
    }
}
