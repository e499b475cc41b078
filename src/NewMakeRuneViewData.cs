/*
 * Satisfies IMessageHandler and IUIData with a constructor and handler methods whose bodies are
 * all empty.
 */
using FrameBase;

public class NewMakeRuneViewData : IMessageHandler, IUIData
{

    #region 基础方法


    public NewMakeRuneViewData()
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

    #endregion

}
