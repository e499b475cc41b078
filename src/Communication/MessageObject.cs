namespace FrameBase
{
    /// <summary>One message on the wire: its id and its protobuf object.</summary>
    public class MessageObject
    {
        public int CmdID;
        public object Obj;
    }
}
