/*
 * Adapts an AI written in Lua to IDiscAI by calling four script functions. The first value
 * returned by the script's Initialize is kept as guid and passed as the first argument to every
 * later call.
 */
using System.Collections.Generic;
using UFOs.Logic;
using NLua;

namespace UFOs.Logic
{
    class LuaAI : IDiscAI
    {
        // ссылки на функции в луа-скрипте
        private LuaFunction DebugInfo;
        private LuaFunction Proceed;
        private LuaFunction Initialize;
        private LuaFunction AIName;

        private string guid = "default guid";

        public LuaAI(LuaFunction Initialize, LuaFunction Proceed, LuaFunction DebugInfo, LuaFunction AIName)
        {
            this.Initialize = Initialize;
            this.Proceed = Proceed;
            this.DebugInfo = DebugInfo;
            this.AIName = AIName;
        }


        string IDiscAI.DebugInfo()
        {
            // Only the first return value is used, cast to string.
            return (string)DebugInfo.Call(guid)[0];
        }

        void IDiscAI.Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc, List<IBullet> bullets)
        {
            // The script gets Lua wrappers around the disc and the enemy, plus the shared bullet
            // list itself.
            guid = (string)Initialize.Call(gmType, new LuaMyDisc(myDisc as Disc), new LuaEnemyDisc(enemyDisc), bullets)[0];
        }

        void IDiscAI.Proceed(float delta)
        {
            Proceed.Call(guid, delta);
        }

        string IDiscAI.AIName
        {
            get { return (string)AIName.Call(guid)[0]; }
        }
    }
}
