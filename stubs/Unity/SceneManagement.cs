// Stand-in for Unity's scene loading: the host registers a builder for each scene index; loading
// advances the operation's progress over frames, then removes the old scene's objects and builds the
// new one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        internal void Complete() { isDone = true; progress = 1f; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<int, Func<GameObject>> builders = new Dictionary<int, Func<GameObject>>();
        private static GameObject currentRoot;

        /// <summary>The scene that LoadSceneAsync(index) builds; the builder returns the scene's root.</summary>
        public static void AddScene(int buildIndex, Func<GameObject> build) => builders[buildIndex] = build;

        /// <summary>The root of the scene that is running now.</summary>
        public static GameObject CurrentRoot => currentRoot;

        public static void SetCurrentRoot(GameObject root) => currentRoot = root;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out Func<GameObject> build))
            {
                Debug.LogError($"Scene with build index {sceneBuildIndex} couldn't be loaded: it is not in the build settings.");
                return null;
            }
            var operation = new AsyncOperation();
            const int loadingFrames = 10;
            int frame = 0;
            Action step = null;
            step = () =>
            {
                if (++frame < loadingFrames)
                {
                    operation.progress = 0.9f * frame / loadingFrames;
                    return;
                }
                Engine.EndOfFrame -= step;
                if (currentRoot) Object.DestroyImmediate(currentRoot);
                currentRoot = build();
                operation.Complete();
            };
            Engine.EndOfFrame += step;
            return operation;
        }
    }
}
