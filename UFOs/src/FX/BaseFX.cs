/*
 * Screen effects register themselves in GameManager.fxList from the BaseFX constructor, so
 * creating one is enough for GameManager.Draw to draw it every frame until ClearAll empties the
 * list. GameOver draws a black box at the arena centre with orange "Game over" text.
 */
using QuadEngine;
using UFOs.Logic;

namespace UFOs.FX
{
    abstract class BaseFX : IFX
    {
        protected int stage;
        public abstract void Draw();
        int IFX.Stage { get { return stage; } }
        public BaseFX() { GameManager.fxList.Add(this); }
    }

    class GameOver : BaseFX
    {
        public override void Draw()
        {
            IQuadRender R = Data.GraphicResources.Render;
            // The box is 120 wide and 35 tall. It starts 5 above the centre line where the text is
            // drawn.
            Vec2f topLeft = new Vec2f(Parameters.ARENA_WIDTH / 2 - 60, Parameters.ARENA_HEIGHT / 2 - 5);
            Vec2f bottomRight = new Vec2f(Parameters.ARENA_WIDTH / 2 + 60, Parameters.ARENA_HEIGHT / 2 + 30);

            R.Rectangle(ref topLeft, ref bottomRight, (uint)QuadColor.Black);

            IQuadFont font = UFOs.Data.GraphicResources.MainFont;
            Vec2f pos = new Vec2f(Parameters.ARENA_WIDTH / 2, Parameters.ARENA_HEIGHT / 2);
            font.TextOut(ref pos, 1, "Game over", (uint)QuadColor.Orange, TqfAlign.qfaCenter);
        }
    }
}
