/*
 * Shows floating damage and life-steal numbers, plus a kill counter with an attached effect, and
 * reuses the number labels through two free lists. SetHpHud, SetGuideHpHud and SetSuckBlood take a
 * returned label from the front of its list when one exists. Otherwise they load a prefab
 * asynchronously and finish in LoadOver, which reads a type tag from the callback arguments. The
 * kill label mSkillCount and its effect mEffectControl are shared by SetRoot, SetKillCount and the
 * two kill load callbacks, and whichever runs first creates the missing piece. Labels come back
 * through Put, and loaded instances are parented to mRoot, which SetRoot provides and Clear resets
 * to null.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;


/// <summary>
/// 伤害数字管理器
/// </summary>
public class HpHudManager : Singleton<HpHudManager>
{
    /// <summary>
    /// Parent for every loaded number label and for the kill label loaded through SetKillCount;
    /// null until SetRoot runs and again after Clear.
    /// </summary>
    private Transform mRoot;

    /// <summary>
    /// Kill count label; while it is null, SetKillCount loads a prefab instead of updating a label.
    /// </summary>
    private UILabelMove mSkillCount;

    /// <summary>
    /// Effect attached under the kill label, taken from SceneEffectManager's pool or loaded, and
    /// replayed on each kill update.
    /// </summary>
    private EffectControl mEffectControl;

    /// <summary>
    /// Set while the KillNum prefab is loading, so repeated SetKillCount calls made before
    /// mSkillCount exists start only one load; nothing in this class sets it back to false.
    /// </summary>
    private bool mLoadingSkillNum = false;
    /// <summary>
    /// 伤害数字
    /// </summary>
    private List<UILabelMove> mUnUseing = new List<UILabelMove>();
    /// <summary>
    /// 吸血数字
    /// </summary>
    private List<SuckBloodLabel> mUnBloodUseing = new List<SuckBloodLabel>();
    /// <summary>
    /// Drops the manager's references without destroying the objects; mEffectControl and
    /// mLoadingSkillNum keep their values.
    /// </summary>
    public void Clear()
    {
        mSkillCount = null;
        mUnUseing.Clear();
        mUnBloodUseing.Clear();
        mRoot = null;
    }

    public void SetRoot(Transform parent, UILabel killLabel)
    {
        mRoot = parent;
        // Adds a new UILabelMove to the given label, so calling SetRoot again with the same label
        // adds another component.
        mSkillCount = killLabel.gameObject.AddComponent<UILabelMove>();
        mSkillCount.mUILabel = killLabel;

        Color color = mSkillCount.mUILabel.color;
        // An alpha of 0.004 leaves the kill label nearly invisible from the start.
        color.a = 0.004f;
        mSkillCount.mUILabel.color = color;
        mEffectControl = SceneEffectManager.Instance.Pop("100000017", false);
        // With no pooled effect, LoadEffectOver finishes the setup; it finds mSkillCount already
        // set here, so it does not read its args.
        if (mEffectControl == null)
        {
            ResourceManager.Instance.LoadEffect("100000017", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab);
        }
        else
        {
            // Same attachment as in LoadEffectOver: the queue is tied to the label widget, and the
            // effect is parented to the label at zero offset and unit scale.
            UIEffectQueue queue = mEffectControl.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = killLabel.gameObject;
            queue.rendererOffset = -1;
            mEffectControl.transform.SetParent(killLabel.transform);
            mEffectControl.transform.localPosition = CommonUtil.V3Zero;
            mEffectControl.transform.localScale = CommonUtil.V3One;
        }
    }

    /// <summary>
    /// 显示hp数字
    /// </summary>
    /// <param name="hp"></param>
    public void SetHpHud(int hp, Vector3 postion)
    {
        UILabelMove move = null;

        // The visibility test uses the position with y set to 0, e.g. (5, 3, 8) is tested as (5,
        // 0, 8), while the label is still placed at the full position.
        Vector3 view = postion;
        view.y = 0;
        if (!CamerManager.Instance.IsPointInCamera(view))
        {
            return;
        }

        // The oldest returned label, at index 0, is reused; only an empty list starts a new
        // asynchronous load.
        if (mUnUseing.Count > 0)
        {
            move = mUnUseing[0];
            mUnUseing.RemoveAt(0);
            move.SetData(hp, postion);
        }
        else
        {
            // The extra arguments reach LoadOver as args [hp, postion, 2], where 2 selects the
            // UILabelMove branch.
            ResourceManager.Instance.NewLoadResourcesAndInstanceAsync("FightNum", LoadType.Type_UI, LoadOver, TextData.Asset_Prefab, hp, postion, 2);
        }
    }

    /// <summary>
    /// 显示吸血数字
    /// </summary>
    /// <param name="hp"></param>
    /// <param name="snake"></param>
    public void SetSuckBlood(int hp, SnakeBase snake)
    {
        // Returns when the snake is off camera, before any label is taken from the pool.
        if (!CamerManager.Instance.IsPointInCamera(snake.mPos))
        {
            return;
        }
        SuckBloodLabel label = null;

        if (mUnBloodUseing.Count > 0)
        {
            label = mUnBloodUseing[0];
            mUnBloodUseing.RemoveAt(0);
            label.SetData(hp, snake);
        }
        else
        {
            // Here args becomes [hp, snake, 1], and 1 selects the SuckBloodLabel branch of
            // LoadOver.
            ResourceManager.Instance.NewLoadResourcesAndInstanceAsync("SuckBlood", LoadType.Type_UI, LoadOver, TextData.Asset_Prefab, hp, snake, 1);
        }
    }

    /// <summary>
    /// Finishes a load made after a pool miss: the tag in args[2] picks the component to add, and
    /// args[0] and args[1] are cast back to the types the caller passed; a tag other than 1 or 2
    /// leaves obj unconfigured.
    /// </summary>
    private void LoadOver(GameObject obj, params object[] args)
    {
        int type = (int)args[2];
        if (type == 1)
        {
            // The label is parented to mRoot and its scale reset to one, so it keeps UI scale
            // under the root.
            obj.transform.parent = mRoot;
            obj.transform.localScale = CommonUtil.V3One;
            SuckBloodLabel move = obj.AddComponent<SuckBloodLabel>();
            move.mUILabel = obj.GetComponent<UILabel>();
            move.SetData((int)args[0], args[1] as SnakeBase);
        }
        else if (type == 2)
        {
            obj.transform.parent = mRoot;
            obj.transform.localScale = CommonUtil.V3One;
            UILabelMove move = obj.AddComponent<UILabelMove>();
            move.mUILabel = obj.GetComponent<UILabel>();
            move.SetData((int)args[0], (Vector3)args[1]);
        }
    }

    /// <summary>
    /// 设置新手引导伤害
    /// </summary>
    /// <param name="hp"></param>
    /// <param name="postion"></param>
    public void SetGuideHpHud(int hp, Vector3 postion)
    {
        UILabelMove move = null;
        // Unlike SetHpHud, this has no camera check, so the number is shown wherever postion is.
        if (mUnUseing.Count > 0)
        {
            move = mUnUseing[0];
            mUnUseing.RemoveAt(0);
            move.SetData(hp, postion);
        }
        else
        {
            ResourceManager.Instance.NewLoadResourcesAndInstanceAsync("FightNum", LoadType.Type_UI, LoadOver, TextData.Asset_Prefab, hp, postion, 2);
        }
    }

    public void SetKillCount(int count)
    {
        // Without a kill label, the first call loads KillNum with count, and later calls return
        // until that load completes; counts passed during the load are dropped.
        if (mSkillCount == null)
        {
            if (mLoadingSkillNum)
            {
                return;
            }
            mLoadingSkillNum = true;
            ResourceManager.Instance.NewLoadResourcesAndInstanceAsync("KillNum", LoadType.Type_UI, LoadOverKillNum, TextData.Asset_Prefab, count);
        }
        else
        {
            // Kill numbers are placed at the player's own snake; with no self snake, nothing is
            // updated or played.
            SnakeSelf self = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (self != null)
            {
                mSkillCount.SetKillData(count, self.mPos);
                if (mEffectControl == null)
                {
                    // LoadEffectOver receives [count, label] here; mSkillCount is already set, so
                    // those args are not read.
                    ResourceManager.Instance.LoadEffect("100000017", LoadType.Type_FightEffect, LoadEffectOver, TextData.Asset_Prefab, count, mSkillCount.mUILabel);
                }
                else
                {
                    mEffectControl.OnPlay(null);
                }
            }
        }      
    }

    /// <summary>
    /// Takes the kill label in args[1] when mSkillCount is not set yet; the effect is drawn one
    /// renderer slot behind the kill label and starts playing as soon as it is attached.
    /// </summary>
    private void LoadEffectOver(GameObject obj, params object[] args)
    {
        // This branch needs a GameObject in args[1], which LoadOverKillNum supplies by passing its
        // loaded obj.
        if (mSkillCount == null)
        {
            GameObject label = args[1] as GameObject;
            mSkillCount = label.AddComponent<UILabelMove>();
            mSkillCount.mUILabel = label.GetComponent<UILabel>();
        }
        mEffectControl = obj.AddComponent<EffectControl>();
        UIEffectQueue queue = mEffectControl.gameObject.AddComponent<UIEffectQueue>();
        GameObject parent = mSkillCount.mUILabel.gameObject;
        queue.basewidget = parent;
        queue.rendererOffset = -1;
        mEffectControl.transform.SetParent(parent.transform);
        mEffectControl.transform.localPosition = CommonUtil.V3Zero;
        mEffectControl.transform.localScale = CommonUtil.V3One;

        mEffectControl.OnPlay(null);
        // The label is moved under mRoot after the effect is attached, so the effect follows it
        // there.
        parent.transform.parent = mRoot;
        parent.transform.localScale = CommonUtil.V3One;
    }

    private void LoadOverKillNum(GameObject obj, params object[] args)
    {
        // Runs when the KillNum prefab is ready; obj becomes the kill label on either branch.
        mEffectControl = SceneEffectManager.Instance.Pop("100000017", false);
        if (mEffectControl == null)
        {
            // When the pool is empty this path goes to LoadEffectOver, which takes obj, passed
            // as args[1], for mSkillCount.
            ResourceManager.Instance.LoadEffect("100000017", LoadType.Type_FightEffect, LoadEffectOver,TextData.Asset_Prefab, args[0], obj);
        }
        else
        {
            // With a pooled effect, the label is set up here directly instead of in
            // LoadEffectOver.
            UIEffectQueue queue = mEffectControl.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = obj;
            queue.rendererOffset = -1;
            mEffectControl.transform.SetParent(obj.transform);
            mEffectControl.transform.localPosition = CommonUtil.V3Zero;
            mEffectControl.OnPlay(null);
            
            obj.transform.parent = mRoot;
            obj.transform.localScale = CommonUtil.V3One;
            mSkillCount = obj.AddComponent<UILabelMove>();
            mSkillCount.mUILabel = obj.GetComponent<UILabel>();

            SnakeSelf self = SceneSnakeManager.Instance.GetSelfSnakeBase();
            if (self != null)
            {
                mSkillCount.SetKillData((int)args[0], self.mPos);
                // OnPlay runs a second time here, after SetKillData, when the self snake exists.
                mEffectControl.OnPlay(null);
            }
            // Applies the same near-transparent alpha that SetRoot gives its label.
            Color color = mSkillCount.mUILabel.color;
            color.a = 0.004f;
            mSkillCount.mUILabel.color = color;
        }
    }

    /// <summary>
    /// Returns a damage label to the free list; SetHpHud and SetGuideHpHud take from its front, so
    /// labels are reused oldest first.
    /// </summary>
    public void Put(UILabelMove label)
    {
        mUnUseing.Add(label);
    }

    public void Put(SuckBloodLabel label)
    {
        mUnBloodUseing.Add(label);
    }
}
