using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

using DatosCircuito;

namespace JuegoElectrico
{
    internal partial class EditorCircuito : DrawableGameComponent
    {
        public Principal l1lll;
        SpriteBatch l1llI;
        public ContentManager l1ll1;
        private SpriteFont l1lIl, l1lII, l1lI1, l1l1l;
        
        private ModoEditor l1l1I;
        private Camara l1l11;
        private List<PiezaPista> l1Ill;
        private List<PiezaPista> l1IlI;
        private Matrix[] l1Il1;
        private PiezaPista l1IIl;

        private List<Elementos> l1III;
        private Elementos l1II1;
        private List<Elementos> l1I1l;
        private bool l1I1I;
        private bool l1I11;
        private bool l11ll;
        private bool l11lI;

        private ModelEjem l111l;
        private ModelEjem l111I;
        private ModelEjem l1111;
        private ModelEjem Illll;
        private ModelEjem IlllI;
        private ModelEjem Illl1;
        private ModelEjem IllIl;
        private ModelEjem IllII;
        private ModelEjem IllI1;
        private ModelEjem Ill1l;
        private ModelEjem Ill1I;
        private ModelEjem Ill11;
        private ModelEjem IlIll;
        private ModelEjem IlIlI;
        private ModelEjem IlIl1;
        private ModelEjem IlIIl;
        private ModelEjem IlIII;
        private ModelEjem IlII1;
        private ModelEjem IlI1l;
        private ModelEjem IlI1I;
        private ModelEjem IlI11;
        private ModelEjem Il1ll;
        private ModelEjem Il1lI;
        private ModelEjem Il1l1;
        private ModelEjem Il1Il;
        private ModelEjem Il1II;
        private ModelEjem Il1I1;
        private ModelEjem Il11l;
        private ModelEjem Il11I;
        private ModelEjem Il111;
        private ModelEjem IIlll;
        private ModelEjem IIllI;
        private ModelEjem IIll1;
        private ModelEjem IIlIl;
        private ModelEjem IIlII;
        private ModelEjem IIlI1;
        private ModelEjem IIl1l;
        private ModelEjem IIl1I;
        private ModelEjem IIl11;
        private ModelEjem IIIll;
        private ModelEjem IIIlI;
        private ModelEjem IIIl1;
        private ModelEjem IIIIl;
        private ModelEjem IIIII;
        private ModelEjem IIII1;
        private ModelEjem III1l;
        private ModelEjem III1I;
        private ModelEjem III11;
        private ModelEjem II1ll;
        private ModelEjem II1lI;
        private ModelEjem[] II1l1;
        private ModelEjem II1Il;
        private ModelEjem II1II;
        private ModelEjem II1I1;
        private ModelEjem II11l;
        private ModelEjem II11I;
        System.IAsyncResult I1l1I = null;
        private string I1l11 = "NewCircuit";
        private int I1Ill = -1;
        private int I1II1 = 0;
        private bool I1I1l = false;
        private bool I1I1I = true;

        private List<OpcionEfecto> II111;
        private List<OpcionEfecto> I1lll;
        private List<OpcionEfecto> I1llI;
        private List<OpcionEfecto> I1ll1;
        private Cargador I1lIl;
        private Texture2D I1lII;
        private Texture2D I1lI1;
        private Texture2D I1l1l;

        private VentanaMensaje I1IlI;

        private short[] I1Il1;
        private Point I1IIl;
        private short I1III;

        private Cue I1I11;
        private const int I11lI = 300;
        private int l11l1 = 0;
        private bool l11Il = false;
        private int l11II = 0;
        private Vector3 l11I1 = Vector3.Zero;
        private UnlockTable I11ll;

        public EditorCircuito(Game Igame)
            : base(Igame)
        {
            l1lll = (Principal)Igame;

            l1ll1 = new ContentManager(l1lll.Services, "Content");
            I1lII = l1lll.lIIII;
        }

        public override void Initialize()
        {
            l1l1I = ModoEditor.IIlI1I;
            I1Il1 = new short[30 * 32];
            I1IIl = Point.Zero;
            I1III = 1;
            I1lIl = new Cargador(l1lll, l1ll1);

            l1l11 = new Camara(new Vector3(0f, 20f * 1.3f, 40f), l1lll.ll1ll.GraphicsDevice.Viewport.AspectRatio);
            l1l11.ll1Il = -0.5f;

            l1Ill = new List<PiezaPista>();
            l1IlI = new List<PiezaPista>();
            l1IIl = new PiezaPista(TipoPista.l1I11, 0, Microsoft.Xna.Framework.Vector3.Zero);
            l1I1I = false;
            l1I11 = false;
            l11ll = false;
            l11lI = false;
            
            II111 = new List<OpcionEfecto>();
            II111.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), 32f));
            II111.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            II111.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            
            I1lll = new List<OpcionEfecto>();
            I1lll.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            I1lll.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));
            I1lll.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));

            I1llI = new List<OpcionEfecto>();
            I1llI.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            I1llI.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

            I1ll1 = new List<OpcionEfecto>();
            I1ll1.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            I1ll1.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

            l1III = new List<Elementos>();
            l1II1 = new Elementos();
            if (!(l1lll.lIlll.l1Ill > -2))
            {
                l1Ill = l1lll.lII11.ll1II;
                l1III.AddRange(l1lll.lII11.ll1I1);
                I1Il1 = l1lll.lII11.ll11l;

                l1IIl = l1Ill[0];

                l11ll = true;
                l1I1I = true;
                l1I11 = true;

                I1l11 = l1lll.lIlll.l1l1I;

                l1IlI = new List<PiezaPista>();
                l1IlI.AddRange(l1Ill);
                l1IlI.Sort(new Comparison<PiezaPista>((a, b) =>
                {
                    PiezaPista abc = a as PiezaPista;
                    PiezaPista bcd = b as PiezaPista;

                    return Ill1lI(abc, bcd);
                }));

                l1Il1 = new Matrix[l1IlI.Count];
                for (int i = 0; i < l1IlI.Count; i++)
                {
                    l1Il1[i] = l1IlI[i].lI11l();
                }

                l1I1l = l1III;

                l1l1I = ModoEditor.IIlI11;

                l1l11 = new Camara(new Vector3(l1Ill[0].ll1l1.X, 20f * 1.3f, l1Ill[0].ll1l1.Z + 40f), l1lll.ll1ll.GraphicsDevice.Viewport.AspectRatio);
                l1l11.ll1Il = -0.5f;
            }

            if (Audio.ll1ll > 0)
            {
                I1I11 = Audio.ll1II.GetCue("Musica07-V2");
                I1I11.Play();
            }

            I11ll = new UnlockTable(l1lll.lI1l1.circ);

            base.Initialize();
        }
    }
}
