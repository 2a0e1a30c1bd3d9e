namespace UFOs.Logic
{
    /// <summary>
    /// Read-only view of an enemy disc exposed to scripts.
    /// </summary>
    class LuaEnemyDisc
    {
        private EnemyDisc disc;

        public LuaEnemyDisc(EnemyDisc disc)
        {
            this.disc = disc;
        }

        public int Health { get { return ((IDisc)disc).Health; } }
        public float PositionX { get { return ((IDisc)disc).PositionX; } }
        public float PositionY { get { return ((IDisc)disc).PositionY; } }
        
    }
}
