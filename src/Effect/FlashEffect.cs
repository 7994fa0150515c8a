/*
 * Briefly recolors or re-materials every MeshRenderer under this object, then restores the
 * originals after a delay. Start records either the original materials or the original colors,
 * depending on whether FlashMaterial is set. Flash and ResetColor branch on that same check, so
 * FlashMaterial must not change after Start. Flash applies the flash look and schedules ResetColor
 * by name through Invoke.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ObdeVik.Effect
{
    public class FlashEffect : MonoBehaviour
    {
        [Tooltip("Color to change when flash")]
        public Color FlashColor = Color.white;

        [Tooltip("Material to change when flash. If this is set, Flash Color will be ignore")]
        public Material FlashMaterial;

        [Tooltip("Duration to change back to original color")]
        public float Duration = 0.1f;

        private MeshRenderer[] meshRenderers;
        /// <summary>
        /// Filled in Start in renderer order, and ResetColor pairs each entry with meshRenderers by
        /// index.
        /// </summary>
        private List<Color> originalColors = new List<Color>();
        private List<Material> originalMaterials = new List<Material>();

        private void Start()
        {
            meshRenderers = GetComponentsInChildren<MeshRenderer>();

            foreach (MeshRenderer renderer in meshRenderers)
            {
                if (FlashMaterial)
                {
                    originalMaterials.Add(renderer.material);
                }
                else
                {
                    originalColors.Add(renderer.material.color);
                }
            }
        }

        public void Flash()
        {
            if (FlashMaterial)
            {
                foreach (MeshRenderer renderer in meshRenderers)
                {
                    renderer.material = FlashMaterial;
                }
            }
            else 
            {
                foreach (MeshRenderer renderer in meshRenderers)
                {
                    renderer.material.color = FlashColor;
                }
            }

            // Example: with Duration 0.1, the recorded originals come back about 0.1 seconds after
            // this call.
            Invoke("ResetColor", Duration);
        }

        void ResetColor()
        {
            if (FlashMaterial)
            {
                for (int i = 0; i < meshRenderers.Length; i++)
                {
                    meshRenderers[i].material = originalMaterials[i];
                }
            }
            else 
            {
                for (int i = 0; i < meshRenderers.Length; i++)
                {
                    meshRenderers[i].material.color = originalColors[i];
                }
            }
        }
    }
}
