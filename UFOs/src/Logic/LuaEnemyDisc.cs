namespace UFOs.Logic
{
    /// <summary>
    /// Read-only view of the enemy exposed to scripts: a disc in battle, the target in other modes.
    /// </summary>
    class LuaEnemyDisc
    {
        private IDisc disc;

        public LuaEnemyDisc(IDisc disc)
        {
            this.disc = disc;
        }

        public int Health { get { return disc.Health; } }
        public float PositionX { get { return disc.PositionX; } }
        public float PositionY { get { return disc.PositionY; } }
        
    }
}
