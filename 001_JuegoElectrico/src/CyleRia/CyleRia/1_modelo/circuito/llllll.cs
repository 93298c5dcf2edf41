#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class PiezaPista
    {
        public TipoPista ll1ll;
        public int ll1lI;
        public Vector3 ll1l1;
        public int ll1Il;
        public float ll1II;
        public PiezaPista()
        { }
        public PiezaPista(TipoPista tipo, int angulo, Vector3 posicion)
        {
            ll1ll = tipo;
            ll1lI = angulo;
            ll1l1 = posicion;
            if (ll1ll == TipoPista.l11ll) ll1Il = 90;
            else ll1Il = 0;
            ll1II = 10;
        }
        public PiezaPista(TipoPista tipo, int angulo, Vector3 posicion, int giro, float longitud)
        {
            ll1ll = tipo;
            ll1lI = angulo;
            ll1l1 = posicion;
            ll1Il = giro;
            ll1II = longitud;
        }
        public Vector3 lIlII(Car coche, bool inverso)
        {
            if (ll1ll == TipoPista.l11l1 || ll1ll == TipoPista.l1I11)
            {
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 5f;
                if (inverso)
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * ll1II;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * ll1II;
                }
                float carril;
                if (coche.ll1II == 1) carril = -1.5f;
                else carril = 1.5f;
                if (inverso) carril = -carril;
                desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * carril;
                desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * carril;
                if (!inverso)
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * coche.ll1l1;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * coche.ll1l1;
                }
                else
                {
                    desplazamiento.X += (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * coche.ll1l1;
                    desplazamiento.Z += (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * coche.ll1l1;
                }
                return ll1l1 + desplazamiento;
            }
            else if (ll1ll == TipoPista.l11lI)
            {
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 5f;
                float carril;
                if (coche.ll1II == 1) carril = -1.5f;
                else carril = 1.5f;
                if (inverso) carril = -carril;
                float distancia = coche.ll1l1;
                if (coche.lIlI1)
                {
                    distancia = 10.71f - coche.ll1l1;
                    carril = -carril;
                }
                if (distancia >= 8.71f) carril = -carril;
                desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * carril;
                desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * carril;
                if (distancia < 2 || distancia >= 8.71f)
                {
                    if (distancia > 8.71f) distancia -= 0.71f;
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * distancia;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * distancia;
                }
                else
                {
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 2f;
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 2f;
                    int signo = 1;
                    if (coche.ll1II == 1) signo = -1;
                    desplazamiento.X -= (float)Math.Sin(MathHelper.ToRadians(ll1lI + signo * 26.525f)) * (distancia - 2f);
                    desplazamiento.Z -= (float)Math.Cos(MathHelper.ToRadians(ll1lI + signo * 26.525f)) * (distancia - 2f);
                }
                return ll1l1 + desplazamiento;
            }
            else if (ll1ll == TipoPista.l11ll)
            {
                Vector3 desplazamiento = Vector3.Zero;
                desplazamiento.X = (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 5f;
                desplazamiento.Z = (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 5f;
                if (ll1Il > 0)
                {
                    desplazamiento.X -= (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 5f;
                    desplazamiento.Z += (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 5f;
                    float radio, longitudCurva, recorrido;
                    if (!inverso)
                    {
                        recorrido = coche.ll1l1;
                        if (coche.ll1II == 1)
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
                        if (coche.ll1II == 1)
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        else
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        if (ll1Il == 90) recorrido = longitudCurva - coche.ll1l1;
                        else recorrido = longitudCurva / 2 - coche.ll1l1;
                    }
                    desplazamiento.X += (float)Math.Cos(Math.PI / 2 * recorrido / longitudCurva + MathHelper.ToRadians(ll1lI)) * radio;
                    desplazamiento.Z -= (float)Math.Sin(Math.PI / 2 * recorrido / longitudCurva + MathHelper.ToRadians(ll1lI)) * radio;
                }
                else
                {
                    desplazamiento.X += (float)Math.Cos(MathHelper.ToRadians(ll1lI)) * 5f;
                    desplazamiento.Z -= (float)Math.Sin(MathHelper.ToRadians(ll1lI)) * 5f;
                    float radio, longitudCurva, recorrido;
                    if (!inverso)
                    {
                        recorrido = coche.ll1l1;
                        if (coche.ll1II == 1)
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
                        if (coche.ll1II == 1)
                        {
                            radio = 3.5f;
                            longitudCurva = 5.49f;
                        }
                        else
                        {
                            radio = 6.5f;
                            longitudCurva = 10.21f;
                        }
                        if (ll1Il == -90) recorrido = longitudCurva - coche.ll1l1;
                        else recorrido = longitudCurva / 2 - coche.ll1l1;
                    }
                    desplazamiento.X -= (float)Math.Cos(Math.PI / 2 * recorrido / longitudCurva - MathHelper.ToRadians(ll1lI)) * radio;
                    desplazamiento.Z -= (float)Math.Sin(Math.PI / 2 * recorrido / longitudCurva - MathHelper.ToRadians(ll1lI)) * radio;
                }
                return ll1l1 + desplazamiento;
            }
            else return ll1l1;
        }
        public float lI1l1(int carril, bool inverso)
        {
            if (ll1ll == TipoPista.l1I11) return ll1II;
            else if (ll1ll == TipoPista.l11l1) return 10f;
            else if (ll1ll == TipoPista.l11lI) return 10.71f;
            else if (ll1ll == TipoPista.l11ll)
            {
                float longitud = 0;
                if (ll1Il > 0)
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
                if (ll1Il == 45 || ll1Il == -45) return longitud / 2;
                else return longitud;
            }
            else return 0;
        }
        public Matrix lI11l()
        {
            if (ll1ll == TipoPista.l1I11 && ll1II != 10f && ll1II > 5f)
            {
                return Matrix.CreateRotationX(-1.5707964f) *
                    Matrix.CreateScale(1, 1, ll1II / 10f) *
                    Matrix.CreateTranslation(0, 0, (10f - ll1II) / 2) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(ll1lI)) *
                    Matrix.CreateTranslation(ll1l1);
            }
            else if (ll1ll == TipoPista.l1I11 && ll1II <= 5f)
            {
                return Matrix.CreateRotationX(-1.5707964f) *
                    Matrix.CreateScale(1, 1, ll1II * 2 / 10f) *
                    Matrix.CreateTranslation(0, 0, (10f - ll1II) / 2) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(ll1lI)) *
                    Matrix.CreateTranslation(ll1l1);
            }
            else
            {
                return Matrix.CreateRotationX(-1.5707964f) *
                    Matrix.CreateRotationY(MathHelper.ToRadians(ll1lI)) *
                    Matrix.CreateTranslation(ll1l1);
            }
        }
        public static PiezaPista lI11I(List<PiezaPista> piezas, Car coche, int salto)
        // devuelve la siguiente pieza de una lista de piezas según la dirección
        // de recorrido
        {
            int indice = piezas.IndexOf(coche.ll1ll);
            if (!coche.lIlI1)
            {
                indice += salto;
                if (!(indice < piezas.Count)) indice -= piezas.Count;
            }
            else
            {
                indice -= salto;
                if (indice < 0) indice += piezas.Count;
            }
            return piezas[indice];
        }
        public static float l1lIl(List<PiezaPista> piezas, Car coche, int numPiezas, out ClaseCurva tipoCurva)
        // devuelve los centímetros necesarios para recorrer numPiezas piezas
        {
            int contadas = 0;
            float distancia = 0;
            float longitudCurva = 0;
            float longitudRecta = 0;
            float anguloCurva = 0;
            int indice = piezas.IndexOf(coche.ll1ll);
            bool primera = true;
            // lo siguiente se emplea para detectar la primera vez que se entra en esta
            // función, lo que significa que se verificarán los cambios haciá
            // la derecha o izquierda
            bool derecha = true;
            // necesario para detectar el final de una curva (normal o puente)
            int carril = coche.ll1II;
            // sentido de la vía
            while (contadas < numPiezas)
            {
                if (piezas[indice].ll1ll == TipoPista.l11ll && anguloCurva < 360 && (anguloCurva == 0 || (piezas[indice].ll1Il > 0 && derecha) || (piezas[indice].ll1Il < 0 && !derecha)))
                {
                    if (piezas[indice].ll1Il > 0) derecha = true;
                    else derecha = false;
                    anguloCurva += Math.Abs(piezas[indice].ll1Il);
                    if (primera) longitudCurva += piezas[indice].lI1l1(carril, coche.lIlI1) - coche.ll1l1;
                    else longitudCurva += piezas[indice].lI1l1(carril, coche.lIlI1);
                    indice++;
                }
                else if (anguloCurva > 0 && piezas[indice].ll1ll == TipoPista.l1I11 && longitudRecta + piezas[indice].ll1II <= 6)
                {
                    longitudRecta += piezas[indice].ll1II;
                    indice++;
                }
                else
                {
                    if (longitudCurva > 0)
                    {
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
                        if (primera) distancia += piezas[indice].lI1l1(carril, coche.lIlI1) - coche.ll1l1;
                        else distancia += piezas[indice].lI1l1(carril, coche.lIlI1) + longitudRecta;
                        if (piezas[indice].ll1ll == TipoPista.l11lI)
                        {
                            if (carril == 1) carril = 2;
                            else carril = 1;
                        }
                        longitudRecta = 0;
                        indice++;
                    }
                }
                if (!(indice < piezas.Count)) indice = 0;
                primera = false;
            }
            if (anguloCurva == 45)
            {
                if (longitudCurva < 5.105f) tipoCurva = ClaseCurva.l1111;
                else tipoCurva = ClaseCurva.l11Il;
            }
            else if (anguloCurva == 90)
            {
                if (longitudCurva < 10.21f) tipoCurva = ClaseCurva.Illll;
                else tipoCurva = ClaseCurva.l11II;
            }
            else if (anguloCurva == 135)
            {
                if (longitudCurva < 15.315001f) tipoCurva = ClaseCurva.IlllI;
                else tipoCurva = ClaseCurva.l11I1;
            }
            else if (anguloCurva == 180)
            {
                if (longitudCurva < 20.42f) tipoCurva = ClaseCurva.Illl1;
                else tipoCurva = ClaseCurva.l111l;
            }
            else
            {
                if (longitudCurva < 25.525f) tipoCurva = ClaseCurva.IllIl;
                else tipoCurva = ClaseCurva.l111I;
            }
            return distancia;
        }
    }
}
