/*
 * Implements the message handler and UI data interfaces with empty members, so registering,
 * unregistering and handling messages do nothing.
 */
using UnityEngine;
using FrameBase;

public class GoodShowViewData : IMessageHandler, IUIData {

    public GoodShowViewData() {
    }

    public void RegistMessageHandler() {
    }

    public void UnRegistMessageHandler() {
    }

    #region IMessageHandler 成员

    public void HandleMessage(object message, int id) {
    }

    #endregion
}
