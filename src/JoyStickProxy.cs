/*
 * Creates the joystick view and opens it immediately; the proxy adds no behaviour beyond the base
 * open, close and destroy steps.
 */
using FrameBase;
using UnityEngine;

public class JoyStickProxy : BaseViewProxy
{
    private JoyStickView mJoyStickView;

    public JoyStickProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new JoyStickView(obj);
        this.mJoyStickView = (this.mView as JoyStickView);
        this.OnOpen();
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
        // The view reference is dropped after the base teardown.
        this.mJoyStickView = null;
    }
}
