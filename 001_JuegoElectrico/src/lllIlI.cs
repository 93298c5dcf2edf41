using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    // Cálculos de ángulos (también llamado AngleHelper, MatFun y Calculo_series)
    static class AngleHelper
    {
        // ángulo llevado a (-π, π]
        public static float l1l1l(float angulo)
        {
            angulo = MathHelper.WrapAngle(angulo);
            if (angulo == -MathHelper.Pi) angulo = MathHelper.Pi;
            return angulo;
        }
        // diferencia con signo a - b, llevada a (-π, π]
        public static float l1Ill(float a, float b)
        {
            return l1l1l(a - b);
        }
        public static float Calculadora(float a, float b)
        {
            return l1Ill(a, b);
        }
        public static float NormalizarAnguloRadianesCeroMedio(float angulo) { return l1l1l(angulo); }
        public static float DiferenciaEntreAnguloRadianes(float a, float b) { return l1Ill(a, b); }
        // ángulo de orientación de un vector del plano XZ
        public static float l1III(Vector2 vector)
        {
            return FisicaCoche.AnguloDe(vector);
        }
        // vector de longitud dada en la dirección del ángulo
        public static Vector2 Llll(float angulo, float longitud)
        {
            return new Vector2(-(float)Math.Sin(angulo) * longitud, -(float)Math.Cos(angulo) * longitud);
        }
        public static float LllI(Vector2 vector)
        {
            return vector.Length();
        }
        // ángulo llevado a [0, 2π)
        public static float l1lll(float angulo)
        {
            angulo %= MathHelper.TwoPi;
            if (angulo < 0) angulo += MathHelper.TwoPi;
            return angulo;
        }
    }
}
