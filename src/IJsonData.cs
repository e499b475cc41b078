/// <summary>
/// A manager filled from a JSON table at start (see JsonDataDefine).
/// </summary>
public interface IJsonData
{
    void InitData(string text);
}
