using Protocol;

/// <summary>A map building (tower, crystal) that takes the server's attribute and buff updates.</summary>
public interface IAttribute
{
    void UpdateAttribute(PsAttributeInfo data);
    void UpdateBuff(GcMapElementStateUpdate data);
    void Destory();
}
