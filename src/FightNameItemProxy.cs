/*
 * Drives a floating name tag for one fighter, made of a name label, a sex icon, a location label
 * and an HP panel. Call SetSex and SetLocal before SetName, because SetName reads both fields to
 * pick the icon and the location text. Call SetMaxHp before SetHp, since the bar fill is hp
 * divided by mHpMax. SetData stores a Boxes and, when canMove is true, hooks OnUpdate into the
 * view's per-frame update so the Boxes moves itself each frame. UpdateAttribute sends HP changes
 * to SetHp and speed changes to that Boxes.
 */
using FrameBase;
using Protocol;
using UnityEngine;

public class FightNameItemProxy : BaseViewProxy, FightSceneNameViewBase
{
    private FightNameItemView mFightNameItemView;

    /// <summary>
    /// Starts empty, so the location label stays hidden until SetLocal stores a value.
    /// </summary>
    private string Local = string.Empty;

    private string nameR;

    /// <summary>
    /// An int field defaults to 0, so SetName takes the first icon branch if SetSex was never
    /// called.
    /// </summary>
    private int Sex;

    private float mHpMax;

    private Boxes mBoxes;

    public FightNameItemProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new FightNameItemView(obj);
        this.mFightNameItemView = (this.mView as FightNameItemView);
        // Opening here hides the sex icon and the location label until SetName decides whether to
        // show them.
        this.OnOpen();
    }

    public void SetNamePos(bool havewings)
    {
        Vector3 localPosition = this.mFightNameItemView._name.transform.localPosition;
        // With wings the label sits lower (y -130) than without them (y -90), presumably to clear
        // the wing art; only y changes, and x and z are kept.
        if (havewings)
        {
            localPosition.y = -130f;
            this.mFightNameItemView._name.transform.localPosition = localPosition;
            return;
        }

        localPosition.y = -90f;
        this.mFightNameItemView._name.transform.localPosition = localPosition;
    }

    public void SetUpdate()
    {
        // The same update delegate slot is cleared by SetUpdateNull, so OnUpdate runs only between
        // these two calls.
        this.mView.SetUpdateDelegate(new MonoBase.MonoUpdate(this.OnUpdate));
    }

    public void SetUpdateNull()
    {
        this.mView.SetUpdateDelegate(null);
    }

    public void SetNameColor(string color)
    {
        this.mFightNameItemView._name.color = ColorConvertTool.Intance.HexToColor(color);
    }

    public void ShowHp()
    {
        // The HP panel and the sex icon are shown in turn and never together; HidenHp reverses
        // both switches.
        this.mFightNameItemView._snakeInfo.SetActive(true);
        this.mFightNameItemView._sex.gameObject.SetActive(false);
    }

    public void HidenHp()
    {
        this.mFightNameItemView._snakeInfo.SetActive(false);
        this.mFightNameItemView._sex.gameObject.SetActive(true);
    }

    public override void OnOpen()
    {
        this.mFightNameItemView._sex.gameObject.SetActive(false);
        this.mFightNameItemView._local.gameObject.SetActive(false);
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Closing first runs the close steps before the base teardown. The view reference is
        // dropped last, so no other method may be called after this.
        this.OnClose();
        base.OnDestroy();
        this.mFightNameItemView = null;
    }

    /// <summary>
    /// This private overload moves the label to y 90, above the panel, and is used only when HP
    /// becomes visible. It is separate from the public SetNamePos(bool).
    /// </summary>
    private void SetNamePos()
    {
        Vector3 localPosition = this.mFightNameItemView._name.transform.localPosition;
        localPosition.y = 90f;
        this.mFightNameItemView._name.transform.localPosition = localPosition;
    }

    public void SetHp(float hp)
    {
        this.SetNamePos();
        // Shows the HP panel the first time an HP value arrives, so a tag that receives HP
        // switches from the icon to the bar for good.
        if (this.mFightNameItemView._sex.gameObject.activeInHierarchy)
        {
            this.mFightNameItemView._sex.gameObject.SetActive(false);
        }
        if (!this.mFightNameItemView._snakeInfo.activeInHierarchy)
        {
            this.ShowHp();
        }
        // For example, hp 50 and mHpMax 200 give the text "50/200" and a fill of 0.25.
        this.mFightNameItemView._hp.text = hp + "/" + this.mHpMax;
        this.mFightNameItemView._bar.fillAmount = hp / this.mHpMax;
    }

    public void SetName(string name)
    {
        this.nameR = name;
        this.mFightNameItemView._name.text = name;
        // An explicit sex of 0 or 1 picks one of two sprites. For any other value, the local
        // player's own sex is used when the name matches theirs. That value is also cached in Sex
        // for later calls. If the cached value is still not 0 or 1, the icon keeps its current
        // state.
        if (this.Sex == 0)
        {
            this.mFightNameItemView._sex.spriteName = "gr_nv";
            this.mFightNameItemView._sex.gameObject.SetActive(true);
        }
        else if (this.Sex == 1)
        {
            this.mFightNameItemView._sex.spriteName = "gr_nan";
            this.mFightNameItemView._sex.gameObject.SetActive(true);
        }
        else if (this.nameR == Singleton<PlayerInfoManager>.Instance.Name)
        {
            this.Sex = Singleton<PlayerInfoManager>.Instance.Sex;
            if (this.Sex == 0)
            {
                this.mFightNameItemView._sex.spriteName = "gr_nv";
                this.mFightNameItemView._sex.gameObject.SetActive(true);
            }
            else if (this.Sex == 1)
            {
                this.mFightNameItemView._sex.spriteName = "gr_nan";
                this.mFightNameItemView._sex.gameObject.SetActive(true);
            }
        }
        else
        {
            this.mFightNameItemView._sex.gameObject.SetActive(false);
        }
        if (this.Local != string.Empty)
        {
            this.mFightNameItemView._local.text = this.Local;
            this.mFightNameItemView._local.gameObject.SetActive(true);
        }
        else
        {
            this.mFightNameItemView._local.gameObject.SetActive(false);
        }
    }

    public void SetSex(int str)
    {
        this.Sex = str;
    }

    public void SetLocal(string str)
    {
        // An empty argument is replaced by a fixed default text, so after any call to SetLocal the
        // location label is shown by SetName.
        if (str != string.Empty)
        {
            this.Local = str;
            return;
        }

        this.Local = "中国";
    }

    public void SetMaxHp(float hp)
    {
        this.mHpMax = hp;
    }

    public void SetShield(float hd)
    {
    }

    public void SetData(Boxes data, bool canMove)
    {
        this.mBoxes = data;
        // A non-moving box is stored but never updated each frame.
        if (canMove)
        {
            this.SetUpdate();
        }
    }

    public void OnUpdate()
    {
        // Guards the per-frame call made before SetData or after the box is cleared.
        if (this.mBoxes == null)
        {
            return;
        }
        this.mBoxes.UpdatePos();
    }

    public void UpdateAttribute(PsAttributeInfo data)
    {
        // The two checks are independent, and attribute types other than HP and snake speed are
        // ignored.
        if (data.type == PsAttributeType.ATTR_HP)
        {
            this.SetHp(data.value);
        }
        if (data.type == PsAttributeType.ATTR_SNAKE_SPEED)
        {
            this.mBoxes.UpdateSpeed(data.value);
        }
    }
}
