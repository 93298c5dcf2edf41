/*
 * Advances one car by one time step along a closed list of track pieces and reports whether it
 * finished a lap. Actualizar is the only entry point. In state 0 it integrates speed from engine
 * force, friction, mass and a drag proportional to speed. It then moves progress along the current
 * lane and steps to the next or previous piece. From the position change it derives the track
 * heading, pulls the travel heading toward it by grip, turns the body heading, and switches to
 * state 2 when speed exceeds a limit that shrinks with slip. In any positive state the car slides
 * freely in the plane while slowing down; AnguloDe converts a plane direction into the heading
 * convention used throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class FisicaCoche
    {
        /// <summary>
        /// Returns true when the car moved past the end of a piece of type Meta during this step,
        /// even if it also leaves the track in the same step. Negative states skip both branches
        /// and only turn the wheels.
        /// </summary>
        public static bool Actualizar(Car coche, List<PiezaPista> tramos, double tiempo, float acelerador)
        {
            bool vueltaCompleta = false;

            if (coche.State == 0)
            {
                // Taken before Progress changes, so its difference from posicionNueva is this
                // step's movement.
                Vector3 posicionAnterior = coche.Piece.PosicionEnPista(coche, coche.Reversed);

                // From a standstill, any positive throttle below the value Score.AceleradorMinimo
                // returns is raised to it, so a light press still gets the car moving; zero or
                // negative throttle is left alone.
                if ((acelerador > 0) && (coche.CurrentSpeed == 0) && (acelerador < Score.AceleradorMinimo(coche)))
                    acelerador = Score.AceleradorMinimo(coche);

                float fuerza = coche.EnginePower * acelerador;
                float rozamiento = coche.BrakeForce;
                float masa = coche.Weight;
                float resistencia = coche.CurrentSpeed * 0.5f;
                float velocidadAnterior = coche.CurrentSpeed;
                // Explicit Euler step of net acceleration times the time step. Example: power 100,
                // throttle 1, BrakeForce 20, Weight 2, speed 10, tiempo 0.1 gives ((100 - 20) / 2
                // - 5) * 0.1 = 3.5.
                float incremento = ((fuerza - rozamiento) / masa - resistencia) * (float)tiempo;
                // With negative throttle this integration is skipped, so speed only changes
                // through the clamp below.
                if (acelerador >= 0)
                    coche.CurrentSpeed += incremento;
                // Speeds below 0.5 snap to zero, which also removes negative values produced by
                // the friction term.
                if (coche.CurrentSpeed < 0.5)
                    coche.CurrentSpeed = 0;


                coche.PreviousProgress = coche.Progress;
                // Distance uses the mean of old and new speed; with 10 and 13.5 over 0.1 that is
                // 1.175.
                coche.Progress += ((velocidadAnterior + coche.CurrentSpeed) / 2) * (float)tiempo;
                // A loop rather than an if, so a large step can cross several short pieces, with
                // leftover progress carried into each following piece.
                while (coche.Progress >= coche.Piece.LongitudCarril(coche.Lane, coche.Reversed))
                {
                    coche.PreviousPiece = coche.Piece;
                    if (coche.Piece.Tipo == TipoPista.Meta)
                        vueltaCompleta = true;
                    coche.Progress -= coche.Piece.LongitudCarril(coche.Lane, coche.Reversed);
                    // Forward cars move to the next index and wrap from the last piece to 0;
                    // reversed cars move back and wrap from 0 to the last.
                    int indice = tramos.IndexOf(coche.Piece);
                    if (!coche.Reversed)
                    {
                        indice++;
                        if (indice >= tramos.Count)
                            indice = 0;
                    }
                    else
                    {
                        indice--;
                        if (indice < 0)
                            indice = tramos.Count - 1;
                    }
                    // Leaving a crossing swaps lane 1 to 2 and any other lane to 1, before the
                    // next piece is set, so the loop condition measures that piece with the new
                    // lane.
                    if (coche.Piece.Tipo == TipoPista.Cruce)
                    {
                        if (coche.Lane == 1)
                            coche.Lane = 2;
                        else
                            coche.Lane = 1;
                    }
                    coche.Piece = tramos[indice];
                }
                Vector3 posicionNueva = coche.Piece.PosicionEnPista(coche, coche.Reversed);

                // Slip sign taken before the track heading changes, so the pinning below knows
                // which side the travel heading was on.
                bool giroPositivo = AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) >= 0;
                if (posicionNueva != posicionAnterior)
                {
                    Vector2 direccion = new Vector2(posicionNueva.X - posicionAnterior.X, posicionNueva.Z - posicionAnterior.Z);
                    // The track heading follows the movement direction only when it turns by less
                    // than 90 degrees, so a reversed movement is not adopted as the new heading.
                    if (Math.Abs(AngleHelper.DiferenciaAngulos(AnguloDe(direccion), coche.TrackHeading)) < MathHelper.PiOver2)
                    {
                        coche.TrackHeading = AnguloDe(direccion);
                        coche.TrackHeading = AngleHelper.NormalizarAngulo(coche.TrackHeading);
                    }
                    // If the slip reached pi or more on its previous side, the travel heading is
                    // pinned 0.01 rad short of pi from the track heading so the slip cannot wrap
                    // to the opposite sign.
                    if (giroPositivo)
                    {
                        if (AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) >= Math.PI)
                        {
                            coche.TravelHeading = coche.TrackHeading - MathHelper.Pi + 0.01f;
                            coche.TravelHeading = AngleHelper.NormalizarAngulo(coche.TravelHeading);
                        }
                    }
                    else
                    {
                        if (AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) <= -Math.PI)
                        {
                            coche.TravelHeading = coche.TrackHeading + MathHelper.Pi - 0.01f;
                            coche.TravelHeading = AngleHelper.NormalizarAngulo(coche.TravelHeading);
                        }
                    }
                }

                if (coche.CurrentSpeed > 0)
                {
                    giroPositivo = AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) >= 0;
                    // Grip for this step grows with engine force and the car's cornering grip; it
                    // is doubled on any piece that is not a curve and cut to 75% for the Light
                    // model.
                    float agarre = fuerza * (float)tiempo / masa * 1.4f + coche.CorneringGrip * (float)tiempo * 1.8f;
                    float frenado = rozamiento * (float)tiempo / masa + resistencia * (float)tiempo;
                    float velocidadEfectiva = velocidadAnterior - frenado;
                    // Floored at 0.0001 so the division below never uses zero or a negative speed.
                    if (velocidadEfectiva <= 0)
                        velocidadEfectiva = 0.0001f;
                    float derrape = AngleHelper.DiferenciaAngulos(coche.TravelHeading, coche.TrackHeading);
                    if (coche.Piece.Tipo != TipoPista.Curva)
                        agarre *= 2.0f;
                    if (coche.GetModel() == CarModel.Light)
                        agarre *= 0.75f;
                    // Correction grows with slip and grip and falls with speed: slip 0.2, grip
                    // 0.5, speed 5 gives 0.02. It is capped at the slip itself, so the travel
                    // heading never overshoots the track heading.
                    float correccion = (derrape * agarre) / velocidadEfectiva;

                    if (Math.Abs(correccion) > Math.Abs(derrape))
                        correccion = derrape;
                    coche.TravelHeading -= correccion;
                    coche.TravelHeading = AngleHelper.NormalizarAngulo(coche.TravelHeading);
                    // Same pinning as above, repeated after the grip correction.
                    if (giroPositivo)
                    {
                        if (AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) >= Math.PI)
                        {
                            coche.TravelHeading = coche.TrackHeading - MathHelper.Pi + 0.01f;
                            coche.TravelHeading = AngleHelper.NormalizarAngulo(coche.TravelHeading);
                        }
                    }
                    else
                    {
                        if (AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) <= -Math.PI)
                        {
                            coche.TravelHeading = coche.TrackHeading + MathHelper.Pi - 0.01f;
                            coche.TravelHeading = AngleHelper.NormalizarAngulo(coche.TravelHeading);
                        }
                    }
                    // The body heading aims at the track heading offset by slip / 1.8 and moves
                    // toward that target by at most maxGiro this step.
                    float objetivo = coche.TrackHeading - derrape / 1.8f;
                    objetivo = AngleHelper.NormalizarAngulo(objetivo);
                    float diferencia = AngleHelper.DiferenciaAngulos(coche.Heading, objetivo);

                    // The turn limit grows with speed and with 0.17 / tiempo, and takes the sign
                    // of diferencia: speed 50 at tiempo 0.017 gives about 3.93 rad.
                    float maxGiro = MathHelper.PiOver4 * (coche.CurrentSpeed / 100) * (0.17f / (float)tiempo);
                    if (diferencia < 0)
                        maxGiro *= -1;
                    if (Math.Abs(diferencia) <= Math.Abs(maxGiro))
                        coche.Heading -= diferencia;
                    else
                        coche.Heading -= maxGiro;
                    coche.Heading = AngleHelper.NormalizarAngulo(coche.Heading);

                }
                else
                {
                    // A stationary car has no slip, so its travel heading is reset to the track
                    // heading.
                    coche.TravelHeading = coche.TrackHeading;
                }


                // 64 applies to any model not listed in the switch.
                float limite = 64;
                switch (coche.GetModel())
                {
                    case CarModel.Standard:
                        limite = 185;
                        break;
                    case CarModel.Light:
                        limite = 150;
                        break;
                    case CarModel.Sport:
                        limite = 200;
                        break;
                }
                // At speed 20 or below the car never leaves the track.
                if (coche.CurrentSpeed > 20)
                {
                    // The allowed speed shrinks with the square root of the slip. Standard (185)
                    // with 0.25 rad slip: 0.5 / 1.773 * 185 is about 52.2, leaving 132.8; a slip
                    // near pi brings the limit close to zero.
                    float velocidadMaxima = limite - (float)Math.Sqrt(Math.Abs(AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading))) / 1.773f * limite;
                    if (coche.CurrentSpeed > velocidadMaxima)
                    {
                        // Leaving the track sets state 2 and cuts speed to 60%. Track and travel
                        // headings go 45 and 90 degrees off the body heading, on the side given by
                        // the slip sign, which the state 2 branch reads to pick its drift and spin
                        // direction.
                        coche.State = 2;
                        coche.CurrentSpeed = coche.CurrentSpeed * 0.6f;
                        if (AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading) > 0)
                        {
                            coche.TrackHeading = coche.Heading - MathHelper.PiOver4;
                            coche.TravelHeading = coche.Heading - MathHelper.PiOver2;
                        }
                        else
                        {
                            coche.TrackHeading = coche.Heading + MathHelper.PiOver4;
                            coche.TravelHeading = coche.Heading + MathHelper.PiOver2;

                        }

                    }
                }
                coche.PreviousPosition = coche.Position;
                coche.Position = posicionNueva;
                coche.Displacement = posicionNueva - posicionAnterior;
                coche.DisplaySpeed = coche.CurrentSpeed;
            }
            else if (coche.State > 0)
            {
                // Off track the car no longer follows pieces; it slides in the X–Z plane.
                coche.PreviousPosition = coche.Position;
                coche.StateTime += tiempo;
                // Deceleration is 30 plus 1.5 times speed: from 100 over 0.1 the speed drops by 18
                // to 82, while DisplaySpeed falls at a fixed 60 per unit of time.
                float frenadoExtra = coche.CurrentSpeed * 1.5f;
                coche.CurrentSpeed += -(30 + frenadoExtra) * (float)tiempo;
                coche.DisplaySpeed -= 60 * (float)tiempo;

                if (coche.CurrentSpeed < 0.001f)
                    coche.CurrentSpeed = 0;
                if (coche.DisplaySpeed < 0)
                    coche.DisplaySpeed = 0;
                // The slide direction is the travel heading less half the slip, using AnguloDe's
                // convention: heading 0 moves toward -Z and pi/2 toward -X.
                coche.Position.X -= (float)Math.Sin(coche.TravelHeading - AngleHelper.DiferenciaAngulos(coche.TravelHeading, coche.TrackHeading) / 2) * coche.CurrentSpeed * (float)tiempo;
                coche.Position.Z -= (float)Math.Cos(coche.TravelHeading - AngleHelper.DiferenciaAngulos(coche.TravelHeading, coche.TrackHeading) / 2) * coche.CurrentSpeed * (float)tiempo;
                // Only state 2 spins the body, at a rate proportional to speed, so the spin slows
                // as the car stops.
                if (coche.State == 2)
                {
                    if (AngleHelper.DiferenciaAngulos(coche.TravelHeading, coche.TrackHeading) > 0)
                        coche.Heading -= 0.1f * coche.CurrentSpeed * (float)tiempo;
                    else
                        coche.Heading += 0.1f * coche.CurrentSpeed * (float)tiempo;
                }
            }
            coche.WheelRotation += 1.2f * coche.CurrentSpeed * (float)tiempo;
            coche.WheelRotation = AngleHelper.NormalizarAnguloPositivo(coche.WheelRotation);
            // Checked after the crash test, so on the step the car leaves the track LastTrackSpeed
            // keeps the previous step's value.
            if (coche.State == 0)
                coche.LastTrackSpeed = coche.CurrentSpeed;
            return vueltaCompleta;
        }
        /// <summary>
        /// Maps a plane vector, with Z passed as Y, to a heading where 0 points to negative Y and
        /// pi/2 to negative X; a zero vector gives 0. Results are not normalized: positive X gives
        /// values in (-pi, 0), except the pure +X axis, which gives 3pi/2.
        /// </summary>
        internal static float AnguloDe(Vector2 vector)
        {
            float angulo = 0;
            if (vector == Vector2.Zero)
                return 0;

            // Vectors on an axis are handled separately so the Atan branch never divides by a zero
            // X.
            if (vector.X == 0)
            {
                if (vector.Y < 0)
                    angulo = 0;
                else
                    angulo = MathHelper.Pi;
            }
            else if (vector.Y == 0)
            {
                if (vector.X < 0)
                    angulo = MathHelper.PiOver2;
                else
                    angulo = MathHelper.Pi + MathHelper.PiOver2;

            }
            else
            {
                // Example: (-1, -1) gives -atan(1) + pi/2 = pi/4.
                angulo = (float)-Math.Atan(vector.Y / vector.X);
                if (vector.X < 0)
                    angulo += MathHelper.PiOver2;
                else
                    angulo -= MathHelper.PiOver2;
            }
            return angulo;
        }
    }
}
