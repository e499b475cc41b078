/*
 * Binds the effect skin's two parent objects and two templates by exact key. UIEffectProxy clones
 * _DieEffect and _SkillEffect and places the clones under _effectPos or _effectPos2. Each as cast
 * leaves a missing entry null.
 */
using UnityEngine;

public class UIEffectView : BaseScriptView
{
    public GameObject _effectPos;
    public GameObject _effectPos2;
    public GameObject singleProp2;
    public GameObject _DieEffect;
    public GameObject _SkillEffect;
    public UIEffectView(GameObject viewObj) : base(viewObj)
    {
        _effectPos = _viewSkin.GetSingleProperty("_effectPos") as GameObject;
        _effectPos2 = _viewSkin.GetSingleProperty("_effectPos2") as GameObject;
        singleProp2 = _viewSkin.GetSingleProperty("singleProp2") as GameObject;
        _DieEffect = _viewSkin.GetSingleProperty("_DieEffect") as GameObject;
        _SkillEffect = _viewSkin.GetSingleProperty("_SkillEffect") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
