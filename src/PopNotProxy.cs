/*
 * Runs a shared notice pop-up that has two layouts: wait and pay buttons, or a single confirm
 * button, each with description text. Callers pick a layout through SetDataThreeLab, SetData or
 * SetOneData. These fill the labels, store the callbacks and open the panel. Every button plays a
 * sound, runs its stored callback if there is one, and then closes, which clears all the
 * callbacks. In SetData and SetOneData, a description holding findStr once or twice gets a
 * currency sprite placed over each occurrence, and each occurrence is then blanked to spaces.
 */
using System;
using UnityEngine;
using FrameBase;

public class PopNotProxy : BaseViewProxy
{
    public delegate void Action();
    /// <summary>
    /// Instance is set in OnInit and cleared in OnDestroy, so it is null before init and after
    /// destroy.
    /// </summary>
    public static PopNotProxy Instance;
    /// <summary>
    /// Click1 belongs to the wait button, Click2 to the pay button and Click3 to the confirm
    /// button.
    /// </summary>
    private Action Click1;
    private Action Click2;
    private Action Click3;
    private PopNotView mPopNotView;
    private string findStr = "点券";
    /// <summary>
    /// FontSizeX / 2 is integer division, so each sprite is shifted 17 units right and raised by
    /// POSy, which is 2.
    /// </summary>
    private int FontSizeX = 34;
    private int POSy = 2;
    public PopNotProxy()
	{

	}

	public override void OnInit (GameObject obj)
	{
        mView = new PopNotView(obj);
        mPopNotView = mView as PopNotView;
        float scale = UIManager.Instance.GetScalePre();
        // The background is sized to the screen multiplied by the UI scale factor and rounded up.
        // For example, a 1080 by 1920 screen with scale 0.5 gives 540 by 960. Its local scale is
        // then reset to one so the size is not scaled again.
        mPopNotView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPopNotView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mPopNotView._bg.transform.localScale = Vector3.one;
        UIEventListener.Get(mPopNotView._waitBtn).onClick += OnCLick1;
        UIEventListener.Get(mPopNotView._payBtn).onClick += OnCLick2;
        UIEventListener.Get(mPopNotView._sureBtn).onClick += OnCLick3;
        Instance = this;
        // Init finishes closed with no callbacks set; one of the SetData methods has to be called
        // to show the pop-up.
        OnClose();
	}

    private void OnCLick1(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (Click1 != null)
        {
            Click1();
        }
        // Closing right after the callback nulls all three callbacks, so each callback runs at
        // most once per SetData call.
        OnClose();
    }

    private void OnCLick2(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (Click2 != null)
        {
            Click2();
        }
        OnClose();
    }

    private void OnCLick3(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        if (Click3 != null)
        {
            Click3();
        }
        OnClose();
    }

    /// <summary>
    /// This layout shows three description lines and hides every currency sprite, so any findStr
    /// text stays as plain text.
    /// </summary>
    public void SetDataThreeLab(string des1, string des2, string des3, string lift, string right, Action ClickOne, Action ClickTwo = null)
    {
        mPopNotView._waitBtn.SetActive(true);
        mPopNotView._payBtn.SetActive(true);
        mPopNotView._sureBtn.SetActive(false);
        mPopNotView._money1.gameObject.SetActive(false);
        mPopNotView._money2.gameObject.SetActive(false);
        mPopNotView._money3.gameObject.SetActive(false);
        mPopNotView._desLab.text = des1;
        mPopNotView._des1.text = des2;
        mPopNotView._des2.text = des3;
        mPopNotView._waitLab.text = lift;
        mPopNotView._payLab.text = right;
        // The callbacks cross over: the wait button runs ClickTwo and the pay button runs
        // ClickOne. ClickTwo defaults to null, so wait can simply close.
        Click1 = ClickTwo;
        Click2 = ClickOne;
        OnOpen();
    }

    public void SetData(string waitlab, string paylab, string deslab, Action ClickOne, Action ClickTwo = null)
    {
        mPopNotView._waitBtn.SetActive(true);
        mPopNotView._payBtn.SetActive(true);
        mPopNotView._sureBtn.SetActive(false);
        mPopNotView._waitLab.text = waitlab;
        mPopNotView._payLab.text = paylab;
        mPopNotView._desLab.text = deslab;
        // Positions are measured before Replace, so the indexes point into the text that still
        // contains findStr.
        SetSprDataPos(deslab);
        deslab = deslab.Replace(findStr, "      ");
        mPopNotView._desLab.text = deslab;
        // Emptying _des1 and _des2 keeps text from an earlier SetDataThreeLab call from showing in
        // this layout.
        mPopNotView._des1.text = string.Empty;
        mPopNotView._des2.text = string.Empty;
        Click1 = ClickTwo;
        Click2 = ClickOne;
        OnOpen();
    }

