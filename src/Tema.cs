/*
 * Runs in edit mode as well as in play. When aplicarTema is set, it copies each flagged
 * TemaConfig's sprites onto the hud images and then clears every flag, so each request applies
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class TemaHud
{
    public List<Image> hud = new List<Image>();
}
[System.Serializable]
public class TemaConfig
{
    public string temaID;
    public bool aplicarTema;
    public Sprite[] sprite;

}
[ExecuteInEditMode]
public class Tema : MonoBehaviour
{
    public TemaHud temaHud;
    public bool aplicarTema;
    public List<TemaConfig> temaConfig = new List<TemaConfig>();

    void Update()
    {
        if (aplicarTema)
        {
            for (int i = 0; i < temaConfig.Count; i++)
            {
                if (temaConfig[i].aplicarTema)
                {
                    for (int s = 0; s < temaConfig[i].sprite.Length; s++)
                    {
                        // Sprite s goes to hud image s, so hud needs at least as many images as
                        // the sprite array.
                        temaHud.hud[s].sprite = temaConfig[i].sprite[s];
                    }
                    temaConfig[i].aplicarTema = false;
                }
            }
            aplicarTema = false;
        }
    }
}
