using UnityEngine;

public class ConfigNext : MonoBehaviour
{
    public EasyTween painelFim;
    public string resultado;

    /// <summary>
    /// Keeps how the game ended ("Death" or "Concluido") and opens the end-of-game panel.
    /// </summary>
    public void FimDeJogo(string resultado)
    {
        this.resultado = resultado;
        painelFim.OpenCloseObjectAnimation();
    }
}
