/*
 * Displays one row of season history: the season number, the grade icon and name, and the
 * leaderboard placement. PlayerInfoNumberProxy creates, opens, reuses and closes these rows and
 * fills each one through SetData.
 */
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// 赛季预设处理
/// </summary>
public class SeasonResultPreView : BaseScriptView
{
    public UISprite _icon;
    public UILabel _season;
    public UILabel _grad;
    public UILabel _rank;

    public SeasonResultPreView(GameObject viewObj)
        : base(viewObj)
    {
        _icon = _viewSkin.GetSingleProperty("_icon") as UISprite;
        _season = _viewSkin.GetSingleProperty("_season") as UILabel;
        _grad = _viewSkin.GetSingleProperty("_grad") as UILabel;
        _rank = _viewSkin.GetSingleProperty("_rank") as UILabel;

    }
    public override void Dispose()
    {
        base.Dispose();
    }
}
public class SeasonResultPreViewData : IMessageHandler, IUIData
{
    public SeasonResultPreViewData()
    {

    }

    #region IMessageHandler Members

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion
}
public class SeasonResultPreProxy : BaseViewProxy
{
    private SeasonResultPreView mSeasonResultPreView;
    private SeasonResultPreViewData mSeasonResultPreViewData;

    public SeasonResultPreProxy() : base()
    { }

    public override void OnInit(GameObject obj)
    {
        mView = new SeasonResultPreView(obj);
        mSeasonResultPreView = mView as SeasonResultPreView;
        // Rows open as soon as they are built.
        OnOpen();
    }


    /// <summary>
    /// A positive rank shows the placing. A non-positive rank shows nothing when the score is also
    /// non-positive, and the unranked text otherwise. A non-positive score is clamped to 0, shown
    /// as not having taken part, and its icon is chosen for score 0. For example, key "2" with
    /// score 0 and rank 0 gives an empty rank, the not-taken-part label and season 2 text.
    /// </summary>
    public void SetData(string keys, int score, int rank)
    {
        if (rank <= 0)
        {
            if (score <= 0)
            {
                mSeasonResultPreView._rank.text = string.Empty;
            }
            else
            {
                mSeasonResultPreView._rank.text = "未入榜";
            }
        }
        else
        {
            mSeasonResultPreView._rank.text = "第" + rank + "名";
        }
        if (score <= 0)
        {
            score = 0;
            mSeasonResultPreView._grad.text = "未参加";
        }
        else
        {
            mSeasonResultPreView._grad.text = Singleton<BeltManager>.Instance.GetGradeName(score) + " " + score;
        }
        mSeasonResultPreView._icon.spriteName = Singleton<BeltManager>.Instance.GetGradeIcon(score);
        mSeasonResultPreView._season.text = "第" + keys + "赛季";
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
        mSeasonResultPreView = null;
        mSeasonResultPreViewData = null;
    }

}
