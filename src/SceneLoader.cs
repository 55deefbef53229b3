/*
 * Loads a scene by build index in the background and raises progress events while it loads; other
 * code reaches the loader through a static instance set in Awake.
 */
using System;
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    #region Events

    public event Action<float> OnSceneLoadProgress;

    #endregion Events

    #region Propeties

    public static SceneLoader Instance { get; private set; }

    #endregion Propeties

    #region Method Functions
    private void Awake()
    {
        Instance = this;
    }

    public async void LoadScene(int sceneIndex)
    {
        AsyncOperation load = SceneManager.LoadSceneAsync(sceneIndex);

        // Progress is raised only before isDone turns true, so this loop never reports the
        // finished state.
        while (load.isDone == false)
        {
            OnSceneLoadProgress?.Invoke(load.progress);
            // Yielding lets the frame continue between polls instead of blocking.
            await Task.Yield();
        }
    }


    #endregion Method Functions
}
