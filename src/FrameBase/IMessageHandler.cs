/// <summary>Receives the messages it registers for with CommunicationCenter.</summary>
public interface IMessageHandler
{
    void RegistMessageHandler();
    void UnRegistMessageHandler();
    void HandleMessage(object message, int id);
}

namespace FrameBase
{
    /// <summary>The same contract under the name some handlers use.</summary>
    public interface IMessageHandler : global::IMessageHandler { }
}
