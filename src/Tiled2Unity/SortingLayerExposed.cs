/*
 * Declares no members of its own beyond MonoBehaviour.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class SortingLayerExposed : MonoBehaviour
    {
    }
}
