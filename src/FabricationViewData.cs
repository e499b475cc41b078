/*
 * Message handler and UI data for the fabrication screen; registering, unregistering and handling
 * messages all do nothing.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class FabricationViewData : IMessageHandler, IUIData
{
    #region FUNCTION

    public FabricationViewData() { }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }

    #endregion FUNCTION
}
