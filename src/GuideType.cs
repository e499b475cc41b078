/// <summary>
/// The tutorial's guides; None when no guide runs.
/// </summary>
public enum GuideType
{
    None,
    TimeLimitGuide,
    MatchGuide,
    MatchRealGuide,
    OpenBox,
    OpenCJRune,
}
