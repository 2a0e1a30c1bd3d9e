/*
 * Keeps a character grid of the arena in 50-unit cells and uses it to steer the disc away from
 * enemy bullets. Each tick the caller clears it and then marks the own disc 'D', the enemy 'E' and
 * each enemy bullet with its straight track as 'T'. Evasion walks the current heading cell by
 * cell; on meeting a 'T' it marks that whole heading 'T' through BlockMyPath and tries again. When
 * the disc itself stands on a 'T', GetFreePoss searches outward for a cell that is neither 'T' nor
 * 'B', and the disc heads there. That search stamps threatened cells 'B', so the grid changes
 * while it runs.
 */
using System;
using System.Collections.Generic;
using DiscAI;

namespace FirstDiscAI
{
    public class GameField
    {
        private int _FieldHeight;
        private int _FieldWidth;
        private char[,] _Field;
        private PossOnField _MyPoss;
        private PossOnField _EnemyPoss;
        private List<PossOnField> _BulletsPoss = new List<PossOnField>();

        private List<IBullet> bullets;
        private IMyDisc myDisc;
        private IDisc enemyDisc;

        public int FieldHeight
        {
            get { return _FieldHeight; }
        }
        public int FieldWidth
        {
            get { return _FieldWidth; }
        }
        public char[,] Field
        {
            get { return _Field; }
        }
        public PossOnField MyPoss
        {
            get { return _MyPoss; }
        }
        public PossOnField EnemyPoss
        {
            get { return _EnemyPoss; }
        }


        public GameField()
        {
            // Math.Ceiling gives a partial strip at the far edge its own row or column; for
            // example, a height of 610 gives 12.2 and so 13 rows.
            this._FieldHeight = (int)Math.Ceiling(Parameters.ARENA_HEIGHT / 50f);
            this._FieldWidth = (int)Math.Ceiling(Parameters.ARENA_WIDTH / 50f);
            this._Field = new char[FieldHeight, FieldWidth];
            for (int i = 0; i < FieldHeight; i++)
            {
                for (int j = 0; j < FieldWidth; j++)
                {
                    this._Field[i, j] = '_';
                }
            }
        }

        //очищает поле
        public void Clear()
        {
            for (int i = 0; i < FieldHeight; i++)
            {
                for (int j = 0; j < FieldWidth; j++)
                {
                    this._Field[i, j] = '_';
                }
            }
        }

        #region методы для работы с полем
        //устанавливает значение поля
        private void SetFieldValue(int height, int width, char value)
        {
            // Only the array's own bounds apply, so an index outside the grid throws
            // IndexOutOfRangeException.
            this._Field[height, width] = value;
        }
        //возвращает значение поля
        public char GetFieldValue(int height, int width)
        {
            return this._Field[height, width];
        }
        #endregion

