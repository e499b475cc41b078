using FrameBase;

/// <summary>
/// The preview snake the shop and reward screens render: it keeps the parts last asked for (skin,
/// wings, speed trail, body, pendant, or a bullet or die-food alone). The render camera draws it.
/// </summary>
public class UISnake : Singleton<UISnake>
{
    /// <summary>False while a model is being built; parts load at once here, so it stays true.</summary>
    public bool mCanCreate = true;
    public string mSkin = string.Empty;
    public string mWings = string.Empty;
    public string mSpeed = string.Empty;
    public int mWingsRank;
    public string mBody = string.Empty;
    public string mPendant = string.Empty;
    public string mBullet = string.Empty;
    public string mDieFood = string.Empty;
    public int mShowType;

    public void Init(string skin, string wings, string speed, int wingsRank, string body, string pendant, int showType = 0)
    {
        Clear();
        mSkin = skin ?? string.Empty;
        mWings = wings ?? string.Empty;
        mSpeed = speed ?? string.Empty;
        mWingsRank = wingsRank;
        mBody = body ?? string.Empty;
        mPendant = pendant ?? string.Empty;
        mShowType = showType;
    }

    public void InitBullet(string bullet)
    {
        Clear();
        mBullet = bullet;
    }

    public void InitDieFood(string food)
    {
        Clear();
        mDieFood = food;
    }

    public bool GetCanCreate()
    {
        return mCanCreate;
    }

    public void Clear()
    {
        mSkin = mWings = mSpeed = mBody = mPendant = mBullet = mDieFood = string.Empty;
        mWingsRank = 0;
        mShowType = 0;
    }
}
