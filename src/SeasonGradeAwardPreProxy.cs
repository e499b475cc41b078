/*
 * Drives one reward card in the season grade track: OnInit wraps the card's GameObject in a view
 * and opens it, and SetData then fills it from a zero-based position and a reward string. The card
 * for the player's current grade is drawn at full scale with its marker and a particle effect.
 * That effect is loaded once through LoadBtnAniBG and afterwards only shown or hidden. Every other
 * card shrinks to 0.94 and hides the effect, so the effect field is the state the two methods
 * share.
 */
using System;
using UnityEngine;
using DG.Tweening;
using FrameBase;

public class SeasonGradeAwardPreProxy : BaseViewProxy
{
    private SeasonGradeAwardPreView mSeasonGradeAwardPreView;
    private SeasonGradeAwardPreViewData mSeasonGradeAwardPreViewData;
    /// <summary>
    /// Holds the single effect instance attached to this card; null until the first load callback
    /// runs.
    /// </summary>
    private GameObject effect;

    public SeasonGradeAwardPreProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new SeasonGradeAwardPreView(obj);
        mSeasonGradeAwardPreView = mView as SeasonGradeAwardPreView;

        OnOpen();
    }




    /// <summary>
    /// Load callback for the highlight effect. data carries the parent transform, then two renderer
    /// offsets. SetData passes (_this.transform, 1, -1), so the child at index 2 gets -1 and every
    /// other child gets 1. Only the first delivered object is kept; a later callback returns before
    /// touching its argument.
    /// </summary>
    private void LoadBtnAniBG(GameObject obj, params object[] data)
    {
        if (effect != null) { return; }
        effect = obj;
        Transform effect1 = data[0] as Transform;
        Transform go = obj.transform;
        go.SetParent(effect1.transform);
        go.localPosition = Vector3.zero;
        go.localScale = Vector3.one;
        int count = go.childCount;
        Transform childTran;
        UIEffectQueue uiqueueGroup;
        int liyx = (int)data[1];
        int pehx = (int)data[2];
        for (int i = 0; i < count; i++)
        {
            // Index 2 is the only child given the second offset; all the others share the first.
            if (i == 2)
            {
                childTran = go.GetChild(i);
                uiqueueGroup = childTran.gameObject.AddComponent<UIEffectQueue>();
                uiqueueGroup.panel = mSeasonGradeAwardPreView._pabel;
                uiqueueGroup.basewidget = effect1.gameObject;
                uiqueueGroup.rendererOffset = pehx;
            }
            else
            {
                childTran = go.GetChild(i);
                uiqueueGroup = childTran.gameObject.AddComponent<UIEffectQueue>();
                uiqueueGroup.panel = mSeasonGradeAwardPreView._pabel;
                uiqueueGroup.basewidget = effect1.gameObject;
                uiqueueGroup.rendererOffset = liyx;
            }
        }
    }

    public void SetData(string data, int index)
    {
        // Positions arrive zero-based while grade IDs start at 1, so position 0 shows grade 1 and
        // is compared against the player's grade ID.
        index += 1;
        // int.Parse throws if GetGrade returns text that is not a whole number.
        int playGradeId = int.Parse(Singleton<BeltManager>.Instance.GetGrade(Singleton<PlayerInfoManager>.Instance.PlayerGradeScore));
        if (index == playGradeId)
        {
            if (effect == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect091", LoadType.Type_UnFightEffect,
                    LoadBtnAniBG, TextData.Asset_Prefab, mSeasonGradeAwardPreView._this.transform, 1,-1);
            }
            else
            {
                effect.SetActive(true);
            }
            mSeasonGradeAwardPreView._this.transform.localScale = Vector3.one;
            mSeasonGradeAwardPreView._now.SetActive(true);
        }
        else
        {
            if (effect != null) effect.SetActive(false);
            mSeasonGradeAwardPreView._this.transform.localScale =new Vector3(0.94f, 0.94f, 0.94f);
            mSeasonGradeAwardPreView._now.SetActive(false);
        }
        mSeasonGradeAwardPreView._gradelab.text = Singleton<BeltManager>.Instance.GetGradeNameByID(index);
        mSeasonGradeAwardPreView._grade.spriteName = Singleton<BeltManager>.Instance.GetGradeIconByID(index);
        mSeasonGradeAwardPreView._this.spriteName = Singleton<BeltManager>.Instance.GetbeltBGByID(index);
        // Rewards are ';'-separated entries of "id|count". For example "A|5" gives one entry,
        // shown on the middle icon as "x5", while "A|5;B|2" fills the left and right icons. An
        // entry with no '|' throws IndexOutOfRangeException when its count is read.
        string[] list = data.Split(';');
        if (list.Length == 1)
        {
            mSeasonGradeAwardPreView._iconleft.gameObject.SetActive(false);
            mSeasonGradeAwardPreView._iconright.gameObject.SetActive(false);
            mSeasonGradeAwardPreView._iconmid.gameObject.SetActive(true);
            string[] itemone = list[0].Split('|');
            ChectUpAltas.Intance.GetGoodTypeAltas(itemone[0], mSeasonGradeAwardPreView._iconmid);
            mSeasonGradeAwardPreView._iconmidnum.text = "x" + itemone[1];
        }
        else if (list.Length == 2)
        {
            mSeasonGradeAwardPreView._iconleft.gameObject.SetActive(true);
            mSeasonGradeAwardPreView._iconright.gameObject.SetActive(true);
            mSeasonGradeAwardPreView._iconmid.gameObject.SetActive(false);
            string[] itemtwo = list[0].Split('|');
            ChectUpAltas.Intance.GetGoodTypeAltas(itemtwo[0], mSeasonGradeAwardPreView._iconleft);
            mSeasonGradeAwardPreView._iconleftnum.text = "x" + itemtwo[1];
            string[] itemseven = list[1].Split('|');
            ChectUpAltas.Intance.GetGoodTypeAltas(itemseven[0], mSeasonGradeAwardPreView._iconright);
            mSeasonGradeAwardPreView._iconrightnum.text = "x" + itemseven[1];
        }
        else
        {
            // Any other entry count logs an error and leaves the three icons as the previous call
            // set them.
            Debug.LogError("奖励物品不对" + list.Length + "/" + data);
        }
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
        // Only the view and data references are cleared; the effect field keeps its object.
        mSeasonGradeAwardPreView = null;
        mSeasonGradeAwardPreViewData = null;
    }
}
