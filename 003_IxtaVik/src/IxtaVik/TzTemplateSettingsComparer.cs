/*
 * Sorts template settings: system entries come first, ordered by SystemIndex and then by Name;
 * non-system entries follow, ordered by Name. Example: system index 1 named Z, system index 2
 * named B and a user entry A sort as Z, B, A.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    public class TzTemplateSettingsComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object _x, object _y)
        {
            TzTemplateSettings x = (TzTemplateSettings)_x;
            TzTemplateSettings y = (TzTemplateSettings)_y;

            if (!x.IsSystem && !y.IsSystem)
                return string.Compare(x.Name, y.Name);

            if (x.IsSystem && !y.IsSystem)
                return -1;

            if (!x.IsSystem && y.IsSystem)
                return 1;

            int indexX = x.SystemIndex;
            int indexY = y.SystemIndex;

            if (indexX == indexY)
                return string.Compare(x.Name, y.Name);

            return indexX.CompareTo(indexY);
        }

        #endregion
    }
}
