/*
 * Contract for a disc AI. Initialize takes the mode and the AI's own disc; the enemy and bullets
 * default to null, so an implementation must handle their absence.
 */
using System.Collections.Generic;

public interface IDiscAI
{
    void Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc = null, List<IBullet> bullets = null);

    void Proceed(float delta);
    
    string DebugInfo();

    string AIName { get; }
}
