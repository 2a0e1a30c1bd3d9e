/*
 * Arena marker that a disc must reach or a bullet must hit. Each Proceed moves it if it is moving,
 * then scans GameManager.collidableObjects; Triggered stays set until Reset. Through IDisc and
 * IDelphiDisc it also stands in as the enemy disc for AI code.
 */
using System;
using QuadEngine;

namespace UFOs.Logic
{
    /// <summary>
    /// Реперная точка для нацеливания дисков
    /// </summary>
    class Target : ICollidable, IDisc, IDelphiDisc
    {
        #region Переменные
        /// <summary>
        /// Позиция реперной точки
        /// </summary>
        Vec2f position;
        /// <summary>
        /// Unit heading, rotated by a random angle when the target moves.
        /// </summary>
        Vec2f direction = new Vec2f (1f, 0f);
        Sprite sprite;
        float timer;
        bool timerStarted;
        bool triggered;
        QuadColor color;
        TargetType type;
        bool isMoving;
        float movingSpeed;
        #endregion

        public Target(Vec2f position, TargetType type, QuadColor color, bool isMoving = false) 
        {
            this.position = position;
            this.type = type;
            this.color = color;
            this.isMoving = isMoving;

            sprite = new Sprite(Data.GraphicResources.TargetTexture, new Vec2f(30f,30f), (uint) color);
            sprite.Position = position;
            if (isMoving)
            {
                direction.RotateRad((float)(GameManager.MainRandom.NextDouble() * 2f * Math.PI));
                // Random whole-number speed; Random.Next excludes the upper bound, so limits of 50
                // and 100 give 50 to 99.
                movingSpeed = GameManager.MainRandom.Next((int)Parameters.MIN_TARGET_SPEED, (int)Parameters.MAX_TARGET_SPEED);
            }
        }

        public void Proceed(float delta)
        {
            if (isMoving)
            {
                position += (direction * movingSpeed * delta);
                sprite.Position = position;
                // Bounces by flipping speed sign rather than direction, keeping TARGET_MAX_RADIUS
                // from every wall.
                if (position.X < Parameters.TARGET_MAX_RADIUS || position.X > Parameters.ARENA_WIDTH - Parameters.TARGET_MAX_RADIUS || position.Y < Parameters.TARGET_MAX_RADIUS || position.Y > Parameters.ARENA_HEIGHT - Parameters.TARGET_MAX_RADIUS)
                    movingSpeed = -movingSpeed;
            }

            // The timer advances only if a disc was in range on the previous frame; the flag is
            // then cleared and recomputed by the scan, and the timer drops to 0 on any frame with
            // no disc in range, so two seconds of delta must pass without a break.
            if (timerStarted)
                timer += delta;
            if (timer >= 2)
                triggered = true;
            timerStarted = false;
            
            foreach(ICollidable obj in GameManager.collidableObjects)
            {
                if (obj is Disc && type == TargetType.MoveTarget)
                {
                    Vec2f distance = obj.Position - position;
                    if (distance.Length() <= Radius)
                    {
                        timerStarted = true;
                    }
                }
                else if (obj is Bullet && type == TargetType.ShootTarget)
                {
                    Vec2f distance = obj.Position - position;
                    // A hit uses the bullet's radius, so the bullet centre must come that close to
                    // the target centre.
                    if (distance.Length() <= obj.Radius)
                    {
                        triggered = true;
                        (obj as Bullet).IsAlive = false;
                    }
                }
            }
            if (!timerStarted)
            {
                timer = 0;
            }
        }

        public void Draw()
        {
            sprite.Draw();
        }

        public Vec2f Position { get { return position; } set { position = value; } }
        public bool Triggered { get { return triggered; } }
        /// <summary>
        /// Re-syncs the sprite with position, which the caller may have just changed, clears
        /// trigger and timer, and gives a moving target a fresh random heading and speed.
        /// </summary>
        public void Reset()
        {
            sprite.Position = position;
            sprite.Color = color;
            timer = 0;
            triggered = false;
            if (isMoving)
            {
                direction = new Vec2f(1f, 0f);
                direction.RotateRad((float)(GameManager.MainRandom.NextDouble() * 2f * Math.PI));
                movingSpeed = GameManager.MainRandom.Next((int)Parameters.MIN_TARGET_SPEED, (int)Parameters.MAX_TARGET_SPEED);
            }
        }
        public float Radius { get { return Parameters.TARGET_RADIUS; } }

        /// <summary>
        /// Targets report zero health to AI code.
        /// </summary>
        int IDisc.Health
        {
            get { return 0; }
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
            return 0;
        }

        float IDelphiDisc.GetPositionX()
        {
            return position.X;
        }

        float IDelphiDisc.GetPositionY()
        {
            return position.Y;
        }
    }
}
