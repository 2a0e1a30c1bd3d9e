namespace UFOs.Logic
{
    /// <summary>
    /// A move target is reached by holding a disc on it; a shoot target by a bullet.
    /// </summary>
    enum TargetType
    {
        MoveTarget,
        ShootTarget
    }
}
