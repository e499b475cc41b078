/// <summary>State of the fight scene being played: started, over.</summary>
public class SceneData : FrameBase.Singleton<SceneData>
{
    /// <summary>Set when the match has started; notices before it are dropped.</summary>
    public static bool mReadlyStart;
    public bool mCryStalDestoryToOver;
    private bool mFightOver;

    public bool GetFightOver()
    {
        return mFightOver;
    }

    public void SetOver()
    {
        mFightOver = true;
    }

    /// <summary>Stops taking the fight's messages: the fight counts as over.</summary>
    public void UnRegistMessageHandler()
    {
        mFightOver = true;
    }

    public void Clear()
    {
        mReadlyStart = false;
        mCryStalDestoryToOver = false;
        mFightOver = false;
    }
}
