/*
 * Resolves contact between two cars on a lane-based track, and between a car and a placed scenery
 * element, using oriented polygons built from position and heading. ColisionDeCoches tests the
 * corners and edges of both car rectangles against each other and classifies the hit from lanes,
 * Cruce pieces, headings and speeds. It then rewrites both cars' speed, headings and State, backs
 * them apart, and returns an impact size. The Separar methods step cars whose State is above zero
 * away from a car, element or polygon in 0.02 steps until Poligono.SeSolapan stops reporting
 * overlap. PoligonoDe places a State 0 car at GetTrackPosition and others at Position, while
 * CirculoDe always uses Position.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using DatosCircuito;

namespace JuegoElectrico
{
    /// <summary>
    /// Holds only static methods and no fields, so every call works on the Car, Elementos and
    /// Poligono objects passed in and changes them in place.
    /// </summary>
    class Colisiones
    {
        /// <summary>
        /// Applies one car-to-car collision to both cars and returns an impact size. For aligned
        /// hits that is the speed gap after a swap, for opposite headings the sum of the speeds
        /// left, and for oblique hits the summed lengths of both transfer vectors. Both cars are
        /// changed in place, including CurrentSpeed, TrackHeading, TravelHeading, State, Position,
        /// Progress, Piece and Lane, so callers should read car state only after it returns. It
        /// indexes vertices 0 to 3 of each car polygon, which PoligonoDe(Car) always supplies.
        /// </summary>
        public static float ColisionDeCoches(Car cocheA, Car cocheB, List<PiezaPista> piezas)
        {
            float impacto = 0;
            Poligono poligonoA = PoligonoDe(cocheA);
            Poligono poligonoB = PoligonoDe(cocheB);
            // Index i of the corner arrays refers to vertex i of the car rectangle;
            // PoligonoDe(Car) puts vertices 0 and 1 at the front and 2 and 3 at the rear. Index i
            // of the edge arrays refers to the edge from vertex i to vertex i+1, so edge 0 is the
            // front edge and edge 2 the rear edge.
            bool[] esquinasAEnB = new bool[4];
            bool[] esquinasBEnA = new bool[4];
            bool[] ladosACortanB = new bool[4];
            bool[] ladosBCortanA = new bool[4];

            Poligono ladoA;
            Poligono ladoB;
            for (int lado = 0; lado < 4; lado++)
            {
                // Fresh two-vertex polygons are made on each pass so that each edge test sees
                // exactly one segment and none of the edges from earlier passes.
                ladoA = new Poligono(new List<Vector2>());
                ladoB = new Poligono(new List<Vector2>());

                // Corner flags record which corners of each car lie inside the other car's
                // polygon; a shallow overlap with no corner inside is still caught by the edge
                // tests below.
                esquinasAEnB[lado] = Poligono.ContienePunto(poligonoB, poligonoA.Vertices[lado]);
                esquinasBEnA[lado] = Poligono.ContienePunto(poligonoA, poligonoB.Vertices[lado]);

                ladoA.Vertices.Add(poligonoA.Vertices[lado]);
                ladoB.Vertices.Add(poligonoB.Vertices[lado]);

                // Edge 3 closes the rectangle by running from vertex 3 back to vertex 0; without
                // this wrap the index would reach 4 and fall outside the four-vertex list.
                if (lado != 3)
                {
                    ladoA.Vertices.Add(poligonoA.Vertices[lado + 1]);
                    ladoB.Vertices.Add(poligonoB.Vertices[lado + 1]);
                }
                else
                {
                    ladoA.Vertices.Add(poligonoA.Vertices[0]);
                    ladoB.Vertices.Add(poligonoB.Vertices[0]);
                }

                // Each edge is tested against the whole other polygon, so an edge that crosses the
                // other car's body counts even when neither of its ends lies inside.
                ladosACortanB[lado] = Poligono.BordesSeCortan(ladoA, poligonoB);
                ladosBCortanA[lado] = Poligono.BordesSeCortan(ladoB, poligonoA);
            }

            Vector2 frenteA = new Vector2();
            Vector2 frenteB = new Vector2();
            Vector3 posicion;

            // Chooses the same reference point PoligonoDe uses for this car, so the front point
            // below lines up with the car's polygon.
            if (cocheA.State == 0)
                posicion = cocheA.GetTrackPosition();
            else
                posicion = cocheA.Position;
            // The front point lies 0.65 ahead of the reference point for Standard and Light, and
            // 0.55 for Sport, along (sin Heading, cos Heading) in the X–Z plane. For example, a
            // Standard car at (0,0,0) with Heading 0 gives (0, 0.65). A model outside these three
            // leaves the front point at the zero vector.
            switch (cocheA.GetModel())
            {
                case CarModel.Standard:
                    frenteA = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheA.Heading), posicion.Z + 0.65f * (float)Math.Cos(cocheA.Heading));
                    break;
                case CarModel.Light:
                    frenteA = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheA.Heading), posicion.Z + 0.65f * (float)Math.Cos(cocheA.Heading));
                    break;
                case CarModel.Sport:
                    frenteA = new Vector2(posicion.X + 0.55f * (float)Math.Sin(cocheA.Heading), posicion.Z + 0.55f * (float)Math.Cos(cocheA.Heading));
                    break;
            }

            // Same front-point calculation for car B, reusing posicion.
            if (cocheB.State == 0)
                posicion = cocheB.GetTrackPosition();
            else
                posicion = cocheB.Position;
            switch (cocheB.GetModel())
            {
                case CarModel.Standard:
                    frenteB = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheB.Heading), posicion.Z + 0.65f * (float)Math.Cos(cocheB.Heading));
                    break;
                case CarModel.Light:
                    frenteB = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheB.Heading), posicion.Z + 0.65f * (float)Math.Cos(cocheB.Heading));
                    break;
                case CarModel.Sport:
                    frenteB = new Vector2(posicion.X + 0.55f * (float)Math.Sin(cocheB.Heading), posicion.Z + 0.55f * (float)Math.Cos(cocheB.Heading));
                    break;
            }

            // anguloAB points from A's front point toward B's and anguloBA is its reverse. They
            // serve as the push directions and, once compared with each car's display heading, as
            // the impact angles.
            float anguloAB = AngleHelper.NormalizarAngulo(AngleHelper.AnguloDe(frenteB - frenteA));
            float anguloBA = AngleHelper.NormalizarAngulo(AngleHelper.AnguloDe(frenteA - frenteB));

            bool choqueSuave = false;
            bool cruceA = false;
            bool cruceB = false;

            bool choqueFuerte;
            // When both cars are on the track, a hard hit needs the same lane and either both or
            // neither car on a Cruce piece. The same lane with exactly one car on a Cruce, or
            // different lanes, is not hard. If either car has a non-zero State, the hit always
            // counts as hard.
            if ((cocheA.State == 0) && (cocheB.State == 0))
            {
                if ((cocheA.Lane == cocheB.Lane) && ((cocheA.Piece.Tipo != TipoPista.Cruce) || (cocheB.Piece.Tipo == TipoPista.Cruce)))
                    choqueFuerte = ((cocheB.Piece.Tipo != TipoPista.Cruce) || (cocheA.Piece.Tipo == TipoPista.Cruce));
                else
                    choqueFuerte = false;
            }
            else
                choqueFuerte = true;

            // A soft hit can therefore only occur between two on-track cars. Later it divides each
            // car's push by 6, unless either car is crossing.
            if (!choqueFuerte)
                choqueSuave = true;

            // A car counts as crossing when it is on the track, sits on a Cruce piece and is in a
            // different lane from the other car.
            if ((cocheA.State == 0) && (cocheA.Piece.Tipo == TipoPista.Cruce) && (cocheA.Lane != cocheB.Lane))
                cruceA = true;

            if ((cocheB.State == 0) && (cocheB.Piece.Tipo == TipoPista.Cruce) && (cocheA.Lane != cocheB.Lane))
                cruceB = true;

            bool salidaB = false;
            bool salidaA = false;

            // When both cars are crossing, a stopped car hit by the other moving at a speed
            // strictly between 0 and 10 gets a salida flag. That flag later forces the
            // State-change branch for that car, whatever the angle and speed thresholds say.
            if (cruceA && cruceB && (cocheB.CurrentSpeed == 0) && (cocheA.CurrentSpeed < 10) && (cocheA.CurrentSpeed > 0))
                salidaB = true;

            if (cruceA && cruceB && (cocheA.CurrentSpeed == 0) && (cocheB.CurrentSpeed < 10) && (cocheB.CurrentSpeed > 0))
                salidaA = true;

            // diferencia is what DiferenciaAngulos gives for the two display headings.
            // anguloImpactoA is the difference between the A-to-B direction and A's heading, and
            // its sign later picks which way A's headings are split.
            float direccionA = cocheA.GetDisplayHeading();
            float direccionB = cocheB.GetDisplayHeading();
            float diferencia = AngleHelper.DiferenciaAngulos(direccionA, direccionB);
            float anguloImpactoA = AngleHelper.DiferenciaAngulos(anguloAB, direccionA);
            float anguloImpactoB = AngleHelper.DiferenciaAngulos(anguloBA, direccionB);

            // This applies to two on-track cars in the same lane whose speeds differ by more than
            // 15. A gets State 2 if it is further along the same piece, or if it sits on the piece
            // SiguientePieza gives as next after B; otherwise B gets State 2. For example, A at 30
            // and B at 10 on one piece, with Progress 2 and 1, sets A.State to 2. This runs before
            // the branches below, so they already see the new State.
            if ((cocheA.State == 0) && (cocheB.State == 0) && (cocheA.Lane == cocheB.Lane) && (Math.Abs(cocheA.CurrentSpeed - cocheB.CurrentSpeed) > 15))
            {
                if ((cocheA.Piece == cocheB.Piece && cocheA.Progress > cocheB.Progress) || PiezaPista.SiguientePieza(piezas, cocheB, 1) == cocheA.Piece)
                    cocheA.State = 2;
                else
                    cocheB.State = 2;
            }

            bool choqueOblicuo;
            // The hit is aligned rather than oblique only when two things hold. First, the
            // headings are within ±0.02 of each other or more than ±3.1216 apart, or a car is
            // stopped. Second, at least one impact angle is within ±0.02 or beyond ±3.1216. Any
            // other case, including two moving cars at a clear angle to each other, is oblique.
            if (((diferencia > -0.02f) && (diferencia < 0.02f)) || (cocheA.CurrentSpeed == 0) || (cocheB.CurrentSpeed == 0) || (diferencia > 3.121592654036828) || (diferencia < -3.121592654036828))
                choqueOblicuo = !((anguloImpactoA > -0.02f) && (anguloImpactoA < 0.02f))
                    && !((anguloImpactoA > 3.121592654036828) || (anguloImpactoA < -3.121592654036828))
                    && !((anguloImpactoB > -0.02f) && (anguloImpactoB < 0.02f))
                    && !((anguloImpactoB > 3.121592654036828) || (anguloImpactoB < -3.121592654036828));
            else
                choqueOblicuo = true;

            // For an aligned hit the cars swap speeds and the impact is the gap between them. For
            // example, A at 20 and B at 5 become A at 5 and B at 20, giving an impact of 15.
            if (!choqueOblicuo)
            {
                float velocidadTemporal = cocheA.CurrentSpeed;
                cocheA.CurrentSpeed = cocheB.CurrentSpeed;
                cocheB.CurrentSpeed = velocidadTemporal;
                impacto = Math.Max(cocheA.CurrentSpeed, cocheB.CurrentSpeed) - Math.Min(cocheA.CurrentSpeed, cocheB.CurrentSpeed);
                // When the headings are more than ±3.1216 apart, an on-track car stops dead. A car
                // with any other State keeps its swapped speed and has both headings turned by
                // PiOver4.
                if (diferencia > 3.121592654036828 || diferencia < -3.121592654036828)
                {
                    if (cocheA.State == 0)
                        cocheA.CurrentSpeed = 0;
                    else
                    {
                        cocheA.TrackHeading = AngleHelper.NormalizarAngulo(cocheA.TrackHeading + MathHelper.PiOver4);
                        cocheA.TravelHeading = AngleHelper.NormalizarAngulo(cocheA.TravelHeading + MathHelper.PiOver4);
                    }
                    if (cocheB.State == 0)
                        cocheB.CurrentSpeed = 0;
                    else
                    {
                        cocheB.TrackHeading = AngleHelper.NormalizarAngulo(cocheB.TrackHeading + MathHelper.PiOver4);
                        cocheB.TravelHeading = AngleHelper.NormalizarAngulo(cocheB.TravelHeading + MathHelper.PiOver4);
                    }
                    // The impact is then the speed still left, which is 0 if both cars still have
                    // State 0.
                    impacto = cocheA.CurrentSpeed + cocheB.CurrentSpeed;
                }
            }
            else
            {
                // For an oblique hit, each car's push is its speed scaled down linearly as its
                // impact angle grows, falling to 0 at PiOver2 or more. For example, speed 20 with
                // an impact angle of PiOver4 gives a push of 10.
                float empujeA = 0;
                float empujeB = 0;
                if (Math.Abs(anguloImpactoA) < MathHelper.PiOver2)
                    empujeA = cocheA.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(anguloImpactoA)) / MathHelper.PiOver2;
                if (Math.Abs(anguloImpactoB) < MathHelper.PiOver2)
                    empujeB = cocheB.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(anguloImpactoB)) / MathHelper.PiOver2;

                // These velocity vectors point along each display heading, sized by current speed;
                // the transfer logic below compares each push against them axis by axis.
                Vector2 velocidadA = AngleHelper.VectorEnDireccion(direccionA, cocheA.CurrentSpeed);
                Vector2 velocidadB = AngleHelper.VectorEnDireccion(direccionB, cocheB.CurrentSpeed);

                // In a soft hit between cars that are not crossing, both pushes drop to a sixth;
                // in a hit involving a crossing car, the full push applies.
                if (choqueSuave && !cruceA && !cruceB)
                {
                    empujeA /= 6;
                    empujeB /= 6;
                }

                // A's push acts along the A-to-B direction and is split per axis. If B has no
                // velocity on that axis, or moves against the push, the whole push component
                // transfers. If B already moves the same way, only the part of the push beyond B's
                // own component transfers, and otherwise nothing does.
                Vector2 empujeVecA = AngleHelper.VectorEnDireccion(anguloAB, empujeA);
                Vector2 transferenciaA = Vector2.Zero;

                // For example, on X: with B moving at +3, a push of +5 transfers 2 and a push of
                // +2 transfers 0; with B moving at -3, a push of +5 transfers the full 5.
                bool restarXA = (velocidadB.X != 0) && !((velocidadB.X > 0) && (empujeVecA.X < 0)) && !((velocidadB.X < 0) && (empujeVecA.X > 0));
                if (!restarXA)
                    transferenciaA.X = empujeVecA.X;
                else
                {
                    if ((velocidadB.X > 0) && (empujeVecA.X > velocidadB.X) || (velocidadB.X < 0) && (empujeVecA.X < velocidadB.X))
                        transferenciaA.X = empujeVecA.X - velocidadB.X;
                }

                // The same rule applies on Y. The axes are handled independently, so the transfer
                // vector need not point along the push.
                bool restarYA = (velocidadB.Y != 0) && !((velocidadB.Y > 0) && (empujeVecA.Y < 0)) && !((velocidadB.Y < 0) && (empujeVecA.Y > 0));
                if (!restarYA)
                    transferenciaA.Y = empujeVecA.Y;
                else
                {
                    if ((velocidadB.Y > 0) && (empujeVecA.Y > velocidadB.Y) || (velocidadB.Y < 0) && (empujeVecA.Y < velocidadB.Y))
                        transferenciaA.Y = empujeVecA.Y - velocidadB.Y;
                }

                // B's push toward A is split against A's velocity by the same per-axis rule.
                Vector2 empujeVecB = AngleHelper.VectorEnDireccion(anguloBA, empujeB);
                Vector2 transferenciaB = Vector2.Zero;

                bool restarXB = (velocidadA.X != 0) && !((velocidadA.X > 0) && (empujeVecB.X < 0)) && !((velocidadA.X < 0) && (empujeVecB.X > 0));
                if (!restarXB)
                    transferenciaB.X = empujeVecB.X;
                else
                {
                    if ((velocidadA.X > 0) && (empujeVecB.X > velocidadA.X) || (velocidadA.X < 0) && (empujeVecB.X < velocidadA.X))
                        transferenciaB.X = empujeVecB.X - velocidadA.X;
                }

                bool restarYB = (velocidadA.Y != 0) && !((velocidadA.Y > 0) && (empujeVecB.Y < 0)) && !((velocidadA.Y < 0) && (empujeVecB.Y > 0));
                if (!restarYB)
                    transferenciaB.Y = empujeVecB.Y;
                else
                {
                    if ((velocidadA.Y > 0) && (empujeVecB.Y > velocidadA.Y) || (velocidadA.Y < 0) && (empujeVecB.Y < velocidadA.Y))
                        transferenciaB.Y = empujeVecB.Y - velocidadA.Y;
                }

                // Each car loses what it transferred and gains what the other transferred, so the
                // two resultants always add up to the sum of the two velocity vectors.
                Vector2 resultanteA = velocidadA - transferenciaA + transferenciaB;
                Vector2 resultanteB = velocidadB - transferenciaB + transferenciaA;

                // A's new speed and outgoing direction come from its resultant. The branches below
                // compare that direction with A's TrackHeading to decide whether A changes State.
                cocheA.CurrentSpeed = AngleHelper.Longitud(resultanteA);

                float anguloSalida = AngleHelper.NormalizarAngulo(AngleHelper.AnguloDe(resultanteA));

                // For an on-track A, the branch depends on where A was touched. Its front is
                // checked first (vertex 0 or 1 inside B, or the front edge crossing B), then its
                // rear (vertex 2 or 3, or the rear edge); anything else counts as a side hit.
                if (cocheA.State == 0)
                {
                    if (esquinasAEnB[0] || esquinasAEnB[1] || ladosACortanB[0])
                    {
                        // A front hit moves A from State 0 to State 2 when the outgoing direction
                        // differs from TrackHeading by more than 0.3 and speed exceeds 10, or when
                        // salidaA is set. Both headings are then set PiOver4 either side of the
                        // outgoing direction, with the side chosen by the sign of anguloImpactoA.
                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida)) > 0.3f && cocheA.CurrentSpeed > 10) || salidaA)
                        {
                            cocheA.State = 2;
                            if (anguloImpactoA > 0)
                            {
                                cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                                cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            }
                            else
                            {
                                cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                                cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            }
                        }
                        else
                        {
                            // Otherwise A stays in State 0 and its TravelHeading is nudged by the
                            // length of B's transfer times pi/50, in the direction opposite to the
                            // sign of anguloImpactoA. A transfer of length 5 turns it by about
                            // 0.314.
                            if (anguloImpactoA > 0)
                                cocheA.TravelHeading -= (float)(AngleHelper.Longitud(transferenciaB) * Math.PI / 50);
                            else
                                cocheA.TravelHeading += (float)(AngleHelper.Longitud(transferenciaB) * Math.PI / 50);
                        }
                    }
                    else if (esquinasAEnB[2] || esquinasAEnB[3] || ladosACortanB[2])
                    {
                        // A rear hit uses a wider 0.6 heading threshold while A is crossing, and
                        // needs speed above 15 rather than 10.
                        float umbralA = 0.3f;
                        if (cruceA)
                            umbralA = 0.6f;

                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida)) > umbralA && cocheA.CurrentSpeed > 15) || salidaA)
                        {
                            cocheA.State = 2;
                            // The PiOver4 split is mirrored relative to a front hit: here a
                            // negative anguloImpactoA puts TrackHeading on the plus side.
                            if (anguloImpactoA < 0)
                            {
                                cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                                cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            }
                            else
                            {
                                cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                                cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            }
                        }
                        else
                        {
                            // If A stays in State 0, above speed 5 its travel direction follows
                            // the outgoing direction. Its speed is scaled down by how far that
                            // direction strays from TrackHeading, reaching 0 at PiOver2 or more.
                            // For example, speed 12 with a PiOver4 difference becomes 6.
                            if (cocheA.CurrentSpeed > 5)
                                cocheA.TravelHeading = anguloSalida;
                            if (Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida)) > MathHelper.PiOver2)
                                cocheA.CurrentSpeed = 0;
                            else
                                cocheA.CurrentSpeed = cocheA.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida))) / MathHelper.PiOver2;
                        }
                    }
                    else
                    {
                        // A side hit beyond the 0.3 and speed-10 limits, or with salidaA set,
                        // gives State 1 instead of 2, and always puts TrackHeading on the plus
                        // side.
                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida)) > 0.3f && cocheA.CurrentSpeed > 10) || salidaA)
                        {
                            cocheA.State = 1;
                            cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            // Below those limits, TravelHeading always takes the outgoing
                            // direction without the speed-5 check used for rear hits, and speed is
                            // scaled the same way as for rear hits.
                            cocheA.TravelHeading = anguloSalida;
                            if (Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida)) > MathHelper.PiOver2)
                                cocheA.CurrentSpeed = 0;
                            else
                                cocheA.CurrentSpeed = cocheA.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(AngleHelper.DiferenciaAngulos(cocheA.TrackHeading, anguloSalida))) / MathHelper.PiOver2;
                        }
                    }
                }
                else
                {
                    // An A whose State is not 0 goes through no thresholds. It always gets the
                    // PiOver4 split around the outgoing direction, with State 2 for front or rear
                    // contact and State 1 for side contact.
                    if (esquinasAEnB[0] || esquinasAEnB[1] || ladosACortanB[0])
                    {
                        if (anguloImpactoA > 0)
                        {
                            cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        }
                        cocheA.State = 2;
                    }
                    else if (esquinasAEnB[2] || esquinasAEnB[3] || ladosACortanB[2])
                    {
                        if (anguloImpactoA < 0)
                        {
                            cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        }
                        cocheA.State = 2;
                    }
                    else
                    {
                        cocheA.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        cocheA.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        cocheA.State = 1;
                    }
                }

                // Car B goes through the same steps using its own resultant, corner and edge flags
                // and salidaB; its front-hit nudge uses the length of A's transfer.
                cocheB.CurrentSpeed = AngleHelper.Longitud(resultanteB);

                anguloSalida = AngleHelper.NormalizarAngulo(AngleHelper.AnguloDe(resultanteB));

                if (cocheB.State == 0)
                {
                    if (esquinasBEnA[0] || esquinasBEnA[1] || ladosBCortanA[0])
                    {
                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida)) > 0.3f && cocheB.CurrentSpeed > 10) || salidaB)
                        {
                            cocheB.State = 2;
                            if (anguloImpactoB > 0)
                            {
                                cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                                cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            }
                            else
                            {
                                cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                                cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            }
                        }
                        else
                        {
                            if (anguloImpactoB > 0)
                                cocheB.TravelHeading -= (float)(AngleHelper.Longitud(transferenciaA) * Math.PI / 50);
                            else
                                cocheB.TravelHeading += (float)(AngleHelper.Longitud(transferenciaA) * Math.PI / 50);
                        }
                    }
                    else if (esquinasBEnA[2] || esquinasBEnA[3] || ladosBCortanA[2])
                    {
                        float umbralB = 0.3f;
                        if (cruceB)
                            umbralB = 0.6f;

                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida)) > umbralB && cocheB.CurrentSpeed > 15) || salidaB)
                        {
                            cocheB.State = 2;
                            if (anguloImpactoB < 0)
                            {
                                cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                                cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            }
                            else
                            {
                                cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                                cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            }
                        }
                        else
                        {
                            if (cocheB.CurrentSpeed > 5)
                                cocheB.TravelHeading = anguloSalida;
                            if (Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida)) > MathHelper.PiOver2)
                                cocheB.CurrentSpeed = 0;
                            else
                                cocheB.CurrentSpeed = cocheB.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida))) / MathHelper.PiOver2;
                        }
                    }
                    else
                    {
                        if ((Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida)) > 0.3f && cocheB.CurrentSpeed > 10) || salidaB)
                        {
                            cocheB.State = 1;
                            cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            cocheB.TravelHeading = anguloSalida;
                            if (Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida)) > MathHelper.PiOver2)
                                cocheB.CurrentSpeed = 0;
                            else
                                cocheB.CurrentSpeed = cocheB.CurrentSpeed * (MathHelper.PiOver2 - Math.Abs(AngleHelper.DiferenciaAngulos(cocheB.TrackHeading, anguloSalida))) / MathHelper.PiOver2;
                        }
                    }
                }
                else
                {
                    if (esquinasBEnA[0] || esquinasBEnA[1] || ladosBCortanA[0])
                    {
                        if (anguloImpactoB > 0)
                        {
                            cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        }
                        cocheB.State = 2;
                    }
                    else if (esquinasBEnA[2] || esquinasBEnA[3] || ladosBCortanA[2])
                    {
                        if (anguloImpactoB < 0)
                        {
                            cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                            cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        }
                        else
                        {
                            cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                            cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        }
                        cocheB.State = 2;
                    }
                    else
                    {
                        cocheB.TrackHeading = AngleHelper.NormalizarAngulo(anguloSalida + MathHelper.PiOver4);
                        cocheB.TravelHeading = AngleHelper.NormalizarAngulo(anguloSalida - MathHelper.PiOver4);
                        cocheB.State = 1;
                    }
                }
                // For oblique hits the impact is the total size of both transfers, not the change
                // in speed.
                impacto = AngleHelper.Longitud(transferenciaA) + AngleHelper.Longitud(transferenciaB);
            }

            // Once the speeds are set, the cars are moved apart. If both cars have a non-zero
            // State and moved since the last frame, both are stepped along the line of their last
            // move. Otherwise only the one that qualifies is stepped. If neither qualifies, an
            // on-track car that is behind the other is pulled back along its Progress.
            if ((cocheA.State > 0 && cocheA.Position != cocheA.PreviousPosition) && (cocheB.State > 0 && cocheB.Position != cocheB.PreviousPosition))
            {
                // retroceso runs from the current position to PreviousPosition. Each step moves
                // along the negated (sin, cos) of the angle AnguloDe returns for it, in the X–Z
                // plane only, so Y never changes.
                Vector3 retrocesoA = cocheA.PreviousPosition - cocheA.Position;
                Vector3 retrocesoB = cocheB.PreviousPosition - cocheB.Position;

                float anguloRetrocesoA = AngleHelper.AnguloDe(new Vector2(retrocesoA.X, retrocesoA.Z));
                float anguloRetrocesoB = AngleHelper.AnguloDe(new Vector2(retrocesoB.X, retrocesoB.Z));

                float distanciaA = Vector3.Distance(cocheA.PreviousPosition, cocheA.Position);
                float distanciaB = Vector3.Distance(cocheB.PreviousPosition, cocheB.Position);

                // recorrido counts the distance stepped so far and paso is the next step size. The
                // step is 0.05 until the last one, which is cut to the remainder so the total
                // stays within the distance moved last frame. For example, a distance of 0.12
                // gives steps of 0.05, 0.05 and 0.02.
                float recorridoA = 0.05f;
                float recorridoB = 0.05f;

                float pasoA = 0.05f;
                float pasoB = 0.05f;
                if (recorridoA > distanciaA)
                    pasoA = distanciaA - (recorridoA - 0.05f);
                if (recorridoB > distanciaB)
                    pasoB = distanciaB - (recorridoB - 0.05f);

                // The first step is taken for both cars even if they no longer overlap.
                cocheA.Position += new Vector3((float)-Math.Sin(anguloRetrocesoA), 0, (float)-Math.Cos(anguloRetrocesoA)) * pasoA;
                cocheB.Position += new Vector3((float)-Math.Sin(anguloRetrocesoB), 0, (float)-Math.Cos(anguloRetrocesoB)) * pasoB;

                // Stepping repeats while the polygons still overlap and at least one car has
                // distance left. A car that has used up its full distance stays put while the
                // other keeps going.
                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))) && ((recorridoA < distanciaA) || (recorridoB < distanciaB)))
                {
                    if (recorridoA < distanciaA)
                    {
                        recorridoA += 0.05f;
                        if (recorridoA > distanciaA)
                            pasoA = distanciaA - (recorridoA - 0.05f);
                        cocheA.Position += new Vector3((float)-Math.Sin(anguloRetrocesoA), 0, (float)-Math.Cos(anguloRetrocesoA)) * pasoA;
                    }

                    if (recorridoB < distanciaB)
                    {
                        recorridoB += 0.05f;
                        if (recorridoB > distanciaB)
                            pasoB = distanciaB - (recorridoB - 0.05f);
                        cocheB.Position += new Vector3((float)-Math.Sin(anguloRetrocesoB), 0, (float)-Math.Cos(anguloRetrocesoB)) * pasoB;
                    }
                }
            }
            else if (cocheA.State > 0 && cocheA.Position != cocheA.PreviousPosition)
            {
                // When only A qualifies, the same stepping applies to A alone, and both polygons
                // are rebuilt on each pass so B's current shape is used.
                Vector3 retroceso = cocheA.PreviousPosition - cocheA.Position;
                float anguloRetroceso = AngleHelper.AnguloDe(new Vector2(retroceso.X, retroceso.Z));
                float distancia = Vector3.Distance(cocheA.PreviousPosition, cocheA.Position);

                float recorrido = 0.05f;
                float paso = 0.05f;
                if (recorrido > distancia)
                    paso = distancia - (recorrido - 0.05f);

                cocheA.Position += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))) && (recorrido < distancia))
                {
                    recorrido += 0.05f;
                    if (recorrido > distancia)
                        paso = distancia - (recorrido - 0.05f);
                    cocheA.Position += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                }
            }
            else if (cocheB.State > 0 && cocheB.Position != cocheB.PreviousPosition)
            {
                // When only B qualifies, the same stepping applies to B alone.
                Vector3 retroceso = cocheB.PreviousPosition - cocheB.Position;
                float anguloRetroceso = AngleHelper.AnguloDe(new Vector2(retroceso.X, retroceso.Z));
                float distancia = Vector3.Distance(cocheB.PreviousPosition, cocheB.Position);

                float recorrido = 0.05f;
                float paso = 0.05f;
                if (recorrido > distancia)
                    paso = distancia - (recorrido - 0.05f);

                cocheB.Position += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))) && (recorrido < distancia))
                {
                    recorrido += 0.05f;
                    if (recorrido > distancia)
                        paso = distancia - (recorrido - 0.05f);
                    cocheB.Position += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                }
            }
            else if (cocheA.State == 0 && ((PiezaPista.SiguientePieza(piezas, cocheA, 1) == cocheB.Piece) || (cocheA.Piece == cocheB.Piece && cocheA.Progress <= cocheB.Progress)))
            {
                // Here A is on the track and behind B, so A's Progress is walked back in 0.05
                // steps instead of moving its Position. distanciaPrevia holds the Progress before
                // each step, so the code can tell which side of PreviousProgress A started the
                // step on.
                float distanciaPrevia = cocheA.Progress;
                cocheA.Progress -= 0.05f;
                // If A starts at or above PreviousProgress, it is never moved below it: the value
                // is clamped, which also ends the loop below. If A starts below it and goes
                // negative, it is returned to PreviousPiece with Progress counted back from that
                // piece's lane length. For example, Progress 0.03 on a lane of length 5 becomes
                // -0.02 and then 4.98 on PreviousPiece.
                if (cocheA.Progress < cocheA.PreviousProgress && distanciaPrevia >= cocheA.PreviousProgress)
                    cocheA.Progress = cocheA.PreviousProgress;
                else if (distanciaPrevia < cocheA.PreviousProgress && cocheA.Progress < 0)
                {
                    cocheA.Piece = cocheA.PreviousPiece;
                    if (cocheA.Piece.Tipo == TipoPista.Cruce)
                    {
                        // When stepping back onto a Cruce piece, the lane is flipped between 1 and
                        // 2; any lane other than 1 becomes 1.
                        if (cocheA.Lane == 1)
                            cocheA.Lane = 2;
                        else
                            cocheA.Lane = 1;
                    }
                    // Progress is negative here, so adding it to the lane length lands just short
                    // of that piece's end. distanciaPrevia is reset so the next step compares
                    // against the new piece.
                    cocheA.Progress = cocheA.Piece.LongitudCarril(cocheA.Lane, cocheA.Reversed) + cocheA.Progress;
                    distanciaPrevia = cocheA.Progress;
                }
                // The loop stops once the shapes no longer overlap or Progress exactly equals
                // PreviousProgress, which the clamp above produces.
                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))) && cocheA.Progress != cocheA.PreviousProgress)
                {
                    cocheA.Progress -= 0.05f;
                    if (cocheA.Progress < cocheA.PreviousProgress && distanciaPrevia >= cocheA.PreviousProgress)
                        cocheA.Progress = cocheA.PreviousProgress;
                    else if (distanciaPrevia < cocheA.PreviousProgress && cocheA.Progress < 0)
                    {
                        cocheA.Piece = cocheA.PreviousPiece;
                        if (cocheA.Piece.Tipo == TipoPista.Cruce)
                        {
                            if (cocheA.Lane == 1)
                                cocheA.Lane = 2;
                            else
                                cocheA.Lane = 1;
                        }
                        cocheA.Progress = cocheA.Piece.LongitudCarril(cocheA.Lane, cocheA.Reversed) + cocheA.Progress;
                        distanciaPrevia = cocheA.Progress;
                    }
                }
            }
            else if (cocheB.State == 0 && ((PiezaPista.SiguientePieza(piezas, cocheB, 1) == cocheA.Piece) || (cocheB.Piece == cocheA.Piece && cocheB.Progress <= cocheA.Progress)))
            {
                // This is the mirror case for B behind A: B's Progress is walked back with the
                // same clamp, piece return and lane flip.
                float distanciaPrevia = cocheB.Progress;
                cocheB.Progress -= 0.05f;
                if (cocheB.Progress < cocheB.PreviousProgress && distanciaPrevia >= cocheB.PreviousProgress)
                    cocheB.Progress = cocheB.PreviousProgress;
                else if (distanciaPrevia < cocheB.PreviousProgress && cocheB.Progress < 0)
                {
                    cocheB.Piece = cocheB.PreviousPiece;
                    if (cocheB.Piece.Tipo == TipoPista.Cruce)
                    {
                        if (cocheB.Lane == 1)
                            cocheB.Lane = 2;
                        else
                            cocheB.Lane = 1;
                    }
                    cocheB.Progress = cocheB.Piece.LongitudCarril(cocheB.Lane, cocheB.Reversed) + cocheB.Progress;
                    distanciaPrevia = cocheB.Progress;
                }
                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))) && cocheB.Progress != cocheB.PreviousProgress)
                {
                    cocheB.Progress -= 0.05f;
                    if (cocheB.Progress < cocheB.PreviousProgress && distanciaPrevia >= cocheB.PreviousProgress)
                        cocheB.Progress = cocheB.PreviousProgress;
                    else if (distanciaPrevia < cocheB.PreviousProgress && cocheB.Progress < 0)
                    {
                        cocheB.Piece = cocheB.PreviousPiece;
                        if (cocheB.Piece.Tipo == TipoPista.Cruce)
                        {
                            if (cocheB.Lane == 1)
                                cocheB.Lane = 2;
                            else
                                cocheB.Lane = 1;
                        }
                        cocheB.Progress = cocheB.Piece.LongitudCarril(cocheB.Lane, cocheB.Reversed) + cocheB.Progress;
                        distanciaPrevia = cocheB.Progress;
                    }
                }
            }
            // The return value comes from whichever of the three impact formulas ran; the later
            // State changes and separation steps never alter it.
            return impacto;
        }

        /// <summary>
        /// Pushes two overlapping cars apart in 0.02 steps along the line between their positions,
        /// moving only cars whose State is above zero. Nothing happens when both cars have State 0.
        /// </summary>
        public static void SepararCoches(Car cocheA, Car cocheB)
        {
            if ((cocheA.State > 0 || cocheB.State > 0))
            {
                Vector3 separacion = cocheA.Position - cocheB.Position;
                // The angle is computed once from A minus B, so every step follows the same
                // straight line even as the cars move.
                float angulo = AngleHelper.AnguloDe(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.SeSolapan(PoligonoDe(cocheA), PoligonoDe(cocheB))))
                {
                    // A steps along the negated (sin, cos) of that angle and B along the same pair
                    // turned by pi, so they move in exactly opposite directions. A car with State
                    // 0 stays fixed while the other moves alone.
                    if (cocheA.State > 0)
                        cocheA.Position += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                    if (cocheB.State > 0)
                        cocheB.Position += new Vector3((float)-Math.Sin(angulo + Math.PI), 0, (float)-Math.Cos(angulo + Math.PI)) * 0.02f;
                }
            }
        }

        /// <summary>
        /// Moves a car with State above zero away from a scenery element in 0.02 steps until their
        /// polygons stop overlapping. The direction comes from coche.Position minus
        /// elemento.posicion and stays fixed for the whole loop; the element itself never moves.
        /// </summary>
        public static void SepararDeElemento(Car coche, Elementos elemento)
        {
            if ((coche.State > 0))
            {
                Vector3 separacion = coche.Position - elemento.posicion;
                float angulo = AngleHelper.AnguloDe(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.SeSolapan(PoligonoDe(coche), PoligonoDe(elemento))))
                {
                    coche.Position += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                }
            }
        }


        /// <summary>
        /// Works like SepararDeElemento, but against a polygon the caller supplies, with centro as
        /// the reference point for the push direction.
        /// </summary>
        public static void SepararDePoligono(Car coche, Poligono poligono, Vector3 centro)
        {
            if ((coche.State > 0))
            {
                Vector3 separacion = coche.Position - centro;
                float angulo = AngleHelper.AnguloDe(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.SeSolapan(PoligonoDe(coche), poligono)))
                {
                    coche.Position += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                }
            }
        }

        /// <summary>
        /// Builds a car's four-corner footprint on the X–Z plane, rotated by Heading. The reference
        /// point is not the rectangle's middle: the front edge lies delantera ahead of it, the rear
        /// edge trasera behind, and each side mitadAncho out.
        /// </summary>
        public static Poligono PoligonoDe(Car coche)
        {
            List<Vector2> esquinas = new List<Vector2>();
            // These defaults apply only when the model matches none of the cases; every listed
            // model uses a half-width of 0.8.
            float mitadAncho = 0.8f;
            float trasera = 1.3f;
            float delantera = 2.7f;
            switch (coche.GetModel())
            {
                case CarModel.Standard:
                    mitadAncho = 0.8f;
                    trasera = 1.26f;
                    delantera = 2.63f;
                    break;
                case CarModel.Light:
                    mitadAncho = 0.8f;
                    trasera = 1.1f;
                    delantera = 2.41f;
                    break;
                case CarModel.Sport:
                    mitadAncho = 0.8f;
                    trasera = 1.47f;
                    delantera = 2.46f;
                    break;
            }

            Vector2 centro;
            float angulo = coche.Heading;
            // An on-track car is placed at GetTrackPosition and any other at Position, matching
            // the reference point ColisionDeCoches uses for the front point.
            if (coche.State == 0)
                centro = new Vector2(coche.GetTrackPosition().X, coche.GetTrackPosition().Z);
            else
                centro = new Vector2(coche.Position.X, coche.Position.Z);
            // Vertices go front (0, 1) then rear (2, 3), with 0 and 3 on one side and 1 and 2 on
            // the other, so edges 0 and 2 are the front and rear edges ColisionDeCoches relies on.
            // For example, a Standard car at the origin with Heading 0 gives (-0.8, 2.63), (0.8,
            // 2.63), (0.8, -1.26) and (-0.8, -1.26).
            esquinas.Add(new Vector2(centro.X - mitadAncho * (float)Math.Cos(angulo) + delantera * (float)Math.Sin(angulo), centro.Y + mitadAncho * (float)Math.Sin(angulo) + delantera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X + mitadAncho * (float)Math.Cos(angulo) + delantera * (float)Math.Sin(angulo), centro.Y - mitadAncho * (float)Math.Sin(angulo) + delantera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X + mitadAncho * (float)Math.Cos(angulo) - trasera * (float)Math.Sin(angulo), centro.Y - mitadAncho * (float)Math.Sin(angulo) - trasera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X - mitadAncho * (float)Math.Cos(angulo) - trasera * (float)Math.Sin(angulo), centro.Y + mitadAncho * (float)Math.Sin(angulo) - trasera * (float)Math.Cos(angulo)));
            return new Poligono(esquinas);
        }

        /// <summary>
        /// Builds an element's footprint from its tipo cast to UnlockableItem, centred on posicion
        /// and rotated by angulo. Each local point (x, z) is placed at X = cx + x·cos + z·sin and Z
        /// = cz − x·sin + z·cos, with mitadLargo along local x and mitadAncho along local z.
        /// </summary>
        public static Poligono PoligonoDe(Elementos elemento)
        {
            List<Vector2> esquinas = new List<Vector2>();
            float mitadLargo, mitadAncho;
            Vector2 centro;
            float angulo;
            switch ((UnlockableItem)elemento.tipo)
            {
                // The Neumaticos types get an eight-vertex outline: half-length 1.17 at depth ±0.4
                // and half-length 0.88 at depth ±0.61, so the ends are cut at an angle.
                case UnlockableItem.Neumaticos1:
                case UnlockableItem.Neumaticos2:
                case UnlockableItem.Neumaticos3:
                case UnlockableItem.Neumaticos4:
                case UnlockableItem.Neumaticos5:
                case UnlockableItem.Neumaticos6:
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1.17f * (float)Math.Cos(elemento.angulo) + 0.4f * (float)Math.Sin(elemento.angulo), centro.Y + 1.17f * (float)Math.Sin(elemento.angulo) + 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 0.88f * (float)Math.Cos(elemento.angulo) + 0.61f * (float)Math.Sin(elemento.angulo), centro.Y + 0.88f * (float)Math.Sin(elemento.angulo) + 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 0.88f * (float)Math.Cos(elemento.angulo) + 0.61f * (float)Math.Sin(elemento.angulo), centro.Y - 0.88f * (float)Math.Sin(elemento.angulo) + 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 1.17f * (float)Math.Cos(elemento.angulo) + 0.4f * (float)Math.Sin(elemento.angulo), centro.Y - 1.17f * (float)Math.Sin(elemento.angulo) + 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 1.17f * (float)Math.Cos(elemento.angulo) - 0.4f * (float)Math.Sin(elemento.angulo), centro.Y - 1.17f * (float)Math.Sin(elemento.angulo) - 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 0.88f * (float)Math.Cos(elemento.angulo) - 0.61f * (float)Math.Sin(elemento.angulo), centro.Y - 0.88f * (float)Math.Sin(elemento.angulo) - 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 0.88f * (float)Math.Cos(elemento.angulo) - 0.61f * (float)Math.Sin(elemento.angulo), centro.Y + 0.88f * (float)Math.Sin(elemento.angulo) - 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 1.17f * (float)Math.Cos(elemento.angulo) - 0.4f * (float)Math.Sin(elemento.angulo), centro.Y + 1.17f * (float)Math.Sin(elemento.angulo) - 0.4f * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Grada1 and Grada2 are a 10 by 5 rectangle.
                case UnlockableItem.Grada1:
                case UnlockableItem.Grada2:
                    mitadLargo = 5f;
                    mitadAncho = 2.5f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Grada3 and Grada4 are a four-sided shape turned a further 0.3926991 rad. It has
                // a 2-wide edge at local depth +2.5 and a 5.8-wide edge at depth -2.1.
                case UnlockableItem.Grada3:
                case UnlockableItem.Grada4:
                    mitadAncho = 2.5f;
                    angulo = elemento.angulo + 0.3926991f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y + 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y - 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y - 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X - 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y + 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    return new Poligono(esquinas);
                // Grada5 and Grada6 reuse that shape turned by an extra pi, so it faces the
                // opposite way.
                case UnlockableItem.Grada5:
                case UnlockableItem.Grada6:
                    mitadAncho = 2.5f;
                    angulo = elemento.angulo + 0.3926991f + (float)Math.PI;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y + 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y - 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y - 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X - 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y + 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    return new Poligono(esquinas);
                // Valla1 and Valla2 are a 6 by 0.4 strip.
                case UnlockableItem.Valla1:
                case UnlockableItem.Valla2:
                    mitadLargo = 3f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Valla3 and Valla4 are the same strip at half the length, 3 by 0.4.
                case UnlockableItem.Valla3:
                case UnlockableItem.Valla4:
                    mitadLargo = 1.5f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // All Bandera types share a 0.4 by 0.4 square.
                case UnlockableItem.Bandera1:
                case UnlockableItem.Bandera2:
                case UnlockableItem.Bandera3:
                case UnlockableItem.Bandera4:
                case UnlockableItem.Bandera5:
                case UnlockableItem.Bandera6:
                case UnlockableItem.Bandera7:
                case UnlockableItem.Bandera8:
                case UnlockableItem.Bandera9:
                case UnlockableItem.Bandera10:
                case UnlockableItem.Bandera11:
                    mitadLargo = 0.2f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Arbol is a 1 by 1 square.
                case UnlockableItem.Arbol:
                    mitadLargo = 0.5f;
                    mitadAncho = 0.5f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // The Letrero types are a 5.1 by 0.4 strip.
                case UnlockableItem.Letrero1:
                case UnlockableItem.Letrero2:
                case UnlockableItem.Letrero3:
                    mitadLargo = 2.55f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Piedra is a 2.4 by 2.4 square.
                case UnlockableItem.Piedra:
                    mitadLargo = 1.2f;
                    mitadAncho = 1.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                // Any other type gets a polygon with no vertices.
                default:
                    return new Poligono(new List<Vector2>());
            }
        }

        /// <summary>
        /// Gives a car's circle centred on Position whatever its State, unlike PoligonoDe. The
        /// radius is 2.85 for Standard and unlisted models and 2.63 for Light and Sport. From the
        /// reference point, the farthest Standard corner is about 2.75 away and the farthest Light
        /// corner about 2.54.
        /// </summary>
        public static Circulo CirculoDe(Car coche)
        {
            switch (coche.GetModel())
            {
                case CarModel.Standard:
                    return new Circulo(new Vector2(coche.Position.X, coche.Position.Z), 2.85f);
                case CarModel.Light:
                    return new Circulo(new Vector2(coche.Position.X, coche.Position.Z), 2.63f);
                case CarModel.Sport:
                    return new Circulo(new Vector2(coche.Position.X, coche.Position.Z), 2.63f);
                default:
                    return new Circulo(new Vector2(coche.Position.X, coche.Position.Z), 2.85f);
            }
        }

        /// <summary>
        /// Gives an element's circle centred on posicion, with the radius chosen by tipo; unlisted
        /// types get 5.6, the same as Grada1 and Grada2.
        /// </summary>
        public static Circulo CirculoDe(Elementos elemento)
        {
            switch ((UnlockableItem)elemento.tipo)
            {
                case UnlockableItem.Neumaticos1:
                case UnlockableItem.Neumaticos2:
                case UnlockableItem.Neumaticos3:
                case UnlockableItem.Neumaticos4:
                case UnlockableItem.Neumaticos5:
                case UnlockableItem.Neumaticos6:
                    // 1.35 reaches past the Neumaticos outline's farthest vertex, which is about
                    // 1.24 from the centre.
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.35f);
                case UnlockableItem.Grada1:
                case UnlockableItem.Grada2:
                    // 5.6 just covers the corners of the 10 by 5 rectangle, which are about 5.59
                    // out.
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 5.6f);
                case UnlockableItem.Grada3:
                case UnlockableItem.Grada4:
                    // 3.91 covers the farthest Grada3 and Grada4 vertex, which is about 3.58 from
                    // the centre.
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.91f);
                case UnlockableItem.Grada5:
                case UnlockableItem.Grada6:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.91f);
                case UnlockableItem.Valla1:
                case UnlockableItem.Valla2:
                    // 3.02 and the 1.52 below just cover the strip corners, which are about 3.007
                    // and 1.513 out.
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.02f);
                case UnlockableItem.Valla3:
                case UnlockableItem.Valla4:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.52f);
                case UnlockableItem.Bandera1:
                case UnlockableItem.Bandera2:
                case UnlockableItem.Bandera3:
                case UnlockableItem.Bandera4:
                case UnlockableItem.Bandera5:
                case UnlockableItem.Bandera6:
                case UnlockableItem.Bandera7:
                case UnlockableItem.Bandera8:
                case UnlockableItem.Bandera9:
                case UnlockableItem.Bandera10:
                case UnlockableItem.Bandera11:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 0.2f);
                case UnlockableItem.Arbol:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 0.5f);
                case UnlockableItem.Letrero1:
                case UnlockableItem.Letrero2:
                case UnlockableItem.Letrero3:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 2.8f);
                case UnlockableItem.Piedra:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.2f);
                default:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 5.6f);
            }
        }
    }
}
