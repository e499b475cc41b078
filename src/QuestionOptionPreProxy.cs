/*
 * Controls one selectable option of a question: a clickable root, a check mark, a mode icon, a
 * text label and an input with its collider. SetData sets the option's mode, ID and text. A click
 * marks the option and raises a single- or multi-select event carrying the ID; submitting the
 * input does the same and also raises the typed text. Other code can clear the mark through
 * SetSingleID when a different ID is chosen.
 */
using UnityEngine;
using FrameBase;

public class QuestionOptionPreView : BaseScriptView
{
    public GameObject _this;

    public BoxCollider2D _box;

    public UIInput _input;

    public GameObject _mark;

    public UILabel _text;


    public UISprite _spr;

    public QuestionOptionPreView(GameObject viewObj)
        : base(viewObj)
    {
        _this = _viewSkin.GetSingleProperty("_this") as GameObject;
        _box = _viewSkin.GetSingleProperty("_box") as BoxCollider2D;
        _input = _viewSkin.GetSingleProperty("_input") as UIInput;
        _mark = _viewSkin.GetSingleProperty("_mark") as GameObject;
        _text = _viewSkin.GetSingleProperty("_text") as UILabel;
        _spr = _viewSkin.GetSingleProperty("_spr") as UISprite;
    }
    public override void Dispose()
    {
        base.Dispose();
    }
}

public class QuestionOptionPreProxy : BaseViewProxy
{
	private QuestionOptionPreView mQuestionOptionPreView;
	private bool isSingleSelec;
	/// <summary>
	/// Stays -1 until SetData assigns the option's ID, which every select event carries.
	/// </summary>
	private int ID = -1;
	public QuestionOptionPreProxy()
	{

	}

    public override void OnInit(GameObject obj)
    {
        mView = new QuestionOptionPreView(obj);

        mQuestionOptionPreView = mView as QuestionOptionPreView;

        UIEventListener.Get(mQuestionOptionPreView._this).onClick += OnClickThis;

        OnOpen();
    }

	/// <summary>
	/// Runs when the input is submitted: it makes the same selection as a click, then sends the
	/// input's text with Action_QuesIsInput.
	/// </summary>
	private void SignClose()
	{
		if (isSingleSelec)
		{
			mQuestionOptionPreView._mark.SetActive(true);
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsSingleSelec, ID);
		}
		else
		{
			// Multi-select toggles the mark, so a second press unchecks the option; the event
			// carries only the ID, not the new state.
			if (!mQuestionOptionPreView._mark.activeInHierarchy)
			{
				mQuestionOptionPreView._mark.SetActive(true);
			}
			else
			{
				mQuestionOptionPreView._mark.SetActive(false);
			}
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsMulSelec, ID);
		}
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsInput, mQuestionOptionPreView._input.value);
	}

    private void OnClickThis(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (isSingleSelec)
        {
            mQuestionOptionPreView._mark.SetActive(true);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsSingleSelec,ID);
        }
        else
        {
			if (!mQuestionOptionPreView._mark.activeInHierarchy)
			{
				mQuestionOptionPreView._mark.SetActive(true);
			}
			else
			{
				mQuestionOptionPreView._mark.SetActive(false);
			}
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_QuesIsMulSelec,ID);
        }
    }

	public void SetData(bool IsSingleSelec, string des,int id)
    {
		isSingleSelec = IsSingleSelec;
		ID = id;
		mQuestionOptionPreView._mark.SetActive(false);

		if (IsSingleSelec)
		{
			mQuestionOptionPreView._spr.spriteName = TextData.QuesIsSinggleSelect;
		}
		else
		{
			mQuestionOptionPreView._spr.spriteName = TextData.QuesIsMulSelect;
		}
		// An empty description hides the option and detaches the submit handler through OnClose;
		// any other text reopens it.
		if (des == string.Empty)
		{
			OnClose();
		}
		else
		{
			OnOpen();
		}
		// Text containing TextData.Other gets an editable input, prefilled with that text and with
		// its collider on. Any other text goes to the label with the collider off.
		if (des.Contains(TextData.Other))
		{
			mQuestionOptionPreView._box.enabled = true;
			mQuestionOptionPreView._input.value = des;

		}
        else
        {
			mQuestionOptionPreView._box.enabled = false;
			mQuestionOptionPreView._text.text = des;
        }
    }

	/// <summary>
	/// With option 2 picked, option 3 receiving 2 clears its mark, while option 2 keeps its own.
	/// </summary>
	public void SetSingleID(int id)
	{
		if (ID != id)
		{
			mQuestionOptionPreView._mark.SetActive(false);
		}
	}

	public override void OnOpen()
	{
		// The submit handler is attached on open and removed on close, so a hidden option ignores
		// submits.
		EventDelegate.Add(mQuestionOptionPreView._input.onSubmit, SignClose);
		base.OnOpen();
	}

	public override void OnClose()
	{
		EventDelegate.Remove(mQuestionOptionPreView._input.onSubmit, SignClose);
		base.OnClose();
	}


    public override void OnDestroy()
    {
		// OnClose runs first so the submit handler is removed before the base teardown.
		OnClose();
        base.OnDestroy();
        mQuestionOptionPreView = null;
    }
}
