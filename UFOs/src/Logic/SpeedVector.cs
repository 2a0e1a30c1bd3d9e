/*
 * Draws the vector texture rotated about a point 3 units below its top-left corner; position and
 * angle are write-only and go straight to the sprite.
 */
using QuadEngine;

namespace UFOs.Logic
{
    class SpeedVector
    {
        Sprite sprite;

        public SpeedVector()
        {
            sprite = new Sprite(Data.GraphicResources.VectorTexture, new Vec2f(0, 3));
            sprite.Position = new Vec2f(100, 100);
        }

        public Vec2f Position { set { sprite.Position = value; } }
        public float Angle { set { sprite.Angle = value; } }

        public void Draw()
        {
            sprite.Draw();
        }
    }
}
