/*
 * Shows a name plate with a health bar for one object, fed through the FightSceneNameViewBase
 * methods. Call SetMaxHp before any value arrives through SetHp or UpdateAttribute, because the
 * fill ratio and the label both use that maximum. Example: with a maximum of 1000, a value of 250
 * gives a fill of 0.25 and the label "250/1000". A value of exactly zero moves the plate to
 * CommonUtil.V3Out and leaves the bar and label as they were.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class TowerNameProxy : BaseViewProxy, FightSceneNameViewBase
{
    private TowerNameView mTowerNameView;
    private PsCampType mpsCampType;

    private float mMaxHp;
    /// <summary>
    /// Stays -1 until the first SetHp call.
    /// </summary>
    public float mHp = -1;//当前血量

    public TowerNameProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new TowerNameView(obj);
        mTowerNameView = mView as TowerNameView;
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
        mTowerNameView = null;
    }

    public void SetName(string name)
    {
        mTowerNameView._name.text = name;
    }

    public int GetHp()
    {
        return (int)mHp;
    }

    public float GetHpPre()
    {
        return mHp / mMaxHp;
    }

    public void SetHp(float hp)
    {
        mHp = hp;
        if (hp == 0)
        {
            mView.gameObject.transform.position = CommonUtil.V3Out;
        }
        else
        {
            mTowerNameView._hp.fillAmount = hp / mMaxHp;
            mTowerNameView._hpLabel.text = hp + "/" + mMaxHp;
        }
    }

    public void SetMaxHp(float hp)
    {
        mMaxHp = hp;
    }

    public void SetShield(float hd)
    {
    }
    public void UpdateAttribute(PsAttributeInfo data)
    {
        if (data.type == PsAttributeType.ATTR_HP)
        {
            SetHp(data.value);
        }
    }
}
