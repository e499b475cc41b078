/*
 * Runs the movie panel. On init it builds the view, points the movie texture at a bundled clip,
 * wires the close, pause and play buttons, stretches the background to the scaled screen size and
 * opens the panel. Opening plays a scale tween whose end enables the top-left anchor. Closing
 * stops playback, whether it comes from the button or from the clip finishing.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class MoviePanelProxy : BaseViewProxy
{
    private MoviePanelView mMoviePanelView;
    private UIWidget mWidget;
    private MeshRenderer mRender;

    public MoviePanelProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new MoviePanelView(obj);
        mMoviePanelView = mView as MoviePanelView;
        mMoviePanelView._mobileMovieTexture.Path = "MovieSamples/zhanshi.ogv";
        UIEventListener.Get(mMoviePanelView._close).onClick += OnClickClose;
        UIEventListener.Get(mMoviePanelView._pause).onClick += OnClickPause;
        UIEventListener.Get(mMoviePanelView._play).onClick += OnClickPlay;
        mMoviePanelView._mobileMovieTexture.onFinished += OnMovieFinished;

        mRender = mMoviePanelView._animPanel.GetComponent<MeshRenderer>();

        // The background covers the screen in UI units: a 1280x720 screen with scale 1.5 gives
        // 1920x1080, rounded up.
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int tWidth = Mathf.CeilToInt(Screen.width * scale);
        int tHeight = Mathf.CeilToInt(Screen.height * scale);

        mMoviePanelView._bg.height = tHeight;
        mMoviePanelView._bg.width = tWidth;
        mWidget = mMoviePanelView._play.GetComponent<UIWidget>();
        OnOpen();
    }

    #region 面板相关操作
    void OnMovieFinished(MMT.MobileMovieTexture movie)
    {
        OnClickClose(null);
    }

    void OnClickClose(GameObject obj)
    {
        UIManager.Instance.CloseUI(UI_SkinID.UI_Movie);
    }
    void OnClickPlay(GameObject obj)
    {
        if (!mMoviePanelView._mobileMovieTexture.IsPlaying)
        {
            mMoviePanelView._mobileMovieTexture.Pause = false;
            mMoviePanelView._mobileMovieTexture.Play();
            // Puts the movie mesh two render-queue slots below the play button's draw call, so the
            // mesh draws first and the button stays visible on top.
            mRender.sharedMaterial.renderQueue = mWidget.drawCall.renderQueue - 2;
        }
    }
    void OnClickPause(GameObject obj)
    {
        if (mMoviePanelView._mobileMovieTexture.IsPlaying)
        {
            mMoviePanelView._mobileMovieTexture.Pause = true;
        }
    }
    public override void OnOpen()
    {
        mMoviePanelView._tweenScale.ResetToBeginning();
        mMoviePanelView._tweenScale.PlayForward();
        mMoviePanelView._tweenScale.AddOnFinished(OnFinished);
        base.OnOpen();
    }

    void OnFinished()
    {
        mMoviePanelView._topLeft.enabled = true;
    }
    public override void OnClose()
    {
        mMoviePanelView._mobileMovieTexture.Stop();
        base.OnClose();
    }
    public override void OnDestroy()
    {
        // OnClose runs first, so the movie is stopped while the view reference is still set.
        this.OnClose();
        base.OnDestroy();
        mMoviePanelView = null;
    }
    #endregion
}
