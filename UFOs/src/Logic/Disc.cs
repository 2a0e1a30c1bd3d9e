/*
 * Simulates one saucer. Each Proceed step adds acceleration to speed under a speed cap, moves by
 * the average of the old and new speed, clamps the disc into the arena with an elastic bounce,
 * pushes it out of other discs, and takes damage from foreign bullets. Shoot spawns a Bullet ahead
 * of the disc and starts a cooldown. The same state is exposed to C# AIs through IMyDisc, to
 * native plugins through IDelphiMyDisc and IDelphiDisc, and to Lua through LuaMyDisc. EnemyDisc
 * wraps a Disc so an opponent sees only health and position.
 */
using System;
using QuadEngine;
using UFOs.Logic;

namespace UFOs.Logic
{
    public class Disc : ICollidable, IMyDisc, IDisc, IDelphiDisc, IDelphiMyDisc
    {
        protected Vec2f position, speed, acceleration;
        private Sprite sprite;

        /// <summary>
        /// Zero means ready to fire. Any other value is the time since the last shot; Proceed
        /// counts it up and resets it to zero after COOL_DOWN.
        /// </summary>
        private float cooldownTimer = 0;
        protected int health = Parameters.INITIAL_HEALTH;

        public Disc(Vec2f position, QuadColor color)
        {
            this.position = position;
            this.sprite = new Sprite(Data.GraphicResources.UfoTexture, new Vec2f(Parameters.DISC_RADIUS, Parameters.DISC_RADIUS), (uint)color);
            sprite.Position = position;
        }

        public Vec2f Acceleration
        {
            // Only the direction of the assigned vector is kept; its length is set to
            // ACCELERATION.
            set { this.acceleration = value.Normalize() * Parameters.ACCELERATION; }
            get { return acceleration; }
        }

        public void SetAccelerationOn(float angle)
        {
            Acceleration = Vec2f.FromAngleRad(angle);
        }

        public Vec2f Position { get { return position; } }
        public Vec2f Speed { get { return speed; } }
        public int Health { get { return health; } }

        public virtual void Proceed(float delta)
        {
            // A dead disc is frozen: no movement, no collisions and no cooldown progress.
            if (health <= 0)
                return;

            Vec2f startSpeed = speed;
            speed += acceleration * delta;

            // Caps the magnitude and keeps the direction.
            if (speed.Length() > Parameters.MAX_DISC_SPEED)
            {
                speed = speed.Normalize() * Parameters.MAX_DISC_SPEED;
            }

            // Averaged-speed step. For example, with speed rising from 0 to 10 over delta 0.1, the
            // disc moves (0 + 10) * 0.1 / 2 = 0.5 rather than 1.
            position += (speed + startSpeed) * delta / 2;

            // Bounds run before collisions, so a push out of another disc can leave the disc past
            // a wall until the next step clamps it.
            CheckBounds();
            CheckCollision();

            sprite.Position = position;

            // Counts only while non-zero. Shoot seeds a tiny positive value so that counting
            // starts.
            if (cooldownTimer != 0)
                cooldownTimer += delta;

            if (cooldownTimer >= Parameters.COOL_DOWN)
                cooldownTimer = 0;
        }

        public virtual bool Shoot(Vec2f targetPosition)
        {
            if (health <= 0 || cooldownTimer != 0)
                return false;

            // The bullet starts 20 units along the aim line, away from the disc centre.
            Vec2f bulletDirection = (targetPosition - position).Normalize();
            new Bullet(position + bulletDirection * 20, bulletDirection, this);

            cooldownTimer = 0.000001f; // не равняется нулю только после выстрела

            return true;
        }

        public virtual bool Shoot(float angle)
        {
            // Turns the angle into a point one unit away in that direction, because the other
            // overload uses only the direction to its target.
            return Shoot(this.position + Vec2f.FromAngleRad(angle));
        }

        private void CheckBounds()
        {
            Vec2f old = position;

            // Each axis is clamped on its own, so the centre always stays DISC_RADIUS from every
            // wall.
            if (position.X < Parameters.DISC_RADIUS)
                position.X = Parameters.DISC_RADIUS;
            if (position.X > Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS)
                position.X = Parameters.ARENA_WIDTH - Parameters.DISC_RADIUS;
            if (position.Y < Parameters.DISC_RADIUS)
                position.Y = Parameters.DISC_RADIUS;
            if (position.Y > Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS)
                position.Y = Parameters.ARENA_HEIGHT - Parameters.DISC_RADIUS;


            // Reverses and damps only the speed on the axis that was clamped. For example, speed.X
            // = -50 into the left wall with an ELASTIC of 0.5 becomes 25. Acceleration on that
            // axis is dropped so the disc stops pushing into the wall.
            if (old.X != position.X)
            {
                speed.X = -speed.X * Parameters.ELASTIC;
                acceleration.X = 0;
            }
            if (old.Y != position.Y)
            {
                speed.Y = -speed.Y * Parameters.ELASTIC;
                acceleration.Y = 0;
            }

        }

