/*
 * Message-handler and UI-data holder for the notice pop-up, whose members all do nothing.
 */
using UnityEngine;
public class PopNotViewData : IMessageHandler, IUIData
{
    public PopNotViewData()
    {

    }

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(object message, int id)
    {

    }
}