    /// <summary>
    /// GetNameCount counts non-overlapping matches. For "abab" with "ab": a match at 0 gives pos 2,
    /// a match at 2 gives pos 4, and the loop ends with 2. An empty str returns 0.
    /// </summary>
    private int GetNameCount(string str, string findStr)
    {
        int count = 0; int pos = 0;
        while (pos < str.Length)
        {
            int tmp = str.IndexOf(findStr, pos);
            if (tmp != -1)
            {
                count = count + 1;
                pos = tmp + findStr.Length;
            }
            else
            {
                break;
            }
        }
        return count;
    }

    private void SetSprDataPos(string deslab)
    {
        int count = GetNameCount(deslab, findStr);
        if (count == 1)
        {
            int indexX = deslab.IndexOf(findStr);
            // The single occurrence is mapped to label coordinates. If the result is (100, 40),
            // _money1 is placed at (117, 42, 0).
            Vector2 v2X = LabelPostionManager.Instance.CalculateSinglePosition(mPopNotView._desLab, deslab, indexX);
            mPopNotView._money1.gameObject.SetActive(true);
            mPopNotView._money2.gameObject.SetActive(false);
            mPopNotView._money3.gameObject.SetActive(false);
            mPopNotView._money1.transform.localPosition = new Vector3(v2X.x + FontSizeX / 2, v2X.y + POSy, 0);
        }
        else if (count == 2)
        {
            mPopNotView._money1.gameObject.SetActive(true);
            mPopNotView._money2.gameObject.SetActive(true);
            mPopNotView._money3.gameObject.SetActive(false);
            int indexX = deslab.IndexOf(findStr);
            Vector2 v2X = LabelPostionManager.Instance.CalculateSinglePosition(mPopNotView._desLab, deslab, indexX);
            mPopNotView._money1.transform.localPosition = new Vector3(v2X.x + FontSizeX / 2, v2X.y + POSy, 0);
            // With exactly two matches, IndexOf gives the first one and LastIndexOf gives the
            // second, each with its own sprite.
            int LastindexX = deslab.LastIndexOf(findStr);
            Vector2 v2X1 = LabelPostionManager.Instance.CalculateSinglePosition(mPopNotView._desLab, deslab, LastindexX);
            mPopNotView._money2.transform.localPosition = new Vector3(v2X1.x + FontSizeX / 2, v2X1.y + POSy, 0);
        }
        else
        {
            // With zero matches or three or more, all sprites are hidden and an error is logged
            // with the text.
            mPopNotView._money1.gameObject.SetActive(false);
            mPopNotView._money2.gameObject.SetActive(false);
            mPopNotView._money3.gameObject.SetActive(false);
            Debug.LogError("3个点券？  没有点券？" + deslab);
        }
    }
    /// <summary>
    /// 单纯的弹窗
    /// </summary>
    public void SetOneData(string sureLab, string deslab, Action ClickThree = null)
    {
        // The confirm layout hides the two-button row, leaving only Click3 in use.
        mPopNotView._waitBtn.SetActive(false);
        mPopNotView._payBtn.SetActive(false);
        mPopNotView._sureBtn.SetActive(true);
        mPopNotView._sureLab.text = sureLab;
        mPopNotView._desLab.text = deslab;
        SetSprDataPos(deslab);
        // This blanks findStr with five spaces, where SetData uses six.
        deslab = deslab.Replace(findStr, "     ");
        mPopNotView._desLab.text = deslab;
        mPopNotView._des1.text = string.Empty;
        mPopNotView._des2.text = string.Empty;
        Click3 = ClickThree;
        OnOpen();
    }


    public override void OnOpen()
    {
        // Each open puts the panel depth two above the depth that UIManager reports for shown
        // pop-ups.
        mPopNotView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 2;
        base.OnOpen();
    }

    public override void OnClose()
    {
        Click1 = null;
        Click2 = null;
        Click3 = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Destroy closes first to drop the callbacks, then releases the view and the static
        // Instance.
        OnClose();
        base.OnDestroy();
        mPopNotView = null;
        Instance = null;
    }
}
