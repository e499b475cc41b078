using FrameBase;

/// <summary>
/// The preview snake the shop and reward screens render: they hand it the parts to show (skin,
/// wings, speed trail, body, pendant, or a bullet or die-food alone). Nothing is drawn here, so
/// no part is kept.
/// </summary>
public class UISnake : Singleton<UISnake>
{
    /// <summary>False while a model is being built; parts load at once here, so it stays true.</summary>
    public bool mCanCreate = true;

    public void Init(string skin, string wings, string speed, int wingsRank, string body, string pendant, int showType = 0)
    {
        Clear();
    }

    public void InitBullet(string bullet)
    {
        Clear();
    }

    public void InitDieFood(string food)
    {
        Clear();
    }

    public bool GetCanCreate()
    {
        return mCanCreate;
    }

    public void Clear()
    {
    }
}
