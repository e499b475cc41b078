/*
 * Floating label for damage numbers and kill counts, moved by the same timed animation as
 * SuckBloodLabel. SetData shows "-hp", or a fixed text when hp is 0, and marks the label for
 * return to HpHudManager. SetKillData shows the kill count and only stops when done. Every frame
 * the world point is projected through the scene and UI cameras onto the label.
 */
using UnityEngine;
using FrameBase;

public class UILabelMove : MonoBehaviour {
    public UILabel mUILabel;

    private float mTime;

    Camera mWroldCam;
    Camera mUICam;

    private Vector3 mWroldPos;
    private Transform mscale;

    private bool mUpdate;
    private int FontTime = 1;

    /// <summary>
    /// True for damage labels, which go back to the pool when finished; kill labels just stop
    /// updating.
    /// </summary>
    private bool mRepeat;

    private bool KillUpdate = false;

    public void SetKillData(int killcount, Vector3 pos) {
        mRepeat = false;
        mUILabel.text = killcount + TextData.Kill;
        mWroldCam = Singleton<CamerManager>.Instance.SceneCamera;

        if (mWroldCam == null) {
            return;
        }

        mUICam = Singleton<CamerManager>.Instance.UICamera;

        if (mUICam == null) {
            return;
        }

        Vector3 DisplayTem = mWroldCam.WorldToScreenPoint(pos);
        Vector3 argwroldPos = mUICam.ScreenToWorldPoint(DisplayTem);
        argwroldPos.z = 0;

        gameObject.SetActive(true);

        if (mUILabel == null) {
            mUILabel = gameObject.GetComponent<UILabel>();
        }
        mUILabel.transform.position = argwroldPos;
        mUILabel.transform.localScale = Vector3.zero;
        mTime = 0f;
        // The start point is copied, so moving the source afterwards does not move the label.
        mWroldPos = pos;
        mUpdate = true;

        // Kill labels run twice as long as damage labels, with their phases ending at 0.4 and 0.8
        // s instead of 0.2 and 0.4 s.
        FontTime = 2;
    }

    public void SetData(int hp, Vector3 pos) {
        mRepeat = true;
        if (hp == 0) {
            mUILabel.text = "免疫";
        } else {
            mUILabel.text = "-" + hp;
        }
        mWroldCam = Singleton<CamerManager>.Instance.SceneCamera;

        if (mWroldCam == null) {
            return;
        }

        mUICam = Singleton<CamerManager>.Instance.UICamera;

        if (mUICam == null) {
            return;
        }
        Vector3 DisplayTem = mWroldCam.WorldToScreenPoint(pos);
        Vector3 argwroldPos = mUICam.ScreenToWorldPoint(DisplayTem);
        argwroldPos.z = 0;

        gameObject.SetActive(true);

        if (mUILabel == null) {
            mUILabel = gameObject.GetComponent<UILabel>();
        }
        mUILabel.transform.position = argwroldPos;
        mTime = 0f;
        mWroldPos = pos;
        mUpdate = true;
        FontTime = 1;
    }


    // Update is called once per frame
    void Update() {
        if (!mUpdate) {
            return;
        }
        mTime += Time.deltaTime;
        // With FontTime 1, the point rises 100 units per second and fades in until 0.2 s, when
        // alpha reaches 1. It then rises 20 per second until 0.4 s, after which it is made
        // near-transparent and stopped.
        if (mTime <= 0.2f * FontTime) {//移动80像素上移动

            mWroldPos += 100 * Time.deltaTime * Vector3.up;
            Color color = mUILabel.color;
            color.a = Mathf.Lerp(0.01f, 1f, mTime / 0.2f * FontTime);
            mUILabel.color = color;
        } else if (mTime <= 0.1f * FontTime) {//放大缩小
            mUILabel.transform.localScale = Vector3.Lerp(mUILabel.transform.localScale, Vector3.one, 0.05f);
        } else if (mTime <= 0.4f * FontTime) {//移动20像素上
            mWroldPos += 20 * Time.deltaTime * Vector3.up;
        } else {//消除显示
            Color color = mUILabel.color;
            color.a = 0.004f;
            mUILabel.color = color;
            if (mRepeat) {
                Singleton<HpHudManager>.Instance.Put(this);
            }
            mUpdate = false;
        }

        if (mWroldCam == null || mUICam == null) {
            return;
        }
        Vector3 pos = mWroldCam.WorldToScreenPoint(mWroldPos);
        Vector3 wroldPos = mUICam.ScreenToWorldPoint(pos);
        wroldPos.z = 0;
        mUILabel.transform.localScale = Vector3.one;
        mUILabel.transform.position = wroldPos;
    }
}
