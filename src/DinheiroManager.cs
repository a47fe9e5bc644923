/*
 * Holds the money total, which AdicionarDinheiro raises by each given amount.
 */
using UnityEngine;

public class DinheiroManager : MonoBehaviour
{
    public int dinheiro;

    public void AdicionarDinheiro(int valor)
    {
        dinheiro += valor;
    }
}
