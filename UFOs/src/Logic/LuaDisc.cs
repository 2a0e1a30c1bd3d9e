/*
 * Gives read-only access to a Disc's health and X and Y position, reading the wrapped disc on
 * every get instead of storing copies.
 */
namespace UFOs.Logic
{
    class LuaDisc
    {
        protected Disc disc;

        public LuaDisc(Disc disc)
        {
            this.disc = disc;
        }

        public int Health
        {
            get
            {
                return disc.Health;
            }
        }

        /// <summary>
        /// Position is split into separate float X and Y properties.
        /// </summary>
        public float PositionX
        {
            get
            {
                return disc.Position.X;
            }
        }

        public float PositionY
        {
            get
            {
                return disc.Position.Y;
            }
        }
    }
}
