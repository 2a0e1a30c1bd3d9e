/*
 * Game window that renders with QuadEngine into the picture box and drives the game from a native
 * timer. The constructor sets up device, resources, parameters, the initial move-to-target mode
 * with two built-in AIs, the timer and the plugin lists; each tick advances the current GameMode
 * and redraws it. Reset, mode switches and plugin loading pause the timer, reinitialize the mode
 * with the current AI pair, and restart it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using QuadEngine;
using UFOs.Data;
using UFOs.Logic;

namespace UFOs
{
    /// <summary>
    /// Главная форма - окно игры
    /// </summary>
    public partial class MainForm : Form
    {
        public delegate void OnErrorHandler(IntPtr ErrorString);

        IQuadDevice quadDevice;
        IQuadRender quadRender;
        IQuadTimer quadTimer;
        /// <summary>
        /// Timer and error delegates are kept in fields so they are not garbage-collected while
        /// native code holds their function pointers.
        /// </summary>
        TimerProcedure timer;

        OnErrorHandler errorProc;

        GameMode gameMode;

        IDiscAI[] AI = new IDiscAI[2];

        //Конструктор формы, инициализация параметров
        public MainForm()
        {
            InitializeComponent();

            QuadEngine.QuadEngine.CreateQuadDevice(out quadDevice);
            quadDevice.CreateRender(out quadRender);

            // The render target is the 600 by 600 picture box, matching its designer size.
            quadRender.Initialize(
                pbMainField.Handle,
                600,
                600, false, TQuadShaderModel.qsm20);
            quadRender.SetTextureAdressing(TQuadTextureAdressing.qtaWrap);

            errorProc = new OnErrorHandler(OnError);
            quadDevice.SetOnErrorCallBack(Marshal.GetFunctionPointerForDelegate(errorProc));

            GraphicResources.Initialize(quadDevice, quadRender);


            Parameters.LoadParameters();

            // Инициализация игрового режима с перемещением диска по арене к случайным точкам
            gameMode = new TargetMove();
            
            AI[0] = new MyAI();
            AI[1] = new MyAI();

            // The mode is initialized before the timer starts, since each tick calls
            // gameMode.Proceed.
            gameMode.Initialize(AI[0], AI[1]);
            
            
            quadDevice.CreateTimer(out quadTimer);
            quadTimer.SetInterval(16);
            timer = new TimerProcedure(OnTimer);
            quadTimer.SetCallBack(Marshal.GetFunctionPointerForDelegate(timer));
            quadTimer.SetState(true);
            
            
            
            // Lists every file in the plugins folder, relative to the working directory, in both
            // AI lists; GetFiles throws DirectoryNotFoundException if the folder is missing.
            var dir = new DirectoryInfo("plugins");
            var files = dir.GetFiles();
            for (int i = 0; i <= files.Length - 1; i++)
            {
                listPlugins1.Items.Add(files[i].Name);
                listPlugins2.Items.Add(files[i].Name);
            }

            
            //Загрузка плагинов в форму
            Plugins.Init(this);
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Uses a fixed step of 0.01 instead of a measured delta.
            double delta = 0.01;
            gameMode.Proceed(delta);

            quadRender.BeginRender();
            quadRender.Clear((uint)new QuadColor(0.15, 0.15, 0.15, 1.0));
            quadRender.SetBlendMode(TQuadBlendMode.qbmSrcAlpha);

            gameMode.Draw();
            quadRender.EndRender();
        }

        

        /// <summary>
        /// Native timer callback: delta comes from the timer, and each frame is update, clear to
        /// dark grey, alpha blending, draw.
        /// </summary>
        private void OnTimer(ref double delta, uint Id)
        {
            gameMode.Proceed(delta);

            quadRender.BeginRender();
            quadRender.Clear((uint)new QuadColor(0.15, 0.15, 0.15, 1.0));
            quadRender.SetBlendMode(TQuadBlendMode.qbmSrcAlpha);

            gameMode.Draw();
            quadRender.EndRender();
        }

        private void OnError(IntPtr ErrorString)
        {
            MessageBox.Show(Marshal.PtrToStringAuto(ErrorString));
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // The timer is paused so no tick runs while the mode rebuilds its objects.
            quadTimer.SetState(false);
            gameMode.Initialize(AI[0], AI[1]);
            quadTimer.SetState(true);
        }

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so this may run for both the
        /// old and new button; each run builds the mode from whichever radio button is checked.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            quadTimer.SetState(false);
            if (rbTargetMove.Checked)
                gameMode = new TargetMove();
            if (rbStandTargetShoot.Checked)
                gameMode = new TargetShoot(false);
            if (rbMoveTargetShoot.Checked)
                gameMode = new TargetShoot(true);
            if (rbBattle.Checked)
                gameMode = new Battle();
            
            gameMode.Initialize(AI[0], AI[1]);
            quadTimer.SetState(true);
        }
        
        private void button2_Click(object sender, EventArgs e)
        {
            GameManager.ShowDebugInfo = !GameManager.ShowDebugInfo;
            
        }

        private void cbDebugInfo_CheckedChanged(object sender, EventArgs e)
        {
            GameManager.ShowDebugInfo = (sender as CheckBox).Checked;
        }

        /// <summary>
        /// Загрузка плагинов AI
        /// </summary>
        private void btnLoadPlugin_Click(object sender, EventArgs e)
        {
            // Each list loads its selected file from the plugins folder; no selection or a null
            // result keeps the current AI for that side, then the mode is reinitialized with the
            // pair.
            IDiscAI discAI1 = null, discAI2 = null;
            if (listPlugins1.SelectedItem != null)
            {
                discAI1 = Plugins.LoadPlugin(listPlugins1.SelectedItem.ToString(), "plugins");
            }
            if (listPlugins2.SelectedItem != null)
            {
                discAI2 = Plugins.LoadPlugin(listPlugins2.SelectedItem.ToString(), "plugins");
            }

            if (discAI1 != null)
                AI[0] = discAI1;
            if (discAI2 != null)
                AI[1] = discAI2;
            quadTimer.SetState(false);
            gameMode.Initialize(AI[0], AI[1]);
            quadTimer.SetState(true);
        }
    }
}
