/*
 * Exposes a Disc to scripts: getters read health, position, speed, acceleration and cooldown from
 * the disc, and the methods set acceleration on at an angle, turn it off, or fire.
 */
using QuadEngine;

namespace UFOs.Logic
{
    class LuaMyDisc
    {
        private Disc disc;

        public LuaMyDisc(Disc disc)
        {
            this.disc = disc;
        }

        public int Health { get { return disc.Health; } }
        public float PositionX { get { return disc.Position.X; } }
        public float PositionY { get { return disc.Position.Y; } }
        public float AccelerationAngle { get { return disc.Acceleration.AngleRad(); } }
        /// <summary>
        /// Acceleration counts as on whenever its vector has nonzero length; SetAccelerationOff
        /// stores Vec2f.Zero, which makes this false.
        /// </summary>
        public bool AccelerationIsOn { get { return disc.Acceleration.Length() != 0; } }
        public float CoolDownTimer { get { return ((IMyDisc)disc).CoolDownTimer; } }
        public float SpeedX { get { return disc.Speed.X; } }
        public float SpeedY { get { return disc.Speed.Y; } }

        public void SetAccelerationOff() { disc.Acceleration = Vec2f.Zero; }
        public void SetAccelerationOn(float angle) { disc.Acceleration = Vec2f.FromAngleRad(angle); }
        public bool Shoot(float angle) { return disc.Shoot(angle); }
        public Disc DiscForBulletCheck { get { return disc; } }
    }
}
