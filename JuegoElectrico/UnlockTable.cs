/*
 * Decides which scenery items and track pieces are available from an array of per-circuit results.
 * Also lists what a better result on one circuit newly unlocks. The thresholds tested against
 * Results (above 0, 1 or 2) line up with the levels 1, 2 and 3 that GetNewUnlocks steps through.
 * GetNewUnlocks is static and never reads Results, so the two tables must be kept in step by hand.
 * Its entries with X equal to 3 use the same piece index and level that IsPieceUnlocked tests:
 * circuit 0 at level 1 yields (3, 19), and piece 19 needs Results[0] > 0.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class UnlockTable
    {
        /// <summary>
        /// The caller's array is kept by reference, so later writes to it change what both checks
        /// return. Indexes 0 to 23 are read, so a shorter array throws when one of the missing
        /// slots is reached.
        /// </summary>
        public int[] Results;

        public UnlockTable(int[] results)
        {
            Results = results;
        }

        /// <summary>
        /// Each of the 24 circuit indexes appears in exactly one item check with threshold &gt; 1,
        /// so every circuit unlocks one item at level 2. Five circuits also unlock one item at
        /// level 1.
        /// </summary>
        public bool IsItemUnlocked(UnlockableItem item)
        {
            switch (item)
            {
                // Neumaticos1, Grada1 and Bandera1 need no result at all.
                case UnlockableItem.Neumaticos1: return true;
                case UnlockableItem.Neumaticos2:
                    // > 1 means the circuit's result has reached level 2; for example Results[3] =
                    // 2 unlocks this item and Results[3] = 1 does not.
                    return Results[3] > 1;
                case UnlockableItem.Neumaticos3:
                    return Results[10] > 1;
                case UnlockableItem.Neumaticos4:
                    return Results[17] > 1;
                case UnlockableItem.Neumaticos5:
                    return Results[20] > 1;
                case UnlockableItem.Neumaticos6:
                    return Results[23] > 1;
                case UnlockableItem.Grada1: return true;
                case UnlockableItem.Grada2:
                    return Results[12] > 1;
                case UnlockableItem.Grada3:
                    return Results[4] > 1;
                case UnlockableItem.Grada4:
                    return Results[14] > 1;
                case UnlockableItem.Grada5:
                    return Results[8] > 1;
                case UnlockableItem.Grada6:
                    return Results[15] > 1;
                case UnlockableItem.Valla1:
                    return Results[0] > 1;
                case UnlockableItem.Valla2:
                    return Results[18] > 1;
                case UnlockableItem.Valla3:
                    return Results[2] > 1;
                case UnlockableItem.Valla4:
                    return Results[21] > 1;
                case UnlockableItem.Bandera1: return true;
                case UnlockableItem.Bandera2:
                    // Circuit 5 feeds two items: Bandera2 at level 1 here and Bandera9 at level 2.
                    return Results[5] > 0;
                case UnlockableItem.Bandera3:
                    return Results[1] > 1;
                case UnlockableItem.Bandera4:
                    return Results[9] > 1;
                case UnlockableItem.Bandera5:
                    // Circuit 11 likewise opens Bandera5 at level 1 and Piedra at level 2.
                    return Results[11] > 0;
                case UnlockableItem.Bandera6:
                    return Results[13] > 1;
                case UnlockableItem.Bandera7:
                    return Results[16] > 1;
                case UnlockableItem.Bandera8:
                    // Circuit 23 feeds the most checks here: Neumaticos6 at level 2, Bandera8 at
                    // level 1, and pieces 1 and 5 in IsPieceUnlocked.
                    return Results[23] > 0;
                case UnlockableItem.Bandera9:
                    return Results[5] > 1;
                case UnlockableItem.Bandera10:
                    return Results[17] > 0;
                case UnlockableItem.Bandera11:
                    return Results[20] > 0;
                case UnlockableItem.Arbol:
                    return Results[6] > 1;
                case UnlockableItem.Letrero1:
                    return Results[7] > 1;
                case UnlockableItem.Letrero2:
                    return Results[19] > 1;
                case UnlockableItem.Letrero3:
                    return Results[22] > 1;
                case UnlockableItem.Piedra:
                    return Results[11] > 1;
                // Any UnlockableItem without a case, including values added later to the enum,
                // stays locked.
                default: return false;
            }
        }

        /// <summary>
        /// Every circuit index appears in exactly one &gt; 2 check, so each circuit opens one piece
        /// at level 3. Six circuits (0, 1, 2, 8, 14, 23) also open a piece at level 1.
        /// </summary>
        public bool IsPieceUnlocked(int index)
        {
            switch (index)
            {
                // Pieces 0 and 11 are the only ones open from the start.
                case 0: return true;
                case 1:
                    // Piece 1 opens at level 1 on circuit 23, matching the (3, 1) entry
                    // GetNewUnlocks reports for that circuit.
                    return Results[23] > 0;
                case 2:
                    return Results[6] > 2;
                case 3:
                    return Results[0] > 2;
                case 4:
                    // Piece 4 opens at level 1 on circuit 14, paired with the (3, 4) entry there.
                    return Results[14] > 0;
                case 5:
                    return Results[23] > 2;
                case 6:
                    return Results[18] > 2;
                case 7:
                    return Results[19] > 2;
                case 8:
                    return Results[20] > 2;
                case 9:
                    return Results[21] > 2;
                case 10:
                    return Results[22] > 2;
                case 11: return true;
                case 12:
                    return Results[1] > 2;
                case 13:
                    return Results[8] > 2;
                case 14:
                    return Results[2] > 2;
                case 15:
                    return Results[3] > 2;
                case 16:
                    return Results[4] > 2;
                case 17:
                    // Piece 17 opens at level 1 on circuit 2, paired with (3, 17).
                    return Results[2] > 0;
                case 18:
                    return Results[5] > 2;
                case 19:
                    // Piece 19 opens at level 1 on circuit 0, paired with (3, 19).
                    return Results[0] > 0;
                case 20:
                    return Results[7] > 2;
                case 21:
                    // Piece 21 opens at level 1 on circuit 8, paired with (3, 21).
                    return Results[8] > 0;
                case 22:
                    return Results[9] > 2;
                case 23:
                    return Results[10] > 2;
                case 24:
                    return Results[11] > 2;
                case 25:
                    return Results[12] > 2;
                case 26:
                    return Results[17] > 2;
                case 27:
                    // Piece 27 opens at level 1 on circuit 1, paired with (3, 27).
                    return Results[1] > 0;
                case 28:
                    return Results[16] > 2;
                case 29:
                    return Results[13] > 2;
                case 30:
                    return Results[14] > 2;
                case 31:
                    return Results[15] > 2;
                // Indexes below 0 or above 31 report locked.
                default: return false;
            }
        }

        /// <summary>
        /// Returns the unlock points for every level passed strictly above oldResult, up to and
        /// including newResult, in ascending level order. For example, circuit 0 going from 1 to 3
        /// skips the level-1 entry and returns (2, 12) then (3, 3).
        /// </summary>
        public static Point[] GetNewUnlocks(int circuit, int newResult, int oldResult)
        {
            List<Point> list = new List<Point>();
            // A result that is equal or worse unlocks nothing, so replaying a circuit without
            // improving it returns an empty array.
            if (newResult <= oldResult) return list.ToArray();
            switch (circuit)
            {
                case 0:
                    // Each level is tested separately, so a jump from 0 straight to 3 returns all
                    // three tiers at once.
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
                    // Circuits 2 to 22 each add a level-1 entry with X 1 and Y equal to circuit +
                    // 2, here (1, 4). Circuits 0, 1 and 23 have none.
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
                    // Circuits 5, 11, 17, 20 and 23 add an X 2 entry at level 1. These are the
                    // same circuits whose result unlocks an item at > 0 in IsItemUnlocked.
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
                    // Circuit 8 adds the level-1 piece (3, 21) alongside its X 1 entry; circuits 2
                    // and 14 do the same with pieces 17 and 4.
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
                    // Level 2 always adds exactly one X 2 entry, one per circuit, mirroring the
                    // single > 1 item check each circuit has.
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
                    // Level 3 always adds exactly one X 3 entry, and its Y is the piece that
                    // IsPieceUnlocked opens when that circuit's result is > 2; here piece 6 needs
                    // Results[18] > 2.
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
                    // Circuit 23 is the only one whose level-1 block has no X 1 entry. It adds (2,
                    // 23) and the piece (3, 1) instead.
                    if (newResult >= 1 && oldResult < 1)
                    {
                        list.Add(new Point(2, 23));
                        list.Add(new Point(3, 1));
                    }
                    if (newResult >= 2 && oldResult < 2) list.Add(new Point(2, 5));
                    if (newResult >= 3 && oldResult < 3) list.Add(new Point(3, 5));
                    return list.ToArray();
            }
            // A circuit number outside 0 to 23 matches no case and yields an empty array, even
            // when the result improved.
            return list.ToArray();
        }
    }
}
