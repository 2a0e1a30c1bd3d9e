/*
 * Maps an arena point to a grid cell, as row and column, using the same 50-unit cells as
 * GameField. The constructors take y before x.
 */
using System;
using DiscAI;

namespace FirstDiscAI
{
    public class PossOnField
    {
        public int Height;
        public int Width;

        public PossOnField(float height, float width)
        {
            // Floor rather than truncation puts points just below zero in cell -1, for example -10
            // / 50 = -0.2 → -1, which InField then rejects.
            this.Height = (int)Math.Floor(height / 50f);
            this.Width = (int)Math.Floor(width / 50f);
        }
        public PossOnField(IDisc disc)
        {
            this.Height = (int)Math.Floor(disc.PositionY / 50f);
            this.Width = (int)Math.Floor(disc.PositionX / 50f);
        }
        public bool InField()
        {
            // Accepts rows and columns 0 through 11, a 12 by 12 area, whatever GameField's size
            // is.
            if (Height >= 0 && Height <= 11 && Width >= 0 && Width <= 11)
                return true;
            else
                return false;
        }
        public PossOnField Copy()
        {
            PossOnField copy = new PossOnField(0, 0);
            copy.Height = this.Height;
            copy.Width = this.Width;
            return copy;
        }
        /// <summary>
        /// Compares row and column only. As an overload, it leaves object.Equals unchanged.
        /// </summary>
        public bool Equals(PossOnField poss)
        {
            if (this.Height == poss.Height && this.Width == poss.Width)
                return true;
            else
                return false;
        }
    }
}
