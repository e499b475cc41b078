/*
 * Shows a full-screen loading overlay whose text gains one, two or three trailing dots in a cycle,
 * one step every 0.8 seconds. OnInit builds the view, sizes the background and raises the panel
 * depth a frame later. SetInfo sets the text and starts the dot coroutine on GameManager, and the
 * mRunAnim flag, cleared by OnClose and OnDestroy, is what ends that coroutine.
 */
using System.Collections;
using Communication;
using FrameBase;
using UnityEngine;

public class ItemLoadingProxy : BaseViewProxy
{
    private ItemLoadingView mItemLoadingView;
    private string mInfo;
    private int mIndex;
    private bool mRunAnim;
    /// <summary>
    /// A single cached wait is reused for every dot step.
    /// </summary>
    private WaitForSeconds mWaitingTime = new WaitForSeconds(0.8f);

    public override void OnInit(GameObject obj)
    {
        mView = new ItemLoadingView(obj);
        mItemLoadingView = mView as ItemLoadingView;
        SingletonExtendMono<GameManager>.Instance.StartCoroutine(SetDepth());
        float scalePer=UIManager.Instance.GetScalePre();
        int width=Mathf.CeilToInt(Screen.width*scalePer);
        int height=Mathf.CeilToInt(Screen.height*scalePer);
        mItemLoadingView._bg.height = height;
        mItemLoadingView._bg.width = width;
        OnOpen();
    }

    private IEnumerator SetDepth()
    {
        // Waits one frame before setting depth 100 on the view's UIPanel.
        yield return null;
        mView.gameObject.GetComponent<UIPanel>().depth = 100;
    }

    private IEnumerator SetTextAnim()
    {
        while (mRunAnim)
        {
            // mIndex 0 matches no case, so the first pass writes nothing and leaves the plain
            // text; later passes go 1, 2, 3, 1.
            switch (mIndex)
            {
                case 1:
                    {
                        mItemLoadingView._label.text = mInfo + ".";
                        break;
                    }
                case 2:
                    {
                        mItemLoadingView._label.text = mInfo + "..";
                        break;
                    }
                case 3:
                    {
                        mItemLoadingView._label.text = mInfo + "...";
                        break;
                    }
            }
            mIndex++;
            if (mIndex > 3)
            {
                mIndex = 1;
            }
            yield return mWaitingTime;
        }
    }

    public void SetInfo(string info)
    {
        mIndex = 0;
        mRunAnim = true;
        // The coroutine runs to its first yield right here while mIndex is 0 and writes nothing,
        // so setting mInfo afterwards still works; each call starts another coroutine.
        SingletonExtendMono<GameManager>.Instance.StartCoroutine(SetTextAnim());
        mInfo = info;
        mItemLoadingView._label.text = info;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        mRunAnim = false;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Cleared before teardown so the coroutine, which runs on GameManager, exits at its next
        // check instead of writing to the released view.
        mRunAnim = false;
        base.OnDestroy();
        mItemLoadingView = null;
    }
}
