/*
 * Runs a questionnaire one question at a time and submits all the answers together at the end.
 * OnInit builds the view and one option proxy per child of the options container, then calls
 * OnOpen. OnOpen subscribes to the option and input events, loads the questions and shows the
 * first one. The option events fill mChosen and mOther, and OnClickNext turns them into an
 * "id:answer" entry. After the last question, OnClickNext sends the entries joined by "|", clears
 * GlobalMessageHandler.HaveQues and closes the UI.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// Questionnaire from QuestionManager: type 2 questions take several options, type 3 free text,
/// the others one option. The answers go to the server as one text, "id:answer|id:answer", with
/// chosen options by number (CgQuestionnaire); its answer (1065) withdraws the offer.
/// </summary>
public class QuestionProxy : BaseViewProxy
{
    private QuestionView mQuestionView;
    /// <summary>
    /// There is one proxy per child of the options container, fixed at OnInit; rows beyond a
    /// question's selections are set to show empty text.
    /// </summary>
    private QuestionOptionPreProxy[] mOptions;
    private List<QuestionBook> mQuestions;
    /// <summary>
    /// Holds one "id:answer" entry per confirmed question, in the order the questions were
    /// answered.
    /// </summary>
    private List<string> mAnswers = new List<string>();
    /// <summary>
    /// Holds the 1-based option numbers chosen for the current question; for multi-select they stay
    /// in click order.
    /// </summary>
    private List<int> mChosen = new List<int>();
    /// <summary>
    /// Holds the latest text from the input event; OnClickNext appends it after the chosen options.
    /// </summary>
    private string mOther = string.Empty;
    /// <summary>
    /// Index of the shown question, counted from 0.
    /// </summary>
    private int mIndex;

    public override void OnInit(GameObject obj)
    {
        mView = new QuestionView(obj);
        mQuestionView = mView as QuestionView;
        Transform options = mQuestionView._options.transform;
        mOptions = new QuestionOptionPreProxy[options.childCount];
        for (int i = 0; i < mOptions.Length; i++)
        {
            mOptions[i] = new QuestionOptionPreProxy();
            mOptions[i].OnInit(options.GetChild(i).gameObject);
        }
        UIEventListener.Get(mQuestionView._next).onClick += OnClickNext;
        UIEventListener.Get(mQuestionView._exit).onClick += OnClickExit;
        // OnInit calls OnOpen itself, so the listeners are registered and the first question is
        // shown as soon as the view is created.
        OnOpen();
    }

    public override void OnOpen()
    {
        EventManager events = Singleton<EventManager>.Instance;
        events.AddEventListener(GameEventDefine.Action_QuesIsSingleSelec, OnSingle);
        events.AddEventListener(GameEventDefine.Action_QuesIsMulSelec, OnMul);
        events.AddEventListener(GameEventDefine.Action_QuesIsInput, OnInput);
        mQuestions = Singleton<QuestionManager>.Instance.GetQuesData();
        // Entries from an earlier opening are cleared so that each submission carries only this
        // round's answers.
        mAnswers.Clear();
        mIndex = 0;
        base.OnOpen();
        // With no questions the UI closes at once, because ShowQuestion would otherwise read
        // mQuestions[0].
        if (mQuestions.Count == 0)
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Question);
            return;
        }
        ShowQuestion();
    }

    private void ShowQuestion()
    {
        QuestionBook q = mQuestions[mIndex];
        // The choices and extra text are reset for each question, so earlier picks never carry
        // over.
        mChosen.Clear();
        mOther = string.Empty;
        mQuestionView._des.text = q.des;
        // For example, the third of five questions shows "3/5".
        mQuestionView._index.text = (mIndex + 1) + "/" + mQuestions.Count;
        // The last question's button reads Confirm because clicking it submits the answers.
        if (mIndex == mQuestions.Count - 1)
        {
            mQuestionView._nextLab.text = TextData.Confirm;
        }
        else
        {
            mQuestionView._nextLab.text = "下一题";
        }
        bool text = q.type == 3;
        mQuestionView._input.gameObject.SetActive(text);
        mQuestionView._input.value = string.Empty;
        // There are always ten selections; option rows past the tenth get empty text through the
        // length check below.
        string[] selections = { q.selection1, q.selection2, q.selection3, q.selection4, q.selection5,
            q.selection6, q.selection7, q.selection8, q.selection9, q.selection10 };
        for (int i = 0; i < mOptions.Length; i++)
        {
            string des;
            if (text || i >= selections.Length || selections[i] == null)
            {
                des = string.Empty;
            }
            else
            {
                des = selections[i];
            }
            // The first argument is true for every type except 2, so those rows act as
            // single-select; i + 1 gives the 1-based number that ends up in mChosen.
            mOptions[i].SetData(q.type != 2, des, i + 1);
        }
    }

    /// <summary>
    /// Replaces the choice with the clicked id and tells every row that id, so the row chosen
    /// before it can update its display.
    /// </summary>
    private void OnSingle(object obj)
    {
        int id = (int)obj;
        mChosen.Clear();
        mChosen.Add(id);
        foreach (QuestionOptionPreProxy option in mOptions)
        {
            option.SetSingleID(id);
        }
    }

    /// <summary>
    /// Toggles the option: Remove returns false when the id is absent, and the id is then added.
    /// For example, clicks on 2, 3, 2 leave [3].
    /// </summary>
    private void OnMul(object obj)
    {
        int id = (int)obj;
        if (!mChosen.Remove(id))
        {
            mChosen.Add(id);
        }
    }

    private void OnInput(object obj)
    {
        mOther = obj as string;
    }

    private void OnClickNext(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        QuestionBook q = mQuestions[mIndex];
        string answer;
        if (q.type == 3)
        {
            answer = mQuestionView._input.value;
        }
        else
        {
            // For example, mChosen [3, 1] gives "3,1".
            answer = string.Join(",", mChosen);
        }
        if (mOther.Length > 0)
        {
            answer += "," + mOther;
        }
        // If nothing was chosen or typed, a tip is shown and the same question stays on screen.
        if (string.IsNullOrEmpty(answer))
        {
            TipsProxy.Instance.SetData(TextData.SearchQue1);
            return;
        }
        // Any "|" in the answer becomes a space, because "|" separates entries in the submitted
        // text; for example, id 7 with "a|b" gives "7:a b".
        mAnswers.Add(q.id + ":" + answer.Replace("|", " "));
        // The pre-increment moves to the next question; after the last one, mIndex equals Count
        // and the code falls through to submission.
        if (++mIndex < mQuestions.Count)
        {
            ShowQuestion();
            return;
        }
        // For example, three entries give "7:2|8:1,3|9:hello".
        Singleton<NetMessageSendManager>.Instance.SendQuestionnaire(string.Join("|", mAnswers));
        GlobalMessageHandler.HaveQues = false;
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Question);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Question);
    }

    public override void OnClose()
    {
        EventManager events = Singleton<EventManager>.Instance;
        // These removals pair with the registrations in OnOpen, so a closed view ignores option
        // events until it is opened again.
        events.RemoveEventListener(GameEventDefine.Action_QuesIsSingleSelec, OnSingle);
        events.RemoveEventListener(GameEventDefine.Action_QuesIsMulSelec, OnMul);
        events.RemoveEventListener(GameEventDefine.Action_QuesIsInput, OnInput);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first to drop the event listeners, and then each option proxy is destroyed.
        OnClose();
        foreach (QuestionOptionPreProxy option in mOptions)
        {
            option.OnDestroy();
        }
        base.OnDestroy();
        mQuestionView = null;
    }
}
