/*
 * Holds a tile's width and height as fields, with no behaviour.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileObject : MonoBehaviour
    {
        public float TileWidth;
        public float TileHeight;
    }
}
