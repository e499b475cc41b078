/// <summary>
/// The scene camera's fade: SetStart fades the scene in over a time, SetEnd fades it out, Init
/// resets it. Nothing is drawn here, so there is nothing to fade.
/// </summary>
public class CameraEffect
{
    public void Init()
    {
    }

    public void SetStart(float duration)
    {
    }

    public void SetEnd()
    {
    }
}
