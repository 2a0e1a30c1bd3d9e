/*
 * Tests each game mode by stepping it at a fixed 1/60 s through Run and checking outcomes in
 * GameManager's shared static lists and Parameters. Each test calls Initialize with two MyAI
 * instances before reading GameManager.ufos or targets, then polls a condition after every frame.
 */
using System;
using QuadEngine;
using UFOs.FX;
using UFOs.Logic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each mode with the default AI in both slots, as the form starts it.
    /// </summary>
    public class ModeTests
    {
        /// <summary>
        /// Plays frames of 1/60 s until done says so or the seconds run out.
        /// </summary>
        internal static bool Run(GameMode mode, double seconds, Func<bool> done)
        {
            // Thirty seconds gives about 1800 frames, and done is checked only after a frame has
            // run.
            for (double t = 0; t < seconds; t += 1 / 60d)
            {
                mode.Proceed(1 / 60d);
                if (done())
                    return true;
            }
            return false;
        }

        [Fact]
        public void TargetMoveDiscReachesTargetWhichThenMoves()
        {
            GameMode mode = new TargetMove();
            mode.Initialize(new MyAI(), new MyAI());
            Disc disc = GameManager.ufos[0];
            Target target = GameManager.targets[0];
            Vec2f start = target.Position;
            bool reached = false;

            Assert.True(Run(mode, 30, () =>
            {
                // The result is kept with |= because the target moves once reached, so the final
                // positions alone could not show contact.
                reached |= (disc.Position - target.Position).Length() <= target.Radius;
                return target.Position != start;
            }));
            Assert.True(reached);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TargetShootHitMovesTarget(bool isMoving)
        {
            GameMode mode = new TargetShoot(isMoving);
            mode.Initialize(new MyAI(), new MyAI());
            Target target = GameManager.targets[0];
            Vec2f last = target.Position;

            // A moving target covers less than 5 units a frame, so a longer step is a hit.
            Assert.True(Run(mode, 60, () =>
            {
                // A limit of 6 sits above the under-5 drift of a moving target, so only a hit's
                // jump counts.
                bool jumped = (target.Position - last).Length() > 6;
                last = target.Position;
                return jumped;
            }));
            Assert.True(GameManager.allBulletsShot > 0);
        }

        [Fact]
        public void BattleHitsCostHealthAndGameOverShowsOnce()
        {
            GameMode mode = new Battle();
            mode.Initialize(new MyAI(), new MyAI());
            Disc first = GameManager.ufos[0], second = GameManager.ufos[1];

            // Waits for any loss of health: with both discs at the initial health H, their sum
            // drops below 2H.
            Assert.True(Run(mode, 120, () => first.Health + second.Health < 2 * Parameters.INITIAL_HEALTH));
            Assert.Empty(GameManager.fxList);
            // Two more seconds follow a defeat, so Single shows the game-over effect is added
            // once, not every frame.
            Assert.True(Run(mode, 600, () => first.Health <= 0 || second.Health <= 0));
            Run(mode, 2, () => false);
            Assert.IsType<GameOver>(Assert.Single(GameManager.fxList));
        }
    }
}
