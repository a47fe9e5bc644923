using UnityEngine;

namespace Tiled2Unity
{
    /// <summary>
    /// Gameobjects (with MeshRenderer) that has this class attached will have materials properties set that Tiled2Unity needs
    /// Unfortunately you can't set initial material properties to share shaders
    /// Also, I couldn't get this functionality to work in edit mode. Don't know why.
    /// </summary>
    public class TiledInitialShaderProperties : MonoBehaviour
    {
        [Range(0, 1)]
        public float InitialOpacity = 1f;

        /// <summary>
        /// Reading mr.material gives this renderer its own material copy, so other renderers keep
        /// their opacity.
        /// </summary>
        void Awake()
        {
            // This simple code will set our property just before the game plays
            MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();

            // At exactly full opacity the material is left untouched and no copy is made.
            if (this.InitialOpacity != 1f && mr.material.HasProperty("_Color"))
            {
                // White keeps the texture colours, and only the alpha changes.
                mr.material.SetColor("_Color", new Color(1, 1, 1, this.InitialOpacity));
            }
        }
    }
}
