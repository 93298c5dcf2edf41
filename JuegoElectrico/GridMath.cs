/*
 * Maps track tile ids to a piece kind and a quarter-turn rotation. Also converts between world
 * positions and cells of a 40 by 24 grid of 5-unit cells, which spans x from -100 to 100 and z
 * from -60 to 60. Tile id 0 is empty. Every other id belongs to a run of four consecutive ids
 * sharing one kind, one id per rotation.
 */
using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public static class GridMath
    {
        public static int GetPieceKind(int tileId)
        {
            // Ids 1 to 4 are kind 1, ids 5 to 8 are kind 2, and so on; for example id 7 gives (6 /
            // 4) + 1 = 2.
            if (tileId == 0)
                return 0;
            else
                return (tileId - 1) / 4 + 1;
        }

        public static int GetFirstTileId(int kind)
        {
            if (kind == 0)
                return 0;
            else
                return (kind - 1) * 4 + 1;
        }

        /// <summary>
        /// For id 7: first id of kind 2 is 5, so the rotation index is 2 and GetRotationAngle
        /// returns pi.
        /// </summary>
        public static int GetRotationIndex(int tileId)
        {
            if (tileId == 0)
                return 0;
            else
                return tileId - GetFirstTileId(GetPieceKind(tileId));
        }

        public static float GetRotationAngle(int tileId)
        {
            if (tileId == 0)
                return 0;
            else
                return (float)Math.PI / 2 * GetRotationIndex(tileId);
        }

        public static Point WorldToCell(Vector3 position)
        {
            Point point = Point.Zero;
            // The int cast truncates toward zero, so x = -3 first gives cell 20; the check below
            // lowers it to 19. Exact multiples such as -5 need no correction.
            point.X = 20 + (int)(position.X / 5);
            point.Y = 12 + (int)(position.Z / 5);
            if (position.X < 0 && position.X % 5 != 0)
                point.X--;
            if (position.Z < 0 && position.Z % 5 != 0)
                point.Y--;
            // Positions outside the board are clamped to the edge cells rather than rejected.
            if (point.X >= 40)
                point.X = 39;
            else if (point.X < 0)
                point.X = 0;
            if (point.Y >= 24)
                point.Y = 23;
            else if (point.Y < 0)
                point.Y = 0;
            return point;
        }

        public static Vector3 CellToWorld(Point cell)
        {
            Vector3 vector3 = Vector3.Zero;
            // Returns the cell's minimum corner, not its centre: cell (0, 0) maps to (-100, -60),
            // and WorldToCell of that corner gives the same cell back.
            vector3.X = -100 + cell.X * 5;
            vector3.Z = -60 + cell.Y * 5;
            if (vector3.X > 100)
                vector3.X = 100;
            else if (vector3.X < -100)
                vector3.X = -100;
            if (vector3.Z > 60)
                vector3.Z = 60;
            else if (vector3.Z < -60)
                vector3.Z = -60;
            return vector3;
        }
    }
}
