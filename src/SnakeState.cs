/// <summary>A snake's motion: Idle stands still, Normal and Move go forward.</summary>
public enum SnakeState
{
    Idle,
    Normal,
    Move,
}
