// Stand-in for the EasyTween UI animation asset: no animation; it opens or closes the object it is on at once.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    /// <summary>
    /// Opens (activates) the object when closed, closes it when open.
    /// </summary>
    public void OpenCloseObjectAnimation()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
