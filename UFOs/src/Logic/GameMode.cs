/*
 * Base for game modes: Initialize runs once per round, then Proceed and Draw run every frame.
 */
using UFOs.FX;

namespace UFOs.Logic
{
    abstract class GameMode
    {
        public abstract void Initialize(IDiscAI firstAI, IDiscAI secondAI);
        public abstract void Proceed(double delta);
        public abstract void Draw();
    }
}
