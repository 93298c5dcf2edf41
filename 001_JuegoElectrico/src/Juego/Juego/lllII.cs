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
    internal partial class lllII : DrawableGameComponent
    {
        public lllll l1lll;
        SpriteBatch l1llI;
        public ContentManager l1ll1;
        private SpriteFont l1lIl, l1lII, l1lI1, l1l1l;
        
        private lllI1 l1l1I;
        private llIllI l1l11;
        private List<llllll> l1Ill;
        private List<llllll> l1IlI;
        private Matrix[] l1Il1;
        private llllll l1IIl;

        private List<Elementos> l1III;
        private Elementos l1II1;
        private List<Elementos> l1I1l;
        private bool l1I1I;
        private bool l1I11;
        private bool l11ll;
        private bool l11lI;

        private llIlII l111l;
        private llIlII l111I;
        private llIlII l1111;
        private llIlII Illll;
        private llIlII IlllI;
        private llIlII Illl1;
        private llIlII IllIl;
        private llIlII IllII;
        private llIlII IllI1;
        private llIlII Ill1l;
        private llIlII Ill1I;
        private llIlII Ill11;
        private llIlII IlIll;
        private llIlII IlIlI;
        private llIlII IlIl1;
        private llIlII IlIIl;
        private llIlII IlIII;
        private llIlII IlII1;
        private llIlII IlI1l;
        private llIlII IlI1I;
        private llIlII IlI11;
        private llIlII Il1ll;
        private llIlII Il1lI;
        private llIlII Il1l1;
        private llIlII Il1Il;
        private llIlII Il1II;
        private llIlII Il1I1;
        private llIlII Il11l;
        private llIlII Il11I;
        private llIlII Il111;
        private llIlII IIlll;
        private llIlII IIllI;
        private llIlII IIll1;
        private llIlII IIlIl;
        private llIlII IIlII;
        private llIlII IIlI1;
        private llIlII IIl1l;
        private llIlII IIl1I;
        private llIlII IIl11;
        private llIlII IIIll;
        private llIlII IIIlI;
        private llIlII IIIl1;
        private llIlII IIIIl;
        private llIlII IIIII;
        private llIlII IIII1;
        private llIlII III1l;
        private llIlII III1I;
        private llIlII III11;
        private llIlII II1ll;
        private llIlII II1lI;
        private llIlII[] II1l1;
        private llIlII II1Il;
        private llIlII II1II;
        private llIlII II1I1;
        private llIlII II11l;
        private llIlII II11I;
        System.IAsyncResult I1l1I = null;
        private string I1l11 = "NewCircuit";
        private int I1Ill = -1;
        private int I1II1 = 0;
        private bool I1I1l = false;
        private bool I1I1I = true;

        private List<llIlI1> II111;
        private List<llIlI1> I1lll;
        private List<llIlI1> I1llI;
        private List<llIlI1> I1ll1;
        private llIl1l I1lIl;
        private Texture2D I1lII;
        private Texture2D I1lI1;
        private Texture2D I1l1l;

        private lll11I I1IlI;

        private short[] I1Il1;
        private Point I1IIl;
        private short I1III;

        private Cue I1I11;
        private const int I11lI = 300;
        private int l11l1 = 0;
        private bool l11Il = false;
        private int l11II = 0;
        private Vector3 l11I1 = Vector3.Zero;
        private lllIll I11ll;

        public lllII(Game Igame)
            : base(Igame)
        {
            l1lll = (lllll)Igame;

            l1ll1 = new ContentManager(l1lll.Services, "Content");
            I1lII = l1lll.lIIII;
        }

        public override void Initialize()
        {
            l1l1I = lllI1.IIlI1I;
            I1Il1 = new short[30 * 32];
            I1IIl = Point.Zero;
            I1III = 1;
            I1lIl = new llIl1l(l1lll, l1ll1);

            l1l11 = new llIllI(new Vector3(0f, 20f * 1.3f, 40f), l1lll.ll1ll.GraphicsDevice.Viewport.AspectRatio);
            l1l11.ll1Il = -0.5f;

            l1Ill = new List<llllll>();
            l1IlI = new List<llllll>();
            l1IIl = new llllll(lllllI.l1I11, 0, Microsoft.Xna.Framework.Vector3.Zero);
            l1I1I = false;
            l1I11 = false;
            l11ll = false;
            l11lI = false;
            
            II111 = new List<llIlI1>();
            II111.Add(new llIlI1(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), 32f));
            II111.Add(new llIlI1(new Vector3(0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            II111.Add(new llIlI1(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            
            I1lll = new List<llIlI1>();
            I1lll.Add(new llIlI1(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            I1lll.Add(new llIlI1(new Vector3(0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));
            I1lll.Add(new llIlI1(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));

            I1llI = new List<llIlI1>();
            I1llI.Add(new llIlI1(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            I1llI.Add(new llIlI1(new Vector3(0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

            I1ll1 = new List<llIlI1>();
            I1ll1.Add(new llIlI1(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            I1ll1.Add(new llIlI1(new Vector3(-0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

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

                l1IlI = new List<llllll>();
                l1IlI.AddRange(l1Ill);
                l1IlI.Sort(new Comparison<llllll>((a, b) =>
                {
                    llllll abc = a as llllll;
                    llllll bcd = b as llllll;

                    return Ill1lI(abc, bcd);
                }));

                l1Il1 = new Matrix[l1IlI.Count];
                for (int i = 0; i < l1IlI.Count; i++)
                {
                    l1Il1[i] = l1IlI[i].lI11l();
                }

                l1I1l = l1III;

                l1l1I = lllI1.IIlI11;

                l1l11 = new llIllI(new Vector3(l1Ill[0].ll1l1.X, 20f * 1.3f, l1Ill[0].ll1l1.Z + 40f), l1lll.ll1ll.GraphicsDevice.Viewport.AspectRatio);
                l1l11.ll1Il = -0.5f;
            }

            if (llllII.ll1ll > 0)
            {
                I1I11 = llllII.ll1II.GetCue("Musica07-V2");
                I1I11.Play();
            }

            I11ll = new lllIll(l1lll.lI1l1.circ);

            base.Initialize();
        }
    }
}
