/*
 * Built-in disc controller: Initialize must run first, then Proceed is called each frame and picks
 * a behaviour from the game mode. In target-moving mode it plans a timed accelerate-then-brake run
 * to each new target position; in the shooting modes it fires at the target, leading a moving one;
 * in battle it wanders randomly, steers off walls and fires at the enemy. prevTargetPosition
 * carries the target position between frames.
 */
using System;
using System.Collections.Generic;
using QuadEngine;

namespace UFOs.Logic
{
    class MyAI : IDiscAI
    {
        /// <summary>
        /// Starts at zero, so the first moving-target speed estimate measures displacement from the
        /// origin.
        /// </summary>
        Vec2f prevTargetPosition = Vec2f.Zero;
        private IMyDisc myDisc;
        private IDisc enemyDisc;
        private List<IBullet> bullets;

        private Vec2f shootDirection;
        private Vec2f moveDirection;
        Random rnd;

        GameModeType gmType;
        Vec2f myPosition;
        
        //Точка выхода данных
        System.IO.TextWriter output;


        /// <summary>
        /// enemyDisc and bullets default to null, but Proceed reads enemyDisc in all four modes and
        /// MyBulletsCount reads bullets.
        /// </summary>
        public void Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc = null, List<IBullet> bullets = null)
        {
            this.gmType = gmType;
            this.myDisc = myDisc;
            this.enemyDisc = enemyDisc;
            this.bullets = bullets;
            rnd = new Random();
            moveDirection = Vec2f.FromAngleRad(0.25f * (float)Math.PI);
        }
        public void Proceed(float delta)
        {
            myPosition = new Vec2f(myDisc.PositionX, myDisc.PositionY);
            if (gmType == GameModeType.MoveToTarget)
            {
                Vec2f target = new Vec2f(enemyDisc.PositionX, enemyDisc.PositionY);
                if (target != prevTargetPosition)
                {
                    prevTargetPosition = target;
                    PrepareToTarget(target);
                    // A tiny positive value arms the timer so MoveToTarget runs; MoveToTarget sets
                    // it back to 0 at the end of the run, which stops the calls until the target
                    // moves.
                    timer = 1e-8f;
                }
                if (timer > 0)
                {
                    MoveToTarget(delta);
                }
            }
            else if (gmType == GameModeType.ShootStandTarget && myDisc.CoolDownTimer == 0)
            {
                // The branch runs only while the cooldown is exactly zero; one shot per new target
                // position, and the disc keeps accelerating toward the target.
                Vec2f target = new Vec2f(enemyDisc.PositionX, enemyDisc.PositionY);
                if (target != prevTargetPosition)
                {
                    prevTargetPosition = target;
                    myDisc.Shoot((target - myPosition).AngleRad());
                }
                myDisc.SetAccelerationOn((target - myPosition).AngleRad());
            }
            else if (gmType == GameModeType.ShootMovingTarget)
            {
                Vec2f target = new Vec2f(enemyDisc.PositionX, enemyDisc.PositionY);
                // Velocity from displacement since the last frame, e.g. a move of (2, 0) over
                // delta 0.02 gives (100, 0).
                Vec2f targetSpeed = (target - prevTargetPosition) / delta;
                myDisc.Shoot(PrepareToShoot(targetSpeed, target - myPosition).AngleRad());
                myDisc.SetAccelerationOn((target - myPosition).AngleRad());
                prevTargetPosition = target;
            }
            else if (gmType == GameModeType.Battle)
            {
                // Random turn between -pi/12 and pi/12 each frame.
                moveDirection.RotateRad((0.5 - rnd.NextDouble()) * Math.PI / 6d);
                // Within two disc radii of a wall, a unit vector pointing away from it is added to
                // the heading, turning the disc back into the arena.
                if (myDisc.PositionX < Parameters.DISC_RADIUS * 2f)
                    moveDirection += new Vec2f(1f, 0f);
                if (myDisc.PositionX > Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS * 2f)
                    moveDirection += new Vec2f(-1f, 0f);
                if (myDisc.PositionY < Parameters.DISC_RADIUS * 2f)
                    moveDirection += new Vec2f(0f, 1f);
                if (myDisc.PositionY > Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS * 2f)
                    moveDirection += new Vec2f(0f, -1f);
                myDisc.SetAccelerationOn(moveDirection.AngleRad());

                shootDirection = new Vec2f(enemyDisc.PositionX, enemyDisc.PositionY)
                    - new Vec2f(myDisc.PositionX, myDisc.PositionY);
                myDisc.Shoot(shootDirection.AngleRad());
            }

        }
        public string AIName { get { return "default AI"; } }

