/*
 * Keeps a crystal's health and shield bars in step with attribute updates from the fight, and
 * drives the crystal's shield effect and its destruction. OnInit finds the bars by skin name and
 * opens the view. The owner sets the crystal, camp and maxima before values arrive, because SetHp
 * and SetShield divide by the stored maxima. UpdateAttribute sends each PsAttributeInfo to SetHp
 * or SetShield by its type, and health at or below zero calls Destory on the crystal.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>The health and shield bars over a crystal; its health running out destroys it.</summary>
public class CrystalNameViewProxy : BaseViewProxy, FightSceneNameViewBase
{
    private UISprite mHpBar;
    private UILabel mHpLabel;
    private UISprite mShieldBar;
    private UISprite mCamp;
    private float mMaxHp;
    private float mHp;
    private float mMaxShield;
    private float mShield;
    private Crystal mCrystal;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        mHpBar = mView._viewSkin.GetSingleProperty("_hp") as UISprite;
        mHpLabel = mView._viewSkin.GetSingleProperty("_hpLabel") as UILabel;
        mShieldBar = mView._viewSkin.GetSingleProperty("_shield") as UISprite;
        mCamp = mView._viewSkin.GetSingleProperty("_camp") as UISprite;
        OnOpen();
    }

    public int GetHp()
    {
        return (int)mHp;
    }

    public int GetSheild()
    {
        return (int)mShield;
    }

    public void SetData(Crystal crystal)
    {
        mCrystal = crystal;
    }

    public void SetCamp(PsCampType camp)
    {
        if (camp == PsCampType.CAMP_BLUE)
        {
            mCamp.spriteName = "sj_lan";
        }
        else
        {
            mCamp.spriteName = "sj_hong";
        }
    }

    public void SetMaxHp(float hp)
    {
        mMaxHp = hp;
    }

    public void SetShieldMax(float shield)
    {
        mMaxShield = shield;
    }

    public void SetHp(float hp)
    {
        mHp = hp;
        // A maximum of zero or less, as before SetMaxHp is called, shows an empty bar instead of
        // dividing by it.
        if (mMaxHp > 0)
        {
            mHpBar.fillAmount = hp / mMaxHp;
        }
        else
        {
            mHpBar.fillAmount = 0;
        }
        mHpLabel.text = hp + "/" + mMaxHp;
    }

    public void SetShield(float shield)
    {
        mShield = shield;
        if (mMaxShield > 0)
        {
            mShieldBar.fillAmount = shield / mMaxShield;
        }
        else
        {
            mShieldBar.fillAmount = 0;
        }
        // The bar is drawn even without a crystal; only the effect needs one.
        if (mCrystal == null)
        {
            return;
        }
        if (shield <= 0)
        {
            mCrystal.HidenEffect();
        }
        else
        {
            mCrystal.ShowEffect();
            if (mMaxShield > 0)
            {
                // The effect gets the shield fraction, e.g. 30 of 120 gives 0.25; with no maximum,
                // any positive shield shows it full.
                mCrystal.SetEffect(shield / mMaxShield);
            }
            else
            {
                mCrystal.SetEffect(1);
            }
        }
    }

    public void UpdateAttribute(PsAttributeInfo data)
    {
        if (data.type == PsAttributeType.ATTR_HP)
        {
            SetHp(data.value);
            // SetHp has already drawn the bar at zero; Destory is called on every health update at
            // or below zero, not only the first one.
            if (data.value <= 0 && mCrystal != null)
            {
                mCrystal.Destory();
            }
        }
        else if (data.type == PsAttributeType.ATTR_SHIELD)
        {
            SetShield(data.value);
        }
    }
}
