/*
 * Item detail popup shown near the mouse. Other code reaches it through the static Instance. It
 * calls SetData with a goods id to fill count, icon, name and description, position the popup and
 * open it, and SetOver to hide it. OnInit closes it right away so it starts hidden.
 */
using UnityEngine;
using FrameBase;
/// <summary>
/// 道具详细界面
/// </summary>
public class GoodShowProxy : BaseViewProxy {
    /// <summary>
    /// 界面的view
    /// </summary>
    private GoodShowView mGoodShowView;
    /// <summary>
    /// 界面数据类
    /// </summary>
    private GoodShowViewData mGoodShowViewData;

    /// <summary>
    /// Ratios from screen pixels to a 1920x1080 reference, set in OnInit; a 960-pixel-wide screen
    /// gives offx 2.
    /// </summary>
    private float offx = 1f;
    private float offy = 1f;

    private Vector3 pos = new Vector3();

    /// <summary>
    /// Set in OnInit and cleared in OnDestroy.
    /// </summary>
    public static GoodShowProxy Instance;
    public override void OnInit(GameObject obj) {
        mView = new GoodShowView(obj);
        mGoodShowView = mView as GoodShowView;
        offx = 1920f / Screen.width;
        offy = 1080f / Screen.height;
        Instance = this;
        OnClose();
    }

    /// <summary>
    /// Levels 1 to 6 pick the matching rune grade sprite; any other level leaves the sprite as it
    /// was.
    /// </summary>
    private void SetRuneRank(string id) {
        switch (Singleton<GoodsDataManager>.Instance.GetGoodItemLv(id)) {
            case 1:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade1;
                break;
            case 2:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade2;
                break;
            case 3:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade3;
                break;
            case 4:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade4;
                break;
            case 5:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade5;
                break;
            case 6:
                mGoodShowView._runeRank.spriteName = TextData.RuneGrade6;
                break;
        }
    }

    /// <summary>
    /// Counts what the player holds of this goods by type: bag lists are summed per id, currency
    /// ids read the matching player field, and type 6 shows experience. Type 1 gives -1, which
    /// hides the label; unlisted types and currency ids show 0.
    /// </summary>
    private void SetNum(string id) {

        int type = Singleton<GoodsDataManager>.Instance.GetGoodsType(id);

        int count = 0;

        switch (type) {
            case 1://技能 这里不需要显示
                count = -1;
                break;
            case 2://装备
            case 5://强化材料
            case 7://洗练石
            case 8://VIP奖励
            case 10://经验
            case 12://其他
            case 13:
                for (int i = 0; i < GlobalBagManager.BagOther.Count; i++) {
                    if (GlobalBagManager.BagOther[i].goodsId == id) {
                        count += GlobalBagManager.BagOther[i].goodsCount;
                    }
                }
                break;
            case 3://碎片
                for (int i = 0; i < GlobalBagManager.BagSp.Count; i++) {
                    if (GlobalBagManager.BagSp[i].goodsId == id) {
                        count += GlobalBagManager.BagSp[i].goodsCount;
                    }
                }
                break;
            case 4://货币 都需要算的哈
                if (id == "202001") {
                    count = (int)Singleton<PlayerInfoManager>.Instance.Money;
                } else if (id == "202002") {
                    count = (int)Singleton<PlayerInfoManager>.Instance.Diamond;
                } else if (id == "202003") {
                    count = (int)Singleton<PlayerInfoManager>.Instance.Crystal;
                }else if (id == "202006") {
                    count = (int)Singleton<PlayerInfoManager>.Instance.Essence;
                } else if (id == "202007") {
                    count = (int)Singleton<PlayerInfoManager>.Instance.Love;
                }
                break;
            case 6://等级 需要算做经验
                count = Singleton<PlayerInfoManager>.Instance.Exp;
                break;
            case 11:
                for (int i = 0; i < GlobalBagManager.BagRune.Count; i++) {
                    if (GlobalBagManager.BagRune[i].goodsId == id) {
                        count += GlobalBagManager.BagRune[i].goodsCount;
                    }
                }
                break;
        }

        // Runes (type 11) also show the grade sprite and a background named by the goods' fourth
        // parameter.
        if (type == 11) {
            mGoodShowView._runeRank.gameObject.SetActive(true);//符文品质图片
            mGoodShowView._runebg.spriteName = Singleton<GoodsDataManager>.Instance.GetGoodParam4(id);
            SetRuneRank(id);
        } else {
            mGoodShowView._runeRank.gameObject.SetActive(false);
        }

        if (count >= 0) {
            mGoodShowView._Num.gameObject.SetActive(true);
            mGoodShowView._Num.text = count + string.Empty;
        } else {
            mGoodShowView._Num.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An empty id does nothing, leaving the popup as it was.
    /// </summary>
    public void SetData(string id) {
        if (id == string.Empty) {
            return;
        }
        SetNum(id);
        ChectUpAltas.Intance.GetGoodTypeAltas(id, mGoodShowView._icon);
        mGoodShowView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(id);
        mGoodShowView._des.text = Singleton<GoodsDataManager>.Instance.GetGoodsDes(id);

        // Offsets the mouse from screen centre in reference units and shifts left by an eighth of
        // the screen width. Near the left edge it uses mouse x minus a seventh of the width
        // instead. On a 1920-wide screen, x 1000 gives 1000-960-240 = -200. x 100 gives -1100,
        // below -400, so 100-274 = -174.
        pos.x = Input.mousePosition.x * offx - Screen.width / 2 * offx - Screen.width / 8;
        pos.y = Input.mousePosition.y * offy - Screen.height / 2 * offy;
        if (pos.x < -400) {
            pos.x = Input.mousePosition.x * offx - Screen.width / 7 * offx;
        }
        mGoodShowView._this.localPosition = pos;
        OnOpen();
    }

    public void SetOver() {
        OnClose();
    }

    public override void OnOpen() {
        // Lifts the panel one above the pop-up depth reported by UIManager, unless it already sits
        // exactly at that depth.
        if (mGoodShowView._panel.depth != SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth()) {
            mGoodShowView._panel.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 1;
        }
        base.OnOpen();
    }

    public override void OnClose() {
        base.OnClose();
    }

    public override void OnDestroy() {
        base.OnDestroy();
        mGoodShowView = null;
        mGoodShowViewData = null;
        Instance = null;
    }
}
