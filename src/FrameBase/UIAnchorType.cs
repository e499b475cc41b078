namespace FrameBase
{
    /// <summary>
    /// The anchors of the UI root that screens are placed under (objects of these names).
    /// </summary>
    public enum UIAnchorType
    {
        Center,
        Top,
        BottomLeft,
    }
}
