/*
 * Maps build indexes to scene builders so SceneManager can rebuild by index, and picks a builder
 * by the name given to Program; widgets can be built by name but has no build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>The scenes in the build, by name and build index.</summary>
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.AddScene(0, MenuScene.Build);
            SceneManager.AddScene(1, TableScene.Build);
        }

        public static GameObject Build(string name)
        {
            switch (name)
            {
                // An unknown name gives null, which Program reports with its usage line.
                case "table": return TableScene.Build();
                case "widgets": return WidgetsScene.Build();
                case "menu": return MenuScene.Build();
                default: return null;
            }
        }
    }
}
