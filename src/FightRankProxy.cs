/*
 * Shows a live leaderboard of snakes ranked by length: ten rows for the top ten and an eleventh
 * row for the local player's own rank. OnOpen schedules UpdateRankData as a time event. That
 * method fetches a fresh ranking and broadcasts it for the mini map's top three. It then resets
 * mFrameIndex so that UpdateFrame fills the rows a few per frame instead of all at once.
 * UpdateAll, raised by the Action_UpdateRankAll event, cancels the timed refresh and fills every
 * row at once. Both paths share mRankSnakeList and mRankList.
 */
using FrameBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FightRankProxy : BaseViewProxy
{
    private FightRankView mFightRankView;

    /// <summary>
    /// Index of the next row to refresh; UpdateRank moves it forward by 3 each frame until it
    /// passes 11.
    /// </summary>
    private int mFrameIndex;

    private bool mUpDate;

    /// <summary>
    /// Slots 0 to 9 are the top-ten rows and slot 10 is the player's own row; the order follows the
    /// AddToRankList calls in OnInit.
    /// </summary>
    private List<FightRankItem> mRankList = new List<FightRankItem>();

    private List<SnakeBase> mRankSnakeList = new List<SnakeBase>();

    public FightRankProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new FightRankView(obj);
        this.mFightRankView = (this.mView as FightRankView);
        // The order of these calls fixes each row's index in mRankList, so _item10 must be added
        // last to become the player's row.
        this.AddToRankList(this.mFightRankView._item0);
        this.AddToRankList(this.mFightRankView._item1);
        this.AddToRankList(this.mFightRankView._item2);
        this.AddToRankList(this.mFightRankView._item3);
        this.AddToRankList(this.mFightRankView._item4);
        this.AddToRankList(this.mFightRankView._item5);
        this.AddToRankList(this.mFightRankView._item6);
        this.AddToRankList(this.mFightRankView._item7);
        this.AddToRankList(this.mFightRankView._item8);
        this.AddToRankList(this.mFightRankView._item9);
        this.AddToRankList(this.mFightRankView._item10);
        this.mView.SetUpdateDelegate(new MonoBase.MonoUpdate(this.UpdateFrame));
        UIEventListener.Get(this.mFightRankView.Setting.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickSetting);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateRankAll, new EventManager.Action(this.UpdateAll));
        this.OnOpen();
    }

    private void UpdateAll(object obj)
    {
        // Stops the timed refresh so it cannot overwrite this full update.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.UpdateRankData), false);
        Singleton<SceneSnakeManager>.Instance.GetSnakeRankeByLength(ref this.mRankSnakeList, FightSceneBase._SceneType);
        int count = this.mRankSnakeList.Count;
        SnakeBase snakeBase = null;
        bool flag = false;
        string roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        // Fills rows only up to the top ten. Rows beyond the end of the list are left as they
        // were, unlike in UpdateRank, which hides them.
        for (int i = 0; i < count; i++)
        {
            if (i >= 10 || i >= this.mRankSnakeList.Count)
            {
                break;
            }
            snakeBase = this.mRankSnakeList[i];
            this.mRankList[i].SetRankData(snakeBase);
            if (snakeBase.GetRoleID().Equals(roleId))
            {
                // Rank is 1-based, so the snake at index 0 is shown as rank 1 in the player's row.
                this.mRankList[10].SetRankData(snakeBase, i + 1);
                flag = true;
            }
        }
        // When the player is not in the top ten, the rest of the list is searched for their actual
        // rank.
        if (!flag)
        {
            for (int i = 10; i < count; i++)
            {
                if (i >= this.mRankSnakeList.Count)
                {
                    break;
                }
                snakeBase = this.mRankSnakeList[i];
                if (snakeBase.GetRoleID().Equals(roleId))
                {
                    this.mRankList[10].SetRankData(snakeBase, i + 1);
                    break;
                }
            }
        }
    }

    public void SetSelfBest()
    {
    }

    public void SetNowLengh()
    {
    }

    private void UpdateFrame()
    {
        if (this.mUpDate)
        {
            this.UpdateRank();
        }
    }

    private void OnClickSetting(GameObject go)
    {
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<SetGameProxy>(UI_SkinID.UI_SetGame, new UIManager.UILoadOverDelegate(this.UILoadOver));
    }

    private void UILoadOver(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(null);
    }

    private void AddToRankList(GameObject obj)
    {
        RankItemView target = new RankItemView(obj);
        FightRankItem item = new FightRankItem(target);
        this.mRankList.Add(item);
    }

    private void UpdateRank()
    {
        // Trace: mFrameIndex 0, 3, 6 and 9 fill rows 0-2, 3-5, 6-8 and then only row 9, because of
        // the i >= 10 break. The index then reaches 12, and the next call clears mUpDate, so one
        // refresh takes five frames.
        if (this.mFrameIndex > 11)
        {
            this.mUpDate = false;
            return;
        }
        // An empty list returns without moving mFrameIndex, so the same batch is retried every
        // frame while mUpDate stays set.
        if (this.mRankSnakeList.Count == 0)
        {
            return;
        }

        SnakeBase snakeBase = null;
        bool flag = false;
        string roleId = Singleton<PlayerInfoManager>.Instance.RoleId;
        for (int i = this.mFrameIndex; i < this.mFrameIndex + 3; i++)
        {
            if (i >= 10)
            {
                break;
            }
            if (i >= this.mRankSnakeList.Count)
            {
                this.mRankList[i].SetHiden();
                continue;
            }

            snakeBase = this.mRankSnakeList[i];
            this.mRankList[i].SetRankData(snakeBase);
            if (snakeBase.GetRoleID().Equals(roleId))
            {
                this.mRankList[10].SetRankData(snakeBase, i + 1);
                flag = true;
            }
        }
        this.mFrameIndex += 3;

        // flag covers only this call's batch. On the last batch it reflects row 9 alone. If the
        // player was in rows 0-8, the search from index 10 then finds nothing and row 10 keeps its
        // value.
        if (this.mFrameIndex >= 12 && !flag)
        {
            int count = this.mRankSnakeList.Count;
            for (int i = 10; i < count; i++)
            {
                if (i >= this.mRankSnakeList.Count)
                {
                    break;
                }
                snakeBase = this.mRankSnakeList[i];
                if (snakeBase.GetRoleID().Equals(roleId))
                {
                    this.mRankList[10].SetRankData(snakeBase, i + 1);
                    break;
                }
            }
        }
    }

    public void UpdateRankData()
    {
        Singleton<SceneSnakeManager>.Instance.GetSnakeRankeByLength(ref this.mRankSnakeList, FightSceneBase._SceneType);
        // Sends the same list object the rows read from to the mini map's top-three listener.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetMiniMapTop3, this.mRankSnakeList);
        this.mFrameIndex = 0;
        this.mUpDate = true;
        this.UpdateRank();
    }

    public override void OnOpen()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, new TimeAction(this.UpdateRankData), 0f, false, false);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Removes the event listener and the timed refresh before the base teardown, so neither
        // fires into a destroyed view.
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateRankAll);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(new TimeAction(this.UpdateRankData), false);
        base.OnDestroy();
        this.mFightRankView = null;
    }
}
