/*
 * Keeps the list fetched from the server in mMails and shows it through a fixed set of row views
 * taken from the grid's children, with row i showing mail i. Opening a mail sets mOpen, which the
 * take and delete buttons act on, and marks it read locally. Handlers are registered on each
 * OnOpen and removed on OnClose. A successful take marks the mail state 2 and shows its goods in
 * the pay popup.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Mail. The list (CgEmailList, answered by GcEmailList 1503) shows each mail's title and sender;
/// a row opens the mail (CgEmailOpen marks it read), its goods are taken (CgEmailReward, answered
/// by GcEmailReward 1508) and it is deleted (CgEmailDelete); a mail with goods not taken asks
/// first. The server sends the new-mail count (1501) after each change.
/// </summary>
public class MailProxy : BaseViewProxy, IMessageHandler
{
    private MailView mMailView;
    /// <summary>
    /// One row view is made per grid child, and only once. Mails beyond this count are not shown.
    /// </summary>
    private BaseScriptView[] mRows;
    private List<PsEmail> mMails = new List<PsEmail>();
    private PsEmail mOpen;
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();

    public override void OnInit(GameObject obj)
    {
        mView = new MailView(obj);
        mMailView = mView as MailView;
        float scale = UIManager.Instance.GetScalePre();
        // The background is sized to the screen times UIManager's scale factor, rounded up. For
        // example, a 1080-pixel-high screen with a scale of 1.5 gives a height of 1620.
        mMailView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mMailView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        Transform grid = mMailView._grid.transform;
        mRows = new BaseScriptView[grid.childCount];
        for (int i = 0; i < mRows.Length; i++)
        {
            mRows[i] = new BaseScriptView(grid.GetChild(i).gameObject);
            UIEventListener.Get(mRows[i].gameObject).onClick += OnClickRow;
        }
        UIEventListener.Get(mMailView._exit).onClick += OnClickExit;
        UIEventListener.Get(mMailView._getBtn).onClick += OnClickGet;
        UIEventListener.Get(mMailView._delBtn).onClick += OnClickDelete;
        UIEventListener.Get(mMailView._closeDetail).onClick += OnClickCloseDetail;
        // OnInit opens the proxy itself, so the list request goes out as soon as the view is
        // built.
        OnOpen();
    }

    private void OnClickRow(GameObject go)
    {
        for (int i = 0; i < mRows.Length; i++)
        {
            // Row index equals mail index, because ShowList fills row i from mMails[i] and
            // activates only rows that have a mail.
            if (mRows[i].gameObject == go)
            {
                OpenMail(mMails[i]);
            }
        }
    }

    private void OnClickCloseDetail(GameObject go)
    {
        mMailView._detail.SetActive(false);
    }

    public override void OnOpen()
    {
        RegistMessageHandler();
        mMailView._detail.SetActive(false);
        // The list comes back as 1503, which is why the handlers are registered before the request
        // is sent.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgEmailList>(1502);
        base.OnOpen();
    }

    private void ShowList()
    {
        for (int i = 0; i < mRows.Length; i++)
        {
            // Mail states: 0 is unread and shows _new, OpenMail sets 1, and a successful take sets
            // 2.
            bool show = i < mMails.Count;
            mRows[i].gameObject.SetActive(show);
            if (!show)
            {
                continue;
            }
            ViewSkin skin = mRows[i]._viewSkin;
            (skin.GetSingleProperty("_title") as UILabel).text = mMails[i].title;
            (skin.GetSingleProperty("_sender") as UILabel).text = mMails[i].sender;
            (skin.GetSingleProperty("_new") as GameObject).SetActive(mMails[i].state == 0);
        }
        mMailView._empty.gameObject.SetActive(mMails.Count == 0);
        mMailView._empty.text = TextData.NoMsg;
        mMailView._grid.Reposition();
    }

    private void OpenMail(PsEmail mail)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        mOpen = mail;
        // Only the first open of an unread mail reports it to the server and redraws the list to
        // drop its new mark.
        if (mail.state == 0)
        {
            mail.state = 1;
            Singleton<NetMessageSendManager>.Instance.SendEmailOpen(mail.id);
            ShowList();
        }
        mMailView._detailTitle.text = mail.title;
        mMailView._detailContent.text = mail.content;
        List<string> goods = new List<string>();
        foreach (PsSimpleGoods g in mail.rewards)
        {
            goods.Add(Singleton<GoodsDataManager>.Instance.GetGoodsName(g.metaId) + "X" + g.count);
        }
        mMailView._detailGoods.text = string.Join("  ", goods);
        // The take button shows only for a mail that has goods not yet taken, since state 2 means
        // taken.
        mMailView._getBtn.SetActive(mail.rewards.Count > 0 && mail.state != 2);
        mMailView._detail.SetActive(true);
    }

    private void OnClickGet(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The button only sends the request; the mail's state changes when the 1508 answer
        // arrives.
        Singleton<NetMessageSendManager>.Instance.SendEmailReward(mOpen.id);
    }

    private void OnClickDelete(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // This is the same untaken-goods test as for the take button. Such a mail asks for
        // confirmation first, with Delete as the confirm callback.
        if (mOpen.rewards.Count > 0 && mOpen.state != 2)
        {
            PopNotProxy.Instance.SetData(TextData.Cancel, TextData.Confirm, TextData.DeleteMailTips, Delete);
            return;
        }
        Delete();
    }

    private void Delete()
    {
        Singleton<NetMessageSendManager>.Instance.SendEmailDelete(mOpen.id);
        // The mail is removed locally right after the request is sent, without waiting for an
        // answer.
        mMails.Remove(mOpen);
        mMailView._detail.SetActive(false);
        ShowList();
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1503, this);
        CommunicationCenter.Instance.RegistMessageHandler(1508, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1503, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1508, this);
    }

    public void HandleMessage(object message, int id)
    {
        if (id == 1503)
        {
            // A list answer replaces the local list entirely rather than merging into it.
            mMails.Clear();
            mMails.AddRange((message as GcEmailList).emails);
            ShowList();
            return;
        }
        GcEmailReward reward = message as GcEmailReward;
        // A nonzero errorCode leaves the mail and the take button unchanged.
        if (reward.errorCode != 0)
        {
            return;
        }
        PsEmail mail = null;
        for (int i = 0; i < mMails.Count; i++)
        {
            if (mMails[i].id == reward.id)
            {
                mail = mMails[i];
                break;
            }
        }
        // The reward answer is matched by id against the current list. If the id is not found, the
        // button is still hidden and the goods are still shown.
        if (mail != null)
        {
            mail.state = 2;
        }
        mMailView._getBtn.SetActive(false);
        PopDes.Clear();
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = reward.rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Mail);
    }

    public override void OnClose()
    {
        UnRegistMessageHandler();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Destroying first runs OnClose, so the message handlers are removed before the view is
        // released.
        OnClose();
        base.OnDestroy();
        mMailView = null;
    }
}
