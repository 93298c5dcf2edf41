using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DatosCircuito;

namespace JuegoElectrico
{
    partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        //-----------------------------CUADRADO DE SELECCION ALREDEDOR DE UN PUNTO----------------------
        private Poligono CrearCuadrado(Vector2 centro, float mitad)
        {
            List<Vector2> vertices = new List<Vector2>();
            vertices.Add(new Vector2(centro.X - mitad, centro.Y + mitad));
            vertices.Add(new Vector2(centro.X + mitad, centro.Y + mitad));
            vertices.Add(new Vector2(centro.X + mitad, centro.Y - mitad));
            vertices.Add(new Vector2(centro.X - mitad, centro.Y - mitad));
            return new Poligono(vertices);
        }

        //-----------------------------COMPRUEBA SI LAS TERMINALES COINCIDEN EN X Y Z------------------
        private bool TerminalesCoinciden()
        {
            Vector3 puntoA = circuito[0].PosicionEnPista(new Car(circuito[0], 0f, 1, false, CarType.Standard1), false);
            Vector3 puntoB = piezaActual.PosicionEnPista(new Car(piezaActual, 0f, 2, true, CarType.Standard1), true);
            Vector3 diferencia = puntoA - puntoB;
            circuitoCerrado = Math.Abs(diferencia.X) < 0.01f && Math.Abs(diferencia.Z) < 0.01f;

            if (circuitoCerrado)
            {
                puntoA = circuito[0].PosicionEnPista(new Car(circuito[0], 0f, 2, false, CarType.Standard1), false);
                puntoB = piezaActual.PosicionEnPista(new Car(piezaActual, 0f, 1, true, CarType.Standard1), true);
                diferencia = puntoA - puntoB;
                circuitoCerrado = Math.Abs(diferencia.X) < 0.01f && Math.Abs(diferencia.Z) < 0.01f;
            }
            return circuitoCerrado;
        }

        //-----------------------------ORDEN DE DIBUJO DE LOS ELEMENTOS DEL CIRCUITO--------------------
        private static int CompararProfundidad(Elementos primero, Elementos segundo)
        {
            if (primero == null && segundo == null) return 0;
            if (primero == null) return 1;
            if (segundo == null) return -1;

            if (primero.tipo != 2 && segundo.tipo != 2)
            {
                return CompararZ(primero.posicion.Z, segundo.posicion.Z);
            }

            if (primero.tipo != 2 || segundo.tipo != 2)
            {
                if (primero.tipo == 0) return -1;
                if (segundo.tipo == 0) return 1;
                return (primero.tipo > segundo.tipo) ? -1 : 1;
            }

            float angulo1 = MathHelper.ToDegrees(primero.angulo) % 360f;
            if (angulo1 < 0f) angulo1 += 360f;
            float angulo2 = MathHelper.ToDegrees(segundo.angulo) % 360f;
            if (angulo2 < 0f) angulo2 += 360f;

            Vector2 medida1 = Vector2.Zero;
            Vector2 medida2 = Vector2.Zero;
            if (primero.tipo == 1) medida1 = new Vector2(5f, 2.5f); else if (primero.tipo == 2) medida1 = new Vector2(3f, 0.2f);
            if (segundo.tipo == 1) medida2 = new Vector2(5f, 2.5f); else if (segundo.tipo == 2) medida2 = new Vector2(3f, 0.2f);

            float separacion = Vector2.Distance(new Vector2(primero.posicion.X, primero.posicion.Z), new Vector2(segundo.posicion.X, segundo.posicion.Z));
            if (separacion >= medida1.X + medida2.X)
            {
                return CompararZ(primero.posicion.Z, segundo.posicion.Z);
            }

            //extremos de cada elemento segun su angulo
            double cos1 = Math.Cos(primero.angulo) * medida1.X;
            double sin1 = Math.Sin(primero.angulo) * medida1.X;
            double cos2 = Math.Cos(segundo.angulo) * medida2.X;
            double sin2 = Math.Sin(segundo.angulo) * medida2.X;

            Vector2 extremo1A = new Vector2((float)(primero.posicion.X - cos1), (float)(primero.posicion.Z + sin1));
            Vector2 extremo1B = new Vector2((float)(primero.posicion.X + cos1), (float)(primero.posicion.Z - sin1));
            Vector2 extremo2A = new Vector2((float)(segundo.posicion.X - cos2), (float)(segundo.posicion.Z + sin2));
            Vector2 extremo2B = new Vector2((float)(segundo.posicion.X + cos2), (float)(segundo.posicion.Z - sin2));

            //diagonales: 45 grados (y 225), 135 grados (y 315)
            bool diagonal45_1 = (angulo1 > 23f && angulo1 < 67f) || (angulo1 > 203f && angulo1 < 247f);
            bool diagonal135_1 = (angulo1 > 113f && angulo1 < 157f) || (angulo1 > 293f && angulo1 < 337f);
            bool diagonal45_2 = (angulo2 > 23f && angulo2 < 67f) || (angulo2 > 203f && angulo2 < 247f);
            bool diagonal135_2 = (angulo2 > 113f && angulo2 < 157f) || (angulo2 > 293f && angulo2 < 337f);

            Vector2 referencia;
            if ((diagonal45_1 && (diagonal45_2 || diagonal135_2)) || (diagonal135_1 && diagonal45_2))
            {
                referencia = new Vector2(1000f, 1000f);
            }
            else if (diagonal135_1 && diagonal135_2)
            {
                referencia = new Vector2(-1000f, 1000f);
            }
            else
            {
                float z1 = Math.Max(extremo1A.Y, extremo1B.Y);
                float z2 = Math.Max(extremo2A.Y, extremo2B.Y);
                return CompararZ(z1, z2);
            }

            float cercania1 = Math.Min(Vector2.Distance(extremo1A, referencia), Vector2.Distance(extremo1B, referencia));
            float cercania2 = Math.Min(Vector2.Distance(extremo2A, referencia), Vector2.Distance(extremo2B, referencia));
            if (cercania1 > cercania2) return -1;
            if (cercania1 < cercania2) return 1;
            return 0;
        }

        private static int CompararZ(float z1, float z2)
        {
            if (z1 < z2) return -1;
            if (z1 > z2) return 1;
            return 0;
        }
    }
}