        /// <summary>
        /// Steps an intercept time t by 0.001; targetSpeed + distanceBetween / t is the bullet
        /// velocity that meets the target after t, and stepping continues while the gap between its
        /// length and BULLET_SPEED does not grow, for at most 5000 steps.
        /// </summary>
        private Vec2f PrepareToShoot(Vec2f targetSpeed, Vec2f distanceBetween)
        {
            float offset = 0.001f;
            float t = offset;
            int counter = 0;

            Vec2f targetIntercept = targetSpeed + distanceBetween / t;
            float speedDiff = Math.Abs(Parameters.BULLET_SPEED - targetIntercept.Length());

            for (float currSpeedDiff = speedDiff; currSpeedDiff >= speedDiff && counter < 5000; counter++)
            {
                currSpeedDiff = speedDiff;
                t += offset;
                targetIntercept = targetSpeed + distanceBetween / t;
                speedDiff = Math.Abs(Parameters.BULLET_SPEED - targetIntercept.Length());
            }
            // The last step made the gap grow, so t returns to the best value found.
            t -= offset;

            return targetSpeed + distanceBetween / t;
        }
        private float timer;
        private float timeToChange;
        private float timeToStop;
        /// <summary>
        /// Counts this disc's bullets in the shared list; needs a non-null bullets list.
        /// </summary>
        public int MyBulletsCount()
        {
            int counter = 0;
            for (int i = bullets.Count - 1; i >= 0; i--)
            {
                if (bullets[i].IsMine(myDisc))
                {
                    counter++;
                }
            }
            return counter;
        }
        /// <summary>
        /// Accelerate until timeToChange, then accelerate backwards until timeToStop. For short
        /// distances both phases are sqrt(distance / ACCELERATION): with distance 100, ACCELERATION
        /// 100 and MAX_DISC_SPEED 200, 0.5 &lt;= 2 holds, giving 1 and 2.
        /// </summary>
        private void PrepareToTarget(Vec2f targetPosition)
        {
            moveDirection = targetPosition - myPosition;

            float distance = moveDirection.Length();
            timeToChange = distance / Parameters.MAX_DISC_SPEED;
            timeToStop = timeToChange + Parameters.MAX_DISC_SPEED / Parameters.ACCELERATION;
            if (timeToChange <= Parameters.MAX_DISC_SPEED / Parameters.ACCELERATION)
            {
                timeToChange = (float)Math.Sqrt(distance / Parameters.ACCELERATION);
                timeToStop = 2f * timeToChange;
            }
            moveDirection = moveDirection.Normalize();
        }
        private void MoveToTarget(float delta)
        {
            timer += delta;
            if (timer < timeToChange)
            {
                myDisc.SetAccelerationOn(moveDirection.AngleRad());
            }
            else if (timer >= timeToChange && timer < timeToStop)
            {
                myDisc.SetAccelerationOn((moveDirection * -1f).AngleRad());
            }
            else if (timer >= timeToStop)
            {
                myDisc.SetAccelerationOff();
                timer = 0;
            }

        }
        public string DebugInfo()
        {
            return "";
        }
    }
}
