/// <summary>
/// The input that ControlInput events carry.
/// </summary>
public enum ControlType
{
    Accelerate,
    TurnLeft,
    TurnRight
}
