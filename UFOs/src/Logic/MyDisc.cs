/*
 * Disc that drives itself to a point: GoToTarget plans an accelerate phase and a braking phase,
 * and each Proceed sets the acceleration for the current phase before running the base disc
 * update. A zero direction means no move is in progress.
 */
using System;
using QuadEngine;

namespace UFOs.Logic
{
    class MyDisc : Disc
    {
        private float timer;
        private float timeToChange;
        private float timeToStop;
        private Vec2f direction = Vec2f.Zero;

        public MyDisc(Vec2f position, QuadColor color) : base (position, color) { }

        /// <summary>
        /// Long moves accelerate until distance / MAX_DISC_SPEED, then brake for MAX_DISC_SPEED /
        /// ACCELERATION: distance 300, speed 100, acceleration 50 give 3 and 5, since 3 &gt; 2.
        /// </summary>
        public void GoToTarget(Vec2f targetPosition)
        {
            direction = targetPosition - position;

            float distance = direction.Length();
            timeToChange = distance / Parameters.MAX_DISC_SPEED;
            timeToStop = timeToChange + Parameters.MAX_DISC_SPEED / Parameters.ACCELERATION;
            if (timeToChange <= Parameters.MAX_DISC_SPEED / Parameters.ACCELERATION)
            {
                timeToChange = (float)Math.Sqrt(distance / Parameters.ACCELERATION);
                timeToStop = 2f * timeToChange;
            }
            direction = direction.Normalize();
        }
        public override void Proceed(float delta)
        {
            MoveToTarget(delta);
            base.Proceed(delta);
        }

        private void MoveToTarget(float delta)
        {
            // At timeToStop acceleration and direction are cleared and the timer reset, so the
            // disc idles until the next GoToTarget.
            if (direction != Vec2f.Zero)
            {
                timer += delta;
                if (timer < timeToChange)
                {
                    Acceleration = direction;
                }
                else if (timer >= timeToChange && timer < timeToStop)
                {
                    Acceleration = direction * (-1);
                }
                else if (timer >= timeToStop)
                {
                    Acceleration = Vec2f.Zero;
                    direction = Vec2f.Zero;
                    timer = 0;
                }
            }
        }

        public void ShootTarget(Vec2f targetPosition)
        {
            Shoot(targetPosition);
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}
