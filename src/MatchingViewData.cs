/*
 * Keeps the matching screen's data and turns server messages into game events.
 * RegistMessageHandler subscribes this object to a set of message ids at CommunicationCenter, and
 * UnRegistMessageHandler removes the same set, so the two are called as a pair. HandleMessage
 * switches on the id. Most cases forward the message, or null, to EventManager under a matching
 * event. The user-state case first merges the incoming stages into MyAllState, the only state kept
 * between calls.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;

/// <summary>
/// 匹配界面数据类
/// </summary>
public class MatchingViewData : IMessageHandler, IUIData
{

    //所有用户状态信息
    public List<PsUserStage> MyAllState = new List<PsUserStage>();
    public MatchingViewData()
	{
		
	}

    

    /// <summary>
    /// 注册消息
    /// </summary>
    public void RegistMessageHandler()
    {

        // Any id added here must also be added in UnRegistMessageHandler, or it keeps routing
        // messages to this object after unregistering.
        CommunicationCenter.Instance.RegistMessageHandler(1112, this);//取消匹配
        CommunicationCenter.Instance.RegistMessageHandler(1582, this);//好友匹配状态
        CommunicationCenter.Instance.RegistMessageHandler(1121, this);//队伍成员信息
        CommunicationCenter.Instance.RegistMessageHandler(1118, this);//玩家退出
        CommunicationCenter.Instance.RegistMessageHandler(1020, this);
        CommunicationCenter.Instance.RegistMessageHandler(1104, this);//开始匹配
        CommunicationCenter.Instance.RegistMessageHandler(1580, this);
        CommunicationCenter.Instance.RegistMessageHandler(1063, this);//用户状态
        CommunicationCenter.Instance.RegistMessageHandler(1128, this);//重连成功
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1112, this);//取消匹配
        CommunicationCenter.Instance.UnRegistMessageHandler(1582, this);//好友匹配状态
        CommunicationCenter.Instance.UnRegistMessageHandler(1121, this);//队伍成员信息
        CommunicationCenter.Instance.UnRegistMessageHandler(1118, this);//玩家退出
        CommunicationCenter.Instance.UnRegistMessageHandler(1020, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1104, this);//开始匹配
        CommunicationCenter.Instance.UnRegistMessageHandler(1580, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1063, this);//用户状态
        CommunicationCenter.Instance.UnRegistMessageHandler(1128, this);//重连成功
    }

    public void HandleMessage(object message, int id)
    {
        switch (id)
        {
            case 1128://重连成功
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ChangeNet, message);
                break;
            case 1104://开始匹配
                EventManager.Instance.DispachEvent(GameEventDefine.Action_StartMatching, message);
                break;
            case 1112://取消匹配
                EventManager.Instance.DispachEvent(GameEventDefine.Action_CancelMatching, null);
                break;
            case 1582://好友匹配状态
                EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateMatchingFriend, message);
                break;
            case 1063://用户状态
                //刷新状态
                var gculserstate=message as GcUserState;
                // allcount is read once before the loop, so only entries present before this
                // message are searched, and a userId repeated within one message is appended
                // twice. Example: MyAllState holds users 5 and 7 and the message carries 7 and 9.
                // User 7's stage is overwritten in place and 9 is appended, giving 5, 7, 9.
                int count = gculserstate.userStageList.Count;
                int allcount = MyAllState.Count;
                for (int i=0;i<count;i++)
                {
                    bool isHaveId = false;
                    for(int j=0;j<allcount;j++)
                    {
                        if(MyAllState[j].userId==gculserstate.userStageList[i].userId)
                        {
                            isHaveId=true;
                            MyAllState[j].userStage = gculserstate.userStageList[i].userStage;
                            break;
                        }
                    }
                    if(isHaveId==false)// 没有添加
                    {
                        MyAllState.Add(gculserstate.userStageList[i]);
                    }
                }
                // The event carries null, so the merged result is reachable only through
                // MyAllState.
                EventManager.Instance.DispachEvent(GameEventDefine.Action_ReceiveUseState, null);
                break;
            case 1121://队伍成员信息
                EventManager.Instance.DispachEvent(GameEventDefine.Action_MatchingMember, message);
                break;
            case 1118://玩家退出
                var roomTeamMemberRemove = message as GcRoomTeamMemberRemove;
                UnityEngine.Debug.Log("收到退出");
                // Only errorCode 1 raises Action_RemovePlayer, passing just the memberId; any
                // other code is logged above and nothing else happens.
                if (roomTeamMemberRemove.errorCode ==1)
                {
                    //退出服务器
                    EventManager.Instance.DispachEvent(GameEventDefine.Action_RemovePlayer,roomTeamMemberRemove.memberId);
                }
                break;
        }
    }
}
