/*
 * Lets UI events change the scene, either by scene name or by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ObdeVik.Scene
{
    public class Scene : MonoBehaviour
    {
        public void LoadScene(string SceneName)
        {
            SceneManager.LoadScene(SceneName);
        }

        public void LoadScene(int SceneIndex)
        {
            SceneManager.LoadScene(SceneIndex);
        }
    }
}
