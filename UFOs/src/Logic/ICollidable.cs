using QuadEngine;

namespace UFOs.Logic
{
    /// <summary>
    /// A round object that discs and targets test for contact.
    /// </summary>
    public interface ICollidable
    {
        Vec2f Position { get; }
        float Radius { get; }
    }
}
