/*
 * Gives native AI plugins indexed access to the shared bullet list. It keeps a reference to the
 * list, not a copy, so GetLength and Get reflect bullets added or removed after construction.
 */
using System.Collections.Generic;
using UFOs.Logic;

namespace UFOs.Logic
{
    class DelphiBulletsCollection: IDelphiBulletsCollection
    {
        private List<IBullet> bulletsList;

        public DelphiBulletsCollection(List<IBullet> bulletsList)
        {
            this.bulletsList = bulletsList;
        }

        int IDelphiBulletsCollection.GetLength()
        {
            return bulletsList.Count;
        }

        IDelphiBullet IDelphiBulletsCollection.Get(int i)
        {
            // as gives null for any entry that is not an IDelphiBullet.
            return bulletsList[i] as IDelphiBullet;
        }
    }
}
