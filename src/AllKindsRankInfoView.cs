/*
 * Wraps a view GameObject and adds no state of its own.
 */
using UnityEngine;

public class AllKindsRankInfoView : BaseScriptView {
    public AllKindsRankInfoView(GameObject viewObj) : base(viewObj) {
    }

    public override void Dispose() {
        base.Dispose();
    }
}
