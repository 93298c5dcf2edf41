using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class UnlockTable
    {
        public int[] Results;

        public UnlockTable(int[] results)
        {
            Results = results;
        }

        public bool IsItemUnlocked(UnlockableItem item)
        {
            switch (item)
            {
                case UnlockableItem.Item00: return true;
                case UnlockableItem.Item01:
                    if (Results[3] > 1) return true;
                    return false;
                case UnlockableItem.Item02:
                    if (Results[10] > 1) return true;
                    return false;
                case UnlockableItem.Item03:
                    if (Results[17] > 1) return true;
                    return false;
                case UnlockableItem.Item04:
                    if (Results[20] > 1) return true;
                    return false;
                case UnlockableItem.Item05:
                    if (Results[23] > 1) return true;
                    return false;
                case UnlockableItem.Item06: return true;
                case UnlockableItem.Item07:
                    if (Results[12] > 1) return true;
                    return false;
                case UnlockableItem.Item08:
                    if (Results[4] > 1) return true;
                    return false;
                case UnlockableItem.Item09:
                    if (Results[14] > 1) return true;
                    return false;
                case UnlockableItem.Item10:
                    if (Results[8] > 1) return true;
                    return false;
                case UnlockableItem.Item11:
                    if (Results[15] > 1) return true;
                    return false;
                case UnlockableItem.Item12:
                    if (Results[0] > 1) return true;
                    return false;
                case UnlockableItem.Item13:
                    if (Results[18] > 1) return true;
                    return false;
                case UnlockableItem.Item14:
                    if (Results[2] > 1) return true;
                    return false;
                case UnlockableItem.Item15:
                    if (Results[21] > 1) return true;
                    return false;
                case UnlockableItem.Item16: return true;
                case UnlockableItem.Item17:
                    if (Results[5] > 0) return true;
                    return false;
                case UnlockableItem.Item18:
                    if (Results[1] > 1) return true;
                    return false;
                case UnlockableItem.Item19:
                    if (Results[9] > 1) return true;
                    return false;
                case UnlockableItem.Item20:
                    if (Results[11] > 0) return true;
                    return false;
                case UnlockableItem.Item21:
                    if (Results[13] > 1) return true;
                    return false;
                case UnlockableItem.Item22:
                    if (Results[16] > 1) return true;
                    return false;
                case UnlockableItem.Item23:
                    if (Results[23] > 0) return true;
                    return false;
                case UnlockableItem.Item24:
                    if (Results[5] > 1) return true;
                    return false;
                case UnlockableItem.Item25:
                    if (Results[17] > 0) return true;
                    return false;
                case UnlockableItem.Item26:
                    if (Results[20] > 0) return true;
                    return false;
                case UnlockableItem.Item27:
                    if (Results[6] > 1) return true;
                    return false;
                case UnlockableItem.Item28:
                    if (Results[7] > 1) return true;
                    return false;
                case UnlockableItem.Item29:
                    if (Results[19] > 1) return true;
                    return false;
                case UnlockableItem.Item30:
                    if (Results[22] > 1) return true;
                    return false;
                case UnlockableItem.Item31:
                    if (Results[11] > 1) return true;
                    return false;
                default: return false;
            }
        }

        public bool IsPieceUnlocked(int index)
        {
            switch (index)
            {
                case 0: return true;
                case 1:
                    if (Results[23] > 0) return true;
                    return false;
                case 2:
                    if (Results[6] > 2) return true;
                    return false;
                case 3:
                    if (Results[0] > 2) return true;
                    return false;
                case 4:
                    if (Results[14] > 0) return true;
                    return false;
                case 5:
                    if (Results[23] > 2) return true;
                    return false;
                case 6:
                    if (Results[18] > 2) return true;
                    return false;
                case 7:
                    if (Results[19] > 2) return true;
                    return false;
                case 8:
                    if (Results[20] > 2) return true;
                    return false;
                case 9:
                    if (Results[21] > 2) return true;
                    return false;
                case 10:
                    if (Results[22] > 2) return true;
                    return false;
                case 11: return true;
                case 12:
                    if (Results[1] > 2) return true;
                    return false;
                case 13:
                    if (Results[8] > 2) return true;
                    return false;
                case 14:
                    if (Results[2] > 2) return true;
                    return false;
                case 15:
                    if (Results[3] > 2) return true;
                    return false;
                case 16:
                    if (Results[4] > 2) return true;
                    return false;
                case 17:
                    if (Results[2] > 0) return true;
                    return false;
                case 18:
                    if (Results[5] > 2) return true;
                    return false;
                case 19:
                    if (Results[0] > 0) return true;
                    return false;
                case 20:
                    if (Results[7] > 2) return true;
                    return false;
                case 21:
                    if (Results[8] > 0) return true;
                    return false;
                case 22:
                    if (Results[9] > 2) return true;
                    return false;
                case 23:
                    if (Results[10] > 2) return true;
                    return false;
                case 24:
                    if (Results[11] > 2) return true;
                    return false;
                case 25:
                    if (Results[12] > 2) return true;
                    return false;
                case 26:
                    if (Results[17] > 2) return true;
                    return false;
                case 27:
                    if (Results[1] > 0) return true;
                    return false;
                case 28:
                    if (Results[16] > 2) return true;
                    return false;
                case 29:
                    if (Results[13] > 2) return true;
                    return false;
                case 30:
                    if (Results[14] > 2) return true;
                    return false;
                case 31:
                    if (Results[15] > 2) return true;
                    return false;
                default: return false;
            }
        }

        public static Point[] GetNewUnlocks(int circuit, int newResult, int oldResult)
        {
            List<Point> list = new List<Point>();
            if (newResult <= oldResult) return list.ToArray();
            switch (circuit)
            {
                case 0:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(3, 19));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 12));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 3));
                    return list.ToArray();
                case 1:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(3, 27));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 18));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 12));
                    return list.ToArray();
                case 2:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 4));
                        list.Add(new Point(3, 17));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 14));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 14));
                    return list.ToArray();
                case 3:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 5));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 1));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 15));
                    return list.ToArray();
                case 4:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 6));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 8));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 16));
                    return list.ToArray();
                case 5:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 7));
                        list.Add(new Point(2, 17));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 24));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 18));
                    return list.ToArray();
                case 6:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 8));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 27));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 2));
                    return list.ToArray();
                case 7:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 9));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 28));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 20));
                    return list.ToArray();
                case 8:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 10));
                        list.Add(new Point(3, 21));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 10));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 13));
                    return list.ToArray();
                case 9:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 11));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 19));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 22));
                    return list.ToArray();
                case 10:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 12));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 2));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 23));
                    return list.ToArray();
                case 11:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 13));
                        list.Add(new Point(2, 20));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 31));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 24));
                    return list.ToArray();
                case 12:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 14));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 7));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 25));
                    return list.ToArray();
                case 13:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 15));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 21));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 29));
                    return list.ToArray();
                case 14:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 16));
                        list.Add(new Point(3, 4));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 9));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 30));
                    return list.ToArray();
                case 15:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 17));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 11));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 31));
                    return list.ToArray();
                case 16:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 18));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 22));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 28));
                    return list.ToArray();
                case 17:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 19));
                        list.Add(new Point(2, 25));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 3));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 26));
                    return list.ToArray();
                case 18:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 20));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 13));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 6));
                    return list.ToArray();
                case 19:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 21));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 29));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 7));
                    return list.ToArray();
                case 20:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(1, 22));
                        list.Add(new Point(2, 26));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 4));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 8));
                    return list.ToArray();
                case 21:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 23));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 15));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 9));
                    return list.ToArray();
                case 22:
                    if (newResult >= 1 && oldResult < 1) list.Add(new Point(1, 24));
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 30));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 10));
                    return list.ToArray();
                case 23:
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(2, 23));
                        list.Add(new Point(3, 1));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 5));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 5));
                    return list.ToArray();
            }
            return list.ToArray();
        }
    }
}