        private void CheckCollision()
        {
            // Looks at every registered collidable. Kinds other than Disc and Bullet can overlap
            // without any effect here.
            foreach (ICollidable col in GameManager.collidableObjects)
            {
                if (col != this)
                {
                    Vec2f shiftVector = col.Position - this.Position;
                    if (shiftVector.Length() < this.Radius + col.Radius)
                    {
                        if (col is Disc)
                        {
                            // This disc alone takes the whole correction and moves back along the
                            // line between centres. For example, radii summing to 40 with centres
                            // 30 apart move it 10 away.
                            this.position -= shiftVector.Normalize() * (this.Radius + col.Radius - shiftVector.Length());
                            // The new speed points away from the other disc, keeping the old
                            // magnitude scaled by ELASTIC. The old direction and the acceleration
                            // are dropped.
                            this.speed = shiftVector.Normalize() * -this.speed.Length() * Parameters.ELASTIC;
                            this.acceleration = Vec2f.Zero;
                        }
                        else if (col is Bullet && (col as Bullet).Owner != this)
                        {
                            (col as Bullet).IsAlive = false;
                            // A disc's own bullets are ignored. A foreign bullet is marked dead
                            // here and removed in GameManager's bullet pass, and each overlapping
                            // foreign bullet costs one health.
                            this.health -= 1;
                        }
                    }
                }
            }
        }

        public virtual void Draw()
        {
            sprite.Draw();
        }

        /// <summary>
        /// Restores motion, health and cooldown, but leaves position and sprite as they are.
        /// </summary>
        public void Reset()
        {
            speed = Vec2f.Zero;
            acceleration = Vec2f.Zero;
            health = Parameters.INITIAL_HEALTH;
            cooldownTimer = 0;
        }

        #region для интерфейсных чудищ



        Vec2f ICollidable.Position
        {
            get { return position; }
        }

        public float Radius
        {
            get { return Parameters.DISC_RADIUS; }
        }

        float IMyDisc.SpeedX
        {
            get { return speed.X; }
        }

        float IMyDisc.SpeedY
        {
            get { return speed.Y; }
        }

        /// <summary>
        /// Acceleration counts as on whenever its vector is non-zero.
        /// </summary>
        bool IMyDisc.AccelerationIsOn
        {
            get { return (acceleration.Length() != 0); }
        }

        float IMyDisc.AccelerationAngle
        {
            get { return acceleration.AngleRad(); }
        }

        void IMyDisc.SetAccelerationOn(float angle)
        {
            Acceleration = Vec2f.FromAngleRad(angle);
        }

        void IMyDisc.SetAccelerationOff()
        {
            acceleration = Vec2f.Zero;
        }

        /// <summary>
        /// The raw time since the last shot; zero means ready.
        /// </summary>
        float IMyDisc.CoolDownTimer
        {
            get { return cooldownTimer; }
        }

        bool IMyDisc.Shoot(float angle)
        {
            return this.Shoot(angle);
        }

        int IDisc.Health
        {
            get { return health; }
        }

        float IDisc.PositionX
        {
            get { return position.X; }
        }

        float IDisc.PositionY
        {
            get { return position.Y; }
        }

        int IDelphiDisc.GetHealth()
        {
            return health;
        }

        float IDelphiDisc.GetPositionX()
        {
            return position.X;
        }

        float IDelphiDisc.GetPositionY()
        {
            return position.Y;
        }

        float IDelphiMyDisc.GetSpeedX()
        {
            return speed.X;
        }

        int IDelphiMyDisc.GetHealth()
        {
            return health;
        }

        float IDelphiMyDisc.GetPositionX()
        {
            return position.X;
        }

        float IDelphiMyDisc.GetPositionY()
        {
            return position.Y;
        }

        float IDelphiMyDisc.GetSpeedY()
        {
            return speed.Y;
        }

        bool IDelphiMyDisc.GetAccelerationIsOn()
        {
            return(acceleration.Length() != 0);
        }

        float IDelphiMyDisc.GetAccelerationAngle()
        {
            return acceleration.AngleRad();
        }

        float IDelphiMyDisc.GetCoolDownTimer()
        {
            return cooldownTimer;
        }

        void IDelphiMyDisc.SetAccelerationOn(float angle)
        {
            Acceleration = Vec2f.FromAngleRad(angle);
        }

        bool IDelphiMyDisc.Shoot(float angle)
        {
            return Shoot(angle);
        }

        void IDelphiMyDisc.SetAccelerationOff()
        {
            Acceleration = Vec2f.Zero;
        }
        #endregion
    }

    /// <summary>
    /// A read-only view handed to the opponent's AI. Every read is forwarded to the wrapped Disc,
    /// so values stay current while speed, acceleration and shooting stay hidden.
    /// </summary>
    class EnemyDisc : IDisc, IDelphiDisc
    {
        private Disc disc;
        public EnemyDisc(Disc disc)
        {
            this.disc = disc;
        }
        int IDisc.Health
        {
            get { return disc.Health; }
        }

        float IDisc.PositionX
        {
            get { return disc.Position.X; }
        }

        float IDisc.PositionY
        {
            get { return disc.Position.Y; }
        }

        int IDelphiDisc.GetHealth()
        {
            return disc.Health;
        }

        float IDelphiDisc.GetPositionX()
        {
            return disc.Position.X;
        }

        float IDelphiDisc.GetPositionY()
        {
            return disc.Position.Y;
        }
    }
}
