/*
 * Connects server replies about dress items and the item list to the game's event system.
 * RegistMessageHandler subscribes this object to five message ids, and HandleMessage turns each id
 * into one EventManager event. UnRegistMessageHandler drops the same five, so the two should be
 * called as a pair.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class ShopViewData : IMessageHandler , IUIData {
    public ShopViewData()
    {
    }
    public void RegistMessageHandler()
    {
        // Each id is registered with this same object as handler, so HandleMessage receives all
        // five and must tell them apart by id.
        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_DRESS_BUY, this);


        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_ITEM_LIST, this);


        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_DRESS_USE, this);


        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_DRESS_LEVEL, this);


        CommunicationCenter.Instance.RegistMessageHandler((int)MsgExLogic.GC_ITEM_UNIVERSAL_CHIP, this);

       
    }

    /// <summary>
    /// Mirrors RegistMessageHandler id for id. A new id added there needs a matching removal here.
    /// </summary>
    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_DRESS_BUY, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_ITEM_LIST, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_DRESS_USE, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_DRESS_LEVEL, this);
        CommunicationCenter.Instance.UnRegistMessageHandler((int)MsgExLogic.GC_ITEM_UNIVERSAL_CHIP, this);
    }
    public void HandleMessage(object message, int id)
    {
        
        // An id outside the five branches falls through and dispatches nothing.
        if (id == (int) MsgExLogic.GC_DRESS_BUY)
        {
            // The "as" cast yields null if the message is not a GcDressBuy, and that null is then
            // dispatched as the event payload.
            GcDressBuy msg = message as GcDressBuy;
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_GetBuyShop,msg);
        }
        else if(id == (int)MsgExLogic.GC_ITEM_LIST)
        {
            // No payload is passed on, so Action_ShopBag listeners get only the signal and must
            // read the item list from elsewhere.
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopBag, null);
        }
        else if (id == (int)MsgExLogic.GC_DRESS_USE)
        {
            // This branch and the two below pass the raw message through uncast. Listeners must
            // cast it to the type they expect.
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_DressUse, message);
        }
        else if (id == (int)MsgExLogic.GC_DRESS_LEVEL)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_DressUpLevel, message);
        }
        else if (id == (int)MsgExLogic.GC_ITEM_UNIVERSAL_CHIP)
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ItemUniversalChip, message);
        }
    }
}
