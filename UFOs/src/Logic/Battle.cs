/*
 * Runs a duel between two AIs, each steering one Disc. Initialize clears the shared GameManager
 * lists, places the discs in opposite corners, registers them, and gives each AI its own disc, an
 * EnemyDisc view of the opponent and the shared bullet list. Each frame, Proceed lets both AIs
 * act, advances the world through GameManager, and adds a GameOver effect once either disc's
 * health reaches zero. Draw renders the world, both AI names and optional debug text.
 */
using UFOs.FX;
using QuadEngine;


namespace UFOs.Logic
{
    class Battle: GameMode
    {
        private IDiscAI firstAI = null;
        private IDiscAI secondAI = null;

        private Disc firstDisc;
        private Disc secondDisc;

        private EnemyDisc firstEnemyDisc, secondEnemyDisc;

        private bool gameOver = false;

        public override void Initialize(IDiscAI firstAI, IDiscAI secondAI)
        {
            GameManager.ClearAll();
            gameOver = false;
            this.firstAI = firstAI;
            this.secondAI = secondAI;
            // Each centre sits DISC_RADIUS from two walls, so the discs start touching the
            // top-left and bottom-right corners.
            this.firstDisc = new Disc(new Vec2f(Parameters.DISC_RADIUS, Parameters.DISC_RADIUS), QuadColor.Lime);
            this.secondDisc = new Disc(new Vec2f(Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS, Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS), QuadColor.Orange);
            this.firstEnemyDisc = new EnemyDisc(this.firstDisc);
            this.secondEnemyDisc = new EnemyDisc(this.secondDisc);

            GameManager.ufos.Add(firstDisc);
            GameManager.ufos.Add(secondDisc);
            GameManager.collidableObjects.Add(firstDisc);
            GameManager.collidableObjects.Add(secondDisc);
            // GameManager pairs ufos and speedVectors by index, so one SpeedVector is added per
            // disc, in the same order.
            GameManager.speedVectors.Add(new SpeedVector());
            GameManager.speedVectors.Add(new SpeedVector());

            // The opponent is seen only through EnemyDisc, which forwards health and position and
            // nothing else.
            firstAI.Initialize(GameModeType.Battle, firstDisc, secondEnemyDisc, GameManager.bullets);
            secondAI.Initialize(GameModeType.Battle, secondDisc, firstEnemyDisc, GameManager.bullets);
        }

        public override void Proceed(double delta)
        {
            // Exceptions from either AI are swallowed, so a failing AI loses that frame's turn and
            // the match keeps running.
            try
            {
                firstAI.Proceed((float)delta);
            }
            catch { ;}
            try
            {
                secondAI.Proceed((float)delta);
            }
            catch { ;}

            GameManager.Proceed(delta);

            if (firstDisc.Health <= 0 || secondDisc.Health <= 0)
            {
                // The flag lets only one GameOver effect be created. The world keeps updating
                // afterwards, and a disc with no health stops moving by itself in Disc.Proceed.
                if (gameOver == false)
                {
                    new GameOver();
                    gameOver = true;
                }
            }
            
        }

        public override void Draw()
        {
            GameManager.Draw();

            IQuadFont font = Data.GraphicResources.MainFont;
            Vec2f pos = new Vec2f(10, 5);
            font.TextOut(ref pos, 1, firstAI.AIName, 0xFFFFFFFF, TqfAlign.qfaLeft);

            pos = new Vec2f(590, 5);
            font.TextOut(ref pos, 1, secondAI.AIName, (uint)QuadColor.White, TqfAlign.qfaRight);

            if (GameManager.ShowDebugInfo)
            {
                pos = new Vec2f(10, 520);
                font.TextOut(ref pos, 1, "health1 = " + firstDisc.Health, 0xFFFFFFFF, TqfAlign.qfaLeft);

                pos = new Vec2f(10, 540);
                font.TextOut(ref pos, 1, "health2 = " + secondDisc.Health, 0xFFFFFFFF, TqfAlign.qfaLeft);

                pos = new Vec2f(10, 560);
                // Each hit costs one health, so starting health minus current health, summed over
                // both discs, counts hits. For example, 3 hits from 12 shots shows 0.25.
                font.TextOut(ref pos, 1, "total accuracy = " + ((float)(2 * Parameters.INITIAL_HEALTH - firstDisc.Health - secondDisc.Health) / GameManager.allBulletsShot), 0xFFFFFFFF, TqfAlign.qfaLeft);

                string debugInfo = firstAI.DebugInfo();
                // Wraps the debug text into 30-character lines starting at y = 40. For example, 65
                // characters give lines of 30, 30 and 5, and a length that is an exact multiple of
                // 30 ends with an empty line.
                for (int i = 0; i <= debugInfo.Length / 30; i++)
                {
                    Vec2f linePos = new Vec2f(10, (i + 2) * 20);
                    if (i == debugInfo.Length / 30)
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, debugInfo.Length - i * 30), 0xFFFFFFFF, TqfAlign.qfaLeft);

                    else
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, 30), 0xFFFFFFFF, TqfAlign.qfaLeft);
                }

                debugInfo = secondAI.DebugInfo();
                for (int i = 0; i <= debugInfo.Length / 30; i++)
                {
                    // Same wrapping for the second AI, in a column at x = 310.
                    Vec2f linePos = new Vec2f(310, (i + 2) * 20);
                    if (i == debugInfo.Length / 30)
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, debugInfo.Length - i * 30), 0xFFFFFFFF, TqfAlign.qfaLeft);

                    else
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, 30), 0xFFFFFFFF, TqfAlign.qfaLeft);
                }
            }
        }
    }
}
