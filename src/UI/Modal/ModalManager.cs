/*
 * Lets UI events show this component's Content in the scene's Modal, or hide it.
 */
using UnityEngine;

namespace ObdeVik.UI.Modal
{
    public class ModalManager : MonoBehaviour
    {
        [Tooltip("Content to display in the modal")]
        public GameObject Content;

        public void Show()
        {
            Modal.Instance.Show(Content);
        }

        public void Hide()
        {
            Modal.Instance.Hide();
        }
    }
}
