/*
 * Describes one slot-car track piece (type, heading in degrees, position, curve angle and straight
 * length). From a car's lane, progress and direction it computes the car's world position on the
 * piece, each lane's length and the world matrix for drawing it. The public fields are written to
 * XML under the short element names in the attributes. The static helpers treat a list of pieces
 * as a closed loop: SiguientePieza steps through it in the car's direction, and
 * DistanciaHastaCurva walks it, summing LongitudCarril values, to find how far ahead a curve
 * starts and how tight it is.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
#endregion
namespace JuegoElectrico
{
    // Los circuitos guardados llevan estos nombres
    [XmlType("llllll")]
    public class PiezaPista
    {
        [XmlElement("ll1ll")] public TipoPista Tipo;
        [XmlElement("ll1lI")] public int Angulo;
        [XmlElement("ll1l1")] public Vector3 Posicion;
        /// <summary>
        /// Degrees turned by a curve piece, ±90 or ±45 in the code below, with the sign giving the
        /// turn side; the three-argument constructor sets 90 for curves and 0 otherwise.
        /// </summary>
        [XmlElement("ll1Il")] public int AnguloCurva;
        [XmlElement("ll1II")] public float Longitud;
        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public PiezaPista()
        { }
        public PiezaPista(TipoPista tipo, int angulo, Vector3 posicion)
        {
            Tipo = tipo;
            Angulo = angulo;
            Posicion = posicion;
            if (Tipo == TipoPista.Curva) AnguloCurva = 90;
            else AnguloCurva = 0;
            Longitud = 10;
        }
        public PiezaPista(TipoPista tipo, int angulo, Vector3 posicion, int giro, float longitud)
        {
            Tipo = tipo;
            Angulo = angulo;
            Posicion = posicion;
            AnguloCurva = giro;
            Longitud = longitud;
        }
        public Vector3 PosicionEnPista(Car coche, bool inverso)
        {
            if (Tipo == TipoPista.Meta || Tipo == TipoPista.Recta)
            {
                // Straights and finish pieces run 5 units each side of Posicion along (sin A, cos
                // A). Forward travel starts at +5 and subtracts progress; reverse travel starts at
                // 5 - Longitud and adds it. With A = 0, Longitud 10, lane 1 forward and progress
                // 3: X = -1.5, Z = 5 - 3 = 2 relative to Posicion.
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 5f;
                if (inverso)
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * Longitud;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(Angulo)) * Longitud;
                }
                // Lanes sit 1.5 units either side of the axis along (cos A, -sin A), and reverse
                // travel mirrors the side.
                float carril;
                if (coche.Lane == 1) carril = -1.5f;
                else carril = 1.5f;
                if (inverso) carril = -carril;
                desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(Angulo)) * carril;
                desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * carril;
                if (!inverso)
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * coche.Progress;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(Angulo)) * coche.Progress;
                }
                else
                {
                    desplazamiento.X += (float)Math.Sin(MathHelper.ToRadians(Angulo)) * coche.Progress;
                    desplazamiento.Z += (float)Math.Cos(MathHelper.ToRadians(Angulo)) * coche.Progress;
                }
                return Posicion + desplazamiento;
            }
            else if (Tipo == TipoPista.Cruce)
            {
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 5f;
                float carril;
                if (coche.Lane == 1) carril = -1.5f;
                else carril = 1.5f;
                if (inverso) carril = -carril;
                // Each crossing lane is 10.71 long: 2 straight units, then a 6.71-unit diagonal at
                // ±26.525° that moves the car about 6 units forward and 3 across into the other
                // lane, then straight again on the swapped side. A reversed car measures from the
                // other end with the lane side flipped.
                float distancia = coche.Progress;
                if (coche.Reversed)
                {
                    distancia = 10.71f - coche.Progress;
                    carril = -carril;
                }
                // From 8.71 on the car is past the diagonal, so the lane side is swapped.
                if (distancia >= 8.71f) carril = -carril;
                desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(Angulo)) * carril;
                desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * carril;
                if (distancia < 2 || distancia >= 8.71f)
                {
                    // Subtracting 0.71, the diagonal's length minus its forward run, continues the
                    // final straight from the diagonal's end; at 10.71 the car is 10 units along,
                    // at the far edge.
                    if (distancia > 8.71f) distancia -= 0.71f;
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * distancia;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(Angulo)) * distancia;
                }
                else
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 2f;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 2f;
                    int signo = 1;
                    // Lane 1 veers by -26.525° and the other lane by +26.525°, so the two
                    // diagonals cross.
                    if (coche.Lane == 1) signo = -1;
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(Angulo + signo * 26.525f)) * (distancia - 2f);
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(Angulo + signo * 26.525f)) * (distancia - 2f);
                }
                return Posicion + desplazamiento;
            }
            else if (Tipo == TipoPista.Curva)
            {
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 5f;
                // Curves are arcs around the piece's corner, 5 along the axis and 5 to the side of
                // the turn. The inner lane has radius 3.5 and length 5.49 and the outer has radius
                // 6.5 and length 10.21, each a quarter circle (π/2 × 3.5 ≈ 5.50, π/2 × 6.5 ≈
                // 10.21).
                if (AnguloCurva > 0)
                {
                    desplazamiento.X -= (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 5f;
                    desplazamiento.Z += (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 5f;
                    float radio, longitudCurva, recorrido;
                    // The swept angle is π/2 × recorrido / longitudCurva, so progress 5.49 on the
                    // inner lane completes 90°; a 45° piece stops at half that length, matching
                    // LongitudCarril.
                    if (!inverso)
                    {
                        recorrido = coche.Progress;
                        if (coche.Lane == 1)
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        else
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                    }
                    else
                    {
                        // In reverse the lanes swap radii and the arc is traced from its far end:
                        // recorrido counts down from the lane length, or from half of it on a 45°
                        // piece.
                        if (coche.Lane == 1)
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        else
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        if (AnguloCurva == 90) recorrido = longitudCurva - coche.Progress;
                        else recorrido = longitudCurva / 2 - coche.Progress;
                    }
                    desplazamiento.X += (float)Math.Cos(Math.PI / 2 * recorrido / longitudCurva + MathHelper.ToRadians(Angulo)) * radio;
                    desplazamiento.Z -= (float)Math.Sin(Math.PI / 2 * recorrido / longitudCurva + MathHelper.ToRadians(Angulo)) * radio;
                }
                else
                {
                    // Negative curve angles mirror this: the corner lies on the other side, the
                    // per-lane radii swap and the heading term is subtracted.
                    desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(Angulo)) * 5f;
                    desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(Angulo)) * 5f;
                    float radio, longitudCurva, recorrido;
                    if (!inverso)
                    {
                        recorrido = coche.Progress;
                        if (coche.Lane == 1)
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        else
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                    }
                    else
                    {
                        if (coche.Lane == 1)
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        else
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        if (AnguloCurva == -90) recorrido = longitudCurva - coche.Progress;
                        else recorrido = longitudCurva / 2 - coche.Progress;
                    }
                    desplazamiento.X -= (float)Math.Cos(Math.PI / 2 * recorrido / longitudCurva - MathHelper.ToRadians(Angulo)) * radio;
                    desplazamiento.Z -= (float)Math.Sin(Math.PI / 2 * recorrido / longitudCurva - MathHelper.ToRadians(Angulo)) * radio;
                }
                return Posicion + desplazamiento;
            }
            else return Posicion;
        }
        public float LongitudCarril(int carril, bool inverso)
        {
            // Length of one lane for a pass in the given direction; any lane number other than 1
            // counts as the second lane.
            if (Tipo == TipoPista.Recta) return Longitud;
            else if (Tipo == TipoPista.Meta) return 10f;
            else if (Tipo == TipoPista.Cruce) return 10.71f;
            else if (Tipo == TipoPista.Curva)
            {
                float longitud = 0;
                // On positive curves lane 1 is the inner 5.49 lane forward and the outer 10.21
                // lane in reverse; negative curves swap this.
                if (AnguloCurva > 0)
                {
                    if (carril == 1)
                    {
                        if (!inverso) longitud = 5.49f;
                        else longitud = 10.21f;
                    }
                    else
                    {
                        if (!inverso) longitud = 10.21f;
                        else longitud = 5.49f;
                    }
                }
                else
                {
                    if (carril == 1)
                    {
                        if (!inverso) longitud = 10.21f;
                        else longitud = 5.49f;
                    }
                    else
                    {
                        if (!inverso) longitud = 5.49f;
                        else longitud = 10.21f;
                    }
                }
                // 45° pieces are half a quarter arc: 2.745 inner, 5.105 outer.
                if (AnguloCurva == 45 || AnguloCurva == -45) return longitud / 2;
                else return longitud;
            }
            else return 0;
        }
        public Matrix MatrizMundo()
        {
            if (Tipo == TipoPista.Recta && Longitud != 10f && Longitud > 5f)
            {
                // XNA composes row-vector matrices left to right: tilt -90° about X, scale the
                // length, shift along local Z, turn by Angulo, move to Posicion. Longitud 6 gives
                // scale 0.6 and shift 2.
                return Matrix.CreateRotationX(-MathHelper.PiOver2) *
                    Matrix.CreateScale(1, 1, Longitud / 10f) *
                    Matrix.CreateTranslation(0, 0, (10f - Longitud) / 2) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(Angulo)) *
                    Matrix.CreateTranslation(Posicion);
            }
            else if (Tipo == TipoPista.Recta && Longitud <= 5f)
            {
                // At 5 or less the scale factor is doubled: Longitud 5 gives scale 1.0 with shift
                // 2.5, Longitud 4 gives 0.8 with shift 3.
                return Matrix.CreateRotationX(-MathHelper.PiOver2) *
                    Matrix.CreateScale(1, 1, Longitud * 2 / 10f) *
                    Matrix.CreateTranslation(0, 0, (10f - Longitud) / 2) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(Angulo)) *
                    Matrix.CreateTranslation(Posicion);
            }
            else
            {
                // Straights of length 10 and every other type use the model unscaled.
                return Matrix.CreateRotationX(-MathHelper.PiOver2) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(Angulo)) *
                    Matrix.CreateTranslation(Posicion);
            }
        }
        public static PiezaPista SiguientePieza(List<PiezaPista> piezas, Car coche, int salto)
        // devuelve la siguiente pieza de una lista de piezas según la dirección
        // de recorrido
        {
            int indice = piezas.IndexOf(coche.Piece);
            if (!coche.Reversed)
            {
                // Only one wrap is applied, so salto must not exceed the piece count; with 5
                // pieces, index 4 and salto 2 give index 1.
                indice += salto;
                if (indice >= piezas.Count) indice -= piezas.Count;
            }
            else
            {
                indice -= salto;
                if (indice < 0) indice += piezas.Count;
            }
            return piezas[indice];
        }
        /// <summary>
        /// Walks the loop from the car's piece, adding the lane lengths of non-curve pieces until
        /// numPiezas curve groups have been found, and returns the distance to the start of the
        /// last one. A group is consecutive curve pieces turning the same way, up to 360°, possibly
        /// joined by straights totalling at most 6 units.
        /// </summary>
        public static float DistanciaHastaCurva(List<PiezaPista> piezas, Car coche, int numPiezas, out ClaseCurva tipoCurva)
        // devuelve los centímetros necesarios para recorrer numPiezas piezas
        {
            int contadas = 0;
            float distancia = 0;
            float longitudCurva = 0;
            float longitudRecta = 0;
            float anguloCurva = 0;
            int indice = piezas.IndexOf(coche.Piece);
            // Marks the car's own piece, whose length is reduced by the progress already made.
            bool primera = true;
            // lo siguiente se emplea para detectar la primera vez que se entra en esta
            // función, lo que significa que se verificarán los cambios haciá
            // la derecha o izquierda
            bool derecha = true;
            // necesario para detectar el final de una curva (normal o puente)
            int carril = coche.Lane;
            // sentido de la vía
            while (contadas < numPiezas)
            {
                // A curve joins the current group when no group is open or it turns the same way
                // as the last one; derecha records that side.
                if (piezas[indice].Tipo == TipoPista.Curva && anguloCurva < 360 && (anguloCurva == 0 || (piezas[indice].AnguloCurva > 0 && derecha) || (piezas[indice].AnguloCurva < 0 && !derecha)))
                {
                    if (piezas[indice].AnguloCurva > 0) derecha = true;
                    else derecha = false;
                    anguloCurva += Math.Abs(piezas[indice].AnguloCurva);
                    if (primera) longitudCurva += piezas[indice].LongitudCarril(carril, coche.Reversed) - coche.Progress;
                    else longitudCurva += piezas[indice].LongitudCarril(carril, coche.Reversed);
                    // indice only increases, wrapping to 0 below, whatever the car's direction.
                    indice++;
                }
                else if (anguloCurva > 0 && piezas[indice].Tipo == TipoPista.Recta && longitudRecta + piezas[indice].Longitud <= 6)
                {
                    // Short straights inside a group are held in longitudRecta and added with the
                    // group's length only if another group is wanted.
                    longitudRecta += piezas[indice].Longitud;
                    indice++;
                }
                else
                {
                    if (longitudCurva > 0)
                    {
                        // A piece that ends an open group counts it without advancing indice, so
                        // this piece is examined again with no group open.
                        contadas++;
                        if (contadas < numPiezas)
                        {
                            distancia += longitudCurva + longitudRecta;
                            longitudCurva = 0;
                            longitudRecta = 0;
                            anguloCurva = 0;
                        }
                    }
                    else
                    {
                        if (primera) distancia += piezas[indice].LongitudCarril(carril, coche.Reversed) - coche.Progress;
                        else distancia += piezas[indice].LongitudCarril(carril, coche.Reversed) + longitudRecta;
                        // A crossing moves the car to the other lane, so later lengths are looked
                        // up for the swapped lane.
                        if (piezas[indice].Tipo == TipoPista.Cruce)
                        {
                            if (carril == 1) carril = 2;
                            else carril = 1;
                        }
                        longitudRecta = 0;
                        indice++;
                    }
                }
                if (indice >= piezas.Count) indice = 0;
                primera = false;
            }
            // Classifies the last group by total angle: interior when its length is below the
            // outer-lane length for that angle, 5.105 per 45°. Car on a 10 straight at progress 4,
            // then a 90° curve in lane 1 forward (5.49), then a 10 straight, numPiezas 1: returns
            // 6 with Interior90. With numPiezas 0 or less the loop never runs: 0 and
            // InteriorMasDe180.
            if (anguloCurva == 45)
            {
                if (longitudCurva < 5.105f) tipoCurva = ClaseCurva.Interior45;
                else tipoCurva = ClaseCurva.Exterior45;
            }
            else if (anguloCurva == 90)
            {
                if (longitudCurva < 10.21f) tipoCurva = ClaseCurva.Interior90;
                else tipoCurva = ClaseCurva.Exterior90;
            }
            else if (anguloCurva == 135)
            {
                if (longitudCurva < 15.315001f) tipoCurva = ClaseCurva.Interior135;
                else tipoCurva = ClaseCurva.Exterior135;
            }
            else if (anguloCurva == 180)
            {
                if (longitudCurva < 20.42f) tipoCurva = ClaseCurva.Interior180;
                else tipoCurva = ClaseCurva.Exterior180;
            }
            else
            {
                if (longitudCurva < 25.525f) tipoCurva = ClaseCurva.InteriorMasDe180;
                else tipoCurva = ClaseCurva.ExteriorMasDe180;
            }
            return distancia;
        }
    }
}
