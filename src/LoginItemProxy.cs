using UnityEngine;
using FrameBase;

/// <summary>
/// One reward slot of the login-day screen, from "goodsId|count". On a choice day a tap chooses
/// it; day 8's choices show a picture of the skin instead of the icon.
/// </summary>
public class LoginItemProxy : BaseViewProxy
{
    private LoginItemView mLoginItemView;
    private bool mCanChoose;
    private int mIndex;

    public override void OnInit(GameObject obj)
    {
        mView = new LoginItemView(obj);
        mLoginItemView = mView as LoginItemView;
        UIEventListener.Get(obj).onClick += OnClick;
    }

    /// <summary>A plain reward, nothing to choose.</summary>
    public void SetFaxData(string data)
    {
        mCanChoose = false;
        SetGoods(data, false);
    }

    /// <summary>A reward of a choice day: index is its place in the day's list, sent when it is claimed.</summary>
    public void SetData(string data, bool canChoose, int index, int day)
    {
        mCanChoose = canChoose;
        mIndex = index;
        SetGoods(data, day == 8);
    }

    void SetGoods(string data, bool picture)
    {
        string[] str = data.Split('|');
        string name = Singleton<GoodsDataManager>.Instance.GetGoodsName(str[0]);
        if (str.Length > 1 && str[1] != "1")
        {
            mLoginItemView._name.text = name + "X" + str[1];
        }
        else
        {
            mLoginItemView._name.text = name;
        }
        ChectUpAltas.Intance.GetGoodTypeAltas(str[0], mLoginItemView._icon);
        mLoginItemView._icon.gameObject.SetActive(!picture);
        mLoginItemView._texture.gameObject.SetActive(picture);
        mLoginItemView._select.SetActive(false);
    }

    public void SetSelect(int index)
    {
        mLoginItemView._select.SetActive(mCanChoose && index == mIndex);
    }

    public void SetTexturePic(Texture texture)
    {
        mLoginItemView._texture.mainTexture = texture;
    }

    void OnClick(GameObject go)
    {
        if (mCanChoose && LoginMoreDayProxy.Instance != null)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            LoginMoreDayProxy.Instance.SetSelec(mIndex);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mLoginItemView = null;
    }
}
