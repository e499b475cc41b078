/*
 * Registers for no messages, and its handler acts on no id, so it takes part in the message setup
 * without doing anything.
 */
using UnityEngine;
using FrameBase;

using System;
public class OpenBoxViewData : IMessageHandler, IUIData
{
    public OpenBoxViewData()
    {

    }

    public void RegistMessageHandler()
    {

    }

    public void UnRegistMessageHandler()
    {

    }

    public void HandleMessage(System.Object message, int id)
    {
        switch (id)
        {
        }
    }
}