        #region методы для работы с элементами поля        
        //обновление координат
        //МОЯ ПОЗИЦИЯ
        public void UpdateMyPoss(IDisc disc)
        {
            // On the first call only, the disc is also kept as myDisc, and later calls keep that
            // first reference. The cast throws if the disc does not implement IMyDisc.
            if (this.MyPoss == null)
            {
                this.myDisc = (IMyDisc)disc;
                this._MyPoss = new PossOnField(disc);
                SetFieldValue(this._MyPoss.Height, this._MyPoss.Width, 'D');
            }
            else
            {
                // The cell recorded last time is blanked before the new one is marked, so a call
                // made without Clear leaves no stale 'D'.
                SetFieldValue(this._MyPoss.Height, this._MyPoss.Width, '_');
                _MyPoss = new PossOnField(disc);
                SetFieldValue(this._MyPoss.Height, this._MyPoss.Width, 'D');
            }
        }
        //ПОЗИЦИЯ ПРОТИВНИКА
        public void UpdateEnemyPoss(IDisc disc)
        {
            if (this.EnemyPoss == null)
            {
                this._EnemyPoss = new PossOnField(disc);
                SetFieldValue(this._EnemyPoss.Height, this._EnemyPoss.Width, 'E');
            }
            else
            {
                SetFieldValue(this._EnemyPoss.Height, this._EnemyPoss.Width, '_');
                _EnemyPoss = new PossOnField(disc);
                SetFieldValue(this._EnemyPoss.Height, this._EnemyPoss.Width, 'E');
            }
        }
        //ПОЗИЦИЯ ПУЛЬ
        public void UpdateBulletsPoss(List<IBullet> bulletsNew)
        {
            // A bullet whose IsMine(myDisc) is true is skipped, so myDisc must already have been
            // set by UpdateMyPoss.
            foreach (IBullet bullet in bulletsNew)
            {
                if (!bullet.IsMine(myDisc))
                {
                    PossOnField bulletPoss = new PossOnField(bullet.PositionY, bullet.PositionX);

                    if (bulletPoss.InField())
                    {
                        // This 'B' is overwritten by the first 'T' below, because the track starts
                        // at the bullet's own position; after this method the bullet's cell reads
                        // 'T'.
                        SetFieldValue(bulletPoss.Height, bulletPoss.Width, 'B');

                        float angle = bullet.DirectionAngle;

                        float tmpX = bullet.PositionX;
                        float tmpY = bullet.PositionY;
                        PossOnField newPoss = new PossOnField(tmpY, tmpX);
                        // Each step moves one unit along the heading, so steep paths skip no
                        // cells.
                        while (newPoss.InField())
                        {
                            SetFieldValue(newPoss.Height, newPoss.Width, 'T');
                            // DirectionAngle is used as radians, with x along cos and y along sin,
                            // which is the same convention as Atan2(SpeedY, SpeedX) for the disc's
                            // heading.
                            tmpX += (float)Math.Cos(angle);
                            tmpY += (float)Math.Sin(angle);
                            newPoss = new PossOnField(tmpY, tmpX);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks as 'T' the straight line from the disc's position along mySpeedAngle to the arena
        /// edge, one unit of x per step. The first step is the disc's own cell, so when the disc is
        /// inside the arena it ends up standing on a 'T'. That is what sends the next Evasion call
        /// into its GetFreePoss branch.
        /// </summary>
        public void BlockMyPath(float mySpeedAngle)
        {
            float tmpX = myDisc.PositionX;
            float tmpY = myDisc.PositionY;

            // A left-pointing heading (|angle| > π/2) steps x down while y moves by tan(angle) per
            // unit. For example, with angle 3π/4 (tan = -1), from (100, 100) the steps go to (99,
            // 101), then (98, 102).
            if (mySpeedAngle < -(float)Math.PI / 2 || mySpeedAngle > (float)Math.PI / 2)
            {
                while (tmpX > 0)
                {
                    PossOnField poss = new PossOnField(tmpY, tmpX);
                    // Rows outside the arena are skipped so that SetFieldValue stays in bounds.
                    // Columns are bounded by the loop condition instead.
                    if (0 < tmpY && tmpY < Parameters.ARENA_HEIGHT)
                        SetFieldValue(poss.Height, poss.Width, 'T');
                    tmpX--;
                    tmpY -= (float)Math.Tan(mySpeedAngle);
                }
            }
            // A right-pointing heading steps x up, and since -tan(-angle) equals tan(angle), y
            // rises by tan(angle) per unit. An angle of exactly ±π/2 matches neither branch, and
            // nothing is marked.
            if (mySpeedAngle > -(float)Math.PI / 2 && mySpeedAngle < (float)Math.PI / 2)
            {
                while (tmpX < Parameters.ARENA_WIDTH)
                {
                    PossOnField poss = new PossOnField(tmpY, tmpX);
                    if (0 < tmpY && tmpY < Parameters.ARENA_HEIGHT)
                        SetFieldValue(poss.Height, poss.Width, 'T');
                    tmpX++;
                    tmpY -= (float)Math.Tan(-mySpeedAngle);
                }
            }
        }
        #endregion



        /// <summary>
        /// Gives the heading in grid units from the own cell to the enemy's cell, with rows as y
        /// and columns as x to match GetAngleSpeed. Both positions must have been updated first.
        /// </summary>
        public float GoToEnemy()
        {
            float mySpeedAngle = (float)Math.Atan2(
                this._EnemyPoss.Height - this._MyPoss.Height,
                this._EnemyPoss.Width - this._MyPoss.Width);
            return mySpeedAngle;
        }
        /// <summary>
        /// For example, with the own cell at row 5, column 5 and a target at row 4, column 6, this
        /// gives Atan2(-1, 1) = -π/4.
        /// </summary>
        public float GoTo(int height, int width)
        {
            float mySpeedAngle = (float)Math.Atan2(
                height - this._MyPoss.Height,
                width - this._MyPoss.Width);
            return mySpeedAngle;
        }

        /// <summary>
        /// Returns the heading to accelerate along. It starts from the current direction of travel,
        /// which is 0 for a disc at rest.
        /// </summary>
        public float Evasion()
        {
            float angle = Help.GetAngleSpeed(myDisc);

            // A 'T' under the disc means it sits on a bullet track or on a path BlockMyPath just
            // marked. If the search finds nothing, it returns (-1, -1), which fails InField, and
            // the current heading is kept.
            if (GetFieldValue(MyPoss.Height, MyPoss.Width) == 'T')
            {
                List<PossOnField> badPoss = new List<PossOnField>();
                badPoss.Add(MyPoss);
                PossOnField newPoss = GetFreePoss(badPoss);
                if (newPoss.InField())
                {
                    angle = this.GoTo(newPoss.Height, newPoss.Width);
                }
            }
            // Skipped when the disc is at rest.
            if (myDisc.SpeedX != 0 || myDisc.SpeedY != 0)
            {
                float tmpX = myDisc.PositionX;
                float tmpY = myDisc.PositionY;
                PossOnField newPoss = new PossOnField(tmpY, tmpX);
                // Exactly ±π/2 matches neither step below, so a vertical heading is not checked.
                if (angle != -(float)Math.PI / 2 && angle != (float)Math.PI / 2)
                {
                    while (newPoss.InField())
                    {
                        // The own cell is left out here because a 'T' there is handled by the
                        // GetFreePoss step above.
                        if (
                            !newPoss.Equals(MyPoss)
                            &&
                            GetFieldValue(newPoss.Height, newPoss.Width) == 'T' 
                            )
                        {
                            // BlockMyPath marks the whole heading 'T', own cell included, so the
                            // recursive call takes the GetFreePoss branch and steers toward a free
                            // cell. Its new heading is then checked the same way.
                            BlockMyPath(angle);
                            return Evasion();
                        }
                        // Uses the same stepping as BlockMyPath, so the probe follows exactly the
                        // line that a block would mark.
                        if (angle < -(float)Math.PI / 2 || angle > (float)Math.PI / 2)
                        {
                            tmpX--;
                            tmpY -= (float)Math.Tan(angle);
                        }
                        else if (angle > -(float)Math.PI / 2 && angle < (float)Math.PI / 2)
                        {
                            tmpX++;
                            tmpY -= (float)Math.Tan(-angle);
                        }
                        newPoss = new PossOnField(tmpY, tmpX);
                    }
                }
            }
            return angle;
        }
        /// <summary>
        /// A breadth-first search outward from the badPoss cells through 'T' cells. A probed cell
        /// that is neither 'T' nor 'B' is returned at once, so a '_', 'D' or 'E' cell counts as
        /// free. A 'T' cell is stamped 'B' and joins the next frontier, and 'B' cells are passed
        /// over. Each deeper call needs at least one 'T' turned into 'B' and the grid is finite, so
        /// the recursion ends.
        /// </summary>
        public PossOnField GetFreePoss(List<PossOnField> badPoss)
        {
            List<PossOnField> newBadPoss = new List<PossOnField>();
            foreach (PossOnField bp in badPoss)
            {
                // One copy is moved around each bad cell for nine probes. From (row 5, column 5)
                // they visit (5,4), (4,4), (4,5), (4,6), (5,6), (6,6), (6,5), (6,4), (6,3), and
                // the first free cell found is returned.
                PossOnField iPoss = bp.Copy();
                iPoss.Width--;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        // The 'B' keeps this cell out of later frontiers. It stays on the grid
                        // until the next Clear, so Evasion's later path checks no longer treat the
                        // cell as 'T'.
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if(this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Height--;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Width++;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Width++;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Height++;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Height++;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Width--;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Width--;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
                iPoss.Width--;
                if (iPoss.InField())
                {
                    if (this.GetFieldValue(iPoss.Height, iPoss.Width) == 'T')
                    {
                        newBadPoss.Add(iPoss.Copy());
                        SetFieldValue(iPoss.Height, iPoss.Width, 'B');
                    }
                    else if (this.GetFieldValue(iPoss.Height, iPoss.Width) != 'B')
                        return iPoss;
                }
            }
            // No free cell is reachable: a cell outside the field tells the caller to keep its
            // heading.
            if (newBadPoss.Count == 0)
                return new PossOnField(-1, -1);
            // The next level expands only the cells found threatened at this level.
            return GetFreePoss(newBadPoss);
        }
    }
}
