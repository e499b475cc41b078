using UnityEngine;
using FrameBase;

/// <summary>
/// Making tab of the older rune screen (RuneProxy); it shows the same rune list, buying and
/// selling as the making tab of the rune panel.
/// </summary>
public class MakeRuneProxy : BaseViewProxy
{
    NewMakeRuneProxy mMakeRune = new NewMakeRuneProxy();

    public override void OnInit(GameObject obj)
    {
        mMakeRune.OnInit(obj);
        mView = mMakeRune.mView;
    }

    public override void OnOpen()
    {
        mMakeRune.OnOpen();
    }

    public override void OnClose()
    {
        mMakeRune.OnClose();
    }

    public override void OnDestroy()
    {
        mMakeRune.OnDestroy();
        mView = null;
    }
}
