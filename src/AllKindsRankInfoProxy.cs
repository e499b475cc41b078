/*
 * Initialising goes straight to the open step and ignores the passed object. Destroying runs base
 * cleanup first, then drops the view reference.
 */
using FrameBase;
using UnityEngine;

public class AllKindsRankInfoProxy : BaseViewProxy {
    private AllKindsRankInfoView mAllKindsRankInfoView;

    public AllKindsRankInfoProxy() {
    }

    public override void OnInit(GameObject obj) {
        // The passed GameObject is not used here.
        OnOpen();
    }

    public override void OnOpen() {
        base.OnOpen();
    }

    public override void OnClose() {
        base.OnClose();
    }

    public override void OnDestroy() {
        base.OnDestroy();
        mAllKindsRankInfoView = null;
    }

}
