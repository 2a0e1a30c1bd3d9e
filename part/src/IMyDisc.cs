/// <summary>
/// Controllable own disc: adds velocity, angle-based acceleration on/off, a cooldown timer, and a
/// Shoot call that returns a bool.
/// </summary>
public interface IMyDisc : IDisc
{
    float SpeedX { get; }
    float SpeedY { get; }
    bool AccelerationIsOn { get; }
    float AccelerationAngle { get; }
    void SetAccelerationOn(float angle);
    void SetAccelerationOff();
    float CoolDownTimer { get; }
    bool Shoot(float angle);
}
