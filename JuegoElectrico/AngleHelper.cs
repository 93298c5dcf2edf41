using System;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    // Cálculos de ángulos
    static class AngleHelper
    {
        // ángulo llevado a (-π, π]
        public static float NormalizarAngulo(float angulo)
        {
            angulo = MathHelper.WrapAngle(angulo);
            if (angulo == -MathHelper.Pi) angulo = MathHelper.Pi;
            return angulo;
        }
        // diferencia con signo a - b, llevada a (-π, π]
        public static float DiferenciaAngulos(float a, float b)
        {
            return NormalizarAngulo(a - b);
        }
        // ángulo de orientación de un vector del plano XZ
        public static float AnguloDe(Vector2 vector)
        {
            return FisicaCoche.AnguloDe(vector);
        }
        // vector de longitud dada en la dirección del ángulo
        public static Vector2 VectorEnDireccion(float angulo, float longitud)
        {
            return new Vector2(-(float)Math.Sin(angulo) * longitud, -(float)Math.Cos(angulo) * longitud);
        }
        public static float Longitud(Vector2 vector)
        {
            return vector.Length();
        }
        // ángulo llevado a [0, 2π)
        public static float NormalizarAnguloPositivo(float angulo)
        {
            angulo %= MathHelper.TwoPi;
            if (angulo < 0) angulo += MathHelper.TwoPi;
            return angulo;
        }
    }
}
