/*
 * Exposes the game's Parameters constants to native AI plugins as interface methods, one per
 * constant. Each method returns the current Parameters value unchanged. NativeDLLAI creates one
 * and passes it to the plugin's initialize function, and the plugin reads every rule of the game
 * through these calls.
 */
using UFOs.Logic;

namespace UFOs.Logic
{
    class DelphiParameters : IDelphiParameters
    {
        float IDelphiParameters.MAX_DISC_SPEED()
        {
            return Parameters.MAX_DISC_SPEED;
        }

        float IDelphiParameters.ACCELERATION()
        {
            return Parameters.ACCELERATION;
        }

        float IDelphiParameters.BULLET_SPEED()
        {
            return Parameters.BULLET_SPEED;
        }

        float IDelphiParameters.DISC_RADIUS()
        {
            return Parameters.DISC_RADIUS;
        }

        float IDelphiParameters.TARGET_RADIUS()
        {
            return Parameters.TARGET_RADIUS;
        }

        float IDelphiParameters.TARGET_MAX_RADIUS()
        {
            return Parameters.TARGET_MAX_RADIUS;
        }

        float IDelphiParameters.BULLET_RADIUS()
        {
            return Parameters.BULLET_RADIUS;
        }

        float IDelphiParameters.ARENA_WIDTH()
        {
            return Parameters.ARENA_WIDTH;
        }

        float IDelphiParameters.ARENA_HEIGHT()
        {
            return Parameters.ARENA_HEIGHT;
        }

        float IDelphiParameters.ELASTIC()
        {
            return Parameters.ELASTIC;
        }

        /// <summary>
        /// The only integer in the set; every other value is a float.
        /// </summary>
        int IDelphiParameters.INITIAL_HEALTH()
        {
            return Parameters.INITIAL_HEALTH;
        }

        float IDelphiParameters.COOL_DOWN()
        {
            return Parameters.COOL_DOWN;
        }

        float IDelphiParameters.MIN_TARGET_SPEED()
        {
            return Parameters.MIN_TARGET_SPEED;
        }

        float IDelphiParameters.MAX_TARGET_SPEED()
        {
            return Parameters.MAX_TARGET_SPEED;
        }
    }
}
