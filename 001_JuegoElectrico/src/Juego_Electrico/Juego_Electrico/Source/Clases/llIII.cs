using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace JuegoElectrico
{
    class FisicaCoche
    {
        public static bool Actualizar(Car coche, List<PiezaPista> tramos, double tiempo, float acelerador)
        {
            bool vueltaCompleta;
            vueltaCompleta = false;

            if (coche.lIllI == 0)
            {
                Vector3 posicionAnterior;
                posicionAnterior = coche.ll1ll.lIlII(coche, coche.lIlI1);

                if ((acelerador > 0) && (coche.lI1ll == 0) && (acelerador < Score.FacatorBateriaItem(coche)))
                    acelerador = Score.FacatorBateriaItem(coche);

                float fuerza = coche.lIIl1 * acelerador;
                float rozamiento = coche.lI1lI;
                float masa = coche.lII1l;
                float resistencia = coche.lI1ll * 0.5f;
                float velocidadAnterior = coche.lI1ll;
                float incremento = ((fuerza - rozamiento) / masa - resistencia) * (float)tiempo;
                if (acelerador >= 0)
                    coche.lI1ll += incremento;
                if (coche.lI1ll < 0.5)
                    coche.lI1ll = 0;


                coche.ll1Il = coche.ll1l1;
                coche.ll1l1 += ((velocidadAnterior + coche.lI1ll) / 2) * (float)tiempo;
                while (coche.ll1l1 >= coche.ll1ll.lI1l1(coche.ll1II, coche.lIlI1))
                {
                    coche.ll1lI = coche.ll1ll;
                    if (coche.ll1ll.ll1ll == TipoPista.l11l1)
                        vueltaCompleta = true;
                    coche.ll1l1 -= coche.ll1ll.lI1l1(coche.ll1II, coche.lIlI1);
                    int indice;
                    indice = tramos.IndexOf(coche.ll1ll);
                    if (!coche.lIlI1)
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
                    if (coche.ll1ll.ll1ll == TipoPista.l11lI)
                    {
                        if (coche.ll1II == 1)
                            coche.ll1II = 2;
                        else
                            coche.ll1II = 1;
                    }
                    coche.ll1ll = tramos[indice];
                }
                Vector3 posicionNueva;
                posicionNueva = coche.ll1ll.lIlII(coche, coche.lIlI1);

                bool giroPositivo;
                if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) >= 0)
                    giroPositivo = true;
                else
                    giroPositivo = false;
                if (posicionNueva != posicionAnterior)
                {
                    Vector2 direccion;
                    direccion = new Vector2(posicionNueva.X - posicionAnterior.X, posicionNueva.Z - posicionAnterior.Z);
                    if (Math.Abs(AngleHelper.l1Ill(AnguloDe(direccion), coche.lIl1I)) < MathHelper.PiOver2)
                    {
                        coche.lIl1I = AnguloDe(direccion);
                        coche.lIl1I = AngleHelper.l1l1l(coche.lIl1I);
                    }
                    if (giroPositivo)
                    {
                        if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) >= Math.PI)
                        {
                            coche.lIl11 = coche.lIl1I - MathHelper.Pi + 0.01f;
                            coche.lIl11 = AngleHelper.l1l1l(coche.lIl11);
                        }
                    }
                    else
                    {
                        if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) <= -Math.PI)
                        {
                            coche.lIl11 = coche.lIl1I + MathHelper.Pi - 0.01f;
                            coche.lIl11 = AngleHelper.l1l1l(coche.lIl11);
                        }
                    }
                }

                if (coche.lI1ll > 0)
                {
                    if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) >= 0)
                        giroPositivo = true;
                    else
                        giroPositivo = false;
                    float agarre;
                    agarre = fuerza * (float)tiempo / masa * 1.4f + coche.lIIII * (float)tiempo * 1.8f;
                    float frenado;
                    frenado = rozamiento * (float)tiempo / masa + resistencia * (float)tiempo;
                    float velocidadEfectiva;
                    velocidadEfectiva = velocidadAnterior - frenado;
                    if (velocidadEfectiva <= 0)
                        velocidadEfectiva = 0.0001f;
                    float derrape;
                    derrape = AngleHelper.l1Ill(coche.lIl11, coche.lIl1I);
                    if (coche.ll1ll.ll1ll != TipoPista.l11ll)
                        agarre *= 2.0f;
                    if (coche.l1I1I() == CarModel.l11I1)
                        agarre *= 0.75f;
                    float correccion;
                    correccion = (derrape * agarre) / velocidadEfectiva;

                    if (Math.Abs(correccion) > Math.Abs(derrape))
                        correccion = derrape;
                    coche.lIl11 -= correccion;
                    coche.lIl11 = AngleHelper.l1l1l(coche.lIl11);
                    if (giroPositivo)
                    {
                        if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) >= Math.PI)
                        {
                            coche.lIl11 = coche.lIl1I - MathHelper.Pi + 0.01f;
                            coche.lIl11 = AngleHelper.l1l1l(coche.lIl11);
                        }
                    }
                    else
                    {
                        if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) <= -Math.PI)
                        {
                            coche.lIl11 = coche.lIl1I + MathHelper.Pi - 0.01f;
                            coche.lIl11 = AngleHelper.l1l1l(coche.lIl11);
                        }
                    }
                    float objetivo;
                    objetivo = coche.lIl1I - derrape / 1.8f;
                    objetivo = AngleHelper.l1l1l(objetivo);
                    float diferencia;
                    diferencia = AngleHelper.l1Ill(coche.lIl1l, objetivo);

                    float maxGiro;
                    maxGiro = 0.7853982f * (coche.lI1ll / 100) * (0.17f / (float)tiempo);
                    if (diferencia < 0)
                        maxGiro *= -1;
                    if (Math.Abs(diferencia) <= Math.Abs(maxGiro))
                        coche.lIl1l -= diferencia;
                    else
                        coche.lIl1l -= maxGiro;
                    coche.lIl1l = AngleHelper.l1l1l(coche.lIl1l);

                }
                else
                {
                    coche.lIl11 = coche.lIl1I;
                }


                float limite;
                limite = 64;
                switch (coche.l1I1I())
                {
                    case CarModel.l11II:
                        limite = 185;
                        break;
                    case CarModel.l11I1:
                        limite = 150;
                        break;
                    case CarModel.l111l:
                        limite = 200;
                        break;
                }
                if (coche.lI1ll > 20)
                {
                    float velocidadMaxima;
                    velocidadMaxima = limite - (float)Math.Sqrt(Math.Abs(AngleHelper.l1Ill(coche.lIl1I, coche.lIl11))) / 1.773f * limite;
                    if (coche.lI1ll > velocidadMaxima)
                    {
                        coche.lIllI = 2;
                        coche.lI1ll = coche.lI1ll * 0.6f;
                        if (AngleHelper.l1Ill(coche.lIl1I, coche.lIl11) > 0)
                        {
                            coche.lIl1I = coche.lIl1l - MathHelper.PiOver4;
                            coche.lIl11 = coche.lIl1l - MathHelper.PiOver2;
                        }
                        else
                        {
                            coche.lIl1I = coche.lIl1l + MathHelper.PiOver4;
                            coche.lIl11 = coche.lIl1l + MathHelper.PiOver2;

                        }

                    }
                }
                coche.lIlIl = coche.lIll1;
                coche.lIll1 = posicionNueva;
                coche.lI1I1 = posicionNueva - posicionAnterior;
                coche.lI11l = coche.lI1ll;
            }
            else if (coche.lIllI > 0)
            {
                coche.lIlIl = coche.lIll1;
                coche.lIlII += tiempo;
                float frenadoExtra;
                frenadoExtra = coche.lI1ll * 1.5f;
                coche.lI1ll += -(30 + frenadoExtra) * (float)tiempo;
                coche.lI11l -= 60 * (float)tiempo;

                if (coche.lI1ll < 0.001f)
                    coche.lI1ll = 0;
                if (coche.lI11l < 0)
                    coche.lI11l = 0;
                coche.lIll1.X -= (float)Math.Sin(coche.lIl11 - AngleHelper.l1Ill(coche.lIl11, coche.lIl1I) / 2) * coche.lI1ll * (float)tiempo;
                coche.lIll1.Z -= (float)Math.Cos(coche.lIl11 - AngleHelper.l1Ill(coche.lIl11, coche.lIl1I) / 2) * coche.lI1ll * (float)tiempo;
                if (coche.lIllI == 2)
                {
                    if (AngleHelper.l1Ill(coche.lIl11, coche.lIl1I) > 0)
                        coche.lIl1l -= 0.1f * coche.lI1ll * (float)tiempo;
                    else
                        coche.lIl1l += 0.1f * coche.lI1ll * (float)tiempo;
                }
            }
            coche.lI1II += 1.2f * coche.lI1ll * (float)tiempo;
            coche.lI1II = AngleHelper.l1lll(coche.lI1II);
            if (coche.lIllI == 0)
                coche.lI11I = coche.lI1ll;
            return vueltaCompleta;
        }
        internal static float AnguloDe(Vector2 vector)
        {
            float angulo;
            angulo = 0;
            if (vector == Vector2.Zero)
                return 0;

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
