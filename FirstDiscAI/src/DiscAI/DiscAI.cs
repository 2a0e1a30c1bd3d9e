/*
 * Drives the disc each tick. In Battle mode it rebuilds a coarse grid of the arena from both discs
 * and the bullets, accelerates along the heading that GameField.Evasion returns, and fires at the
 * enemy's current position; the other modes do nothing. DebugInfo renders the same grid as text.
 */
using System;
using System.Collections.Generic;
using FirstDiscAI;

namespace DiscAI
{
    public class DiscAI : IDiscAI
    {
        private IMyDisc myDisc;
        private IDisc enemyDisc;
        private List<IBullet> bullets;
        private GameModeType gmType;
        private GameField gameField ;
        private float time;

        void IDiscAI.Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc, List<IBullet> bullets)
        {
            this.gmType = gmType;
            this.myDisc = myDisc;
            this.enemyDisc = enemyDisc;
            this.bullets = bullets;
            this.gameField = new GameField();
            time = 0;
        }

        void IDiscAI.Proceed(float delta)
        {
            time += delta;
            
            // The grid is wiped every tick so that threat marks from last tick's bullets do not
            // linger; the stored own and enemy cells survive and are marked again below.
            gameField.Clear();
            if (gmType == GameModeType.MoveToTarget)
            {
            }
            else if (gmType == GameModeType.ShootStandTarget)
            {
            }
            else if (gmType == GameModeType.ShootMovingTarget)
            {
            }
            else if (gmType == GameModeType.Battle)
            {
                // UpdateMyPoss must run first, because it is where GameField gets myDisc, which
                // UpdateBulletsPoss uses to skip own bullets and Evasion reads for speed and
                // position.
                gameField.UpdateMyPoss(myDisc);
                gameField.UpdateEnemyPoss(enemyDisc);
                gameField.UpdateBulletsPoss(bullets);
                myDisc.SetAccelerationOn(gameField.Evasion());
                myDisc.Shoot(Help.GetAngleOnEnemy(myDisc, enemyDisc));
            }                        
        }

        string IDiscAI.DebugInfo()
        {
            string Way = String.Empty;
            string stringFormat = "{0, 30}";
            string line = String.Empty;
            for (int i = 0; i < gameField.FieldHeight; i++)
            {
                for (int j = 0; j < gameField.FieldWidth; j++)
                {                    
                    // Each cell prints as two right-aligned characters, such as " _" or " T"; each
                    // row is then padded to 30 characters, and rows are joined with no separator.
                    line += String.Format("{0,2}", gameField.Field[i, j]);
                }
                Way += String.Format(stringFormat, line);
                line = String.Empty;
            }
            return Way;
        }

        string IDiscAI.AIName
        {
            get { return "FirstDiscAI"; }
        }
    }
}
