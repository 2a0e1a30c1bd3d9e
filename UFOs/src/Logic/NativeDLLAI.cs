/*
 * Adapts an AI loaded from a native DLL to IDiscAI through delegates of the Plugins types; the
 * name is fixed at construction. Initialize passes a DelphiParameters, the disc itself through its
 * Delphi interfaces, the enemy view, and a wrapper over the shared bullet list.
 */
using System.Collections.Generic;
using UFOs.Logic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace UFOs.Logic
{
    class NativeDLLAI : IDiscAI
    {
        private Plugins.Proceed myProceed;
        private Plugins.Initialize myInitialize;
        private Plugins.DebugInfo myDebugInfo;
        private string name;

        public NativeDLLAI(Plugins.Proceed proceed, Plugins.Initialize initialize, Plugins.DebugInfo debugInfo, string aiName)
        {
            myProceed = proceed;
            myInitialize = initialize;
            myDebugInfo = debugInfo;
            name = aiName;
        }
        void IDiscAI.Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc, List<IBullet> bullets)
        {
            myInitialize(gmType, new DelphiParameters(), myDisc as Disc, enemyDisc as IDelphiDisc, new DelphiBulletsCollection(bullets));
        }

        void IDiscAI.Proceed(float delta)
        {
            myProceed(delta);
        }

        string IDiscAI.DebugInfo()
        {
            // The plugin returns a pointer to its own string. It is copied into a managed string
            // on each call, using the platform's default character set.
            return Marshal.PtrToStringAuto(myDebugInfo());
        }

        string IDiscAI.AIName
        {
            get { return name; }
        }
    }
}
