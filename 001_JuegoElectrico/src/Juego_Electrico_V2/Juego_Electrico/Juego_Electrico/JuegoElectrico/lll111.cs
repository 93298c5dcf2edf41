using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using DatosCircuito;

namespace JuegoElectrico
{
    class Colisiones
    {
        public static float ColisionDeCoches(Car cocheA, Car cocheB, List<PiezaPista> piezas)
        {
            float impacto = 0;
            Poligono poligonoA = l1lII(cocheA);
            Poligono poligonoB = l1lII(cocheB);
            bool[] esquinasAEnB = new bool[4];
            bool[] esquinasBEnA = new bool[4];
            bool[] ladosACortanB = new bool[4];
            bool[] ladosBCortanA = new bool[4];

            Poligono ladoA;
            Poligono ladoB;
            for (int lado = 0; lado < 4; lado++)
            {
                ladoA = new Poligono(new List<Vector2>());
                ladoB = new Poligono(new List<Vector2>());

                esquinasAEnB[lado] = Poligono.lIIl1(poligonoB, poligonoA.ll1ll[lado]);
                esquinasBEnA[lado] = Poligono.lIIl1(poligonoA, poligonoB.ll1ll[lado]);

                ladoA.ll1ll.Add(poligonoA.ll1ll[lado]);
                ladoB.ll1ll.Add(poligonoB.ll1ll[lado]);

                if (lado != 3)
                {
                    ladoA.ll1ll.Add(poligonoA.ll1ll[lado + 1]);
                    ladoB.ll1ll.Add(poligonoB.ll1ll[lado + 1]);
                }
                else
                {
                    ladoA.ll1ll.Add(poligonoA.ll1ll[0]);
                    ladoB.ll1ll.Add(poligonoB.ll1ll[0]);
                }

                ladosACortanB[lado] = Poligono.lIlll(ladoA, poligonoB);
                ladosBCortanA[lado] = Poligono.lIlll(ladoB, poligonoA);
            }

            Vector2 frenteA = new Vector2();
            Vector2 frenteB = new Vector2();
            Vector3 posicion;

            if (cocheA.lIllI == 0)
                posicion = cocheA.l1III();
            else
                posicion = cocheA.lIll1;
            switch (cocheA.l1I1I())
            {
                case CarModel.l11II:
                    frenteA = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheA.lIl1l), posicion.Z + 0.65f * (float)Math.Cos(cocheA.lIl1l));
                    break;
                case CarModel.l11I1:
                    frenteA = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheA.lIl1l), posicion.Z + 0.65f * (float)Math.Cos(cocheA.lIl1l));
                    break;
                case CarModel.l111l:
                    frenteA = new Vector2(posicion.X + 0.55f * (float)Math.Sin(cocheA.lIl1l), posicion.Z + 0.55f * (float)Math.Cos(cocheA.lIl1l));
                    break;
            }

            if (cocheB.lIllI == 0)
                posicion = cocheB.l1III();
            else
                posicion = cocheB.lIll1;
            switch (cocheB.l1I1I())
            {
                case CarModel.l11II:
                    frenteB = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheB.lIl1l), posicion.Z + 0.65f * (float)Math.Cos(cocheB.lIl1l));
                    break;
                case CarModel.l11I1:
                    frenteB = new Vector2(posicion.X + 0.65f * (float)Math.Sin(cocheB.lIl1l), posicion.Z + 0.65f * (float)Math.Cos(cocheB.lIl1l));
                    break;
                case CarModel.l111l:
                    frenteB = new Vector2(posicion.X + 0.55f * (float)Math.Sin(cocheB.lIl1l), posicion.Z + 0.55f * (float)Math.Cos(cocheB.lIl1l));
                    break;
            }

            float anguloAB = AngleHelper.l1l1l(AngleHelper.l1III(frenteB - frenteA));
            float anguloBA = AngleHelper.l1l1l(AngleHelper.l1III(frenteA - frenteB));

            bool choqueSuave = false;
            bool cruceA = false;
            bool cruceB = false;

            bool choqueFuerte;
            if ((cocheA.lIllI == 0) && (cocheB.lIllI == 0))
            {
                if ((cocheA.ll1II == cocheB.ll1II) && ((cocheA.ll1ll.ll1ll != TipoPista.l11lI) || (cocheB.ll1ll.ll1ll == TipoPista.l11lI)))
                    choqueFuerte = ((cocheB.ll1ll.ll1ll != TipoPista.l11lI) || (cocheA.ll1ll.ll1ll == TipoPista.l11lI));
                else
                    choqueFuerte = false;
            }
            else
                choqueFuerte = true;

            if (!choqueFuerte)
                choqueSuave = true;

            if ((cocheA.lIllI == 0) && (cocheA.ll1ll.ll1ll == TipoPista.l11lI) && (cocheA.ll1II != cocheB.ll1II))
                cruceA = true;

            if ((cocheB.lIllI == 0) && (cocheB.ll1ll.ll1ll == TipoPista.l11lI) && (cocheA.ll1II != cocheB.ll1II))
                cruceB = true;

            bool salidaB = false;
            bool salidaA = false;

            if (cruceA && cruceB && (cocheB.lI1ll == 0) && (cocheA.lI1ll < 10) && (cocheA.lI1ll > 0))
                salidaB = true;

            if (cruceA && cruceB && (cocheA.lI1ll == 0) && (cocheB.lI1ll < 10) && (cocheB.lI1ll > 0))
                salidaA = true;

            float direccionA = cocheA.l1I11();
            float direccionB = cocheB.l1I11();
            float diferencia = AngleHelper.l1Ill(direccionA, direccionB);
            float anguloImpactoA = AngleHelper.l1Ill(anguloAB, direccionA);
            float anguloImpactoB = AngleHelper.l1Ill(anguloBA, direccionB);

            if ((cocheA.lIllI == 0) && (cocheB.lIllI == 0) && (cocheA.ll1II == cocheB.ll1II) && (Math.Abs(cocheA.lI1ll - cocheB.lI1ll) > 15))
            {
                if (((object)cocheA.ll1ll == (object)cocheB.ll1ll && cocheA.ll1l1 > cocheB.ll1l1) || (object)PiezaPista.lI11I(piezas, cocheB, 1) == (object)cocheA.ll1ll)
                    cocheA.lIllI = 2;
                else
                    cocheB.lIllI = 2;
            }

            bool choqueOblicuo;
            if (((diferencia > -0.02f) && (diferencia < 0.02f)) || (cocheA.lI1ll == 0) || (cocheB.lI1ll == 0) || (diferencia > 3.121592654036828) || (diferencia < -3.121592654036828))
                choqueOblicuo = !((anguloImpactoA > -0.02f) && (anguloImpactoA < 0.02f))
                    && !((anguloImpactoA > 3.121592654036828) || (anguloImpactoA < -3.121592654036828))
                    && !((anguloImpactoB > -0.02f) && (anguloImpactoB < 0.02f))
                    && !((anguloImpactoB > 3.121592654036828) || (anguloImpactoB < -3.121592654036828));
            else
                choqueOblicuo = true;

            if (!choqueOblicuo)
            {
                float velocidadTemporal = cocheA.lI1ll;
                cocheA.lI1ll = cocheB.lI1ll;
                cocheB.lI1ll = velocidadTemporal;
                impacto = Math.Max(cocheA.lI1ll, cocheB.lI1ll) - Math.Min(cocheA.lI1ll, cocheB.lI1ll);
                if (diferencia > 3.121592654036828 || diferencia < -3.121592654036828)
                {
                    if (cocheA.lIllI == 0)
                        cocheA.lI1ll = 0;
                    else
                    {
                        cocheA.lIl1I = AngleHelper.l1l1l(cocheA.lIl1I + 0.7853982f);
                        cocheA.lIl11 = AngleHelper.l1l1l(cocheA.lIl11 + 0.7853982f);
                    }
                    if (cocheB.lIllI == 0)
                        cocheB.lI1ll = 0;
                    else
                    {
                        cocheB.lIl1I = AngleHelper.l1l1l(cocheB.lIl1I + 0.7853982f);
                        cocheB.lIl11 = AngleHelper.l1l1l(cocheB.lIl11 + 0.7853982f);
                    }
                    impacto = cocheA.lI1ll + cocheB.lI1ll;
                }
            }
            else
            {
                float empujeA = 0;
                float empujeB = 0;
                if (Math.Abs(anguloImpactoA) < 1.5707964f)
                    empujeA = cocheA.lI1ll * (1.5707964f - Math.Abs(anguloImpactoA)) / 1.5707964f;
                if (Math.Abs(anguloImpactoB) < 1.5707964f)
                    empujeB = cocheB.lI1ll * (1.5707964f - Math.Abs(anguloImpactoB)) / 1.5707964f;

                Vector2 velocidadA = AngleHelper.Llll(direccionA, cocheA.lI1ll);
                Vector2 velocidadB = AngleHelper.Llll(direccionB, cocheB.lI1ll);

                if (choqueSuave && !cruceA && !cruceB)
                {
                    empujeA /= 6;
                    empujeB /= 6;
                }

                Vector2 empujeVecA = AngleHelper.Llll(anguloAB, empujeA);
                Vector2 transferenciaA = Vector2.Zero;

                bool restarXA = (velocidadB.X != 0) && !((velocidadB.X > 0) && (empujeVecA.X < 0)) && !((velocidadB.X < 0) && (empujeVecA.X > 0));
                if (!restarXA)
                    transferenciaA.X = empujeVecA.X;
                else
                {
                    if ((velocidadB.X > 0) && (empujeVecA.X > velocidadB.X) || (velocidadB.X < 0) && (empujeVecA.X < velocidadB.X))
                        transferenciaA.X = empujeVecA.X - velocidadB.X;
                }

                bool restarYA = (velocidadB.Y != 0) && !((velocidadB.Y > 0) && (empujeVecA.Y < 0)) && !((velocidadB.Y < 0) && (empujeVecA.Y > 0));
                if (!restarYA)
                    transferenciaA.Y = empujeVecA.Y;
                else
                {
                    if ((velocidadB.Y > 0) && (empujeVecA.Y > velocidadB.Y) || (velocidadB.Y < 0) && (empujeVecA.Y < velocidadB.Y))
                        transferenciaA.Y = empujeVecA.Y - velocidadB.Y;
                }

                Vector2 empujeVecB = AngleHelper.Llll(anguloBA, empujeB);
                Vector2 transferenciaB = Vector2.Zero;

                bool restarXB = (velocidadA.X != 0) && !((velocidadA.X > 0) && (empujeVecB.X < 0)) && !((velocidadA.X < 0) && (empujeVecB.X > 0));
                if (!restarXB)
                    transferenciaB.X = empujeVecB.X;
                else
                {
                    if ((velocidadA.X > 0) && (empujeVecB.X > velocidadA.X) || (velocidadA.X < 0) && (empujeVecB.X < velocidadA.X))
                        transferenciaB.X = empujeVecB.X - velocidadA.X;
                }

                bool restarYB = (velocidadA.Y != 0) && !((velocidadA.Y > 0) && (empujeVecB.Y < 0)) && !((velocidadA.Y < 0) && (empujeVecB.Y > 0));
                if (!restarYB)
                    transferenciaB.Y = empujeVecB.Y;
                else
                {
                    if ((velocidadA.Y > 0) && (empujeVecB.Y > velocidadA.Y) || (velocidadA.Y < 0) && (empujeVecB.Y < velocidadA.Y))
                        transferenciaB.Y = empujeVecB.Y - velocidadA.Y;
                }

                Vector2 resultanteA = velocidadA - transferenciaA + transferenciaB;
                Vector2 resultanteB = velocidadB - transferenciaB + transferenciaA;

                cocheA.lI1ll = AngleHelper.LllI(resultanteA);

                float anguloSalida = AngleHelper.l1l1l(AngleHelper.l1III(resultanteA));

                if (cocheA.lIllI == 0)
                {
                    if (esquinasAEnB[0] || esquinasAEnB[1] || ladosACortanB[0])
                    {
                        if ((Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida)) > 0.3f && cocheA.lI1ll > 10) || salidaA)
                        {
                            cocheA.lIllI = 2;
                            if (anguloImpactoA > 0)
                            {
                                cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                                cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            }
                            else
                            {
                                cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                                cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            }
                        }
                        else
                        {
                            if (anguloImpactoA > 0)
                                cocheA.lIl11 -= (float)(AngleHelper.LllI(transferenciaB) * Math.PI / 50);
                            else
                                cocheA.lIl11 += (float)(AngleHelper.LllI(transferenciaB) * Math.PI / 50);
                        }
                    }
                    else if (esquinasAEnB[2] || esquinasAEnB[3] || ladosACortanB[2])
                    {
                        float umbralA = 0.3f;
                        if (cruceA)
                            umbralA = 0.6f;

                        if ((Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida)) > umbralA && cocheA.lI1ll > 15) || salidaA)
                        {
                            cocheA.lIllI = 2;
                            if (anguloImpactoA < 0)
                            {
                                cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                                cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            }
                            else
                            {
                                cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                                cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            }
                        }
                        else
                        {
                            if (cocheA.lI1ll > 5)
                                cocheA.lIl11 = anguloSalida;
                            if (Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida)) > 1.5707964f)
                                cocheA.lI1ll = 0;
                            else
                                cocheA.lI1ll = cocheA.lI1ll * (1.5707964f - Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida))) / 1.5707964f;
                        }
                    }
                    else
                    {
                        if ((Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida)) > 0.3f && cocheA.lI1ll > 10) || salidaA)
                        {
                            cocheA.lIllI = 1;
                            cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheA.lIl11 = anguloSalida;
                            if (Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida)) > 1.5707964f)
                                cocheA.lI1ll = 0;
                            else
                                cocheA.lI1ll = cocheA.lI1ll * (1.5707964f - Math.Abs(AngleHelper.l1Ill(cocheA.lIl1I, anguloSalida))) / 1.5707964f;
                        }
                    }
                }
                else
                {
                    if (esquinasAEnB[0] || esquinasAEnB[1] || ladosACortanB[0])
                    {
                        if (anguloImpactoA > 0)
                        {
                            cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        }
                        cocheA.lIllI = 2;
                    }
                    else if (esquinasAEnB[2] || esquinasAEnB[3] || ladosACortanB[2])
                    {
                        if (anguloImpactoA < 0)
                        {
                            cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        }
                        cocheA.lIllI = 2;
                    }
                    else
                    {
                        cocheA.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        cocheA.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        cocheA.lIllI = 1;
                    }
                }

                cocheB.lI1ll = AngleHelper.LllI(resultanteB);

                anguloSalida = AngleHelper.l1l1l(AngleHelper.l1III(resultanteB));

                if (cocheB.lIllI == 0)
                {
                    if (esquinasBEnA[0] || esquinasBEnA[1] || ladosBCortanA[0])
                    {
                        if ((Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida)) > 0.3f && cocheB.lI1ll > 10) || salidaB)
                        {
                            cocheB.lIllI = 2;
                            if (anguloImpactoB > 0)
                            {
                                cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                                cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            }
                            else
                            {
                                cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                                cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            }
                        }
                        else
                        {
                            if (anguloImpactoB > 0)
                                cocheB.lIl11 -= (float)(AngleHelper.LllI(transferenciaA) * Math.PI / 50);
                            else
                                cocheB.lIl11 += (float)(AngleHelper.LllI(transferenciaA) * Math.PI / 50);
                        }
                    }
                    else if (esquinasBEnA[2] || esquinasBEnA[3] || ladosBCortanA[2])
                    {
                        float umbralB = 0.3f;
                        if (cruceB)
                            umbralB = 0.6f;

                        if ((Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida)) > umbralB && cocheB.lI1ll > 15) || salidaB)
                        {
                            cocheB.lIllI = 2;
                            if (anguloImpactoB < 0)
                            {
                                cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                                cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            }
                            else
                            {
                                cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                                cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            }
                        }
                        else
                        {
                            if (cocheB.lI1ll > 5)
                                cocheB.lIl11 = anguloSalida;
                            if (Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida)) > 1.5707964f)
                                cocheB.lI1ll = 0;
                            else
                                cocheB.lI1ll = cocheB.lI1ll * (1.5707964f - Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida))) / 1.5707964f;
                        }
                    }
                    else
                    {
                        if ((Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida)) > 0.3f && cocheB.lI1ll > 10) || salidaB)
                        {
                            cocheB.lIllI = 1;
                            cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheB.lIl11 = anguloSalida;
                            if (Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida)) > 1.5707964f)
                                cocheB.lI1ll = 0;
                            else
                                cocheB.lI1ll = cocheB.lI1ll * (1.5707964f - Math.Abs(AngleHelper.l1Ill(cocheB.lIl1I, anguloSalida))) / 1.5707964f;
                        }
                    }
                }
                else
                {
                    if (esquinasBEnA[0] || esquinasBEnA[1] || ladosBCortanA[0])
                    {
                        if (anguloImpactoB > 0)
                        {
                            cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        }
                        cocheB.lIllI = 2;
                    }
                    else if (esquinasBEnA[2] || esquinasBEnA[3] || ladosBCortanA[2])
                    {
                        if (anguloImpactoB < 0)
                        {
                            cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                            cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        }
                        else
                        {
                            cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                            cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        }
                        cocheB.lIllI = 2;
                    }
                    else
                    {
                        cocheB.lIl1I = AngleHelper.l1l1l(anguloSalida + 0.7853982f);
                        cocheB.lIl11 = AngleHelper.l1l1l(anguloSalida - 0.7853982f);
                        cocheB.lIllI = 1;
                    }
                }
                impacto = AngleHelper.LllI(transferenciaA) + AngleHelper.LllI(transferenciaB);
            }

            if ((cocheA.lIllI > 0 && cocheA.lIll1 != cocheA.lIlIl) && (cocheB.lIllI > 0 && cocheB.lIll1 != cocheB.lIlIl))
            {
                Vector3 retrocesoA = cocheA.lIlIl - cocheA.lIll1;
                Vector3 retrocesoB = cocheB.lIlIl - cocheB.lIll1;

                float anguloRetrocesoA = AngleHelper.l1III(new Vector2(retrocesoA.X, retrocesoA.Z));
                float anguloRetrocesoB = AngleHelper.l1III(new Vector2(retrocesoB.X, retrocesoB.Z));

                float distanciaA = Vector3.Distance(cocheA.lIlIl, cocheA.lIll1);
                float distanciaB = Vector3.Distance(cocheB.lIlIl, cocheB.lIll1);

                float recorridoA = 0.05f;
                float recorridoB = 0.05f;

                float pasoA = 0.05f;
                float pasoB = 0.05f;
                if (recorridoA > distanciaA)
                    pasoA = distanciaA - (recorridoA - 0.05f);
                if (recorridoB > distanciaB)
                    pasoB = distanciaB - (recorridoB - 0.05f);

                cocheA.lIll1 += new Vector3((float)-Math.Sin(anguloRetrocesoA), 0, (float)-Math.Cos(anguloRetrocesoA)) * pasoA;
                cocheB.lIll1 += new Vector3((float)-Math.Sin(anguloRetrocesoB), 0, (float)-Math.Cos(anguloRetrocesoB)) * pasoB;

                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))) && ((recorridoA < distanciaA) || (recorridoB < distanciaB)))
                {
                    if (recorridoA < distanciaA)
                    {
                        recorridoA += 0.05f;
                        if (recorridoA > distanciaA)
                            pasoA = distanciaA - (recorridoA - 0.05f);
                        cocheA.lIll1 += new Vector3((float)-Math.Sin(anguloRetrocesoA), 0, (float)-Math.Cos(anguloRetrocesoA)) * pasoA;
                    }

                    if (recorridoB < distanciaB)
                    {
                        recorridoB += 0.05f;
                        if (recorridoB > distanciaB)
                            pasoB = distanciaB - (recorridoB - 0.05f);
                        cocheB.lIll1 += new Vector3((float)-Math.Sin(anguloRetrocesoB), 0, (float)-Math.Cos(anguloRetrocesoB)) * pasoB;
                    }
                }
            }
            else if (cocheA.lIllI > 0 && cocheA.lIll1 != cocheA.lIlIl)
            {
                Vector3 retroceso = cocheA.lIlIl - cocheA.lIll1;
                float anguloRetroceso = AngleHelper.l1III(new Vector2(retroceso.X, retroceso.Z));
                float distancia = Vector3.Distance(cocheA.lIlIl, cocheA.lIll1);

                float recorrido = 0.05f;
                float paso = 0.05f;
                if (recorrido > distancia)
                    paso = distancia - (recorrido - 0.05f);

                cocheA.lIll1 += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))) && (recorrido < distancia))
                {
                    recorrido += 0.05f;
                    if (recorrido > distancia)
                        paso = distancia - (recorrido - 0.05f);
                    cocheA.lIll1 += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                }
            }
            else if (cocheB.lIllI > 0 && cocheB.lIll1 != cocheB.lIlIl)
            {
                Vector3 retroceso = cocheB.lIlIl - cocheB.lIll1;
                float anguloRetroceso = AngleHelper.l1III(new Vector2(retroceso.X, retroceso.Z));
                float distancia = Vector3.Distance(cocheB.lIlIl, cocheB.lIll1);

                float recorrido = 0.05f;
                float paso = 0.05f;
                if (recorrido > distancia)
                    paso = distancia - (recorrido - 0.05f);

                cocheB.lIll1 += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))) && (recorrido < distancia))
                {
                    recorrido += 0.05f;
                    if (recorrido > distancia)
                        paso = distancia - (recorrido - 0.05f);
                    cocheB.lIll1 += new Vector3((float)-Math.Sin(anguloRetroceso), 0, (float)-Math.Cos(anguloRetroceso)) * paso;
                }
            }
            else if (cocheA.lIllI == 0 && (((object)PiezaPista.lI11I(piezas, cocheA, 1) == (object)cocheB.ll1ll) || ((object)cocheA.ll1ll == (object)cocheB.ll1ll && cocheA.ll1l1 <= cocheB.ll1l1)))
            {
                float distanciaPrevia = cocheA.ll1l1;
                cocheA.ll1l1 -= 0.05f;
                if (cocheA.ll1l1 < cocheA.ll1Il && distanciaPrevia >= cocheA.ll1Il)
                    cocheA.ll1l1 = cocheA.ll1Il;
                else if (distanciaPrevia < cocheA.ll1Il && cocheA.ll1l1 < 0)
                {
                    cocheA.ll1ll = cocheA.ll1lI;
                    if (cocheA.ll1ll.ll1ll == TipoPista.l11lI)
                    {
                        if (cocheA.ll1II == 1)
                            cocheA.ll1II = 2;
                        else
                            cocheA.ll1II = 1;
                    }
                    cocheA.ll1l1 = cocheA.ll1ll.lI1l1(cocheA.ll1II, cocheA.lIlI1) + cocheA.ll1l1;
                    distanciaPrevia = cocheA.ll1l1;
                }
                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))) && cocheA.ll1l1 != cocheA.ll1Il)
                {
                    cocheA.ll1l1 -= 0.05f;
                    if (cocheA.ll1l1 < cocheA.ll1Il && distanciaPrevia >= cocheA.ll1Il)
                        cocheA.ll1l1 = cocheA.ll1Il;
                    else if (distanciaPrevia < cocheA.ll1Il && cocheA.ll1l1 < 0)
                    {
                        cocheA.ll1ll = cocheA.ll1lI;
                        if (cocheA.ll1ll.ll1ll == TipoPista.l11lI)
                        {
                            if (cocheA.ll1II == 1)
                                cocheA.ll1II = 2;
                            else
                                cocheA.ll1II = 1;
                        }
                        cocheA.ll1l1 = cocheA.ll1ll.lI1l1(cocheA.ll1II, cocheA.lIlI1) + cocheA.ll1l1;
                        distanciaPrevia = cocheA.ll1l1;
                    }
                }
            }
            else if (cocheB.lIllI == 0 && (((object)PiezaPista.lI11I(piezas, cocheB, 1) == (object)cocheA.ll1ll) || ((object)cocheB.ll1ll == (object)cocheA.ll1ll && cocheB.ll1l1 <= cocheA.ll1l1)))
            {
                float distanciaPrevia = cocheB.ll1l1;
                cocheB.ll1l1 -= 0.05f;
                if (cocheB.ll1l1 < cocheB.ll1Il && distanciaPrevia >= cocheB.ll1Il)
                    cocheB.ll1l1 = cocheB.ll1Il;
                else if (distanciaPrevia < cocheB.ll1Il && cocheB.ll1l1 < 0)
                {
                    cocheB.ll1ll = cocheB.ll1lI;
                    if (cocheB.ll1ll.ll1ll == TipoPista.l11lI)
                    {
                        if (cocheB.ll1II == 1)
                            cocheB.ll1II = 2;
                        else
                            cocheB.ll1II = 1;
                    }
                    cocheB.ll1l1 = cocheB.ll1ll.lI1l1(cocheB.ll1II, cocheB.lIlI1) + cocheB.ll1l1;
                    distanciaPrevia = cocheB.ll1l1;
                }
                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))) && cocheB.ll1l1 != cocheB.ll1Il)
                {
                    cocheB.ll1l1 -= 0.05f;
                    if (cocheB.ll1l1 < cocheB.ll1Il && distanciaPrevia >= cocheB.ll1Il)
                        cocheB.ll1l1 = cocheB.ll1Il;
                    else if (distanciaPrevia < cocheB.ll1Il && cocheB.ll1l1 < 0)
                    {
                        cocheB.ll1ll = cocheB.ll1lI;
                        if (cocheB.ll1ll.ll1ll == TipoPista.l11lI)
                        {
                            if (cocheB.ll1II == 1)
                                cocheB.ll1II = 2;
                            else
                                cocheB.ll1II = 1;
                        }
                        cocheB.ll1l1 = cocheB.ll1ll.lI1l1(cocheB.ll1II, cocheB.lIlI1) + cocheB.ll1l1;
                        distanciaPrevia = cocheB.ll1l1;
                    }
                }
            }
            return impacto;
        }

        public static void lII1l(Car cocheA, Car cocheB)
        {
            if ((cocheA.lIllI > 0 || cocheB.lIllI > 0))
            {
                Vector3 separacion = cocheA.lIll1 - cocheB.lIll1;
                float angulo = AngleHelper.l1III(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.ll1l1(l1lII(cocheA), l1lII(cocheB))))
                {
                    if (cocheA.lIllI > 0)
                        cocheA.lIll1 += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                    if (cocheB.lIllI > 0)
                        cocheB.lIll1 += new Vector3((float)-Math.Sin(angulo + Math.PI), 0, (float)-Math.Cos(angulo + Math.PI)) * 0.02f;
                }
            }
        }

        public static void lI1l1(Car coche, Elementos elemento)
        {
            if ((coche.lIllI > 0))
            {
                Vector3 separacion = coche.lIll1 - elemento.posicion;
                float angulo = AngleHelper.l1III(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.ll1l1(l1lII(coche), l1lII(elemento))))
                {
                    coche.lIll1 += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                }
            }
        }


        public static void lI11I(Car coche, Poligono poligono, Vector3 centro)
        {
            if ((coche.lIllI > 0))
            {
                Vector3 separacion = coche.lIll1 - centro;
                float angulo = AngleHelper.l1III(new Vector2(separacion.X, separacion.Z));

                while ((Poligono.ll1l1(l1lII(coche), poligono)))
                {
                    coche.lIll1 += new Vector3((float)-Math.Sin(angulo), 0, (float)-Math.Cos(angulo)) * 0.02f;
                }
            }
        }

        public static Poligono l1lII(Car coche)
        {
            List<Vector2> esquinas = new List<Vector2>();
            float mitadAncho = 0.8f;
            float trasera = 1.3f;
            float delantera = 2.7f;
            switch (coche.l1I1I())
            {
                case CarModel.l11II:
                    mitadAncho = 0.8f;
                    trasera = 1.26f;
                    delantera = 2.63f;
                    break;
                case CarModel.l11I1:
                    mitadAncho = 0.8f;
                    trasera = 1.1f;
                    delantera = 2.41f;
                    break;
                case CarModel.l111l:
                    mitadAncho = 0.8f;
                    trasera = 1.47f;
                    delantera = 2.46f;
                    break;
            }

            Vector2 centro;
            float angulo = coche.lIl1l;
            if (coche.lIllI == 0)
                centro = new Vector2(coche.l1III().X, coche.l1III().Z);
            else
                centro = new Vector2(coche.lIll1.X, coche.lIll1.Z);
            esquinas.Add(new Vector2(centro.X - mitadAncho * (float)Math.Cos(angulo) + delantera * (float)Math.Sin(angulo), centro.Y + mitadAncho * (float)Math.Sin(angulo) + delantera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X + mitadAncho * (float)Math.Cos(angulo) + delantera * (float)Math.Sin(angulo), centro.Y - mitadAncho * (float)Math.Sin(angulo) + delantera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X + mitadAncho * (float)Math.Cos(angulo) - trasera * (float)Math.Sin(angulo), centro.Y - mitadAncho * (float)Math.Sin(angulo) - trasera * (float)Math.Cos(angulo)));
            esquinas.Add(new Vector2(centro.X - mitadAncho * (float)Math.Cos(angulo) - trasera * (float)Math.Sin(angulo), centro.Y + mitadAncho * (float)Math.Sin(angulo) - trasera * (float)Math.Cos(angulo)));
            return new Poligono(esquinas);
        }

        public static Poligono l1lII(Elementos elemento)
        {
            List<Vector2> esquinas = new List<Vector2>();
            float mitadLargo, mitadAncho;
            Vector2 centro;
            float angulo;
            switch ((UnlockableItem)elemento.tipo)
            {
                case UnlockableItem.ll1ll:
                case UnlockableItem.ll1lI:
                case UnlockableItem.ll1l1:
                case UnlockableItem.ll1Il:
                case UnlockableItem.ll1II:
                case UnlockableItem.ll1I1:
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1.17f * (float)Math.Cos(elemento.angulo) + 0.4f * (float)Math.Sin(elemento.angulo), centro.Y + 1.17f * (float)Math.Sin(elemento.angulo) + 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 0.88f * (float)Math.Cos(elemento.angulo) + 0.61f * (float)Math.Sin(elemento.angulo), centro.Y + 0.88f * (float)Math.Sin(elemento.angulo) + 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 0.88f * (float)Math.Cos(elemento.angulo) + 0.61f * (float)Math.Sin(elemento.angulo), centro.Y - 0.88f * (float)Math.Sin(elemento.angulo) + 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 1.17f * (float)Math.Cos(elemento.angulo) + 0.4f * (float)Math.Sin(elemento.angulo), centro.Y - 1.17f * (float)Math.Sin(elemento.angulo) + 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 1.17f * (float)Math.Cos(elemento.angulo) - 0.4f * (float)Math.Sin(elemento.angulo), centro.Y - 1.17f * (float)Math.Sin(elemento.angulo) - 0.4f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + 0.88f * (float)Math.Cos(elemento.angulo) - 0.61f * (float)Math.Sin(elemento.angulo), centro.Y - 0.88f * (float)Math.Sin(elemento.angulo) - 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 0.88f * (float)Math.Cos(elemento.angulo) - 0.61f * (float)Math.Sin(elemento.angulo), centro.Y + 0.88f * (float)Math.Sin(elemento.angulo) - 0.61f * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - 1.17f * (float)Math.Cos(elemento.angulo) - 0.4f * (float)Math.Sin(elemento.angulo), centro.Y + 1.17f * (float)Math.Sin(elemento.angulo) - 0.4f * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.ll11l:
                case UnlockableItem.ll11I:
                    mitadLargo = 5f;
                    mitadAncho = 2.5f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.ll111:
                case UnlockableItem.lIlll:
                    mitadAncho = 2.5f;
                    angulo = elemento.angulo + 0.3926991f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y + 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y - 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y - 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X - 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y + 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lIllI:
                case UnlockableItem.lIll1:
                    mitadAncho = 2.5f;
                    angulo = elemento.angulo + 0.3926991f + (float)Math.PI;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y + 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 1f * (float)Math.Cos(angulo) + mitadAncho * (float)Math.Sin(angulo), centro.Y - 1f * (float)Math.Sin(angulo) + mitadAncho * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X + 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y - 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    esquinas.Add(new Vector2(centro.X - 2.9f * (float)Math.Cos(angulo) - 2.1f * (float)Math.Sin(angulo), centro.Y + 2.9f * (float)Math.Sin(angulo) - 2.1f * (float)Math.Cos(angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lIlIl:
                case UnlockableItem.lIlII:
                    mitadLargo = 3f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lIlI1:
                case UnlockableItem.lIl1l:
                    mitadLargo = 1.5f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lIl1I:
                case UnlockableItem.lIl11:
                case UnlockableItem.lIIll:
                case UnlockableItem.lIIlI:
                case UnlockableItem.lIIl1:
                case UnlockableItem.lIIIl:
                case UnlockableItem.lIIII:
                case UnlockableItem.lIII1:
                case UnlockableItem.lII1l:
                case UnlockableItem.lII1I:
                case UnlockableItem.lII11:
                    mitadLargo = 0.2f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lI1ll:
                    mitadLargo = 0.5f;
                    mitadAncho = 0.5f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lI1lI:
                case UnlockableItem.lI1l1:
                case UnlockableItem.lI1Il:
                    mitadLargo = 2.55f;
                    mitadAncho = 0.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                case UnlockableItem.lI1II:
                    mitadLargo = 1.2f;
                    mitadAncho = 1.2f;
                    centro = new Vector2(elemento.posicion.X, elemento.posicion.Z);
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) + mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) + mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X + mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y - mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    esquinas.Add(new Vector2(centro.X - mitadLargo * (float)Math.Cos(elemento.angulo) - mitadAncho * (float)Math.Sin(elemento.angulo), centro.Y + mitadLargo * (float)Math.Sin(elemento.angulo) - mitadAncho * (float)Math.Cos(elemento.angulo)));
                    return new Poligono(esquinas);
                default:
                    return new Poligono(new List<Vector2>());
            }
        }

        public static Circulo l11ll(Car coche)
        {
            switch (coche.l1I1I())
            {
                case CarModel.l11II:
                    return new Circulo(new Vector2(coche.lIll1.X, coche.lIll1.Z), 2.85f);
                case CarModel.l11I1:
                    return new Circulo(new Vector2(coche.lIll1.X, coche.lIll1.Z), 2.63f);
                case CarModel.l111l:
                    return new Circulo(new Vector2(coche.lIll1.X, coche.lIll1.Z), 2.63f);
                default:
                    return new Circulo(new Vector2(coche.lIll1.X, coche.lIll1.Z), 2.85f);
            }
        }

        public static Circulo l11ll(Elementos elemento)
        {
            switch ((UnlockableItem)elemento.tipo)
            {
                case UnlockableItem.ll1ll:
                case UnlockableItem.ll1lI:
                case UnlockableItem.ll1l1:
                case UnlockableItem.ll1Il:
                case UnlockableItem.ll1II:
                case UnlockableItem.ll1I1:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.35f);
                case UnlockableItem.ll11l:
                case UnlockableItem.ll11I:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 5.6f);
                case UnlockableItem.ll111:
                case UnlockableItem.lIlll:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.91f);
                case UnlockableItem.lIllI:
                case UnlockableItem.lIll1:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.91f);
                case UnlockableItem.lIlIl:
                case UnlockableItem.lIlII:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 3.02f);
                case UnlockableItem.lIlI1:
                case UnlockableItem.lIl1l:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.52f);
                case UnlockableItem.lIl1I:
                case UnlockableItem.lIl11:
                case UnlockableItem.lIIll:
                case UnlockableItem.lIIlI:
                case UnlockableItem.lIIl1:
                case UnlockableItem.lIIIl:
                case UnlockableItem.lIIII:
                case UnlockableItem.lIII1:
                case UnlockableItem.lII1l:
                case UnlockableItem.lII1I:
                case UnlockableItem.lII11:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 0.2f);
                case UnlockableItem.lI1ll:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 0.5f);
                case UnlockableItem.lI1lI:
                case UnlockableItem.lI1l1:
                case UnlockableItem.lI1Il:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 2.8f);
                case UnlockableItem.lI1II:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 1.2f);
                default:
                    return new Circulo(new Vector2(elemento.posicion.X, elemento.posicion.Z), 5.6f);
            }
        }
    }
}
