/*
 * Drives one Disc frame by frame at 60 frames a second and checks the speed cap, the bounce off
 * the left wall and the shot cool down against the loaded Parameters.
 */
using System;
using QuadEngine;
using UFOs.Logic;
using Xunit;

namespace Tests
{
    public class DiscTests
    {
        const float Frame = 1 / 60f;

        static Disc NewDisc(float x, float y)
        {
            // GameManager's lists are static and shared, so each test clears them before adding
            // its own disc.
            GameManager.ClearAll();
            Disc disc = new Disc(new Vec2f(x, y), QuadColor.Lime);
            GameManager.collidableObjects.Add(disc);
            return disc;
        }

        [Fact]
        public void SpeedStopsAtMaxDiscSpeed()
        {
            Disc disc = NewDisc(50, 300);
            disc.SetAccelerationOn(0);
            for (int i = 0; i < 180; i++)
                disc.Proceed(Frame);

            Assert.Equal(Parameters.MAX_DISC_SPEED, disc.Speed.Length(), 3);
        }

        [Fact]
        public void WallBounceFlipsAndDampsSpeedAndDropsAcceleration()
        {
            Disc disc = NewDisc(60, 300);
            disc.SetAccelerationOn((float)Math.PI);
            Vec2f before;
            do
            {
                before = disc.Speed;
                disc.Proceed(Frame);
            } while (disc.Speed.X < 0);

            Assert.Equal(Parameters.DISC_RADIUS, disc.Position.X);
            // The bouncing frame first adds its acceleration, then flips and damps the speed. For
            // example, with before.X at -100, ACCELERATION times Frame at 2 and ELASTIC at 0.5,
            // the result is -(-102) times 0.5, which is 51.
            Assert.Equal(-(before.X - Parameters.ACCELERATION * Frame) * Parameters.ELASTIC, disc.Speed.X, 3);
            Assert.Equal(0f, disc.Acceleration.X);
        }

        [Fact]
        public void ShotWaitsForCoolDown()
        {
            Disc disc = NewDisc(300, 300);

            Assert.True(disc.Shoot(0f));
            Assert.False(disc.Shoot(0f));
            // With the shipped COOL_DOWN of 1 this loop runs about 54 frames (0.9 s), still short
            // of the cool down. The 10 frames below add about 0.17 s, which passes the remaining
            // 0.1 s.
            for (float t = 0; t < Parameters.COOL_DOWN - 0.1f; t += Frame)
                disc.Proceed(Frame);
            Assert.False(disc.Shoot(0f));
            for (int i = 0; i < 10; i++)
                disc.Proceed(Frame);
            Assert.True(disc.Shoot(0f));
            Assert.Equal(2, GameManager.bullets.Count);
        }
    }
}
