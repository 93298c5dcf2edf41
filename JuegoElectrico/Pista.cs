/*
 * Models one track piece and turns a car's lane and distance along it into a world position.
 * PosicionEnPista and DistanciaDePista share one geometry: a piece is a 10-unit tile centred on
 * posicion and turned by anguloHorizontal degrees, cars enter 5 units ahead of the centre, and
 * lanes sit 1.5 units to either side. Curves follow quarter circles of radius 3.5 or 6.5, whose
 * arc lengths give the 5.49 and 10.21 distances. DistanciaDePista tells how far a car travels on a
 * piece, SiguientePista steps through the circuit list in the car's direction, and MatrixWorld
 * places the piece's model.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    public class Pista
    {
        public TipoPista tipo;
        /// <summary>
        /// Heading in degrees. At 0, a car on a straight travels toward -Z.
        /// </summary>
        public int anguloHorizontal;
        public Vector3 posicion;
        /// <summary>
        /// Turn of a curve in degrees. Positive and non-positive values turn opposite ways, and ±45
        /// makes half a curve. The constructor sets only 90 or 0.
        /// </summary>
        public int anguloCurva;
        /// <summary>
        /// Used by straights for distance and model scale. The finish piece reports 10 in
        /// DistanciaDePista whatever this holds.
        /// </summary>
        public float longitud;

        public Pista(TipoPista ti, int anguloHo, Vector3 posi)
        {
            tipo = ti;
            anguloHorizontal = anguloHo;
            posicion = posi;

            if (tipo == TipoPista.Curva)
                anguloCurva = 90;
            else
                anguloCurva = 0;

            longitud = 10;
        }

        /// <summary>
        /// The result is posicion plus an offset built from the piece's entry point, the car's lane
        /// and coche.distancia. circuitoInvertido reverses straights and curves, while crossings
        /// also read coche.invertirDireccion.
        /// </summary>
        public Vector3 PosicionEnPista(Coche coche, bool circuitoInvertido)
        {
            if (tipo == TipoPista.Recta || tipo == TipoPista.Meta)
            {
                Vector3 posicionFinal = Vector3.Zero;

                posicionFinal.X = (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 5;
                posicionFinal.Z = (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 5;

                // Reversed travel starts from the far end, 5 - longitud along the heading (-5 for
                // a 10-long piece), and moves forward instead.
                if (circuitoInvertido)
                {
                    posicionFinal.X -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * longitud;
                    posicionFinal.Z -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * longitud;
                }

                float desplazamientoCarril;

                // The lane offset is perpendicular to the heading, (cos, -sin) times ±1.5, and
                // flipping it when reversed keeps each lane on the same side relative to the car's
                // travel. At heading 0, lane 1, distancia 3 and going forward, the offset is
                // (-1.5, 0, 5 - 3) = (-1.5, 0, 2).
                if (coche.carril == 1)
                    desplazamientoCarril = -1.5f;
                else
                    desplazamientoCarril = 1.5f;

                if (circuitoInvertido)
                    desplazamientoCarril = -desplazamientoCarril;

                posicionFinal.X += (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * desplazamientoCarril;
                posicionFinal.Z -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * desplazamientoCarril;
                if (!circuitoInvertido)
                {
                    posicionFinal.X -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * coche.distancia;
                    posicionFinal.Z -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * coche.distancia;
                }
                else
                {
                    posicionFinal.X += (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * coche.distancia;
                    posicionFinal.Z += (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * coche.distancia;
                }

                return posicion + posicionFinal;
            }
            //Cruces
            else if (tipo == TipoPista.Cruce)
            {
                // A crossing is 10.71 long: 2 units straight, a diagonal of 6.71, then 2 straight
                // in the other lane. The diagonal at 26.525° covers about 6.0 forward and 3.0
                // sideways, exactly the gap between lanes at ±1.5.
                Vector3 posicionFinal = Vector3.Zero;

                posicionFinal.X = (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 5;
                posicionFinal.Z = (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 5;

                float desplazamientoCarril;

                if (coche.carril == 1)
                    desplazamientoCarril = -1.5f;
                else
                    desplazamientoCarril = 1.5f;

                if (circuitoInvertido)
                    desplazamientoCarril = -desplazamientoCarril;

                float avanzar = coche.distancia;
                // Driving it backwards measures from the other end and starts from the mirrored
                // lane.
                if (coche.invertirDireccion)
                {
                    avanzar = 10.71f - coche.distancia;
                    desplazamientoCarril = -desplazamientoCarril;
                }

                // Past the diagonal the car is in the other lane, so the offset flips.
                if (avanzar >= 8.71f)
                    desplazamientoCarril = -desplazamientoCarril;

                posicionFinal.X += (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * desplazamientoCarril;
                posicionFinal.Z -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * desplazamientoCarril;

                if (avanzar < 2 || avanzar >= 8.71f)
                {
                    // Beyond 8.71 the forward distance drops by 0.71, the extra length the
                    // diagonal used. So 10.71 maps to 10 forward.
                    if (avanzar > 8.71f)
                        avanzar -= 0.71f;

                    posicionFinal.X -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * avanzar;
                    posicionFinal.Z -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * avanzar;
                }
                else
                {
                    posicionFinal.X -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 2;
                    posicionFinal.Z -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 2;

                    int multiAngulo = 1;
                    if (coche.carril == 1)
                        multiAngulo = -1;

                    // Lane 1 bends by -26.525° and the other lane by +26.525°. At heading 0, lane
                    // 1 moves from X -1.5 to +1.5 over the diagonal.
                    posicionFinal.X -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal + multiAngulo * 26.525f)) * (avanzar - 2);
                    posicionFinal.Z -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal + multiAngulo * 26.525f)) * (avanzar - 2);
                }

                return posicion + posicionFinal;
            }
            //Curvas
            else if (tipo == TipoPista.Curva)
            {
                Vector3 posicionFinal = Vector3.Zero;

                posicionFinal.X = (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 5;
                posicionFinal.Z = (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 5;

                if (anguloCurva > 0)
                {
                    // For a positive turn the arc's centre is the tile corner 5 units to the side,
                    // at heading 0 the point (-5, 0, 5).
                    posicionFinal.X -= (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 5;
                    posicionFinal.Z += (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 5;

                    float avanzar, radio, longitudCurva;
                    if (!circuitoInvertido)
                    {
                        avanzar = coche.distancia;

                        // Going forward, lane 1 takes the inner radius 3.5, whose quarter circle
                        // is π/2 × 3.5 ≈ 5.49 long. The outer radius 6.5 gives ≈ 10.21.
                        if (coche.carril == 1)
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
                        // Reversed, the lanes swap radii and the arc is run from its far end. Any
                        // positive turn other than 90, such as 45, runs only half the arc.
                        if (coche.carril == 1)
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        else
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }

                        if (anguloCurva == 90)
                            avanzar = longitudCurva - coche.distancia;
                        else
                            avanzar = longitudCurva / 2 - coche.distancia;
                    }

                    // The angle sweeps a quarter turn from the heading as avanzar goes from 0 to
                    // longitudCurva. At heading 0, lane 1, radius 3.5, the car starts at (-5 +
                    // 3.5, 0, 5) = (-1.5, 0, 5), matching the straight's lane, and ends at (-5, 0,
                    // 1.5) on the side edge.
                    posicionFinal.X += (float)Math.Cos((MathHelper.PiOver2 * avanzar / longitudCurva) + MathHelper.ToRadians(anguloHorizontal)) * radio;
                    posicionFinal.Z -= (float)Math.Sin((MathHelper.PiOver2 * avanzar / longitudCurva) + MathHelper.ToRadians(anguloHorizontal)) * radio;
                }
                else
                {
                    // A zero or negative turn is the mirror image, centred on the opposite corner
                    // with the lane radii swapped. At heading 0, lane 1 (radius 6.5) starts at (5
                    // - 6.5, 0, 5) = (-1.5, 0, 5).
                    posicionFinal.X += (float)Math.Cos(MathHelper.ToRadians(anguloHorizontal)) * 5;
                    posicionFinal.Z -= (float)Math.Sin(MathHelper.ToRadians(anguloHorizontal)) * 5;

                    float avanzar, radio, longitudCurva;

                    if (!circuitoInvertido)
                    {
                        avanzar = coche.distancia;

                        if (coche.carril == 1)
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
                        if (coche.carril == 1)
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        else
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }

                        // Here the full arc is run backwards only for -90, and other values run
                        // half.
                        if (anguloCurva == -90)
                            avanzar = longitudCurva - coche.distancia;
                        else
                            avanzar = longitudCurva / 2 - coche.distancia;
                    }

                    posicionFinal.X -= (float)Math.Cos((MathHelper.PiOver2 * avanzar / longitudCurva) - MathHelper.ToRadians(anguloHorizontal)) * radio;
                    posicionFinal.Z -= (float)Math.Sin((MathHelper.PiOver2 * avanzar / longitudCurva) - MathHelper.ToRadians(anguloHorizontal)) * radio;
                }

                return posicion + posicionFinal;
            }

            // Any other piece type leaves the car at posicion.
            return posicion;
        }

        /// <summary>
        /// Length a car in this lane covers before moving on. The values must match the paths
        /// traced in PosicionEnPista.
        /// </summary>
        public float DistanciaDePista(int carril, bool direccionInvertida)
        {
            if (tipo == TipoPista.Recta)
                return longitud;
            else if (tipo == TipoPista.Meta)
                return 10;
            else if (tipo == TipoPista.Cruce)
                return 10.71f;
            else if (tipo == TipoPista.Curva)
            {
                float longitudCurva = 0;

                // Same lane and direction choice as PosicionEnPista: the inner 5.49 or the outer
                // 10.21 arc.
                if (anguloCurva > 0)
                {
                    if (carril == 1)
                    {
                        if (!direccionInvertida)
                            longitudCurva = 5.49f;
                        else
                            longitudCurva = 10.21f;
                    }
                    else
                    {
                        if (!direccionInvertida)
                            longitudCurva = 10.21f;
                        else
                            longitudCurva = 5.49f;
                    }
                }
                else
                {
                    if (carril == 1)
                    {
                        if (!direccionInvertida)
                            longitudCurva = 10.21f;
                        else
                            longitudCurva = 5.49f;
                    }
                    else
                    {
                        if (!direccionInvertida)
                            longitudCurva = 5.49f;
                        else
                            longitudCurva = 10.21f;
                    }
                }

                // Half curves halve it, e.g. 10.21 / 2 = 5.105 for the outer arc.
                if (anguloCurva == 45 || anguloCurva == -45)
                    return longitudCurva / 2;
                else
                    return longitudCurva;
            }

            return 0;
        }

        public Matrix MatrixWorld()
        {
            // A shortened straight is scaled along Z by longitud / 10 and shifted by (10 -
            // longitud) / 2 before turning. For longitud 6 that is 0.6 and 2, so a model spanning
            // ±5 covers -1 to 5 and keeps its +5 end where PosicionEnPista starts cars.
            if (tipo == TipoPista.Recta && longitud != 10)
            {
                return Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(1, 1, longitud / 10) *
                    Matrix.CreateTranslation(0, 0, (10 - longitud) / 2) * Matrix.CreateRotationY(MathHelper.ToRadians(anguloHorizontal)) *
                    Matrix.CreateTranslation(posicion);
            }
            else
            {
                // Other pieces are rotated -90° about X, turned to the heading and moved to
                // posicion.
                return Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(MathHelper.ToRadians(anguloHorizontal)) *
                    Matrix.CreateTranslation(posicion);
            }
        }

        /// <summary>
        /// Returns the piece numero steps ahead in the car's direction, wrapping round the list
        /// once. With 6 pieces, index 5 and numero 2 give index 1, and going backwards from index 0
        /// by 1 gives index 5. A single wrap covers numero up to circuito.Count.
        /// </summary>
        public static Pista SiguientePista(List<Pista> circuito, Coche coche, int numero)
        {
            int siguiente = circuito.IndexOf(coche.pistaActual);

            if (!coche.invertirDireccion)
            {
                siguiente += numero;

                if (siguiente >= circuito.Count)
                    siguiente -= circuito.Count;
            }
            else
            {
                siguiente -= numero;

                if (siguiente < 0)
                    siguiente += circuito.Count;
            }

            return circuito[siguiente];
        }
    }
}
