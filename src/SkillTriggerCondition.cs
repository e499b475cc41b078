/// <summary>When a skin's skill fires (Skill.triggerCondition).</summary>
public enum SkillTriggerCondition
{
    SKT_SPEEDUP = 1,
    SKT_RAND = 2,
}
