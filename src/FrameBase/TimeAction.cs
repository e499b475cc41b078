/*
 * Declares TimeAction, a delegate type that takes no arguments and returns nothing.
 */
namespace FrameBase
{
    public delegate void TimeAction();
}
