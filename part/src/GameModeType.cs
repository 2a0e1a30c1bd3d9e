/// <summary>
/// Lists the four game modes passed to an AI's Initialize call.
/// </summary>
public enum GameModeType
{        
    MoveToTarget,   
    ShootStandTarget, 
    ShootMovingTarget,
    Battle
}
