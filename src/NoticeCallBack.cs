/// <summary>
/// A callback taking one object; NoticeProxy passes it the data stored for the notice.
/// </summary>
public delegate void NoticeCallBack(object obj);
