using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FrameBase
{
    /// <summary>
    /// Switches game scenes: the current one exits, the Unity scene loads, then the new one enters.
    /// </summary>
    public class GameSceneManager : SingletonExtendMono<GameSceneManager>
    {
        private BaseScene mCurScene;
        private string mNextSceneName = string.Empty;
        private Coroutine mLoading;

        public BaseScene GetCurScene()
        {
            return mCurScene;
        }

        public string getNextSceneName()
        {
            return mNextSceneName;
        }

        public void EnterScene<T>(string sceneName, object info = null, bool isAsync = false, LoadSceneMode mode = LoadSceneMode.Single) where T : BaseScene, new()
        {
            mNextSceneName = sceneName;
            // A scene still loading is given up for the one asked for last.
            if (mLoading != null)
            {
                StopCoroutine(mLoading);
            }
            mLoading = StartCoroutine(LoadScene<T>(sceneName, info, isAsync, mode));
        }

        private IEnumerator LoadScene<T>(string sceneName, object info, bool isAsync, LoadSceneMode mode) where T : BaseScene, new()
        {
            // The caller finishes its frame first (it may still fill the loading screen it opened), then the scene exits.
            yield return null;
            if (mCurScene != null)
            {
                mCurScene.OnExitScene();
            }
            if (isAsync)
            {
                AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, mode);
                while (op != null && !op.isDone)
                {
                    yield return null;
                }
            }
            else
            {
                SceneManager.LoadScene(sceneName, mode);
                // A scene loaded this way is in place from the next frame.
                yield return null;
            }
            T scene = new T();
            mCurScene = scene;
            scene.OnEnterScene(info);
        }
    }
}
