namespace FrameBase
{
    /// <summary>
    /// A game scene's logic; GameSceneManager enters it once its Unity scene has loaded.
    /// </summary>
    public class BaseScene
    {
        public string SceneName;

        public virtual void OnEnterScene(object info)
        {
        }

        public virtual void OnExitScene()
        {
        }
    }
}
