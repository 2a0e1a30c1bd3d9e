/// <summary>
/// Minimal read-only view of a disc, its health and position, used as the enemy's type.
/// </summary>
public interface IDisc
{
    int Health { get; }
    float PositionX { get; }
    float PositionY { get; }
}
