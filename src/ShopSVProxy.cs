using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// The shop's goods list: one row per dress of the chosen tab (owned ones only when asked), each
/// showing its name, icon, price or state. A tap on a row shows that dress in the shop; the row
/// of the dress shown is highlighted.
/// </summary>
public class ShopSVProxy : BaseViewProxy
{
    private ShopSVView mShopSVView;
    private List<Dress> mDatas = new List<Dress>();
    private List<GameObject> mRows = new List<GameObject>();
    private Dress mSelect;

    public override void OnInit(GameObject obj)
    {
        mView = new ShopSVView(obj);
        mShopSVView = mView as ShopSVView;
        mShopSVView._item.SetActive(false);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TransmitDress, OnTransmitDress);
    }

    /// <summary>
    /// type is the dress type of the tab and perpetual tells the permanent list from the limited
    /// one; the lists come already sorted that way, so both only name what is shown.
    /// </summary>
    public void SetData(List<Dress> datas, bool onlyHave, int type, bool perpetual)
    {
        mDatas.Clear();
        for (int i = 0; i < datas.Count; i++)
        {
            if (!onlyHave || GetHave(datas[i].id) != null)
            {
                mDatas.Add(datas[i]);
            }
        }
        for (int i = mRows.Count; i < mDatas.Count; i++)
        {
            GameObject row = Object.Instantiate(mShopSVView._item);
            row.transform.parent = mShopSVView._grid.transform;
            row.transform.localScale = Vector3.one;
            UIEventListener.Get(row).onClick += OnClickRow;
            mRows.Add(row);
        }
        for (int i = 0; i < mRows.Count; i++)
        {
            mRows[i].SetActive(i < mDatas.Count);
        }
        if (mDatas.Count > 0)
        {
            mSelect = mDatas[0];
        }
        else
        {
            mSelect = null;
        }
        Refresh();
        mShopSVView._grid.repositionNow = true;
        mShopSVView._sv.ResetPosition();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopInfo, mSelect);
    }

    void OnClickRow(GameObject go)
    {
        int index = mRows.IndexOf(go);
        if (index < 0 || index >= mDatas.Count)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopInfo, mDatas[index]);
    }

    /// <summary>The shop names the dress it shows after a tap, a buy or a use, so every row is redrawn.</summary>
    void OnTransmitDress(object obj)
    {
        mSelect = obj as Dress;
        Refresh();
    }

    void Refresh()
    {
        for (int i = 0; i < mDatas.Count; i++)
        {
            Dress dress = mDatas[i];
            ViewSkin skin = mRows[i].GetComponent<ViewSkin>();
            PsDressInfo have = GetHave(dress.id);
            bool select = mSelect != null && mSelect.id == dress.id;
            UISprite bg = skin.GetSingleProperty("_bg") as UISprite;
            (skin.GetSingleProperty("_name") as UILabel).text = dress.name;
            (skin.GetSingleProperty("_icon") as UISprite).spriteName = dress.icon;
            if (have != null)
            {
                if (select)
                {
                    bg.spriteName = TextData.ShopPreHaveThisSlider;
                }
                else
                {
                    bg.spriteName = TextData.ShopPreHaveThis;
                }
                (skin.GetSingleProperty("_state") as UILabel).text = TextData.ShopPreHave;
            }
            else
            {
                if (select)
                {
                    bg.spriteName = TextData.ShopPreNoThisSlider;
                }
                else
                {
                    bg.spriteName = TextData.ShopPreNoThis;
                }
                (skin.GetSingleProperty("_state") as UILabel).text = GetPrice(dress);
            }
        }
    }

    /// <summary>obtainType 1 costs "currency|price", 2 is exchanged for fragments, others are got elsewhere.</summary>
    string GetPrice(Dress dress)
    {
        if (dress.obtainType == 1)
        {
            return dress.obtainParam.Split('|')[1];
        }
        if (dress.obtainType == 2)
        {
            return TextData.ShopPreDH;
        }
        else
        {
            return TextData.ShopPreHD;
        }
    }

    PsDressInfo GetHave(string dressId)
    {
        for (int i = 0; i < GlobalBagManager.DressList.Count; i++)
        {
            if (GlobalBagManager.DressList[i].dressId == dressId)
            {
                return GlobalBagManager.DressList[i];
            }
        }
        return null;
    }

    public override void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TransmitDress, OnTransmitDress);
        mRows.Clear();
        base.OnDestroy();
        mShopSVView = null;
    }
}
