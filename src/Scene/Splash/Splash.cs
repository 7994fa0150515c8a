/*
 * Waits Delay seconds after Start, then loads the next scene in build order; for example, from
 * build index 0 it loads index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ObdeVik.Scene.Splash
{
    public class Splash : MonoBehaviour
    {
        [Tooltip("Time to delay before proceed to next scene")]
        public float Delay = 2f;

        private void Start()
        {
            Invoke("GoToNextScene", Delay);
        }

        void GoToNextScene()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
