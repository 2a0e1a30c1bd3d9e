/*
 * Holds the world shared by every game mode as static lists and runs one frame of it. Game modes
 * call ClearAll, then fill the lists. Proceed advances the discs and keeps each SpeedVector
 * aligned with its disc, moves the targets, then drops dead bullets or moves live ones. Draw
 * paints the floor, targets, discs, bullets and effects in that order, so effects end up on top.
 * ufos and speedVectors must stay the same length and order.
 */
using System;
using System.Collections.Generic;
using UFOs.Logic;
using UFOs.FX;
using QuadEngine;
using UFOs;

namespace UFOs.Logic
{
    static class GameManager
    {
        public static List<ICollidable> collidableObjects = new List<ICollidable>();
        public static List<IBullet> bullets = new List<IBullet>();
        public static List<IFX> fxList = new List<IFX>();

        public static List<Disc> ufos = new List<Disc>();
        public static List<EnemyDisc> enemyUfos = new List<EnemyDisc>();

        public static List<SpeedVector> speedVectors = new List<SpeedVector>();
        public static List<Target> targets = new List<Target>();

        public static Random MainRandom = new Random();

        public static int allBulletsShot = 0;

        private static bool gameOver = false;

        public static bool ShowDebugInfo = false;
        public static void ClearAll()
        {
            collidableObjects.Clear();
            bullets.Clear();
            fxList.Clear();
            ufos.Clear();
            enemyUfos.Clear();
            speedVectors.Clear();
            targets.Clear();
            gameOver = false;
            allBulletsShot = 0;
        }

        public static void Proceed(double delta)
        {
            // speedVectors[i] belongs to ufos[i]; a shorter speedVectors list would throw here.
            for (int i = 0; i <= ufos.Count - 1; ++i)
            {
                ufos[i].Proceed((float)delta);
                speedVectors[i].Position = ufos[i].Position;
                speedVectors[i].Angle = ufos[i].Acceleration.AngleDeg();
            }

            foreach(Target t in targets)
                t.Proceed((float)delta);


            // Walks backwards, so removing index i leaves the indices still to visit unchanged. A
            // bullet killed since its last move is removed before it moves again. The casts assume
            // every entry is a Bullet.
            for (int i = bullets.Count - 1; i >= 0; --i)
            {
                if (!(bullets[i] as Bullet).IsAlive)
                {
                    collidableObjects.Remove(bullets[i] as Bullet);
                    bullets.Remove(bullets[i]);
                    continue;
                }
                (bullets[i] as Bullet).Proceed((float)delta);
            }
        }

        public static void Draw()
        {
            // A 6 × 6 grid of floor tiles at 100-unit spacing, covering 600 × 600 from the origin.
            for (int i = 0; i < 6; i++)
                for (int j = 0; j < 6; j++)
                {
                    Vec2f floorPos = new Vec2f(i * 100, j * 100);
                    Data.GraphicResources.FloorTexture.Draw(ref floorPos, (uint)QuadColor.Purple);
                }

            foreach (Target t in targets)
                t.Draw();

            for (int i = 0; i <= ufos.Count - 1; ++i)
            {
                ufos[i].Draw();

                if (ShowDebugInfo)
                    speedVectors[i].Draw();
            }

            for (int i = bullets.Count - 1; i >= 0; --i)
                (bullets[i] as Bullet).Draw();

            // Drawn last, so GameOver covers everything under it.
            foreach (IFX fx in fxList)
                fx.Draw();
        }
    }
}
