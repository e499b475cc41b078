using Protocol;
using UnityEngine;

/// <summary>A chat line picked in the chat list, with its kind and the bubble it shows in.</summary>
public class MyData
{
    public ChatType MyType;
    public GcChatMessageReceive MyInfo;
    public Transform Mytransform;
}
