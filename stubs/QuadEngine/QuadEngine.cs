// Stand-in for QuadEngine, the native Direct3D engine the game draws with, which cannot run here.
// It keeps the engine's names for the members the game calls and draws with System.Drawing into
// the window whose handle the render is given; Vec2f and QuadColor do the real maths.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuadEngine
{
    public enum TQuadShaderModel { qsm20 }
    public enum TQuadTextureAdressing { qtaWrap }
    public enum TQuadBlendMode { qbmSrcAlpha }
    public enum TqfAlign { qfaLeft, qfaRight, qfaCenter }

    public struct TDistanceFieldParams { }

    public delegate void TimerProcedure(ref double delta, uint Id);

    public struct Vec2f
    {
        public float X;
        public float Y;

        public static readonly Vec2f Zero = new Vec2f(0, 0);

        public Vec2f(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vec2f operator +(Vec2f a, Vec2f b) { return new Vec2f(a.X + b.X, a.Y + b.Y); }
        public static Vec2f operator -(Vec2f a, Vec2f b) { return new Vec2f(a.X - b.X, a.Y - b.Y); }
        public static Vec2f operator *(Vec2f a, float k) { return new Vec2f(a.X * k, a.Y * k); }
        public static Vec2f operator /(Vec2f a, float k) { return new Vec2f(a.X / k, a.Y / k); }
        public static bool operator ==(Vec2f a, Vec2f b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vec2f a, Vec2f b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Vec2f && (Vec2f)obj == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }

        /// <summary>
        /// The zero vector stays zero.
        /// </summary>
        public Vec2f Normalize()
        {
            float length = Length();
            return length == 0 ? Zero : this / length;
        }

        public float AngleRad() { return (float)Math.Atan2(Y, X); }
        public float AngleDeg() { return (float)(AngleRad() * 180 / Math.PI); }

        public static Vec2f FromAngleRad(float angle)
        {
            return new Vec2f((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        public void RotateRad(double angle)
        {
            float x = X;
            X = (float)(x * Math.Cos(angle) - Y * Math.Sin(angle));
            Y = (float)(x * Math.Sin(angle) + Y * Math.Cos(angle));
        }
    }

    /// <summary>
    /// Colour with components from 0 to 1; as a uint it is ARGB.
    /// </summary>
    public struct QuadColor
    {
        public double R, G, B, A;

        public static readonly QuadColor Black = new QuadColor(0, 0, 0, 1);
        public static readonly QuadColor White = new QuadColor(1, 1, 1, 1);
        public static readonly QuadColor Orange = new QuadColor(1, 0.65, 0, 1);
        public static readonly QuadColor Lime = new QuadColor(0, 1, 0, 1);
        public static readonly QuadColor Silver = new QuadColor(0.75, 0.75, 0.75, 1);
        public static readonly QuadColor Purple = new QuadColor(0.5, 0, 0.5, 1);
        public static readonly QuadColor Fuchsia = new QuadColor(1, 0, 1, 1);

        public QuadColor(double r, double g, double b, double a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        private static uint Byte(double value) { return (uint)Math.Round(Math.Max(0, Math.Min(1, value)) * 255); }

        public static explicit operator uint(QuadColor c)
        {
            return Byte(c.A) << 24 | Byte(c.R) << 16 | Byte(c.G) << 8 | Byte(c.B);
        }

        public static explicit operator QuadColor(uint argb)
        {
            return new QuadColor((argb >> 16 & 0xFF) / 255d, (argb >> 8 & 0xFF) / 255d, (argb & 0xFF) / 255d, (argb >> 24) / 255d);
        }
    }

    public static class QuadEngine
    {
        public static void CreateQuadDevice(out IQuadDevice device)
        {
            device = new QuadDevice();
        }
    }

    public interface IQuadDevice
    {
        void CreateRender(out IQuadRender render);
        void CreateTimer(out IQuadTimer timer);
        void SetOnErrorCallBack(IntPtr proc);
        void CreateAndLoadTexture(byte register, string filename, out IQuadTexture texture, int patternWidth, int patternHeight, int colorKey);
        void CreateAndLoadFont(string textureFilename, string uvFilename, out IQuadFont font);
    }

    public interface IQuadRender
    {
        void Initialize(IntPtr handle, int width, int height, bool isFullscreen, TQuadShaderModel shaderModel);
        void SetTextureAdressing(TQuadTextureAdressing adressing);
        void BeginRender();
        void Clear(uint color);
        void SetBlendMode(TQuadBlendMode blendMode);
        void EndRender();
        void Rectangle(ref Vec2f pointA, ref Vec2f pointB, uint color);
    }

    public interface IQuadTexture
    {
        void Draw(ref Vec2f position, uint color = 0xFFFFFFFF);
        void DrawRotAxis(ref Vec2f position, float angle, float scale, ref Vec2f axis, uint color = 0xFFFFFFFF);
    }

    public interface IQuadTimer
    {
        void SetInterval(int interval);
        void SetCallBack(IntPtr proc);
        void SetState(bool isEnabled);
    }

    class QuadDevice : IQuadDevice
    {
        private QuadRender render = new QuadRender();

        public void CreateRender(out IQuadRender render) { render = this.render; }
        public void CreateTimer(out IQuadTimer timer) { timer = new QuadTimer(); }

        /// <summary>
        /// The stand-in reports errors as exceptions, so the callback is never called.
        /// </summary>
        public void SetOnErrorCallBack(IntPtr proc) { }

        /// <summary>
        /// Only the file name is used here: register, patternWidth, patternHeight and colorKey are
        /// ignored, so a texture is one whole image with no colour made transparent. QuadEngine
        /// instead splits the texture into frames of the pattern size and keys out colorKey.
        /// </summary>
        public void CreateAndLoadTexture(byte register, string filename, out IQuadTexture texture, int patternWidth, int patternHeight, int colorKey)
        {
            texture = new QuadTexture(render, Image.FromFile(filename.Replace('\\', Path.DirectorySeparatorChar)));
        }

        /// <summary>
        /// The font files are not read: text is written in a plain monospaced font.
        /// </summary>
        public void CreateAndLoadFont(string textureFilename, string uvFilename, out IQuadFont font)
        {
            font = new QuadFont(render);
        }
    }

    class QuadRender : IQuadRender
    {
        private Control target;
        private Bitmap frame;
        public Graphics Graphics;

        /// <summary>
        /// isFullscreen and shaderModel are ignored here, so the frame always goes into the window
        /// of the handle. QuadEngine takes over the screen when asked for full screen.
        /// </summary>
        public void Initialize(IntPtr handle, int width, int height, bool isFullscreen, TQuadShaderModel shaderModel)
        {
            target = Control.FromHandle(handle);
            frame = new Bitmap(width, height);
        }

        /// <summary>
        /// Wrapping and alpha blending are what System.Drawing does anyway.
        /// </summary>
        public void SetTextureAdressing(TQuadTextureAdressing adressing) { }
        public void SetBlendMode(TQuadBlendMode blendMode) { }

        public void BeginRender() { Graphics = Graphics.FromImage(frame); }
        public void Clear(uint color) { Graphics.Clear(Color.FromArgb((int)color)); }

        public void Rectangle(ref Vec2f pointA, ref Vec2f pointB, uint color)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)color)))
                Graphics.FillRectangle(brush, Math.Min(pointA.X, pointB.X), Math.Min(pointA.Y, pointB.Y), Math.Abs(pointB.X - pointA.X), Math.Abs(pointB.Y - pointA.Y));
        }

        public void EndRender()
        {
            Graphics.Dispose();
            Graphics = null;
            using (Graphics window = target.CreateGraphics())
                window.DrawImageUnscaled(frame, 0, 0);
        }
    }

    class QuadTexture : IQuadTexture
    {
        private QuadRender render;
        private Image image;

        public QuadTexture(QuadRender render, Image image)
        {
            this.render = render;
            this.image = image;
        }

        public void Draw(ref Vec2f position, uint color = 0xFFFFFFFF)
        {
            Vec2f axis = position;
            DrawRotAxis(ref position, 0, 1, ref axis, color);
        }

        /// <summary>
        /// The angle is in degrees; rotation and scale are about the axis point.
        /// </summary>
        public void DrawRotAxis(ref Vec2f position, float angle, float scale, ref Vec2f axis, uint color = 0xFFFFFFFF)
        {
            Graphics g = render.Graphics;
            GraphicsState state = g.Save();
            g.TranslateTransform(axis.X, axis.Y);
            g.RotateTransform(angle);
            g.ScaleTransform(scale, scale);
            g.TranslateTransform(-axis.X, -axis.Y);

            // The image is multiplied by the colour.
            QuadColor c = (QuadColor)color;
            ColorMatrix tint = new ColorMatrix();
            tint.Matrix00 = (float)c.R;
            tint.Matrix11 = (float)c.G;
            tint.Matrix22 = (float)c.B;
            tint.Matrix33 = (float)c.A;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(tint);
                g.DrawImage(image, new Rectangle((int)Math.Round(position.X), (int)Math.Round(position.Y), image.Width, image.Height),
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            g.Restore(state);
        }
    }

    class QuadFont : IQuadFont
    {
        private QuadRender render;
        private Font font = new Font(FontFamily.GenericMonospace, 10);

        public QuadFont(QuadRender render)
        {
            this.render = render;
        }

        public void TextOut(ref Vec2f Position, float AScale, string AText, uint AColor = 0xFFFFFFFF, TqfAlign AAlign = TqfAlign.qfaLeft)
        {
            using (Font scaled = new Font(font.FontFamily, font.Size * AScale))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb((int)AColor)))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = AAlign == TqfAlign.qfaLeft ? StringAlignment.Near : AAlign == TqfAlign.qfaRight ? StringAlignment.Far : StringAlignment.Center;
                render.Graphics.DrawString(AText, scaled, brush, Position.X, Position.Y, format);
            }
        }

        // The game calls none of these.
        public bool GetIsLoaded() { throw new NotSupportedException(); }
        public float GetKerning() { throw new NotSupportedException(); }
        public void LoadFromFile(string ATextureFilename, string AUVFilename) { throw new NotSupportedException(); }
        public void SetSmartColor(string AColorChar, uint AColor) { throw new NotSupportedException(); }
        public void SetDistanceFieldParams(ref TDistanceFieldParams ADistanceFieldParam) { throw new NotSupportedException(); }
        public void SetIsSmartColoring(bool Value) { throw new NotSupportedException(); }
        public void SetKerning(float AValue) { throw new NotSupportedException(); }
        public float TextHeight(string AText, float AScale = 1.0F) { throw new NotSupportedException(); }
        public float TextWidth(string AText, float AScale = 1.0F) { throw new NotSupportedException(); }
    }

    class QuadTimer : IQuadTimer
    {
        private Timer timer = new Timer();
        private Stopwatch clock = new Stopwatch();
        private TimerProcedure callBack;

        public QuadTimer()
        {
            timer.Tick += delegate
            {
                // The callback gets the seconds since the previous tick.
                double delta = clock.Elapsed.TotalSeconds;
                clock.Restart();
                callBack(ref delta, 0);
            };
        }

        public void SetInterval(int interval) { timer.Interval = interval; }

        public void SetCallBack(IntPtr proc)
        {
            callBack = (TimerProcedure)Marshal.GetDelegateForFunctionPointer(proc, typeof(TimerProcedure));
        }

        public void SetState(bool isEnabled)
        {
            timer.Enabled = isEnabled;
            clock.Restart();
        }
    }
}
