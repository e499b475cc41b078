/*
 * Routes two server messages into the team-fight UI. Once RegistMessageHandler has run,
 * HandleMessage gets each message with its id. A fight-show message's team is stored in
 * TeamFightMainProxy and then broadcast. A kills notice is rebroadcast unchanged as two events.
 * UnRegistMessageHandler removes both registrations.
 */
using FrameBase;


/// <summary>
/// 处理团战消息
/// </summary>

  

    public class TeamFightMainViewData : IMessageHandler,IUIData
    {
        public TeamFightMainViewData()
        {
           
        }

        #region IMessageHandler
        public void RegistMessageHandler()
        {
            CommunicationCenter.Instance.RegistMessageHandler((int)ProtoIDDefine.GC_ROOM_FIGHT_SHOW, this);
            CommunicationCenter.Instance.RegistMessageHandler((int)ProtoIDDefine.GC_TEAMFIGHT_KILLS_NOTICE, this);
        }

        public void UnRegistMessageHandler()
        {
            CommunicationCenter.Instance.UnRegistMessageHandler((int)ProtoIDDefine.GC_ROOM_FIGHT_SHOW, this);
            CommunicationCenter.Instance.UnRegistMessageHandler((int)ProtoIDDefine.GC_TEAMFIGHT_KILLS_NOTICE,this);
        }

        public void HandleMessage(object message, int id)
        {
            if (id == (int)ProtoIDDefine.GC_ROOM_FIGHT_SHOW)
            {
                // `as` gives null for a mismatched message, and reading fight.team would then
                // throw. The proxy is set before the event is sent.
                var fight = message as Protocol.GcRoomFightShow;
                TeamFightMainProxy.Instance.SetFightDataInfo(fight.team);
                EventManager.Instance.DispachEvent(GameEventDefine.Action_FightShow, fight.team);
                
            }
            else if (id == (int)ProtoIDDefine.GC_TEAMFIGHT_KILLS_NOTICE)
            {
                EventManager.Instance.DispachEvent(GameEventDefine.Action_TeamFightKillCount, message);
                EventManager.Instance.DispachEvent(GameEventDefine.Action_TeamRankUpdate, message);
            }
        }
        #endregion
    }
