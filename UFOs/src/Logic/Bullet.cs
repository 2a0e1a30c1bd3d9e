/*
 * A shot that travels in a straight line at BULLET_SPEED. It dies when it nears an arena edge or
 * when Disc.CheckCollision finds it inside a disc other than its owner. The constructor puts it
 * into GameManager's collidable and bullet lists and counts the shot, so constructing one is the
 * whole act of firing. GameManager.Proceed later removes dead bullets from both lists. Position,
 * heading and speed are exposed three ways: through IBullet, through IDelphiBullet getters, and
 * through public members used by Lua scripts.
 */
using System;
using QuadEngine;
using UFOs.Logic;

namespace UFOs.Logic
{
    class Bullet : ICollidable, IBullet, IDelphiBullet
    {
        private Vec2f position, speed;
        private Sprite sprite;
        private bool isAlive = true;
        private Disc owner;

        public Bullet(Vec2f position, Vec2f direction, Disc owner)
        {
            this.position = position;
            // Only the heading of direction is used. Its length is normalised away, so the speed
            // magnitude is BULLET_SPEED.
            this.speed = direction.Normalize() * Parameters.BULLET_SPEED;
            this.owner = owner;

            sprite = new Sprite(Data.GraphicResources.LaserTexture, new Vec2f(25, 4), (uint)QuadColor.Fuchsia);
            // The sprite angle is in degrees, while DirectionAngle reports radians.
            sprite.Angle = direction.AngleDeg();

            GameManager.collidableObjects.Add(this);
            GameManager.bullets.Add(this);

            GameManager.allBulletsShot++;
        }

        public bool IsAlive { set { isAlive = value; } get { return isAlive; } }
        public Disc Owner { get { return owner; } }

        public void Proceed(float delta)
        {
            position += speed * delta;
            sprite.Position = position;

            // Overwritten every step, so the bullet becomes dead once its centre is within
            // BULLET_RADIUS of any edge.
            isAlive = CheckBounds();
        }

        private bool CheckBounds()
        {
            return !(position.X < Parameters.BULLET_RADIUS || position.X > Parameters.ARENA_WIDTH - Parameters.BULLET_RADIUS || position.Y < Parameters.BULLET_RADIUS || position.Y > Parameters.ARENA_HEIGHT - Parameters.BULLET_RADIUS);
        }

        public void Draw()
        {
            sprite.Draw();
        }

        public Vec2f Position
        {
            get { return position; }
        }

        public float Radius
        {
            get { return Parameters.BULLET_RADIUS; }
        }

        float IBullet.PositionX
        {
            get { return position.X; }
        }

        float IBullet.PositionY
        {
            get { return position.Y; }
        }

        float IBullet.DirectionAngle
        {
            get { return speed.AngleRad(); }
        }

        float IBullet.Speed
        {
            get { return speed.Length(); }
        }

        /// <summary>
        /// A reference comparison: true only for the very Disc that fired this bullet.
        /// </summary>
        bool IBullet.IsMine(IMyDisc disc)
        {
            return (disc == owner);
        }

        float IDelphiBullet.GetPositionX()
        {
            return position.X;
        }

        float IDelphiBullet.GetPositionY()
        {
            return position.Y;
        }

        float IDelphiBullet.GetDirectionAngle()
        {
            return speed.AngleRad();
        }

        float IDelphiBullet.GetSpeed()
        {
            return speed.Length();
        }


        bool IDelphiBullet.IsMine(IDelphiMyDisc disc)
        {
            return (disc == owner);
        }

        public float PositionX
        {
            get { return position.X; }
        }

        public float PositionY
        {
            get { return position.Y; }
        }

        public float DirectionAngle
        {
            get { return speed.AngleRad(); }
        }

        public float Speed
        {
            get { return speed.Length(); }
        }

        /// <summary>
        /// Lua scripts hold a LuaMyDisc wrapper rather than the Disc, so the comparison goes
        /// through the Disc it exposes.
        /// </summary>
        public bool IsMine(LuaMyDisc disc)
        {
            return (disc.DiscForBulletCheck == owner);
        }
    }
}
