/// <summary>
/// Marks a screen's data holder.
/// </summary>
public interface IUIData
{
}

namespace FrameBase
{
    /// <summary>The same mark under the name some screens use.</summary>
    public interface IUIData : global::IUIData { }
}
