/// <summary>
/// Read-only bullet state (position, heading angle, speed) plus an ownership check against a given
/// own disc.
/// </summary>
public interface IBullet
{
    float PositionX {get;}
    float PositionY { get; }
    float DirectionAngle { get; }
    float Speed { get; }
    bool IsMine(IMyDisc disc);
}
