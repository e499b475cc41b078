/*
 * A view proxy whose OnInit only calls OnOpen, which defers to the base. No view object is built
 * here, and OnDestroy clears the view field after base teardown.
 */
using UnityEngine;
using FrameBase;
using Communication;

public class SiLiaoGMPreProxy : BaseViewProxy
{
    private SiLiaoGMPreView mSiLiaoGMPreView;

    public override void OnInit(GameObject obj)
    {
        OnOpen();
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }
    public override void OnClose()
    {
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        mSiLiaoGMPreView = null;
    }
}
