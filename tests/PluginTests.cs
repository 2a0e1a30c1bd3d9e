/*
 * Loads FirstDiscAI.dll, NativeAI.dll and a Lua script, then plays single frames of a game mode
 * with each, checking where the AI steers and that it fires. Every test first builds a fresh
 * folder with Layout.Folder. The last two tests check that LoadPlugin gives null for files that
 * are no plugin and lets an AI's failing constructor out as an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using QuadEngine;
using UFOs;
using UFOs.Logic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plugins loaded as the form loads them, from the plugins folder of the working directory.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// The script aims at enemyDisc, so the check toward the target holds only when the mode
        /// passes the target in that argument. The string Initialize returns is the guid the later
        /// functions receive, which is why AIName gives 'lua guid'. math.atan with two arguments
        /// gives the full-circle angle.
        /// </summary>
        const string Script = @"
function Initialize(gmType, myDisc, enemyDisc, bullets)
    me, enemy, parameters = myDisc, enemyDisc, LoadParameters()
    return 'lua guid'
end
function Proceed(guid, delta)
    local angle = math.atan(enemy.PositionY - me.PositionY, enemy.PositionX - me.PositionX)
    me:SetAccelerationOn(angle)
    me:Shoot(angle)
end
function DebugInfo(guid) return 'arena ' .. parameters.ARENA_WIDTH end
function AIName(guid) return guid end
";

        /// <summary>
        /// Plays one frame of a target mode: the AI makes its disc accelerate toward the target and
        /// fire once.
        /// </summary>
        static void AssertDrivesAndShootsAtTheTarget(IDiscAI ai, GameMode mode)
        {
            // null stands in place of a second AI, for a mode with a single disc.
            mode.Initialize(ai, null);
            mode.Proceed(1 / 60d);
            Disc disc = GameManager.ufos[0];
            Target target = GameManager.targets[0];
            Assert.Equal((target.Position - disc.Position).AngleRad(), disc.Acceleration.AngleRad(), 3);
            // Counts every bullet fired, so one frame must yield exactly one shot.
            Assert.Equal(1, GameManager.allBulletsShot);
        }

        [Fact]
        public void FirstDiscAIMovesAndShootsInBattle()
        {
            Layout.Folder("FirstDiscAI.dll");
            IDiscAI ai = Plugins.LoadPlugin("FirstDiscAI.dll", "plugins");
            GameMode mode = new Battle();
            mode.Initialize(ai, new MyAI());
            Disc disc = GameManager.ufos[0];
            Vec2f start = disc.Position;

            mode.Proceed(1 / 60d);
            Assert.Contains(GameManager.bullets, bullet => bullet.IsMine(disc));
            ModeTests.Run(mode, 2, () => false);
            Assert.NotEqual(start, disc.Position);
            Assert.Equal("FirstDiscAI", ai.AIName);
            // 12 rows of 12 cells, each row right-aligned to 30 characters.
            Assert.Equal(12 * 30, ai.DebugInfo().Length);
        }

        [Fact]
        public void LuaScriptDrivesAndShootsAtTheTarget()
        {
            Layout.Folder();
            File.WriteAllText(Path.Combine("plugins", "Shooter.lua"), Script);
            // Only this test calls Plugins.Init before loading; the .dll loads in the other tests
            // go without it.
            Plugins.Init(null);
            IDiscAI ai = Plugins.LoadPlugin("Shooter.lua", "plugins");
            AssertDrivesAndShootsAtTheTarget(ai, new TargetShoot(false));
            Assert.Equal("lua guid", ai.AIName);
            // StartsWith matches the width of 600 however Lua prints the number after it, such as
            // '600' or '600.0'.
            Assert.StartsWith("arena 600", ai.DebugInfo());
        }

        [Fact]
        public void NativePluginDrivesAndShootsAtTheTarget()
        {
            Layout.Folder("NativeAI.dll");
            IDiscAI ai = Plugins.LoadPlugin("NativeAI.dll", "plugins");
            AssertDrivesAndShootsAtTheTarget(ai, new TargetMove());
            Assert.Equal("NativeAI", ai.AIName);
            Assert.Equal("arena 600x600", ai.DebugInfo());
        }

        [Fact]
        public void LoadPluginGivesNullForWhatIsNoPlugin()
        {
            Layout.Folder("NoDebugInfo.dll");
            File.WriteAllText(Path.Combine("plugins", "notes.txt"), "no plugin");
            File.WriteAllText(Path.Combine("plugins", "notes.dll"), "no plugin");

            Assert.Null(Plugins.LoadPlugin("notes.txt", "plugins"));
            Assert.Null(Plugins.LoadPlugin("notes.dll", "plugins"));
            Assert.Null(Plugins.LoadPlugin("Missing.dll", "plugins"));
            Assert.Null(Plugins.LoadPlugin("NoDebugInfo.dll", "plugins"));
            // On Linux, /proc/self/maps lists the files mapped into this process, so this check
            // requires that the rejected assembly did not stay loaded.
            Assert.DoesNotContain("NoDebugInfo.dll", File.ReadAllText("/proc/self/maps"));
        }

        [Fact]
        public void LoadPluginReportsAnAssemblyWhoseAIFailsToStart()
        {
            Layout.Folder("Tests.dll");
            // Unlike the files rejected above, an assembly whose AI constructor throws does not
            // give null: BrokenAI's failure reaches the caller as a TargetInvocationException.
            Assert.Throws<TargetInvocationException>(() => Plugins.LoadPlugin("Tests.dll", "plugins"));
        }
    }

    /// <summary>
    /// The one IDiscAI of this assembly, so that a copy of it in plugins/ is a plugin that cannot
    /// start.
    /// </summary>
    public class BrokenAI : IDiscAI
    {
        public BrokenAI() { throw new InvalidOperationException("broken"); }
        public void Initialize(GameModeType gmType, IMyDisc myDisc, IDisc enemyDisc = null, List<IBullet> bullets = null) { }
        public void Proceed(float delta) { }
        public string DebugInfo() { return null; }
        public string AIName { get { return null; } }
    }
}
