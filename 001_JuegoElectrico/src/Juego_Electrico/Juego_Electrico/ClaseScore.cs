using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    public class Score
    {
        private int cScore;
        public float FactordeBajada = 0;
        public float Shake = 0;
        public ClaseCurva Estado = ClaseCurva.todofalla;
        private float randomvoltaje = 1;
        private float voltajeAnt = 0;

        public Score(int dif)
        {
            cScore = dif;
            this.FactordeBajada = 0;
            this.Shake = 0;
        }

        public bool ScoreBajar(Car lSimuladorD, List<PiezaPista> lResistencias, double GameT)
        {
            if (lSimuladorD.cantPilinas <= 0)
            {
                this.FactordeBajada = FacatorBateriaItem(lSimuladorD);
                this.Shake = 0;
            }
            else
            {
                float lFactorBateria;
                float lVoltaje;
                ClaseCurva lbrillarobajar;
                int lRpos = 2;
                lVoltaje = PiezaPista.l1lIl(lResistencias, lSimuladorD, 1, out lbrillarobajar);
                lFactorBateria = FactorBateria(lSimuladorD, lbrillarobajar);
                if (Math.Abs(AngleHelper.Calculadora(lSimuladorD.nFuente, lSimuladorD.nFuenteInvertida)) > 0.1f)
                {
                    lFactorBateria = FactorBateriaII(lSimuladorD, lFactorBateria);
                }
                if (lFactorBateria <= 0.1f) lFactorBateria = 0.1f;
                List<Vector2> ModificadoDelFBateria = new List<Vector2>();        //El primero es el Factor Bateria y el segundo es el voltaje en esta instancia
                ModificadoDelFBateria.Add(new Vector2(lFactorBateria, lVoltaje));
                while (lSimuladorD.cantPilinas * 5 > lVoltaje)
                {
                    lVoltaje = PiezaPista.l1lIl(lResistencias, lSimuladorD, lRpos, out lbrillarobajar);
                    lFactorBateria = FactorBateria(lSimuladorD, lbrillarobajar);
                    if (Math.Abs(AngleHelper.Calculadora(lSimuladorD.nFuente, lSimuladorD.nFuenteInvertida)) > 0.1f)
                    {
                        lFactorBateria = FactorBateriaII(lSimuladorD, lFactorBateria);
                    }
                    if (lFactorBateria <= 0.1f) lFactorBateria = 0.1f;
                    ModificadoDelFBateria.Add(new Vector2(lFactorBateria, lVoltaje));
                    lRpos++;
                }

                bool lEsfallado = true;
                bool lEsCutoff = false;

                //Extra Codigo para calcular
                foreach (Vector2 d in ModificadoDelFBateria)
                {
                    if (lSimuladorD.cantPilinas > d.X * randomvoltaje && NoDivision(lSimuladorD.cantPilinas, d.X * randomvoltaje) >= (d.Y / lSimuladorD.cantPilinas) - 0.6f)
                    {
                        lEsfallado = false;
                        if (SiDivision(lSimuladorD.cantPilinas, d.X * randomvoltaje, lSimuladorD.IdivisorIni / lSimuladorD.IdivisorElementos) > d.Y / lSimuladorD.cantPilinas - 0.5f)
                            lEsCutoff = true;
                    }
                }
                //si no hay problema sube el factor de bajada. 
                if (lEsfallado)
                {
                    if (cScore == 1) FactordeBajada += 0.05f;
                    else FactordeBajada += 0.1f;
                    Shake = 0;
                }
                else
                {
                    if (cScore == 1) FactordeBajada -= 0.05f;
                    else FactordeBajada -= 0.1f;
                    if (lEsCutoff)
                        Shake = 1;
                }

                //Correjir Score
                if (cScore == 1 && FactordeBajada > 0.8f && lSimuladorD.cantPilinas > 0)
                    FactordeBajada = 0.8f;
                else if (cScore == 2 && FactordeBajada > 0.9f && lSimuladorD.cantPilinas > 0)
                    FactordeBajada = 0.9f;
                else if (cScore == 3 && FactordeBajada > 1)
                    FactordeBajada = 1;
                else if (FactordeBajada < 0)
                    FactordeBajada = 0;

                //Aqui le es asignado distintos valores de voltajes a distintas pilas sabiendo que el codigo se ejecuta constantemente
                int randomvolTemp;
                if (voltajeAnt < ModificadoDelFBateria[0].Y)
                {
                    randomvolTemp = test.random.Next(1, 11);      //random entre 1 y 10 usando el generador de aleatorios de la clase test
                    if (cScore == 1)          //para novatos
                    {
                        if (randomvolTemp <= 6)
                            randomvoltaje = 1 - (test.random.Next(5, 21)) / 100.0f;
                        else if (randomvolTemp >= 8)
                            randomvoltaje = 1 + (test.random.Next(5, 21)) / 100.0f;
                        else
                            randomvoltaje = randomvoltaje = 1 + (test.random.Next(-5, 6)) / 100.0f;
                    }
                    else if (cScore == 2)    //para adicionales
                    {
                        if (randomvolTemp <= 5)
                            randomvoltaje = 1 - (test.random.Next(5, 10)) / 100.0f;
                        else if (randomvolTemp >= 9)
                            randomvoltaje = 1 + (test.random.Next(5, 10)) / 100.0f;
                        else
                            randomvoltaje = 1f;
                    }
                    else //Voltaje normal
                        randomvoltaje = 1f;
                }
                voltajeAnt = ModificadoDelFBateria[0].Y;
            }
            lSimuladorD.SCutOFFtemp(Shake);
            return FisicaCoche.Actualizar(lSimuladorD, lResistencias, GameT, FactordeBajada);
        }

        private float NoDivision(float IpilaIni, float IpilaActual)      //Retorna cobra Pilas
        {
            float aa = 0;
            float a2 = IpilaIni;
            if (IpilaActual < 0)
                IpilaActual = 0.0f;
            while (a2 - 0.5f > IpilaActual)
            {
                a2 *= 0.5f;
                aa++;
            }
            if (IpilaActual - a2 > 0.5f)
            {
                aa--;
                a2 /= 0.5f;
                while (a2 - 0.5f > IpilaActual)
                {
                    a2 *= 0.008333334f;
                    aa += 0.016666668f;
                }
            }
            return aa;
        }

        private float SiDivision(float aa, float cc, float bb)          //retorna cobra Pilas
        {
            float SD2 = 0.0f;
            float nnpilas = aa;
            if (cc < 0)
                cc = 0.0f;
            while ((nnpilas - 0.5f) > cc)
            {
                nnpilas -= nnpilas * 0.5f + bb;
                SD2 += 1.0f;
            }
            if (cc - nnpilas > 0.5f)
            {
                SD2 -= 1.0f;
                nnpilas += bb;
                nnpilas /= 0.5f;
                while ((nnpilas - 0.5f) > cc)
                {
                    nnpilas *= 0.008333334f;
                    nnpilas -= bb / 60.0f;
                    SD2 += 0.016666668f;
                }
            }
            return SD2;
        }

        private static float FactorBateria(Car lSimuladorD, ClaseCurva l)
        {
            switch (l)
            {
                case (ClaseCurva.todofalla):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 180.0f;
                        case (CarModel.adicional):
                            return 150.0f;
                        case (CarModel.novato):
                            return 170.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.sobrecarga):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 180.0f;
                        case (CarModel.adicional):
                            return 150.0f;
                        case (CarModel.novato):
                            return 160.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.Seguro):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 75.0f;
                        case (CarModel.adicional):
                            return 130.0f;
                        case (CarModel.novato):
                            return 80.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.normal):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 70.0f;
                        case (CarModel.adicional):
                            return 60.0f;
                        case (CarModel.novato):
                            return 75.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.brillante):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 65.0f;
                        case (CarModel.adicional):
                            return 55.0f;
                        case (CarModel.novato):
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.tenue):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 55.0f;
                        case (CarModel.adicional):
                            return 45.0f;
                        case (CarModel.novato):
                            return 60.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.estable):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 65.0f;
                        case (CarModel.adicional):
                            return 55.0f;
                        case (CarModel.novato):
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.apagado):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 50.0f;
                        case (CarModel.adicional):
                            return 45.0f;
                        case (CarModel.novato):
                            return 45.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.parpadeo):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 65.0f;
                        case (CarModel.adicional):
                            return 55.0f;
                        case (CarModel.novato):
                            return 70.0f;
                        default:
                            break;
                    }
                    break;
                case (ClaseCurva.minimo):
                    switch (lSimuladorD.Dificultad())
                    {
                        case (CarModel.avanzado):
                            return 50.0f;
                        case (CarModel.adicional):
                            return 45.0f;
                        case (CarModel.novato):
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

        private static float FactorBateriaII(Car lSimuladorD, float FBI)
        {
            float lFB;
            lFB = FBI - (float)Math.Sqrt((double)Math.Abs(AngleHelper.Calculadora(lSimuladorD.nFuente, lSimuladorD.nFuenteInvertida))) / 1.773f * FBI;
            return lFB;
             
        }
        public static float FacatorBateriaItem(Car lSimuladorD)
        {
            switch (lSimuladorD.Dificultad())
            {
                case (CarModel.avanzado):
                    return 0.67f;
                case (CarModel.adicional):
                    return 0.93f;
                case (CarModel.novato):
                    return 0.53f;
                default:
                    return 1f;
            }
        }


    }

}
