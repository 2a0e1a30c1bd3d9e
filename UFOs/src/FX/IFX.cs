/*
 * Something with an integer stage that can draw itself.
 */
namespace UFOs.FX
{
    interface IFX
    {
        int Stage { get; }
        void Draw();
    }
}
