/// <summary>
/// Values 0 to 4 are the tips that the tutorial's last step pages through; None is published
/// when the tutorial ends.
/// </summary>
public enum TutorialTips
{
    Rock,
    Shoal,
    Bottle,
    Thirst,
    EnemyShip,
    None
}
