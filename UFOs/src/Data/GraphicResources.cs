/*
 * Keeps the shared textures, the font and the renderer as static fields, filled by one Initialize
 * call that loads each asset from a file under data. Drawing code elsewhere reads these fields
 * directly, so Initialize has to run before any Disc or Bullet is constructed, since their sprites
 * take a texture from here.
 */
using QuadEngine;

namespace UFOs.Data
{
    static class GraphicResources
    {
        public static IQuadTexture UfoTexture;
        public static IQuadTexture VectorTexture;
        public static IQuadTexture TargetTexture;
        public static IQuadTexture BulletTexture;
        public static IQuadTexture LaserTexture;
        public static IQuadTexture FloorTexture;

        public static IQuadFont MainFont;

        public static IQuadRender Render; // эту библиотеку сохраняю для FX'ов

        public static void Initialize(IQuadDevice QuadDevice, IQuadRender QuadRender)
        {
            Render = QuadRender;
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\ufo.png", out UfoTexture, 0, 0, -1);
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\vector.png", out VectorTexture, 0, 0, -1);
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\target.png", out TargetTexture, 0, 0, -1);
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\bullet.png", out BulletTexture, 0, 0, -1);
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\laser.png", out LaserTexture, 0, 0, -1);
            QuadDevice.CreateAndLoadTexture(0, "data\\textures\\floor.png", out FloorTexture, 0, 0, -1);
            // The font needs two files: a bitmap of the glyphs and a separate .qef file.
            QuadDevice.CreateAndLoadFont("data\\fonts\\tex.bmp", "data\\fonts\\uv.qef", out MainFont);
        }
    }
}
