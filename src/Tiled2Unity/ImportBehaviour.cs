using System;
using System.Linq;
using UnityEngine;

// When building a map for the game, we will absorb all these classes into our tileset, layers, and map objects.
// If these objects exist when we first play the scene there has been an error in the game.
namespace Tiled2Unity
{
    // Mark all game objects that we'll be destroying after importing
    public class ImportBehaviour : MonoBehaviour
    {
        public string ImportName;

        /// <summary>
        /// Logs an error every frame for as long as this object remains in the scene.
        /// </summary>
        void Update()
        {
            Debug.LogError(String.Format("ImportBehaviour {0} left in scene after importing. Check if import was successful and remove this object from scene {1}", ImportName, gameObject.name));
        }
    }
}
