/*
 * Floating label that shows the blood gained by a snake. SetData fills the text by replacing "x"
 * in TextData.SuckBlood with the amount and starts at the snake's position. Update then raises a
 * world point each frame and projects it through the scene and UI cameras onto the label. When the
 * animation ends it hands the label back to HpHudManager.
 */
using UnityEngine;
using FrameBase;

public class SuckBloodLabel : MonoBehaviour {

    public UILabel mUILabel;

    Camera mWroldCam;
    Camera mUICam;
    private float mTime;
    private SnakeBase mSnake;
    private SnakeData mSnakeData;

    private Vector3 mWroldPos;
    private Transform mscale;

    private int _SceneX;
    private int _SceneY;

    /// <summary>
    /// Set only after both cameras are found, so a label whose cameras are missing never animates.
    /// </summary>
    private bool mUpdate = false;

    private float FontTime;

    public void SetData(int hp, SnakeBase snake) {
        string str = TextData.SuckBlood.Replace("x",hp + string.Empty);
        mUILabel.text = str;
        mSnake = snake;
        mSnakeData = snake.GetSnakeData();

        mWroldCam = Singleton<CamerManager>.Instance.SceneCamera;

        if (mWroldCam == null) {
            return;
        }

        mUICam = Singleton<CamerManager>.Instance.UICamera;

        if (mUICam == null) {
            return;
        }

        mUpdate = true;

        mTime = 0;

        float _h = SingletonExtendMono<UIManager>.Instance.GetScalePre();

        _SceneY = Mathf.CeilToInt(Screen.height * _h) / 2 + 1;//这里做兼容性适配用的
        _SceneX = Mathf.CeilToInt(Screen.width * _h) / 2 + 1;//这里做兼容性适配用的

        FontTime = 2f;

        Vector3 pos = mWroldCam.WorldToScreenPoint(snake.mPos);
        Vector3 wroldPos = mUICam.ScreenToWorldPoint(pos);
        wroldPos.z = 0;
        if (mUILabel == null) {
            return;
        }
        mUILabel.transform.position = wroldPos;
        mUILabel.transform.localScale = Vector3.zero;
        // The label follows this copied point, not the snake, so later snake movement does not
        // move it.
        mWroldPos = snake.mPos;
    }
    // Update is called once per frame
    void Update() {
        if (!mUpdate) {
            return;
        }
        // With FontTime 2, the point rises 100 units per second and fades in up to 0.4 s, with
        // alpha full at 0.1 s since mTime / 0.2 * 2 reaches 1 there. Up to 0.8 s it rises 20 per
        // second, and after that it is made near-transparent and returned.
        mTime += Time.deltaTime;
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
            Singleton<HpHudManager>.Instance.Put(this);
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
