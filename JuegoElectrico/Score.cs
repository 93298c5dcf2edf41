/*
 * Drives a computer-controlled car one frame at a time. Avanzar looks ahead at the upcoming curves
 * and gives each a target speed, taken from a per-model table and cut down when the car is
 * sliding. It then raises or lowers the throttle depending on whether the braking time to each
 * target still fits before that curve, and clamps the throttle by difficulty. The throttle and a
 * shake value are handed to the car and to FisicaCoche.Actualizar, whose result is returned.
 * Acelerador, Temblor, factorAleatorio and distanciaAnterior carry over between calls, so the same
 * instance must be reused for a car on every frame.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public class Score
    {
        /// <summary>
        /// Levels 1, 2 and 3 get their own throttle steps, caps and random ranges; any other value
        /// uses the 0.1 step, has no upper cap and gets no random variation.
        /// </summary>
        private int nivelDificultad;
        public float Acelerador = 0;
        public float Temblor = 0;
        public ClaseCurva Estado = ClaseCurva.Exterior45;
        /// <summary>
        /// Multiplies every target speed in the braking test; stays at 1 until the first re-roll.
        /// </summary>
        private float factorAleatorio = 1;
        /// <summary>
        /// Distance to the nearest curve seen on the previous moving call, starting at 0, so the
        /// first call with the car moving re-rolls factorAleatorio whenever that distance is
        /// positive.
        /// </summary>
        private float distanciaAnterior = 0;

        public Score(int nivel)
        {
            nivelDificultad = nivel;
            this.Acelerador = 0;
            this.Temblor = 0;
        }

        public bool Avanzar(Car coche, List<PiezaPista> piezas, double tiempo)
        {
            // A stopped or reversing car gets the model's fixed minimum throttle and no shake, and
            // skips the lookahead and the random re-roll.
            if (coche.CurrentSpeed <= 0)
            {
                this.Acelerador = AceleradorMinimo(coche);
                this.Temblor = 0;
            }
            else
            {
                float velocidadObjetivo;
                float distancia;
                ClaseCurva tipoCurva;
                int numCurvas = 2;
                distancia = PiezaPista.DistanciaHastaCurva(piezas, coche, 1, out tipoCurva);
                velocidadObjetivo = VelocidadEnCurva(coche, tipoCurva);
                // A gap above 0.1 between track and travel heading is treated as sliding, so the
                // target speed is lowered.
                if (Math.Abs(AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading)) > 0.1f)
                {
                    velocidadObjetivo = ReducirPorDerrape(coche, velocidadObjetivo);
                }
                // Keeps every target at least 0.1, so no target handed to the braking estimates is
                // zero or negative.
                if (velocidadObjetivo <= 0.1f) velocidadObjetivo = 0.1f;
                List<Vector2> objetivos = new List<Vector2>();        //X: velocidad objetivo de la curva, Y: distancia hasta ella
                objetivos.Add(new Vector2(velocidadObjetivo, distancia));
                // Keeps adding curves while the distance to the last one checked is under five
                // times the current speed, so faster cars look further ahead; at speed 100 the
                // loop continues until it reaches a curve 500 or more away, and that curve is
                // included too.
                while (coche.CurrentSpeed * 5 > distancia)
                {
                    distancia = PiezaPista.DistanciaHastaCurva(piezas, coche, numCurvas, out tipoCurva);
                    velocidadObjetivo = VelocidadEnCurva(coche, tipoCurva);
                    if (Math.Abs(AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading)) > 0.1f)
                    {
                        velocidadObjetivo = ReducirPorDerrape(coche, velocidadObjetivo);
                    }
                    if (velocidadObjetivo <= 0.1f) velocidadObjetivo = 0.1f;
                    objetivos.Add(new Vector2(velocidadObjetivo, distancia));
                    numCurvas++;
                }

                bool puedeAcelerar = true;
                bool temblar = false;

                //Extra Codigo para calcular
                foreach (Vector2 objetivo in objetivos)
                {
                    // Braking is needed when the car is faster than the scaled target and the
                    // estimated braking time is at least the time to reach the curve minus 0.6.
                    // Example: speed 200, target 100, distance 400 gives a braking time of 1
                    // against 2 − 0.6 = 1.4, so the throttle may still rise.
                    if (coche.CurrentSpeed > objetivo.X * factorAleatorio && TiempoFrenado(coche.CurrentSpeed, objetivo.X * factorAleatorio) >= (objetivo.Y / coche.CurrentSpeed) - 0.6f)
                    {
                        puedeAcelerar = false;
                        // Shake is set when braking with the model's brake loss would take longer
                        // than the time to the curve minus 0.5.
                        if (TiempoFrenadoConPerdida(coche.CurrentSpeed, objetivo.X * factorAleatorio, coche.BrakeLoss / coche.BrakeLossDivisor) > objetivo.Y / coche.CurrentSpeed - 0.5f)
                            temblar = true;
                    }
                }
                //si no hay que frenar para ninguna curva sube el acelerador
                if (puedeAcelerar)
                {
                    // Level 1 changes the throttle in steps of 0.05; every other level uses 0.1.
                    if (nivelDificultad == 1) Acelerador += 0.05f;
                    else Acelerador += 0.1f;
                    Temblor = 0;
                }
                else
                {
                    if (nivelDificultad == 1) Acelerador -= 0.05f;
                    else Acelerador -= 0.1f;
                    if (temblar)
                        Temblor = 1;
                }

                //Limitar el acelerador según la dificultad
                if (nivelDificultad == 1 && Acelerador > 0.8f && coche.CurrentSpeed > 0)
                    Acelerador = 0.8f;
                else if (nivelDificultad == 2 && Acelerador > 0.9f && coche.CurrentSpeed > 0)
                    Acelerador = 0.9f;
                else if (nivelDificultad == 3 && Acelerador > 1)
                    Acelerador = 1;
                else if (Acelerador < 0)
                    Acelerador = 0;

                //Al dejar atrás la curva (la distancia a la siguiente crece) se sortea un nuevo factor para su velocidad objetivo
                int tirada;
                // A larger distance than last time means the nearest curve has been passed and the
                // next one is now measured, so a new factor is drawn for it.
                if (distanciaAnterior < objetivos[0].Y)
                {
                    // Next(1, 11) yields 1 to 10 inclusive.
                    tirada = Aleatorio.aleatorio.Next(1, 11);      //random entre 1 y 10 usando el generador de aleatorios de la clase Aleatorio
                    if (nivelDificultad == 1)          //para novatos
                    {
                        // Novice: rolls 1–6 slow targets by 5–20%, rolls 8–10 raise them by 5–20%,
                        // and a roll of 7 shifts them by −5% to +5%.
                        if (tirada <= 6)
                            factorAleatorio = 1 - (Aleatorio.aleatorio.Next(5, 21)) / 100.0f;
                        else if (tirada >= 8)
                            factorAleatorio = 1 + (Aleatorio.aleatorio.Next(5, 21)) / 100.0f;
                        else
                            factorAleatorio = 1 + (Aleatorio.aleatorio.Next(-5, 6)) / 100.0f;
                    }
                    else if (nivelDificultad == 2)    //nivel normal
                    {
                        // Normal: rolls 1–5 slow targets by 5–9%, rolls 9–10 raise them by 5–9%,
                        // and rolls 6–8 leave them unchanged.
                        if (tirada <= 5)
                            factorAleatorio = 1 - (Aleatorio.aleatorio.Next(5, 10)) / 100.0f;
                        else if (tirada >= 9)
                            factorAleatorio = 1 + (Aleatorio.aleatorio.Next(5, 10)) / 100.0f;
                        else
                            factorAleatorio = 1f;
                    }
                    else //nivel difícil: sin variación
                        factorAleatorio = 1f;
                }
                distanciaAnterior = objetivos[0].Y;
            }
            // Shake is pushed to the car on every call, including the stopped case, where it is 0.
            coche.SetShake(Temblor);
            return FisicaCoche.Actualizar(coche, piezas, tiempo, Acelerador);
        }

        /// <summary>
        /// Models braking as halving the speed each whole step, counting steps until the speed is
        /// within 0.5 of the target. If the last step overshot by more than 0.5, it is undone and
        /// replaced by finer steps. Example: 200 to 60 halves to 100, then 50; the second step is
        /// undone and a single fine step adds 0.0167, giving about 1.017.
        /// </summary>
        private float TiempoFrenado(float velocidadInicial, float velocidadFinal)      //Devuelve el tiempo estimado para frenar de velocidadInicial a velocidadFinal
        {
            float tiempo = 0;
            float velocidad = velocidadInicial;
            // A negative target is treated as 0.
            if (velocidadFinal < 0)
                velocidadFinal = 0.0f;
            while (velocidad - 0.5f > velocidadFinal)
            {
                velocidad *= 0.5f;
                tiempo++;
            }
            if (velocidadFinal - velocidad > 0.5f)
            {
                tiempo--;
                velocidad /= 0.5f;
                while (velocidad - 0.5f > velocidadFinal)
                {
                    velocidad *= 0.008333334f;
                    tiempo += 0.016666668f;
                }
            }
            return tiempo;
        }

        /// <summary>
        /// Each whole step also subtracts perdidaPorPaso, and each fine step subtracts a sixtieth
        /// of it, so braking with loss always finishes in no more steps than TiempoFrenado.
        /// </summary>
        private float TiempoFrenadoConPerdida(float velocidadInicial, float velocidadFinal, float perdidaPorPaso)          //Igual que TiempoFrenado, restando además perdidaPorPaso en cada paso
        {
            float tiempo = 0.0f;
            float velocidad = velocidadInicial;
            if (velocidadFinal < 0)
                velocidadFinal = 0.0f;
            while ((velocidad - 0.5f) > velocidadFinal)
            {
                // Removes half the speed plus the fixed loss, e.g. 200 with loss 10 drops to 90.
                velocidad -= velocidad * 0.5f + perdidaPorPaso;
                tiempo += 1.0f;
            }
            if (velocidadFinal - velocidad > 0.5f)
            {
                tiempo -= 1.0f;
                // Reverses the last whole step by adding the loss back before doubling, in the
                // opposite order from how it was applied.
                velocidad += perdidaPorPaso;
                velocidad /= 0.5f;
                while ((velocidad - 0.5f) > velocidadFinal)
                {
                    velocidad *= 0.008333334f;
                    velocidad -= perdidaPorPaso / 60.0f;
                    tiempo += 0.016666668f;
                }
            }
            return tiempo;
        }

        /// <summary>
        /// Looks up the target curve speed by curve type and car model. An unknown curve type
        /// returns 20, and a known type with a model outside the three listed breaks out and
        /// returns 60.
        /// </summary>
        private static float VelocidadEnCurva(Car coche, ClaseCurva tipoCurva)
        {
            switch (tipoCurva)
            {
                case ClaseCurva.Exterior45:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 180.0f;
                        case CarModel.Light:
                            return 150.0f;
                        case CarModel.Sport:
                            return 170.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Exterior90:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 180.0f;
                        case CarModel.Light:
                            return 150.0f;
                        case CarModel.Sport:
                            return 160.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Exterior135:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 75.0f;
                        case CarModel.Light:
                            return 130.0f;
                        case CarModel.Sport:
                            return 80.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Exterior180:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 70.0f;
                        case CarModel.Light:
                            return 60.0f;
                        case CarModel.Sport:
                            return 75.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.ExteriorMasDe180:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 65.0f;
                        case CarModel.Light:
                            return 55.0f;
                        case CarModel.Sport:
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Interior45:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 55.0f;
                        case CarModel.Light:
                            return 45.0f;
                        case CarModel.Sport:
                            return 60.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Interior90:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 65.0f;
                        case CarModel.Light:
                            return 55.0f;
                        case CarModel.Sport:
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Interior135:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 50.0f;
                        case CarModel.Light:
                            return 45.0f;
                        case CarModel.Sport:
                            return 45.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.Interior180:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 65.0f;
                        case CarModel.Light:
                            return 55.0f;
                        case CarModel.Sport:
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case ClaseCurva.InteriorMasDe180:
                    switch (coche.GetModel())
                    {
                        case CarModel.Standard:
                            return 50.0f;
                        case CarModel.Light:
                            return 45.0f;
                        case CarModel.Sport:
                            return 45.0f;
                        default:
                            break;
                    }
                    break;
                default:
                    return 20.0f;
            }
            return 60.0f;
        }

        private static float ReducirPorDerrape(Car coche, float velocidad)
        {
            // Cuts the speed by the square root of the heading gap divided by 1.773; a gap of 0.25
            // gives 0.5 / 1.773 ≈ 0.28, so 100 becomes about 71.8. Gaps above about 3.14 make the
            // result negative, which the caller then raises to 0.1.
            return velocidad - (float)Math.Sqrt(Math.Abs(AngleHelper.DiferenciaAngulos(coche.TrackHeading, coche.TravelHeading))) / 1.773f * velocidad;
        }
        /// <summary>
        /// Throttle used to start a stopped car, chosen per model; any model outside the three
        /// listed gets full throttle.
        /// </summary>
        public static float AceleradorMinimo(Car coche)
        {
            switch (coche.GetModel())
            {
                case CarModel.Standard:
                    return 0.67f;
                case CarModel.Light:
                    return 0.93f;
                case CarModel.Sport:
                    return 0.53f;
                default:
                    return 1f;
            }
        }


    }

}
