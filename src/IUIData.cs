/// <summary>
/// Marks a screen's data holder.
/// </summary>
public interface IUIData
{
}
