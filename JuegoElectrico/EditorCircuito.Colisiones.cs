/*
 * Collision and placement checks for the circuit editor, working in the X/Z ground plane.
 * FormaPieza gives each track piece a polygon and CirculoPieza gives it a bounding circle;
 * elements get theirs from Colisiones. Each test first rejects shapes overlapping a fixed frame of
 * four strips that surrounds the area x −100..100, z −60..60. It then compares against placed
 * items, using the circle test as a cheap pre-check and polygon overlap as the deciding test.
 * ComprobarColisionPieza reports through the piezaChoca field, while the other checks return their
 * answer.
 */
namespace JuegoElectrico
{
    internal partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Comparison for sorting pieces by Posicion.Z, ascending. Equal Z gives 0, so the sort may
        /// leave such pieces in any relative order.
        /// </summary>
        private static int CompararPiezas(PiezaPista first, PiezaPista second)
        {
            if (first.Posicion.Z == second.Posicion.Z)
                return 0;
            else if (first.Posicion.Z < second.Posicion.Z)
                return -1;
            else
                return 1;
        }


        /// <summary>
        /// Returns true as soon as two pieces that are not curves have Longitud exactly 10. Shorter
        /// straights never count, and an empty circuito gives false.
        /// </summary>
        private bool HayDosRectasCompletas()
        {
            int index = 0;
            int count = 0;

            while (index < this.circuito.Count)
            {
                if (this.circuito[index].Tipo != TipoPista.Curva && this.circuito[index].Longitud == 10)
                    count++;

                // Checked after each piece so the scan stops at the second match instead of
                // walking the rest of the list.
                if (count >= 2)
                    return true;

                index++;
            }

            return false;
        }
        /// <summary>
        /// Decides whether piezaActual may be placed where it is now, leaving the answer in
        /// piezaChoca. It tests the board frame first and then the pieces already in circuito.
        /// </summary>
        private void ComprobarColisionPieza()
        {
            // Both flags are cleared on every call, so earlier results never carry over. Nothing
            // below sets circuitoCerrado back to true.
            this.piezaChoca = false;
            this.circuitoCerrado = false;

            // Both shapes are built once here and reused against every border strip and every
            // piece.
            Poligono shape = this.FormaPieza(this.piezaActual);
            Circulo circle = this.CirculoPieza(this.piezaActual);

            int i;
            // The four strips form a frame with the same coordinates PuedeColocarElemento uses.
            // The strips are z −90..−60 and z 60..90 across x −120..120, plus x −120..−100 and x
            // 100..120 across z −60..60. Touching any of them marks a collision.
            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -90f), new Microsoft.Xna.Framework.Vector2(-120f, -90f) })))
                this.piezaChoca = true;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(-120f, 60f) })))
                this.piezaChoca = true;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, -60f), new Microsoft.Xna.Framework.Vector2(-120f, -60f) })))
                this.piezaChoca = true;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(100f, 60f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(100f, -60f) })))
                this.piezaChoca = true;

            // The last two entries of circuito are never tested. When Count is below 2 the bound
            // is negative and the loop is skipped. The !piezaChoca condition ends the loop at the
            // first hit, and it also skips the loop entirely after a border hit.
            for (i = 0; i < this.circuito.Count - 2 && !this.piezaChoca; i++)
            {
                // The && short-circuits, so the costlier polygon test runs only when the bounding
                // circles meet.
                if (Circulo.Colisionan(circle, this.CirculoPieza(this.circuito[i])) && Poligono.SeSolapan(shape, this.FormaPieza(this.circuito[i])))
                    this.piezaChoca = true;

                // Only for the first piece: if TerminalesCoinciden() holds, a detected overlap
                // with piece 0 is cancelled. A border hit cannot be cancelled this way, because
                // the loop never starts after one.
                if (i == 0 && this.TerminalesCoinciden())
                    this.piezaChoca = false;
            }
        }

        /// <summary>
        /// Placement check for elementoSeleccionado. It returns false on the first overlap with the
        /// frame, another element or any track piece, and true otherwise. Unlike the piece check,
        /// every entry of circuito is tested and none is exempt.
        /// </summary>
        private bool PuedeColocarElemento()
        {
            Poligono shape = Colisiones.PoligonoDe(this.elementoSeleccionado);
            Circulo circle = Colisiones.CirculoDe(this.elementoSeleccionado);

            int i;
            // Same four frame strips as in ComprobarColisionPieza; overlapping any of them forbids
            // placement.
            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -90f), new Microsoft.Xna.Framework.Vector2(-120f, -90f) })))
                return false;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(-120f, 60f) })))
                return false;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, -60f), new Microsoft.Xna.Framework.Vector2(-120f, -60f) })))
                return false;

            if (Poligono.SeSolapan(shape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(100f, 60f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(100f, -60f) })))
                return false;

            // Other elements are tested with the circle pre-check before the polygon test.
            for (i = 0; i < this.elementos.Count; i++)
            {
                if (Circulo.Colisionan(circle, Colisiones.CirculoDe(this.elementos[i])) && Poligono.SeSolapan(shape, Colisiones.PoligonoDe(this.elementos[i])))
                    return false;
            }

            // Track pieces are tested too, so an element can never sit on the track.
            for (i = 0; i < this.circuito.Count; i++)
            {
                if (Circulo.Colisionan(circle, this.CirculoPieza(this.circuito[i])) && Poligono.SeSolapan(shape, this.FormaPieza(this.circuito[i])))
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the index in elementos of the element under the cursor, or −1 when there is
        /// none. The cursor is modelled as a tiny square and a circle of radius 1 at its X/Z
        /// position.
        /// </summary>
        private int ElementoBajoCursor()
        {
            // The cursor probe uses the same circle-then-polygon pair as the placement tests, so
            // hits match the collision shapes rather than the drawn models.
            Poligono pointShape = this.CrearCuadrado(new Microsoft.Xna.Framework.Vector2(this.posicionCursor.X, this.posicionCursor.Z), 1f);
            Circulo pointCircle = new Circulo(new Microsoft.Xna.Framework.Vector2(this.posicionCursor.X, this.posicionCursor.Z), 1f);

            // All hits are gathered first because overlapping elements can all contain the cursor
            // point.
            System.Collections.Generic.List<int> candidates = new System.Collections.Generic.List<int>();

            for (int i = 0; i < this.elementos.Count; i++)
            {
                if (Circulo.Colisionan(pointCircle, Colisiones.CirculoDe(this.elementos[i])) && Poligono.SeSolapan(pointShape, Colisiones.PoligonoDe(this.elementos[i])))
                    candidates.Add(i);
            }

            // Starting at 10000 means a candidate whose position is 10000 or more units from the
            // cursor is never chosen.
            float minDistance = 10000f;
            int nearest = -1;

            for (int i = 0; i < candidates.Count; i++)
            {
                float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(this.posicionCursor.X, this.posicionCursor.Z), new Microsoft.Xna.Framework.Vector2(this.elementos[candidates[i]].posicion.X, this.elementos[candidates[i]].posicion.Z));

                // Strict < keeps the earliest index on equal distances. Example: elements 2 and 5
                // both 1.5 away gives nearest = 2.
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = candidates[i];
                }
            }

            return nearest;
        }
        /// <summary>
        /// Builds the collision polygon of a track piece in the X/Z plane. Each vertex is a local
        /// offset (u across, v along the piece) rotated by Angulo in degrees: world = position +
        /// u·(cos a, −sin a) + v·(sin a, cos a). At Angulo 0 the offsets are added unchanged, so u
        /// adds to X and v adds to Z.
        /// </summary>
        private Poligono FormaPieza(PiezaPista piece)
        {
            System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2> result = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();

            switch (piece.Tipo)
            {
                case TipoPista.Recta:
                case TipoPista.Cruce:
                case TipoPista.Meta:
                    // Straight, crossing and finish pieces share one rectangle, 6 units wide (±3
                    // across) and Longitud long.
                    float halfLength = piece.Longitud / 2f;
                    Microsoft.Xna.Framework.Vector2 origin = new Microsoft.Xna.Framework.Vector2(piece.Posicion.X, piece.Posicion.Z);

                    // A piece shorter than 10 has its centre moved (10 − Longitud)/2 along the
                    // piece, so its far end lines up with that of a full piece. Example: Angulo 0,
                    // Longitud 5 gives origin (X, Z + 2.5) and a span of Z..Z + 5, while a
                    // length-10 piece spans Z − 5..Z + 5.
                    if (piece.Longitud < 10f)
                        origin = (new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + (10f - piece.Longitud) / 2 * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + (10f - piece.Longitud) / 2 * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));

                    // The corners are listed in order (−3, +half), (+3, +half), (+3, −half), (−3,
                    // −half). At Angulo 0 and Longitud 10 they are (X−3, Z+5), (X+3, Z+5), (X+3,
                    // Z−5), (X−3, Z−5).
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), origin.Y + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), origin.Y - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), origin.Y - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), origin.Y + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    return new Poligono(result);
                case TipoPista.Curva:
                    // Curve shapes are chosen by exact match on AnguloCurva. This 90 polygon has 8
                    // local vertices: (−5,3), (−3.59,3.59), (−3,5), (3,5), (2.37,1.95),
                    // (0.64,−0.64), (−1.95,−2.37), (−5,−3).
                    if (piece.AnguloCurva == 90)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        return new Poligono(result);
                    }

                    // The 45 polygon has 5 local vertices: (−3,5), (3,5), (2.37,1.95),
                    // (0.66,−0.66), (−3.59,3.59).
                    if (piece.AnguloCurva == 45)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        return new Poligono(result);
                    }

                    // The −90 polygon mirrors the 90 one across the piece axis (u negated), giving
                    // 8 vertices from (−3,5) to (−2.37,1.95).
                    if (piece.AnguloCurva == -90)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                        return new Poligono(result);
                    }

                    // Any AnguloCurva other than 90, 45 or −90 ends up here. The result is the 45
                    // shape mirrored across the piece axis: (−3,5), (3,5), (3.59,3.59),
                    // (−0.66,−0.66), (−2.37,1.95).
                    result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z - 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)), piece.Posicion.Z + 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(piece.Angulo))));
                    return new Poligono(result);
            }

            // Reached only for a Tipo outside the listed cases, and it returns a polygon with no
            // vertices.
            return new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>());
        }
        /// <summary>
        /// Bounding circle used as the quick pre-check before polygon overlap. It is always centred
        /// on Posicion X/Z, even when FormaPieza shifts a short straight.
        /// </summary>
        private Circulo CirculoPieza(PiezaPista piece)
        {
            switch (piece.Tipo)
            {
                case TipoPista.Recta:
                case TipoPista.Cruce:
                case TipoPista.Meta:
                    // 5.84 just covers the 6 × 10 rectangle, whose half-diagonal is √(3² + 5²) ≈
                    // 5.83. It also covers a shifted short straight: at Longitud 5 the farthest
                    // corner (3, 5) is still about 5.83 from Posicion.
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X, piece.Posicion.Z), 5.84f);
                case TipoPista.Curva:
                    // Every curve vertex lies within 7.08 of Posicion; the farthest ones, such as
                    // (−5,3), are about 5.83 away.
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X, piece.Posicion.Z), 7.08f);
                default:
                    // Any other Tipo gets a radius of 8 around Posicion.
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(piece.Posicion.X, piece.Posicion.Z), 8f);
            }
        }
    }
}
