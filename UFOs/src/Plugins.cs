/*
 * Loads an AI plugin from a file in a plugins directory and picks the loader by file extension. A
 * .dll is first loaded as a .NET assembly. If it is not one, it is loaded as a native library, and
 * its exports are wrapped in delegates. A .lua file is run in one Lua state that all Lua plugins
 * share. Init must run first so that scripts can call LoadParameters. LUAParameters gives scripts
 * read-only access to the values in Parameters.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using UFOs.Logic;
using System.IO;
using System.Reflection;
using NLua;

namespace UFOs
{
    static class Plugins
    {
        /// <summary>
        /// These delegate types must match the native exports' signatures, because
        /// Marshal.GetDelegateForFunctionPointer takes the delegate type as given and cannot check
        /// it against the export.
        /// </summary>
        public delegate void Initialize(GameModeType gm, IDelphiParameters parameters, IDelphiMyDisc myDisc, IDelphiDisc enemyDisc, IDelphiBulletsCollection bullets);
        public delegate void Proceed(float delta);
        /// <summary>
        /// The native export returns a raw pointer rather than a managed string.
        /// </summary>
        public delegate IntPtr DebugInfo();


        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Every Lua plugin runs in this one state. A later script redefines the same global
        /// functions, and any of the four functions it does not define remain from an earlier
        /// script.
        /// </summary>
        public static Lua MainLua = new Lua();
        private static LUAParameters luaParameters = new LUAParameters();
        
        public static void Init(Object mainProgram)
        {
            // Makes luaParameters.GetParameters callable from scripts as the global
            // LoadParameters. The mainProgram argument is not used.
            MainLua.RegisterFunction("LoadParameters", luaParameters, luaParameters.GetType().GetMethod("GetParameters"));
        }

        /// <summary>
        /// GetInterfaces also returns interfaces inherited through base types and other interfaces,
        /// so an indirect implementation of IDiscAI still matches.
        /// </summary>
        private static bool IsImplementationOf(Type type, Type @interface)
        {
            Type[] interfaces = type.GetInterfaces();            
            return interfaces.Any(current => IsSubtypeOf(ref current, @interface));
        }        
        
        /// <summary>
        /// When a is a closed generic, it is replaced by its generic definition before the second
        /// comparison. For example, IList&lt;int&gt; compared with IList&lt;&gt; matches. The ref
        /// only changes the lambda's local copy.
        /// </summary>
        private static bool IsSubtypeOf(ref Type a, Type b)
        {
            if (a == b)
            {
                return true;
            }

            if (a.IsGenericType)
            {
                a = a.GetGenericTypeDefinition();
                if (a == b)
                {
                    return true;
                }
            }
            return false;
        }
                               
        public static IDiscAI LoadPlugin(String pluginName, string pluginsDirectory)
        {
            // The path is resolved against the process's current working directory, not the
            // executable's folder.
            String path = Path.Combine(Directory.GetCurrentDirectory(), pluginsDirectory, pluginName);
            
            // A missing file returns null, as does an extension other than the two checked. The
            // comparisons are case-sensitive, so "Bot.DLL" also returns null.
            if (File.Exists(path))
            {
                if (Path.GetExtension(path) == ".dll")
                {
                    try
                    {
                        //AI
                        Assembly assembly = Assembly.LoadFrom(path);
                        // The first type, in GetTypes order, that implements IDiscAI is created
                        // through its parameterless constructor. An abstract type or a type
                        // without such a constructor makes CreateInstance throw to the caller.
                        for (int i = 0; i < assembly.GetTypes().Length; i++)
                        {
                            Type type = assembly.GetTypes()[i];
                            if (IsImplementationOf(type, typeof(IDiscAI)))
                            {
                                return (IDiscAI)Activator.CreateInstance(type);
                            }
                        }
                        // A valid assembly with no IDiscAI implementation yields null rather than
                        // falling back to the native path.
                        return null;
                    }
                    catch (BadImageFormatException)  //not .Net Assembly
                    {
                        // The same file is then loaded as a native library. Any other error of an
                        // assembly reaches the caller.
                        IntPtr instance = LoadLibrary(path);

                        // The exports are looked up by these exact names, and GetProcAddress
                        // returns IntPtr.Zero when a name is not exported.
                        IntPtr proceedFunctionPointer = GetProcAddress(instance, "Proceed");
                        IntPtr initializeFunctionPointer = GetProcAddress(instance, "Initialize");
                        IntPtr debugInfoFunctionPointer = GetProcAddress(instance, "DebugInfo");

                        // All three exports are required. If any one is missing, the library is
                        // freed and null is returned.
                        if (proceedFunctionPointer == IntPtr.Zero ||initializeFunctionPointer == IntPtr.Zero ||debugInfoFunctionPointer == IntPtr.Zero)
                        {
                            FreeLibrary(instance);
                            return null;
                        }

                        Proceed Proceed = (Proceed)Marshal.GetDelegateForFunctionPointer(proceedFunctionPointer, typeof(Proceed));
                        Initialize Initialize = (Initialize)Marshal.GetDelegateForFunctionPointer(initializeFunctionPointer, typeof(Initialize));
                        DebugInfo DebugInfo = (DebugInfo)Marshal.GetDelegateForFunctionPointer(debugInfoFunctionPointer, typeof(DebugInfo));

                        // The AI is named after the plugin's file name without its extension, so
                        // "Bot.dll" becomes "Bot". The library is not freed on this path.
                        return new NativeDLLAI(Proceed, Initialize, DebugInfo, Path.GetFileNameWithoutExtension(pluginName));
                    }
                    
                }
                else if (Path.GetExtension(path) == ".lua")
                {
                    // Runs the script's top-level code in the shared state. A Lua error raised
                    // here propagates out of LoadPlugin.
                    MainLua.DoFile(path);
                    
                    // These lookups read globals that the script just defined, or that an earlier
                    // script left in the shared state.
                    LuaFunction Initialize = MainLua.GetFunction("Initialize");
                    LuaFunction Proceed = MainLua.GetFunction("Proceed");
                    LuaFunction DebugInfo = MainLua.GetFunction("DebugInfo");
                    LuaFunction AIName = MainLua.GetFunction("AIName");

                    return new LuaAI(Initialize, Proceed, DebugInfo, AIName);
                }
                else
                {
                    return null;
                }
                
            }
            return null;
        }

        private static LUAParameters LoadParameters()
        {
            return new LUAParameters();
        }
    }

    /// <summary>
    /// Each static property reads the matching Parameters value every time it is accessed, so it
    /// does not cache a value.
    /// </summary>
    class LUAParameters
    {

        public static float ACCELERATION
        {
            get
            {
                return Parameters.ACCELERATION;
            }
        }
        public static float ARENA_HEIGHT
        {
            get
            {
                return Parameters.ARENA_HEIGHT;
            }
        }
        public static float ARENA_WIDTH
        {
            get
            {
                return Parameters.ARENA_WIDTH;
            }
        }
        public static float BULLET_RADIUS
        {
            get
            {
                return Parameters.BULLET_RADIUS;
            }
        }
        public static float BULLET_SPEED
        {
            get
            {
                return Parameters.BULLET_SPEED;
            }
        }
        public static float COOL_DOWN
        {
            get
            {
                return Parameters.COOL_DOWN;
            }
        }
        public static float DISC_RADIUS
        {
            get
            {
                return Parameters.DISC_RADIUS;
            }
        }
        public static float ELASTIC
        {
            get
            {
                return Parameters.ELASTIC;
            }
        }
        public static int INITIAL_HEALTH
        {
            get
            {
                return Parameters.INITIAL_HEALTH;
            }
        }
        public static float MAX_DISC_SPEED
        {
            get
            {
                return Parameters.MAX_DISC_SPEED;
            }
        }
        public static float MAX_TARGET_SPEED
        {
            get
            {
                return Parameters.MAX_TARGET_SPEED;
            }
        }
        public static float MIN_TARGET_SPEED
        {
            get
            {
                return Parameters.MIN_TARGET_SPEED;
            }
        }
        public static float TARGET_MAX_RADIUS
        {
            get
            {
                return Parameters.TARGET_MAX_RADIUS;
            }
        }
        public static float TARGET_RADIUS
        {
            get
            {
                return Parameters.TARGET_RADIUS;
            }
        }

        /// <summary>
        /// This is the method that Init registers as LoadParameters. It returns a new instance on
        /// every call.
        /// </summary>
        public LUAParameters GetParameters()
        {
            return new LUAParameters();
        }

        public Disc Test()
        {
            return new Disc(new QuadEngine.Vec2f(0,0),QuadEngine.QuadColor.Black);
        }        
    }
}
