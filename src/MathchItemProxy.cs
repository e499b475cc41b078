/*
 * Drives one member slot of the team room. SetLeader, SetMember and SetNull set its three states.
 * The first two fill the slot through SetPlayer and differ only in whether the remove button
 * shows; SetNull empties the slot. mRoleId records who sits in the slot, and the remove button
 * sends that id with Action_ShotOffPlayer. OnInit must run before any setter, because they all use
 * the view it builds.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// One member slot of the team room: empty, the leader, or a member the leader may remove.
/// </summary>
public class MathchItemProxy : BaseViewProxy
{
    private MathchItemView mItemView;
    /// <summary>
    /// Null while the slot is empty. This is what the remove click checks and sends.
    /// </summary>
    private string mRoleId;

    public override void OnInit(GameObject obj)
    {
        mView = new MathchItemView(obj);
        mItemView = mView as MathchItemView;
        UIEventListener.Get(mItemView._shotoff).onClick += OnClickShotOff;
    }

    public void SetLeader(PsTeamMemberInfo info)
    {
        SetPlayer(info);
        mItemView._shotoff.SetActive(false);
    }

    public void SetMember(PsTeamMemberInfo info)
    {
        SetPlayer(info);
        MatchingProxy team = MatchingProxy.Instance;
        // The remove button shows only when the local player is the team's leader. With no
        // MatchingProxy or no team info, it stays hidden.
        bool leader = team != null && team.mTeamInfo != null && team.mTeamInfo.leaderId == Singleton<PlayerInfoManager>.Instance.RoleId;
        mItemView._shotoff.SetActive(leader);
    }

    public void SetNull()
    {
        mRoleId = null;
        mItemView._playerInfo.SetActive(false);
        mItemView._self.SetActive(false);
        mItemView._noPlay.SetActive(true);
        mItemView._shotoff.SetActive(false);
    }

    private void SetPlayer(PsTeamMemberInfo info)
    {
        mRoleId = info.roleId;
        mItemView._noPlay.SetActive(false);
        mItemView._playerInfo.SetActive(true);
        // The self marker shows only on the slot that holds the local player.
        mItemView._self.SetActive(info.roleId == Singleton<PlayerInfoManager>.Instance.RoleId);
        mItemView._name.text = info.name;
        mItemView._step.text = Singleton<BeltManager>.Instance.GetGradeName(info.score);
        if (info.sex == 1)
        {
            mItemView._sex.spriteName = TextData.BoySpr;
        }
        else
        {
            mItemView._sex.spriteName = TextData.GirlSpr;
        }
        // face holds comma-separated ids, the head first and the frame second. An entry with fewer
        // than two parts, such as an empty string, falls back to a random face so that indexes 0
        // and 1 below exist.
        string[] face = info.face.Split(',');
        if (face.Length < 2)
        {
            face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mItemView._headSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
        mItemView._headFrameSpr.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[1]);
        mItemView._black.SetActive(false);
    }

    private void OnClickShotOff(GameObject go)
    {
        // An emptied slot ignores the click, so no removal is sent without an id.
        if (mRoleId == null)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShotOffPlayer, mRoleId);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mItemView = null;
    }
}
