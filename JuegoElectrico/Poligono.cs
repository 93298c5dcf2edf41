/*
 * Geometry tests on 2D polygons held as vertex lists, where each vertex joins the next and the
 * last closes back to the first. SeSolapan combines an edge crossing test, delegated to Segmento,
 * with containment in both directions, because a polygon lying wholly inside another crosses none
 * of its edges. Containment checks vertices with ContienePunto, which first rejects points outside
 * the bounding box and then asks LadoDelSegmento which side of each edge the point is on; that
 * side test expects a clockwise winding with Y up. PuntoEnTriangulo is a separate, inclusive test
 * for a single triangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;


namespace JuegoElectrico
{
    class Poligono
    {
        /// <summary>
        /// The list passed to the constructor is stored as the same reference.
        /// </summary>
        public List<Vector2> Vertices;

        public Poligono(List<Vector2> vertices)
        {
            Vertices = vertices;
        }

        public static bool SeSolapan(Poligono primero, Poligono segundo)
        {
            if (BordesSeCortan(primero, segundo))
                return true;
            if (Contiene(primero, segundo))
                return true;
            if (Contiene(segundo, primero))
                return true;
            return false;
        }
        /// <summary>
        /// Order does not matter: true when counts match and each vertex of the first appears
        /// somewhere in the second, by exact Vector2 equality; repeats are not counted, so [a, a,
        /// b] and [a, b, b] compare equal.
        /// </summary>
        public static bool SonIguales(Poligono primero, Poligono segundo)
        {
            if (primero.Vertices.Count != segundo.Vertices.Count)
                return false;
            for (int i = 0; i < primero.Vertices.Count; i++)
            {
                if (!segundo.Vertices.Contains(primero.Vertices[i]))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Tests every edge of one polygon against every edge of the other, n times m pairs, with
        /// the index wrap closing each polygon.
        /// </summary>
        public static bool BordesSeCortan(Poligono primero, Poligono segundo)
        {
            for (int i = 0; i < primero.Vertices.Count; i++)
            {
                int siguiente = i + 1;
                if (siguiente == primero.Vertices.Count)
                    siguiente = 0;
                for (int j = 0; j < segundo.Vertices.Count; j++)
                {
                    int siguienteOtro = j + 1;
                    if (siguienteOtro == segundo.Vertices.Count)
                        siguienteOtro = 0;
                    if (Segmento.SeIntersectan(new Segmento(primero.Vertices[i], primero.Vertices[siguiente]), new Segmento(segundo.Vertices[j], segundo.Vertices[siguienteOtro])))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Only vertices of contenido are tested; an empty contenido gives true.
        /// </summary>
        public static bool Contiene(Poligono contenedor, Poligono contenido)
        {
            for (int i = 0; i < contenido.Vertices.Count; i++)
            {
                if (!ContienePunto(contenedor, contenido.Vertices[i]))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// A point is inside when no edge puts it on the outer side and at least one edge puts it
        /// on the inner side; edges returning 0 are ignored.
        /// </summary>
        public static bool ContienePunto(Poligono poligono, Vector2 punto)
        {
            if (!DentroDeLimites(poligono, punto))
                return false;
            bool dentro = false;
            for (int i = 0; i < poligono.Vertices.Count; i++)
            {
                int siguiente = i + 1;
                if (siguiente == poligono.Vertices.Count)
                    siguiente = 0;
                int lado = LadoDelSegmento(new Segmento(poligono.Vertices[i], poligono.Vertices[siguiente]), punto);
                if (lado == -1)
                    return false;
                if (lado == 1)
                    dentro = true;
            }
            return dentro;
        }
        /// <summary>
        /// Returns 0 when the point is outside both the X span and the Y span of the segment, 1
        /// when it is on the right-hand side of the direction from Inicio to Fin with Y up, and -1
        /// otherwise. Example: edge (0,0) to (0,1) and point (0.5,0.5): only the Y span matches,
        /// the edge points up, and 0.5 &gt; 0 gives 1.
        /// </summary>
        static int LadoDelSegmento(Segmento segmento, Vector2 punto)
        {
            bool enRangoX = true;
            bool enRangoY = true;
            if (punto.X < Math.Min(segmento.Inicio.X, segmento.Fin.X) || punto.X > Math.Max(segmento.Inicio.X, segmento.Fin.X))
                enRangoX = false;
            if (punto.Y < Math.Min(segmento.Inicio.Y, segmento.Fin.Y) || punto.Y > Math.Max(segmento.Inicio.Y, segmento.Fin.Y))
                enRangoY = false;
            if (!enRangoX && !enRangoY)
                return 0;
            bool interior = false;
            // For a non-vertical edge, compares the point with the line's Y at the point's X:
            // edges running left to right have their inner side below, and edges running right to
            // left have it above.
            if (enRangoX && segmento.Inicio.X != segmento.Fin.X)
            {
                float yEnRecta = (segmento.Fin.Y - segmento.Inicio.Y) / (segmento.Fin.X - segmento.Inicio.X) * (punto.X - segmento.Inicio.X) + segmento.Inicio.Y;
                if (segmento.Inicio.X < segmento.Fin.X)
                {
                    if (punto.Y < yEnRecta)
                        interior = true;
                }
                else
                {
                    if (punto.Y > yEnRecta)
                        interior = true;
                }
            }
            // Tried only if the first test did not already find the inner side: downward edges
            // have it to the left, upward edges to the right.
            if (enRangoY && !interior && segmento.Inicio.Y != segmento.Fin.Y)
            {
                float xEnRecta = (segmento.Fin.X - segmento.Inicio.X) / (segmento.Fin.Y - segmento.Inicio.Y) * (punto.Y - segmento.Inicio.Y) + segmento.Inicio.X;
                if (segmento.Inicio.Y > segmento.Fin.Y)
                {
                    if (punto.X < xEnRecta)
                        interior = true;
                }
                else
                {
                    if (punto.X > xEnRecta)
                        interior = true;
                }
            }
            // Comparisons are strict, so a point exactly on the line within the segment's span
            // gets -1, and ContienePunto treats it as outside.
            if (interior)
                return 1;
            return -1;
        }
        /// <summary>
        /// Inclusive bounding box test starting from large sentinel extremes; with no vertices,
        /// every point is rejected.
        /// </summary>
        static bool DentroDeLimites(Poligono poligono, Vector2 punto)
        {
            float minY = 9999999f;
            float maxY = -9999999f;
            float maxX = -9999999f;
            float minX = 100000000f;
            foreach (Vector2 vertice in poligono.Vertices)
            {
                if (minY > vertice.Y)
                    minY = vertice.Y;
                if (maxY < vertice.Y)
                    maxY = vertice.Y;
                if (maxX < vertice.X)
                    maxX = vertice.X;
                if (minX > vertice.X)
                    minX = vertice.X;
            }
            if (punto.X < minX || punto.X > maxX || punto.Y < minY || punto.Y > maxY)
                return false;
            return true;
        }
        /// <summary>
        /// Reads three points: the one with the highest Y (first index on ties) and the first two
        /// left after removing it. That removal changes the caller's list.
        /// </summary>
        public static bool PuntoEnTriangulo(List<Vector2> puntos, Vector2 punto)
        {
            Vector2 superior;
            Vector2 izquierdo;
            Vector2 derecho;
            int indiceSuperior = 0;
            for (int i = 1; i < puntos.Count; i++)
            {
                if (puntos[i].Y > puntos[indiceSuperior].Y)
                    indiceSuperior = i;
            }
            superior = puntos[indiceSuperior];
            puntos.RemoveAt(indiceSuperior);
            // The remaining two are ordered by X; on equal X the lower one becomes izquierdo.
            if (puntos[0].X < puntos[1].X)
            {
                izquierdo = puntos[0];
                derecho = puntos[1];
            }
            else if (puntos[0].X == puntos[1].X)
            {
                if (puntos[0].Y > puntos[1].Y)
                {
                    izquierdo = puntos[1];
                    derecho = puntos[0];
                }
                else
                {
                    izquierdo = puntos[0];
                    derecho = puntos[1];
                }
            }
            else
            {
                izquierdo = puntos[1];
                derecho = puntos[0];
            }
            // Left edge, superior to izquierdo: vertical and horizontal edges use one bound. Other
            // edges are checked both as X at the point's Y and as Y at the point's X, with the Y
            // comparison flipped when izquierdo lies to the right of the apex.
            if (superior.X == izquierdo.X)
            {
                if (punto.X < superior.X)
                    return false;
            }
            else if (superior.Y == izquierdo.Y)
            {
                if (punto.Y > superior.Y)
                    return false;
            }
            else
            {
                if (punto.X < (superior.X - izquierdo.X) / (superior.Y - izquierdo.Y) * (punto.Y - izquierdo.Y) + izquierdo.X)
                    return false;
                if (izquierdo.X < superior.X)
                {
                    if (punto.Y > (superior.Y - izquierdo.Y) / (superior.X - izquierdo.X) * (punto.X - izquierdo.X) + izquierdo.Y)
                        return false;
                }
                else
                {
                    if (punto.Y < (superior.Y - izquierdo.Y) / (superior.X - izquierdo.X) * (punto.X - izquierdo.X) + izquierdo.Y)
                        return false;
                }
            }
            // The right edge mirrors the left-edge checks on the opposite side.
            if (superior.X == derecho.X)
            {
                if (punto.X > superior.X)
                    return false;
            }
            else if (superior.Y == derecho.Y)
            {
                if (punto.Y > superior.Y)
                    return false;
            }
            else
            {
                if (punto.X > (superior.X - derecho.X) / (superior.Y - derecho.Y) * (punto.Y - derecho.Y) + derecho.X)
                    return false;
                if (derecho.X > superior.X)
                {
                    if (punto.Y > (superior.Y - derecho.Y) / (superior.X - derecho.X) * (punto.X - derecho.X) + derecho.Y)
                        return false;
                }
                else
                {
                    if (punto.Y < (superior.Y - derecho.Y) / (superior.X - derecho.X) * (punto.X - derecho.X) + derecho.Y)
                        return false;
                }
            }
            // Base, izquierdo to derecho: points below it are rejected, or points on the wrong
            // side when the base is vertical.
            if (izquierdo.Y == derecho.Y)
            {
                if (punto.Y < izquierdo.Y)
                    return false;
            }
            else if (izquierdo.X == derecho.X)
            {
                if (izquierdo.Y > derecho.Y)
                {
                    if (punto.X < izquierdo.X)
                        return false;
                }
                else
                {
                    if (punto.X > izquierdo.X)
                        return false;
                }
            }
            else
            {
                if (punto.Y < (izquierdo.Y - derecho.Y) / (izquierdo.X - derecho.X) * (punto.X - derecho.X) + derecho.Y)
                    return false;
                if (izquierdo.Y > derecho.Y)
                {
                    if (punto.X < (izquierdo.X - derecho.X) / (izquierdo.Y - derecho.Y) * (punto.Y - derecho.Y) + derecho.X)
                        return false;
                }
                else
                {
                    if (punto.X > (izquierdo.X - derecho.X) / (izquierdo.Y - derecho.Y) * (punto.Y - derecho.Y) + derecho.X)
                        return false;
                }
            }
            // Rejections use strict comparisons, so points on an edge count as inside. Example:
            // triangle (0,2), (-1,0), (1,0) and point (0,1): the left edge's X at Y=1 is -0.5, the
            // right edge's is 0.5 and the base is at Y=0, so the point is accepted.
            return true;

        }
    }
}
