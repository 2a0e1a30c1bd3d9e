/*
 * Single-AI practice with one disc and one target, which stands still or moves depending on the
 * constructor flag. Initialize clears the world, places the disc and target at random points,
 * registers both and tells the AI which variant it plays. Each Proceed runs the AI and the world,
 * then moves a triggered target to a new random point, resets it and counts the hit. Draw shows
 * the AI name and, in debug mode, shot and hit counts, accuracy and the AI's debug text.
 */
using System;
using QuadEngine;
using UFOs;


namespace UFOs.Logic
{
    class TargetShoot : GameMode
    {
        private Disc myDisc = null;
        private Target target = null;
        private IDiscAI ai;
        private Random rnd;

        private int targetsHit = 0;

        private bool isMoving;
        public TargetShoot(bool isMoving = false)
        {
            this.isMoving = isMoving;
            // Shares GameManager's generator rather than creating its own.
            this.rnd = GameManager.MainRandom;
        }

        public override void Initialize(IDiscAI firstAI, IDiscAI secondAI)
        {
            GameManager.ClearAll();
            targetsHit = 0;

            // The upper bound of Random.Next is exclusive, so each coordinate is a whole number
            // from TARGET_MAX_RADIUS up to one less than the far edge minus that margin. The disc
            // and target can start on the same spot.
            this.myDisc = new Disc(new Vec2f(rnd.Next((int)Parameters.TARGET_MAX_RADIUS, (int)(Parameters.ARENA_WIDTH - Parameters.TARGET_MAX_RADIUS)), rnd.Next((int)Parameters.TARGET_MAX_RADIUS, (int)(Parameters.ARENA_HEIGHT - Parameters.TARGET_MAX_RADIUS))), QuadColor.Lime);
            this.target = new Target(new Vec2f(rnd.Next((int)Parameters.TARGET_MAX_RADIUS, (int)(Parameters.ARENA_WIDTH - Parameters.TARGET_MAX_RADIUS)), rnd.Next((int)Parameters.TARGET_MAX_RADIUS, (int)(Parameters.ARENA_HEIGHT - Parameters.TARGET_MAX_RADIUS))), TargetType.ShootTarget, QuadColor.Orange, isMoving);
            ai = firstAI;

            GameManager.ufos.Add(myDisc);
            GameManager.collidableObjects.Add(myDisc);
            GameManager.speedVectors.Add(new SpeedVector());
            GameManager.targets.Add(target);
            GameManager.collidableObjects.Add(target);

            // The target is handed to the AI as its IDisc, in place of an enemy disc.
            if (isMoving)
                ai.Initialize(GameModeType.ShootMovingTarget, myDisc, target, GameManager.bullets);
            else
                ai.Initialize(GameModeType.ShootStandTarget, myDisc, target, GameManager.bullets);
        }

        public override void Proceed(double delta)
        {
            ai.Proceed((float)delta);
            GameManager.Proceed(delta);

            if (target.Triggered)
            {
                // The respawn margin is DISC_RADIUS, not the TARGET_MAX_RADIUS used in Initialize.
                target.Position = new Vec2f(rnd.Next((int)Parameters.DISC_RADIUS, (int)(Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS)), rnd.Next((int)Parameters.DISC_RADIUS, (int)(Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS)));
                target.Reset();
                // Counts respawns, so each trigger counts as one hit.
                targetsHit++;
            }
        }

        public override void Draw()
        {
            GameManager.Draw();

            IQuadFont font = Data.GraphicResources.MainFont;
            Vec2f pos = new Vec2f(10, 5);
            font.TextOut(ref pos, 1, ai.AIName, 0xFFFFFFFF, TqfAlign.qfaLeft);


            if (GameManager.ShowDebugInfo)
            {
                pos = new Vec2f(400, 10);
                font.TextOut(ref pos, 1, "bullets/hits = " + GameManager.allBulletsShot + "/" + targetsHit, 0xFFFFFFFF, TqfAlign.qfaLeft);

                pos = new Vec2f(400, 30);
                // The cast makes the division floating point, so zero shots gives NaN rather than an
                // exception.
                font.TextOut(ref pos, 1, "accuracy = " + ((float)targetsHit / GameManager.allBulletsShot), 0xFFFFFFFF, TqfAlign.qfaLeft);

                string debugInfo = ai.DebugInfo();
                // Same 30-character wrapping as in Battle. The text starts at y = 40, under the AI
                // name.
                for (int i = 0; i <= debugInfo.Length / 30; i++)
                {
                    Vec2f linePos = new Vec2f(10, (i + 2) * 20);
                    if (i == debugInfo.Length / 30)
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, debugInfo.Length - i * 30), 0xFFFFFFFF, TqfAlign.qfaLeft);

                    else
                        Data.GraphicResources.MainFont.TextOut(ref linePos, 1, debugInfo.Substring(i * 30, 30), 0xFFFFFFFF, TqfAlign.qfaLeft);
                }
            }
        }
    }
}
