/// <summary>A snake skin's sizes.</summary>
public class ActorAsset
{
    public float SnakeZip = 1f;
}
