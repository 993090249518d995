/// <summary>
/// AudioController plays the clip at each value's index.
/// </summary>
public enum SoundType
{
    BoatCrash,
    SpeedUp,
    ArrowShoot,
    Drink
}
