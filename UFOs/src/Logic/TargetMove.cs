/*
 * Runs the move-to-target mode: one disc steered by the first AI and one move target at random
 * spots. Each frame the AI steers, the shared GameManager world advances, and a triggered target
 * jumps to a new random spot and is counted. Draw shows the AI name and, in debug mode, the count
 * and the AI's debug text.
 */
using System;
using QuadEngine;
using UFOs.Data;

namespace UFOs.Logic
{
    /// <summary>
    /// Игровой режим с перемещением диска по арене к случайным точкам
    /// </summary>
    class TargetMove : GameMode
    {
        Disc myDisc;
        Target target;
        IDiscAI ai;
        Random rnd;

        int targetsChecked;

        public TargetMove()
        {
            rnd = GameManager.MainRandom;
        }

        /// <summary>
        /// Clears the shared world first so a reset or mode switch starts empty; only firstAI is
        /// used.
        /// </summary>
        public override void Initialize(IDiscAI firstAI, IDiscAI secondAI)
        {
            GameManager.ClearAll();
            targetsChecked = 0;

            // Random.Next excludes its upper bound, so coordinates run from DISC_RADIUS to the
            // arena size minus DISC_RADIUS, less one.
            myDisc = new Disc
                (new Vec2f(rnd.Next((int)Parameters.DISC_RADIUS,
                (int)(Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS)),
                rnd.Next((int)Parameters.DISC_RADIUS,
                (int)(Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS))),
                QuadColor.Lime);

            target = new Target
                (new Vec2f(rnd.Next((int)Parameters.DISC_RADIUS,
                    (int)(Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS)),
                    rnd.Next((int)Parameters.DISC_RADIUS,
                    (int)(Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS))),
                    TargetType.MoveTarget,
                    QuadColor.Silver);

            ai = firstAI;

            GameManager.ufos.Add(myDisc);
            GameManager.collidableObjects.Add(myDisc);
            GameManager.speedVectors.Add(new SpeedVector());

            GameManager.targets.Add(target);
            GameManager.collidableObjects.Add(target);

            // The target is passed as the enemy disc, so the AI reads its position as the goal.
            ai.Initialize(GameModeType.MoveToTarget, myDisc, target, GameManager.bullets);
        }

        public override void Proceed(double delta)
        {
            // The AI acts before the world update in the same frame.
            ai.Proceed((float)delta);
            GameManager.Proceed(delta);
            if (target.Triggered)
            {
                target.Position = new Vec2f(rnd.Next((int)Parameters.DISC_RADIUS,
                    (int)(Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS)),
                    rnd.Next((int)Parameters.DISC_RADIUS,
                    (int)(Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS)));

                // Position is set first because Reset copies it into the sprite.
                target.Reset();
                targetsChecked++;
            }
        }

        public override void Draw()
        {
            GameManager.Draw();

            Vec2f textPos = new Vec2f(10, 5);
            GraphicResources.MainFont.TextOut(ref textPos, 1f, ai.AIName, 0xFFFFFFFF, TqfAlign.qfaLeft);

            if (GameManager.ShowDebugInfo)
            {
                Vec2f textPos2 = new Vec2f(400, 10);
                GraphicResources.MainFont.TextOut(ref textPos2, 1f, "targets checked = " + targetsChecked.ToString(), 0xFFFFFFFF, TqfAlign.qfaLeft);
                
                string debugInfo = ai.DebugInfo();

                for (int i = 0; i <= debugInfo.Length / 30; i++)
                {
                    if (i == debugInfo.Length / 30)
                    {
                        Vec2f textPos3 = new Vec2f(10, (i + 2) * 20);
                        GraphicResources.MainFont.TextOut(ref textPos3, 1f, debugInfo.Substring(
                            i * 30,
                            debugInfo.Length - i * 30), 0xFFFFFFFF, TqfAlign.qfaLeft);
                    }
                    else
                    {
                        Vec2f textPos3 = new Vec2f(10, (i + 2) * 20);
                        GraphicResources.MainFont.TextOut(ref textPos3, 1f, debugInfo.Substring(
                            i * 30,
                            30), 0xFFFFFFFF, TqfAlign.qfaLeft);
                    }
                }
            }

        }
    }
}
