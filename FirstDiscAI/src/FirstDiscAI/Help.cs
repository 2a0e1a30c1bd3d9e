/*
 * Static helpers for angles and file logging. The angle helpers return radians from Math.Atan2 in
 * arena coordinates, with the y difference as the first argument, which is how GameField and
 * DiscAI steer and aim. Each PutInLog overload appends to WriteLines2.txt in the working
 * directory, opening and closing the file on every call, and ends its entry with two blank lines.
 */
using System;
using DiscAI;
using System.IO;

namespace FirstDiscAI
{
    class Help
    {
        #region Описатели углов
        //возвращает направления перемещения диска
        public static float GetAngleSpeed(IMyDisc myDisc)
        {
            // Gives the direction of travel in (-π, π]; Atan2(0, 0) is 0, so a disc at rest
            // reports heading 0.
            return (float)Math.Atan2(myDisc.SpeedY, myDisc.SpeedX);
        }
        private static float GetAngle(IMyDisc myDisc)
        {
            if (myDisc.SpeedX > 0)
                return (float)Math.Atan(myDisc.SpeedY / myDisc.SpeedX);

            else if (myDisc.SpeedY < 0)
                return (float)(Math.Atan(myDisc.SpeedY / myDisc.SpeedX) - Math.PI);
            else
                return (float)(Math.Atan(myDisc.SpeedY / myDisc.SpeedX) + Math.PI);
        }
        //угол на противника
        public static float GetAngleOnEnemy(IMyDisc myDisc, IDisc disc)
        {
            // Gives the angle from this disc to the other. For example, an enemy at +100 in x and
            // +100 in y gives π/4.
            return (float)Math.Atan2(
                disc.PositionY - myDisc.PositionY,
                disc.PositionX - myDisc.PositionX);
        }
        #endregion


        public static void PutInLog(GameField gameField)
        {
            using (StreamWriter sw = new StreamWriter("WriteLines2.txt", true))
            {
                string stringFormat = "{0, 30}";
                string line = String.Empty;
                // Uses the same cell and row formatting as DiscAI.DebugInfo, but writes each row
                // on its own line.
                for (int i = 0; i < gameField.FieldHeight; i++)
                {
                    for (int j = 0; j < gameField.FieldWidth; j++)
                    {
                        line += String.Format("{0,2}", gameField.Field[i, j]);
                    }
                    sw.WriteLine(String.Format(stringFormat, line));
                    line = String.Empty;
                }
                sw.WriteLine();
                sw.WriteLine();
            }
        }
        public static void PutInLog(float value)
        {
            using (StreamWriter sw = new StreamWriter("WriteLines2.txt", true))
            {
                sw.WriteLine(value);
                sw.WriteLine();
                sw.WriteLine();
            }
        }
        public static void PutInLog(PossOnField poss)
        {
            using (StreamWriter sw = new StreamWriter("WriteLines2.txt", true))
            {
                sw.WriteLine(poss.Height + " " + poss.Width);
                sw.WriteLine();
                sw.WriteLine();
            }
        }
    }
}
