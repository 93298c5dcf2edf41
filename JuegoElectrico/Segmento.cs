using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    class Segmento
    {
        public Vector2 Inicio;
        public Vector2 Fin;

        public Segmento(Vector2 inicio, Vector2 fin)
        {
            Inicio = inicio;
            Fin = fin;
        }

        public static bool SeIntersectan(Segmento primero, Segmento segundo)
        {
            bool primeroVertical=false;
            bool segundoVertical=false;
            if (Math.Round((double)primero.Fin.X,4) == Math.Round((double)primero.Inicio.X,4))
                primeroVertical = true;
            if (Math.Round((double)segundo.Fin.X,4) == Math.Round((double)segundo.Inicio.X,4))
                segundoVertical = true;
            float x,y;
            if (!primeroVertical && !segundoVertical)
            {
                float pendiente1 = (primero.Fin.Y - primero.Inicio.Y) / (primero.Fin.X - primero.Inicio.X);
                float pendiente2 = (segundo.Fin.Y - segundo.Inicio.Y) / (segundo.Fin.X - segundo.Inicio.X);
                if (pendiente1 == pendiente2)
                    return false;
                x = (pendiente1 * -primero.Inicio.X + primero.Inicio.Y - pendiente2 * -segundo.Inicio.X - segundo.Inicio.Y) / (pendiente2 - pendiente1);
                if (segundo.Fin.Y == segundo.Inicio.Y)
                    y = segundo.Inicio.Y;
                else if (primero.Fin.Y == primero.Inicio.Y)
                    y = primero.Inicio.Y;
                else
                    y = pendiente1 * (x - primero.Inicio.X) + primero.Inicio.Y;
            }
            else
            {
                if (primeroVertical&&segundoVertical)
                    return false;
                if (primeroVertical)
                {
                    x = primero.Inicio.X;
                    float pendiente = (segundo.Fin.Y - segundo.Inicio.Y) / (segundo.Fin.X - segundo.Inicio.X);
                    if (Math.Round((double)segundo.Fin.Y,4) == Math.Round((double)segundo.Inicio.Y,4))
                        y = segundo.Inicio.Y;
                    y = pendiente * (x - segundo.Inicio.X) + segundo.Inicio.Y;
                }
                else
                {
                    x = segundo.Inicio.X;
                    float pendiente = (primero.Fin.Y - primero.Inicio.Y) / (primero.Fin.X - primero.Inicio.X);
                    if (Math.Round((double)primero.Fin.Y,4) == Math.Round((double)primero.Inicio.Y,4))
                        y = primero.Inicio.Y;
                    y = pendiente * (x - primero.Inicio.X) + primero.Inicio.Y;
                }
            }
            if (x+0.0001f<Math.Min(primero.Inicio.X,primero.Fin.X) || x-0.0001f>Math.Max(primero.Inicio.X,primero.Fin.X))
                return false;
            else if (x+0.0001f<Math.Min(segundo.Inicio.X,segundo.Fin.X) || x-0.0001f>Math.Max(segundo.Inicio.X,segundo.Fin.X))
                return false;
            else if (y+0.0001f<Math.Min(primero.Inicio.Y,primero.Fin.Y) || y-0.0001f>Math.Max(primero.Inicio.Y,primero.Fin.Y))
                return false;
            else if (y+0.0001f<Math.Min(segundo.Inicio.Y,segundo.Fin.Y) || y-0.0001f>Math.Max(segundo.Inicio.Y,segundo.Fin.Y))
                return false;
            else
                return true;
        }
    }
}
