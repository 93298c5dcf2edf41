using DatosCircuito;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace JuegoElectrico
{
    internal partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        public override void Update(GameTime gameTime)
        {
            if (I1IlI != null)
            {
                int result = I1IlI.lIl11();

                if (I1Ill == 7)
                {
                    if (result == 1)
                    {
                        try
                        {
                            l1lll.lIlll.l1l11.DeleteFile(I1l11);
                        }
                        catch
                        {
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                            l1lll.lIlll.l1l11.Dispose();
                            l1lll.lIlll.l1l11 = null;
                            I1Ill = -1;
                            result = 0; // la respuesta ya se atendió: el mensaje de error queda a la vista
                        }
                    }
                    else if (result == 2)
                    {
                        I1Ill = -1;
                        l1lll.lIlll.l1l11.Dispose();
                    }
                }

                if (result >= 1)
                {
                    if (I1IlI.ll11I == 1)
                    {
                        if (result == 1)
                        {
                            l1l1I = ModoEditor.IIlI11;
                            l1IIl = l1Ill[0];
                        }
                        else
                        {
                            l1IIl = l1Ill[l1Ill.Count - 1];
                            l1Ill.RemoveAt(l1Ill.Count - 1);
                        }
                    }
                    else if (I1IlI.ll11I == 2)
                    {
                        if (result == 1) l1lll.ll1l1 = EstadosPrincipales.l11I1;
                    }

                    I1IlI = null;
                }
            }
            else if (I1Ill == 1)
            {
                if (!Guide.IsVisible)
                {
                    I1l1I = StorageDevice.BeginShowSelector(null, null);
                    I1Ill = 2;
                }
            }
            else if (I1Ill == 2)
            {
                if (I1l1I.IsCompleted)
                {
                    l1lll.ll11l = StorageDevice.EndShowSelector(I1l1I);

                    if (l1lll.ll11l != null && l1lll.ll11l.IsConnected)
                        I1Ill = 3;
                    else
                    {
                        l1lll.ll11l = null;
                        I1Ill = -1;
                    }

                    I1l1I = null;
                }
            }
            else if (I1Ill == 3 && !Guide.IsVisible)
            {
                I1l1I = Guide.BeginShowKeyboardInput(EntradaMando.ll1I1[0].Illll, Traductor.lIlll(Cadena.IlI1I), Traductor.lIlll(Cadena.IlI11), I1l11, null, null);
                I1Ill = 4;
            }
            else if (I1Ill == 4)
            {
                if (I1l1I.IsCompleted)
                {
                    string name = Guide.EndShowKeyboardInput(I1l1I);

                    if (name == null)
                        I1Ill = -1;
                    else if (name.Length <= 0 || name.Length > 20 || !Regex.IsMatch(name, "^[a-zA-Z0-9]*$"))
                    {
                        I1Ill = 3;

                        if (name.Length > 20)
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1lI), Traductor.lIlll(Cadena.l111I), "");
                        else
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1ll), Traductor.lIlll(Cadena.l111I), "");
                    }
                    else
                    {
                        I1Ill = 5;
                        I1l11 = name;
                    }

                    I1l1I = null;

                    if (!l1lll.ll11l.IsConnected)
                    {
                        I1Ill = -1;
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                    }
                }
            }
            else if (I1Ill == 5)
            {
                if (l1lll.ll11l != null && l1lll.ll11l.IsConnected)
                {
                    try
                    {
                        I1l1I = l1lll.ll11l.BeginOpenContainer(l1lll.ll11I, null, null);
                        I1Ill = 6;
                    }
                    catch
                    {
                        if (l1lll.lIlll.l1l11 != null) l1lll.lIlll.l1l11.Dispose();
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                        I1Ill = -1;
                    }
                }
            }
            else if (I1Ill == 6)
            {
                if (I1l1I.IsCompleted)
                {
                    try
                    {
                        l1lll.lIlll.l1l11 = l1lll.ll11l.EndOpenContainer(I1l1I);
                        I1Ill = 7;
                    }
                    catch
                    {
                        if (l1lll.lIlll.l1l11 != null) l1lll.lIlll.l1l11.Dispose();
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                        I1Ill = -1;
                    }

                    if (l1lll.lIlll.l1l11 == null)
                    {
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                        I1Ill = -1;
                    }
                }
            }
            else if (I1Ill == 7)
            {
                try
                {
                    if (l1lll.lIlll.l1l11.FileExists(I1l11))
                    {
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1Il), Traductor.lIlll(Cadena.IIll1), Traductor.lIlll(Cadena.IIlIl));
                    }
                    else
                    {
                        Stream stream = null;

                        try
                        {
                            stream = l1lll.lIlll.l1l11.CreateFile(I1l11);
                            XmlSerializer serializer = new XmlSerializer(typeof(CircuitoGuardado));
                            CircuitoGuardado data = new CircuitoGuardado();
                            data.IIl1I1 = l1Ill;
                            List<Elementos> elements = new List<Elementos>();
                            elements.AddRange(l1III);
                            elements.Sort(Il1ll1);
                            data.IIl11l = elements;
                            data.IIl11I = I1Il1;
                            serializer.Serialize(stream, data);
                            stream.Close();
                            l1lll.lIlll.l1l11.Dispose();
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1II), Traductor.lIlll(Cadena.l111I), "");
                        }
                        catch
                        {
                            if (stream != null) stream.Close();
                            l1lll.lIlll.l1l11.Dispose();
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                        }

                        I1Ill = -1;
                    }
                }
                catch
                {
                    l1lll.lIlll.l1l11.Dispose();
                    I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1l1), Traductor.lIlll(Cadena.l111I), "");
                    I1Ill = -1;
                }
            }
            else if (!l11Il)
            {
                if (l1l1I != ModoEditor.IIl1l1 && l1l1I != ModoEditor.IIl1II)
                {
                    if (EntradaMando.lIIII(Keys.Escape) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.Start))
                    {
                        l11Il = !l11Il;
                        l11II = 0;
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Back))
                        I1I1I = !I1I1I;

                    l1l11.l1llI(EntradaMando.l1IIl(Jugador.IlIl1), gameTime);
                    l1l11.l1Ill(new Vector2(-90, -30), new Vector2(90, 100));

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.RightStick))
                        I1I1l = !I1I1l;
                }

                if (l1l1I == ModoEditor.IIlI1I)
                {
                    if (l1Ill.Count == 0)
                    {
                        if ((EntradaMando.l1lI1(Keys.Up) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickUp)) && l1IIl.ll1l1.Z > -50)
                            l1IIl.ll1l1.Z -= 10;

                        if ((EntradaMando.l1lI1(Keys.Down) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickDown)) && l1IIl.ll1l1.Z < 50)
                            l1IIl.ll1l1.Z += 10;

                        if ((EntradaMando.l1lI1(Keys.Left) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickLeft)) && l1IIl.ll1l1.X > -90)
                            l1IIl.ll1l1.X -= 10;

                        if ((EntradaMando.l1lI1(Keys.Right) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickRight)) && l1IIl.ll1l1.X < 90)
                            l1IIl.ll1l1.X += 10;

                        if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.RightShoulder))
                            l1IIl.ll1lI -= 90;
                        else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.LeftShoulder))
                            l1IIl.ll1lI += 90;

                        if (l1IIl.ll1lI >= 360)
                        {
                            l1IIl.ll1lI -= 360;
                        }
                        else if (l1IIl.ll1lI < 0)
                        {
                            l1IIl.ll1lI += 360;
                        }
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.RightTrigger))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11 || l1IIl.ll1ll == TipoPista.l11lI || l1IIl.ll1ll == TipoPista.l11l1)
                        {
                            if (l1IIl.ll1ll == TipoPista.l11l1) l1I1I = false;
                            if (l1IIl.ll1ll == TipoPista.l11lI) l1I11 = !l1I11;
                            l1IIl.ll1ll = TipoPista.l11ll;
                            l1IIl.ll1Il = -45;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11ll)
                        {
                            switch (l1IIl.ll1Il)
                            {
                                case 90:
                                    l1IIl.ll1Il = 45;
                                    break;
                                case 45:
                                    l1IIl.ll1ll = TipoPista.l1I11;
                                    l1IIl.ll1Il = 0;
                                    break;
                                case -45:
                                    l1IIl.ll1Il = -90;
                                    break;
                            }
                        }

                        Ill11I();
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.LeftTrigger))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11 || l1IIl.ll1ll == TipoPista.l11lI || l1IIl.ll1ll == TipoPista.l11l1)
                        {
                            if (l1IIl.ll1ll == TipoPista.l11l1) l1I1I = false;
                            if (l1IIl.ll1ll == TipoPista.l11lI) l1I11 = !l1I11;
                            l1IIl.ll1ll = TipoPista.l11ll;
                            l1IIl.ll1Il = 45;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11ll)
                        {
                            switch (l1IIl.ll1Il)
                            {
                                case -45:
                                    l1IIl.ll1ll = TipoPista.l1I11;
                                    l1IIl.ll1Il = 0;
                                    break;
                                case 45:
                                    l1IIl.ll1Il = 90;
                                    break;
                                case -90:
                                    l1IIl.ll1Il = -45;
                                    break;
                            }
                        }

                        Ill11I();
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.X))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11)
                        {
                            l1IIl.ll1ll = TipoPista.l11lI;
                            l1IIl.ll1II = 10;
                            l1I11 = !l1I11;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11lI)
                        {
                            l1I11 = !l1I11;

                            if (!l1I1I)
                            {
                                l1IIl.ll1ll = TipoPista.l11l1;
                                l1IIl.ll1II = 10;
                                l1I1I = true;
                            }
                            else l1IIl.ll1ll = TipoPista.l1I11;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11l1)
                        {
                            l1I1I = false;
                            l1IIl.ll1ll = TipoPista.l1I11;
                        }

                        Ill11I();
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Y) && l1IIl.ll1ll == TipoPista.l1I11)
                    {
                        if (l1IIl.ll1lI == 0 || l1IIl.ll1lI == 360)
                        {
                            int gridZ = (int)(l1IIl.ll1l1.Z / 10);
                            gridZ *= 10;
                            if (gridZ >= l1IIl.ll1l1.Z) gridZ -= 10;
                            l1IIl.ll1II = l1IIl.ll1l1.Z - gridZ;
                        }
                        else if (l1IIl.ll1lI == 180 || l1IIl.ll1lI == -180)
                        {
                            int gridZ = (int)(l1IIl.ll1l1.Z / 10);
                            gridZ *= 10;
                            if (gridZ <= l1IIl.ll1l1.Z) gridZ += 10;
                            l1IIl.ll1II = gridZ - l1IIl.ll1l1.Z;
                        }
                        else if (l1IIl.ll1lI == 90 || l1IIl.ll1lI == -270)
                        {
                            int gridX = (int)(l1IIl.ll1l1.X / 10);
                            gridX *= 10;
                            if (gridX >= l1IIl.ll1l1.X) gridX -= 10;
                            l1IIl.ll1II = l1IIl.ll1l1.X - gridX;
                        }
                        else if (l1IIl.ll1lI == -90 || l1IIl.ll1lI == 270)
                        {
                            int gridX = (int)(l1IIl.ll1l1.X / 10);
                            gridX *= 10;
                            if (gridX <= l1IIl.ll1l1.X) gridX += 10;
                            l1IIl.ll1II = gridX - l1IIl.ll1l1.X;
                        }
                        else if (l1IIl.ll1lI == 45)
                        {
                            if (l1Ill[0].ll1lI == 0 || l1Ill[0].ll1lI == 180)
                            {
                                float gridLine = (int)(l1IIl.ll1l1.X / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= l1IIl.ll1l1.X) gridLine -= 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((l1IIl.ll1l1.X - gridLine), 2));
                            }
                            else
                            {
                                float gridLine = (int)(l1IIl.ll1l1.Z / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= l1IIl.ll1l1.Z) gridLine -= 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((l1IIl.ll1l1.Z - gridLine), 2));
                            }
                        }
                        else if (l1IIl.ll1lI == 135)
                        {
                            if (l1Ill[0].ll1lI == 0 || l1Ill[0].ll1lI == 180)
                            {
                                float gridLine = (int)(l1IIl.ll1l1.X / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= l1IIl.ll1l1.X) gridLine -= 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((l1IIl.ll1l1.X - gridLine), 2));
                            }
                            else
                            {
                                float gridLine = (int)(l1IIl.ll1l1.Z / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= l1IIl.ll1l1.Z) gridLine += 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((gridLine - l1IIl.ll1l1.Z), 2));
                            }
                        }
                        else if (l1IIl.ll1lI == 225)
                        {
                            if (l1Ill[0].ll1lI == 0 || l1Ill[0].ll1lI == 180)
                            {
                                float gridLine = (int)(l1IIl.ll1l1.X / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= l1IIl.ll1l1.X) gridLine += 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((gridLine - l1IIl.ll1l1.X), 2));
                            }
                            else
                            {
                                float gridLine = (int)(l1IIl.ll1l1.Z / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= l1IIl.ll1l1.Z) gridLine += 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((gridLine - l1IIl.ll1l1.Z), 2));
                            }
                        }
                        else if (l1IIl.ll1lI == 315)
                        {
                            if (l1Ill[0].ll1lI == 0 || l1Ill[0].ll1lI == 180)
                            {
                                float gridLine = (int)(l1IIl.ll1l1.X / 10);
                                gridLine *= 10;
                                gridLine -= (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine <= l1IIl.ll1l1.X) gridLine += 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((gridLine - l1IIl.ll1l1.X), 2));
                            }
                            else
                            {
                                float gridLine = (int)(l1IIl.ll1l1.Z / 10);
                                gridLine *= 10;
                                gridLine += (float)(-Math.Sin(45d * (Math.PI / 180d)) * 5 - -Math.Sin(45d * (Math.PI / 180d)) * 2.0711f);
                                if (gridLine >= l1IIl.ll1l1.Z) gridLine -= 10;
                                l1IIl.ll1II = (float)Math.Sqrt(2 * Math.Pow((l1IIl.ll1l1.Z - gridLine), 2));
                            }
                        }

                        if (l1IIl.ll1II <= 0.01) l1IIl.ll1II = 10;
                        if (l1IIl.ll1II > 10) l1IIl.ll1II = 10;

                        Ill11I();
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.DPadLeft))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11)
                        {
                            l1IIl.ll1II--;
                            if (l1IIl.ll1II < 1) l1IIl.ll1II = 1;
                            Ill11I();
                        }
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.DPadRight))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11)
                        {
                            l1IIl.ll1II++;
                            if (l1IIl.ll1II > 10) l1IIl.ll1II = 10;
                            Ill11I();
                        }
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A) && l1IIl.ll1l1.Z >= -60 && l1IIl.ll1l1.Z <= 60 && l1IIl.ll1l1.X >= -100 && l1IIl.ll1l1.X <= 100 && !l11lI)
                    {
                        PiezaPista segment = l1IIl;

                        if (l1Ill.Count > 0 && segment.ll1ll == TipoPista.l1I11 && l1Ill[l1Ill.Count - 1].ll1ll == TipoPista.l1I11 && segment.ll1II + l1Ill[l1Ill.Count - 1].ll1II <= 10)
                        {
                            segment = l1Ill[l1Ill.Count - 1];
                            segment.ll1II += l1IIl.ll1II;
                            l1Ill.RemoveAt(l1Ill.Count - 1);
                            l1IlI.Add(new PiezaPista());
                        }

                        l1Ill.Add(segment);
                        Audio.ll1II.PlayCue("ColocarPista3");

                        if (!l11ll)
                        {
                            l1IIl = new PiezaPista(TipoPista.l1I11, segment.ll1lI, segment.ll1l1);

                            if (segment.ll1ll == TipoPista.l11ll)
                            {
                                if (segment.ll1Il == 90)
                                {
                                    l1IIl.ll1lI += 90;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI)) * 10;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI)) * 10;
                                }
                                else if (segment.ll1Il == 45)
                                {
                                    l1IIl.ll1lI += 45;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI)) * 5;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI)) * 5;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI + 90)) * 2.0711f;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI + 90)) * 2.0711f;
                                }
                                else if (segment.ll1Il == -90)
                                {
                                    l1IIl.ll1lI -= 90;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI)) * 10;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI)) * 10;
                                }
                                else
                                {
                                    l1IIl.ll1lI -= 45;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI)) * 5;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI)) * 5;
                                    l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI - 90)) * 2.0711f;
                                    l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI - 90)) * 2.0711f;
                                }

                                if (l1IIl.ll1lI >= 360)
                                {
                                    l1IIl.ll1lI -= 360;
                                }
                                else if (l1IIl.ll1lI < 0)
                                {
                                    l1IIl.ll1lI += 360;
                                }
                            }
                            else
                            {
                                l1IIl.ll1l1.X -= (float)Math.Sin(MathHelper.ToRadians(l1IIl.ll1lI)) * segment.ll1II;
                                l1IIl.ll1l1.Z -= (float)Math.Cos(MathHelper.ToRadians(l1IIl.ll1lI)) * segment.ll1II;
                            }

                            Ill11I();
                        }
                        else
                        {
                            if (Ill1II())
                            {
                                I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.IIllI), Traductor.lIlll(Cadena.IIll1), Traductor.lIlll(Cadena.IIlIl), 1);
                            }
                            else
                            {
                                I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.IIlll), Traductor.lIlll(Cadena.l111I), "");
                                l1IIl = l1Ill[l1Ill.Count - 1];
                                l1Ill.RemoveAt(l1Ill.Count - 1);
                            }
                        }

                        if (l1Ill.Count != l1IlI.Count)
                        {
                            l1IlI = new List<PiezaPista>();
                            l1IlI.AddRange(l1Ill);
                            l1IlI.Sort(Ill1lI);

                            l1Il1 = new Matrix[l1IlI.Count];
                            for (int j = 0; j < l1IlI.Count; j++)
                                l1Il1[j] = l1IlI[j].lI11l();
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A))
                        Audio.ll1II.PlayCue("ErrorColocar01");

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.B) && l1Ill.Count > 0)
                    {
                        if (l1IIl.ll1ll == TipoPista.l11l1) l1I1I = false;
                        else if (l1IIl.ll1ll == TipoPista.l11lI) l1I11 = !l1I11;
                        l1IIl = l1Ill[l1Ill.Count - 1];
                        l1Ill.RemoveAt(l1Ill.Count - 1);
                        l11ll = false;
                        l11lI = false;
                        Audio.ll1II.PlayCue("QuitarPista");
                        l1IlI = new List<PiezaPista>();
                        l1IlI.AddRange(l1Ill);
                        l1IlI.Sort(Ill1lI);
                        l1Il1 = new Matrix[l1IlI.Count];

                        for (int j = 0; j < l1IlI.Count; j++)
                            l1Il1[j] = l1IlI[j].lI11l();
                    }

                    if (EntradaMando.l1IIl(Jugador.IlIl1).X == 0 && EntradaMando.l1IIl(Jugador.IlIl1).Y == 0 && !I1I1l)
                    {
                        l1l11.l1I11(l1IIl.ll1l1 + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (l1l1I == ModoEditor.IIlI11)
                {
                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A))
                    {
                        l11l1++;
                        if (l11l1 == l1Ill.Count) l11l1 = 0;
                        l1IIl = l1Ill[l11l1];
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.B))
                    {
                        l11l1--;
                        if (l11l1 == -1) l11l1 = l1Ill.Count - 1;
                        l1IIl = l1Ill[l11l1];
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Y))
                    {
                        l1l1I = ModoEditor.IIl1lI;
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.X))
                    {
                        if (l1IIl.ll1ll == TipoPista.l1I11 && l1IIl.ll1II == 10)
                        {
                            l1IIl.ll1ll = TipoPista.l11lI;
                            l1I11 = !l1I11;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11lI)
                        {
                            l1I11 = !l1I11;

                            if (!l1I1I)
                            {
                                l1IIl.ll1ll = TipoPista.l11l1;
                                l1I1I = true;
                            }
                            else l1IIl.ll1ll = TipoPista.l1I11;
                        }
                        else if (l1IIl.ll1ll == TipoPista.l11l1)
                        {
                            l1I1I = false;
                            l1IIl.ll1ll = TipoPista.l1I11;
                        }
                    }

                    if (EntradaMando.l1IIl(Jugador.IlIl1).X == 0 && EntradaMando.l1IIl(Jugador.IlIl1).Y == 0 && !I1I1l)
                    {
                        l1l11.l1I11(l1IIl.ll1l1 + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (l1l1I == ModoEditor.IIl1lI)
                {
                    if (l1II1 != null)
                    {
                        // Element already selected

                        l1II1.posicion.X += EntradaMando.l1II1(Jugador.IlIl1).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 10;
                        l1II1.posicion.Z -= EntradaMando.l1II1(Jugador.IlIl1).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 10;
                        l1II1.angulo -= EntradaMando.l1I1I(Jugador.IlIl1) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        l1II1.angulo += EntradaMando.l11ll(Jugador.IlIl1) * (float)gameTime.ElapsedGameTime.TotalSeconds;

                        if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.RightShoulder))
                        {
                            float degrees = MathHelper.ToDegrees(l1II1.angulo) % 360;
                            if (degrees < 0) degrees += 360;
                            degrees -= 0.0001f;

                            if (degrees <= 0) l1II1.angulo = MathHelper.ToRadians(315);
                            else if (degrees <= 45) l1II1.angulo = MathHelper.ToRadians(0);
                            else if (degrees <= 90) l1II1.angulo = MathHelper.ToRadians(45);
                            else if (degrees <= 135) l1II1.angulo = MathHelper.ToRadians(90);
                            else if (degrees <= 180) l1II1.angulo = MathHelper.ToRadians(135);
                            else if (degrees <= 225) l1II1.angulo = MathHelper.ToRadians(180);
                            else if (degrees <= 270) l1II1.angulo = MathHelper.ToRadians(225);
                            else if (degrees <= 315) l1II1.angulo = MathHelper.ToRadians(270);
                            else if (degrees <= 360) l1II1.angulo = MathHelper.ToRadians(315);
                        }
                        else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.LeftShoulder))
                        {
                            float degrees = MathHelper.ToDegrees(l1II1.angulo) % 360;
                            if (degrees < 0) degrees += 360;
                            degrees += 0.0001f;

                            if (degrees < 45) l1II1.angulo = MathHelper.ToRadians(45);
                            else if (degrees < 90) l1II1.angulo = MathHelper.ToRadians(90);
                            else if (degrees < 135) l1II1.angulo = MathHelper.ToRadians(135);
                            else if (degrees < 180) l1II1.angulo = MathHelper.ToRadians(180);
                            else if (degrees < 225) l1II1.angulo = MathHelper.ToRadians(225);
                            else if (degrees < 270) l1II1.angulo = MathHelper.ToRadians(270);
                            else if (degrees < 315) l1II1.angulo = MathHelper.ToRadians(315);
                            else if (degrees < 360) l1II1.angulo = MathHelper.ToRadians(0);
                        }

                        if (l1II1.posicion.X < -100) l1II1.posicion.X = -100;
                        if (l1II1.posicion.X > 100) l1II1.posicion.X = 100;
                        if (l1II1.posicion.Z < -60) l1II1.posicion.Z = -60;
                        if (l1II1.posicion.Z > 60) l1II1.posicion.Z = 60;
                    }
                    else
                    {
                        // (No hay ningún elemento seleccionado)

                        l11I1.X += EntradaMando.l1II1(Jugador.IlIl1).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;
                        l11I1.Z -= EntradaMando.l1II1(Jugador.IlIl1).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;

                        if (l11I1.X < -100) l11I1.X = -100;
                        if (l11I1.X > 100) l11I1.X = 100;
                        if (l11I1.Z < -60) l11I1.Z = -60;
                        if (l11I1.Z > 60) l11I1.Z = 60;
                    }

                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A))
                    {
                        if (l1II1 != null)
                        {
                            // Si hay un elemento seleccionado

                            if (IlIll1() && l1III.Count < I11lI)
                            {
                                Elementos placed = l1II1;
                                l1III.Add(placed);
                                l1II1 = new Elementos();
                                l1II1.posicion = placed.posicion;
                                l1II1.angulo = placed.angulo;
                                l1II1.tipo = placed.tipo;
                                Audio.ll1II.PlayCue("ColocarElemento2");
                                l1I1l = new List<Elementos>();
                                l1I1l.AddRange(l1III);
                                l1I1l.Sort(Il1ll1);
                            }
                            else Audio.ll1II.PlayCue("ErrorColocar01");
                        }
                        else
                        {
                            // Si no hay ningún elemento seleccionado

                            int index = IlIl1l();

                            if (index >= 0)
                            {
                                l1II1 = l1III[index];
                                l1III.RemoveAt(index);
                                l1I1l = new List<Elementos>();
                                l1I1l.AddRange(l1III);
                                l1I1l.Sort(Il1ll1);
                            }
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.B))
                    {
                        if (l1II1 != null)
                        {
                            // Si hay un elemento seleccionado

                            l11I1 = l1II1.posicion;
                            l1II1 = null;
                        }
                        else
                        {
                            // Si no hay ningún elemento seleccionado

                            int index = IlIl1l();

                            if (index >= 0)
                            {
                                l1III.RemoveAt(index);
                                l1I1l = new List<Elementos>();
                                l1I1l.AddRange(l1III);
                                l1I1l.Sort(Il1ll1);
                                Audio.ll1II.PlayCue("QuitarPista");
                            }
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.X))
                    {
                        l1l1I = ModoEditor.IIl1l1;
                        if (l1II1 != null) I1II1 = l1II1.tipo;
                        else I1II1 = 0;
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Y))
                    {
                        l1l1I = ModoEditor.IIl1Il;
                        if (l1II1 != null) l11I1 = l1II1.posicion;
                    }

                    if (EntradaMando.l1IIl(Jugador.IlIl1).X == 0 && EntradaMando.l1IIl(Jugador.IlIl1).Y == 0 && !I1I1l)
                    {
                        if (l1II1 != null)
                            l1l11.l1I11(l1II1.posicion + new Vector3(0, 0, 40), 0.6f, gameTime);
                        else
                            l1l11.l1I11(l11I1 + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (l1l1I == ModoEditor.IIl1l1)
                {
                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.B))
                    {
                        l1l1I = ModoEditor.IIl1lI;
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A) && I1II1 <= 31 && I11ll.l1ll1((UnlockableItem)I1II1))
                    {
                        l1l1I = ModoEditor.IIl1lI;

                        if (l1II1 == null)
                        {
                            l1II1 = new Elementos();
                            l1II1.posicion = l11I1;
                            l1II1.angulo = 0;
                            l1II1.tipo = I1II1;
                        }
                        else
                        {
                            l1II1.tipo = I1II1;
                        }
                    }
                    else if (EntradaMando.l1lI1(Keys.Left) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadLeft) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickLeft))
                    {
                        if (I1II1 - 1 < (I1II1 / 8) * 8) I1II1 = (I1II1 / 8) * 8 + 7;
                        else I1II1--;
                    }
                    else if (EntradaMando.l1lI1(Keys.Right) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadRight) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickRight))
                    {
                        if (I1II1 + 1 > (I1II1 / 8) * 8 + 7) I1II1 = (I1II1 / 8) * 8;
                        else I1II1++;
                    }
                    else if (EntradaMando.l1lI1(Keys.Down) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadDown) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickDown))
                    {
                        I1II1 += 8;
                        if (I1II1 >= 32) I1II1 -= 32;
                    }
                    else if (EntradaMando.l1lI1(Keys.Up) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadUp) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickUp))
                    {
                        I1II1 -= 8;
                        if (I1II1 < 0) I1II1 += 32;
                    }
                }
                else if (l1l1I == ModoEditor.IIl1Il)
                {
                    l11I1.X += EntradaMando.l1II1(Jugador.IlIl1).X * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;
                    l11I1.Z -= EntradaMando.l1II1(Jugador.IlIl1).Y * (float)gameTime.ElapsedGameTime.TotalSeconds * 30;

                    if (l11I1.X < -100) l11I1.X = -100;
                    if (l11I1.X > 100) l11I1.X = 100;
                    if (l11I1.Z < -60) l11I1.Z = -60;
                    if (l11I1.Z > 60) l11I1.Z = 60;

                    I1IIl = GridMath.ll111(l11I1);

                    if (EntradaMando.lI1Il(Jugador.IlIl1, Buttons.A))
                    {
                        if (I1Il1[I1IIl.Y * 40 + I1IIl.X] != I1III)
                        {
                            I1Il1[I1IIl.Y * 40 + I1IIl.X] = I1III;
                            Audio.ll1II.PlayCue("Suelo01");
                        }
                    }
                    else if (EntradaMando.lI1Il(Jugador.IlIl1, Buttons.B))
                    {
                        if (I1Il1[I1IIl.Y * 40 + I1IIl.X] != 0)
                        {
                            I1Il1[I1IIl.Y * 40 + I1IIl.X] = 0;
                            Audio.ll1II.PlayCue("Suelo02");
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.X))
                    {
                        l1l1I = ModoEditor.IIl1II;

                        if (I1III >= 0)
                            I1II1 = IIll1I(I1III) - 1;
                        else
                            I1II1 = 0;
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.LeftShoulder))
                    {
                        int material = IIll1I(I1III);
                        I1III++;
                        if (material < IIll1I(I1III))
                        {
                            I1III = (short)IIlIll(material);
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.RightShoulder))
                    {
                        int material = IIll1I(I1III);
                        I1III--;
                        if (material > IIll1I(I1III))
                        {
                            I1III = (short)(IIlIll(material) + 3);
                        }
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Y))
                    {
                        l1l1I = ModoEditor.IIlI11;
                        if (l1II1 != null) l1II1.posicion = l11I1;
                    }

                    if (EntradaMando.l1IIl(Jugador.IlIl1).X == 0 && EntradaMando.l1IIl(Jugador.IlIl1).Y == 0 && !I1I1l)
                    {
                        l1l11.l1I11(l11I1 + new Vector3(0, 0, 40), 0.6f, gameTime);
                    }
                }
                else if (l1l1I == ModoEditor.IIl1II)
                {
                    if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.B))
                    {
                        l1l1I = ModoEditor.IIl1Il;
                        EntradaMando.l1ll1(Jugador.IlIl1, Buttons.B);
                    }
                    else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.A) && I1II1 < II1l1.Length && I11ll.l1lII(I1II1))
                    {
                        l1l1I = ModoEditor.IIl1Il;
                        I1III = (short)(I1II1 * 4 + 1);
                        EntradaMando.l1ll1(Jugador.IlIl1, Buttons.A);
                    }
                    else if (EntradaMando.l1lI1(Keys.Left) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadLeft) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickLeft))
                    {
                        if (I1II1 - 1 < (I1II1 / 8) * 8) I1II1 = (I1II1 / 8) * 8 + 7;
                        else I1II1--;
                    }
                    else if (EntradaMando.l1lI1(Keys.Right) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadRight) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickRight))
                    {
                        if (I1II1 + 1 > (I1II1 / 8) * 8 + 7) I1II1 = (I1II1 / 8) * 8;
                        else I1II1++;
                    }
                    else if (EntradaMando.l1lI1(Keys.Down) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadDown) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickDown))
                    {
                        I1II1 += 8;
                        if (I1II1 >= 32) I1II1 -= 32;
                    }
                    else if (EntradaMando.l1lI1(Keys.Up) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadUp) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickUp))
                    {
                        I1II1 -= 8;
                        if (I1II1 < 0) I1II1 += 32;
                    }
                }
            }
            else
            {
                if (EntradaMando.lIIII(Keys.Enter) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.A))
                {
                    EntradaMando.l1ll1(Jugador.IlIl1, Buttons.A);

                    if (l11II == 0)
                        l11Il = false;
                    else if (l11II == 1)
                    {
                        if (l11ll && l1I11 && l1I1I && l1l1I != ModoEditor.IIlI1I)
                        {
                            I1Ill = 1;
                        }
                        else if (!l11ll)
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il1I1), Traductor.lIlll(Cadena.l111I), "");
                        else if (!l1I1I)
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il11l), Traductor.lIlll(Cadena.l111I), "");
                        else
                            I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il11I), Traductor.lIlll(Cadena.l111I), "");
                    }
                    else
                        I1IlI = new VentanaMensaje(l1ll1, Traductor.lIlll(Cadena.Il111), Traductor.lIlll(Cadena.lIIl1), Traductor.lIlll(Cadena.lII1I), 2);
                }
                else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Start) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.B))
                {
                    EntradaMando.l1ll1(Jugador.IlIl1, Buttons.B);
                    l11Il = !l11Il;
                }
                else if (EntradaMando.l1lI1(Keys.Up) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadUp) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickUp))
                {
                    l11II--;
                    Audio.ll1II.PlayCue("MenuMover");
                }
                else if (EntradaMando.l1lI1(Keys.Down) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadDown) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftThumbstickDown))
                {
                    l11II++;
                    Audio.ll1II.PlayCue("MenuMover");
                }

                if (l11II < 0) l11II = 2;
                else if (l11II > 2) l11II = 0;
            }

            if (I1I11 != null && I1I11.IsStopped || (I1I11 == null && Audio.ll1ll > 0))
            {
                I1I11 = Audio.ll1II.GetCue("Musica07-V2");
                I1I11.Play();
            }

            if (I1I11 != null && Audio.ll1ll == 0)
            {
                I1I11.Stop(AudioStopOptions.AsAuthored);
                I1I11 = null;
            }

            base.Update(gameTime);
        }
    }
}
