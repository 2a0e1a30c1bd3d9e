/*
 * Feeds GameField fake discs and bullets, then reads back its grid and the angle Evasion picks.
 * Positions map to cells 50 pixels wide, so (75, 125) is column 1 of row 2 and (325, 325) is
 * column 6 of row 6. A bullet marks 'T' along its heading to the edge of the grid, and one owned
 * by the disc marks no 'T' or 'B'. GetFieldValue takes the row first, then the column.
 */
using System;
using System.Collections.Generic;
using FirstDiscAI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The grid that FirstDiscAI's battle steers by.
    /// </summary>
    public class GameFieldTests
    {
        /// <summary>
        /// Only position and speed can be set, since they are the inputs these tests vary; the
        /// other members return fixed values or do nothing.
        /// </summary>
        class FakeDisc : IMyDisc
        {
            public float PositionX { get; set; }
            public float PositionY { get; set; }
            public int Health { get { return 10; } }
            public float SpeedX { get; set; }
            public float SpeedY { get; set; }
            public bool AccelerationIsOn { get { return false; } }
            public float AccelerationAngle { get { return 0; } }
            public float CoolDownTimer { get { return 0; } }
            public void SetAccelerationOn(float angle) { }
            public void SetAccelerationOff() { }
            public bool Shoot(float angle) { return false; }
        }

        class FakeBullet : IBullet
        {
            public float PositionX { get; set; }
            public float PositionY { get; set; }
            public float DirectionAngle { get; set; }
            public float Speed { get { return 250; } }
            /// <summary>
            /// Left null, the bullet belongs to no disc, so it counts as an enemy's.
            /// </summary>
            public IMyDisc Owner;
            public bool IsMine(IMyDisc disc) { return disc == Owner; }
        }

        static int Count(GameField field, char mark)
        {
            int count = 0;
            foreach (char cell in field.Field)
                if (cell == mark)
                    count++;
            return count;
        }

        [Fact]
        public void EnemyBulletMarksItsPathAndOwnBulletNothing()
        {
            FakeDisc me = new FakeDisc { PositionX = 325, PositionY = 525 };
            GameField field = new GameField();
            field.UpdateMyPoss(me);

            field.UpdateBulletsPoss(new List<IBullet> { new FakeBullet { PositionX = 75, PositionY = 125, Owner = me } });
            Assert.Equal(0, Count(field, 'T') + Count(field, 'B'));

            // Heading right from column 1 of row 2, to the edge.
            field.UpdateBulletsPoss(new List<IBullet> { new FakeBullet { PositionX = 75, PositionY = 125 } });
            Assert.Equal(11, Count(field, 'T'));
            for (int width = 1; width < 12; width++)
                Assert.Equal('T', field.GetFieldValue(2, width));
        }

        [Fact]
        public void EvasionTurnsAwayWhenMyCellIsOnAPath()
        {
            FakeDisc me = new FakeDisc { PositionX = 325, PositionY = 325 };
            GameField field = new GameField();
            field.UpdateMyPoss(me);
            Assert.Equal(0f, field.Evasion());

            // (75, 325) is column 1 of row 6, the disc's row; heading right at angle 0, the bullet
            // passes through the disc's column 6. A sine below -0.5 means a heading at least 30
            // degrees toward smaller Y, which is the row above.
            field.UpdateBulletsPoss(new List<IBullet> { new FakeBullet { PositionX = 75, PositionY = 325 } });
            // Off the bullet's row 6, to a free cell of the row above.
            Assert.True(Math.Sin(field.Evasion()) < -0.5);
        }

        [Fact]
        public void EvasionTurnsBackFromAPathAheadAndKeepsItsHeadingWhenNoCellIsFree()
        {
            // Heading right along row 6 toward a bullet path that crosses it in column 4.
            FakeDisc me = new FakeDisc { PositionX = 125, PositionY = 325, SpeedX = 100, SpeedY = 10 };
            GameField field = new GameField();
            field.UpdateMyPoss(me);
            // The bullet starts in column 9 of row 1 and heads at 135 degrees, one cell toward
            // smaller columns and larger rows per step: (9,1), (8,2), (7,3), (6,4), (5,5), (4,6).
            // Its path therefore crosses row 6 in column 4, ahead of the disc in column 2, and
            // Evasion answers pi, straight back.
            field.UpdateBulletsPoss(new List<IBullet> { new FakeBullet { PositionX = 475, PositionY = 75, DirectionAngle = 3 * (float)Math.PI / 4 } });
            Assert.Equal((float)Math.PI, field.Evasion());

            // A bullet along every row puts every cell on a path.
            me = new FakeDisc { PositionX = 325, PositionY = 325 };
            field = new GameField();
            field.UpdateMyPoss(me);
            List<IBullet> bullets = new List<IBullet>();
            for (int row = 0; row < 12; row++)
                bullets.Add(new FakeBullet { PositionX = 5, PositionY = 25 + 50 * row });
            field.UpdateBulletsPoss(bullets);
            Assert.Equal(0f, field.Evasion());
        }
    }
}
