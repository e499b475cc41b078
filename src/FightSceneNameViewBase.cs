using Protocol;

/// <summary>A name and health bar over a map element.</summary>
public interface FightSceneNameViewBase
{
    void SetMaxHp(float hp);
    void SetHp(float hp);
    void SetShield(float hd);
    void UpdateAttribute(PsAttributeInfo data);
}
