/*
 * A single modal panel that instantiates the given content as its child and sets the Animator's
 * Visible flag to show or hide it.
 */
using UnityEngine;

namespace ObdeVik.UI.Modal
{
    public class Modal : MonoBehaviour
    {
        // Variables
        private static Modal instance;
        private Animator animator;
        // End of Variables

        public static Modal Instance
        {
            get
            {
                if (!instance)
                {
                    // Looked up on first access and cached. When the scene has no Modal, it logs
                    // an error and returns null.
                    instance = FindObjectOfType(typeof(Modal)) as Modal;
                    if (!instance)
                        Debug.LogError("Cannot find any Modal instance in the Scene.");
                }
                return instance;
            }
        }

        void Start()
        {
            animator = GetComponent<Animator>();
        }
        
        void OnEnable()
        {
            // Moving to the last sibling draws the panel above its siblings in the UI.
            transform.SetAsLastSibling();
        }

        /// <summary>
        /// Show the modal with the given content.
        /// </summary>
        /// <param name="content">Content to display inside the modal.</param>
        public void Show(GameObject content)
        {
            Instantiate(content, transform);
            animator.SetBool("Visible", true);
        }

        public void Hide()
        {
            animator.SetBool("Visible", false);
            // Only child 0 is removed, which assumes that child is the content Show created.
            Destroy(transform.GetChild(0).gameObject);
        }
    }
}
