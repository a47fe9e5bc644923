using UnityEngine;

namespace Tiled2Unity
{
    /// <summary>
    /// Shows the tile for one window in each repeating cycle. The -1 defaults must be replaced with
    /// real values.
    /// </summary>
    public class TileAnimator : MonoBehaviour
    {
        // Properties
        // Time after which the tile becomes visible
        public float StartTime = -1.0f;
        
        // Time that the tile is visible
        public float Duration = -1.0f;
        
        // The total time of the animation
        public float TotalAnimationTime = -1.0f;
        
        private float timer;
        private MeshRenderer meshRenderer;

        void Awake()
        {
            this.meshRenderer = this.GetComponent<MeshRenderer>();
        }

        // Use this for initialization
        void Start()
        {
            this.timer = 0;
        }

        // Update is called once per frame
        void Update()
        {
            this.timer += Time.deltaTime;
            
            // Handle loop back to 0
            while (this.timer > this.TotalAnimationTime)
            {
                this.timer = this.timer - this.TotalAnimationTime;
            }
            
            // See if we should show/hide this tile
            this.meshRenderer.enabled = (this.timer >= this.StartTime && this.timer < (this.StartTime + this.Duration));
        }
    }
}
