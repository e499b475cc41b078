/// <summary>A map building registered by its object's name.</summary>
public class SelfObject
{
    public IAttribute mObj;
}
