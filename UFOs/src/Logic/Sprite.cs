/*
 * Textured quad drawn rotated about its position: Draw shifts the top-left corner back by
 * relativeCenterPosition so that point of the texture lands on position, then rotates about
 * position at scale 1 with the stored colour.
 */
using QuadEngine;

namespace UFOs.Logic
{
    class Sprite
    {
        
        IQuadTexture texture;
        Vec2f position;
        Vec2f relativeCenterPosition;
        QuadColor color;
        float angle;

        public Sprite(IQuadTexture texture, Vec2f relativeCenterPosition, uint color = 0xffffffff)
        {
            this.texture = texture;
            this.relativeCenterPosition = relativeCenterPosition;
            this.color = (QuadColor)color;
        }

        public Vec2f Position { set { position = value; } }
        public float Angle { set { angle = value; } }
        public QuadColor Color { set { color = value; } }

        public void Draw()
        {
            Vec2f drawPosition = position - relativeCenterPosition;
            Vec2f axis = position;
            texture.DrawRotAxis(ref drawPosition, angle, 1, ref axis, (uint)color);
        }
    }
}
