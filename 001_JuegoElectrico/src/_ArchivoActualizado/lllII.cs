using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace JuegoElectrico
{
    partial class EditorCircuito : DrawableGameComponent
    {
        // Carga del contenido //
        protected override void LoadContent()
        {
            l1llI = new SpriteBatch(GraphicsDevice);

            l1lIl = l1ll1.Load<SpriteFont>("Fuentes/Editor14"); // Prueba
            l1lII = l1ll1.Load<SpriteFont>("Fuentes/Menu40"); // Menu principal (juego creado)
            l1lI1 = l1ll1.Load<SpriteFont>("Fuentes/Normal16N"); // Menu principal (juego creado)
            l1l1l = l1ll1.Load<SpriteFont>("Fuentes/Menu25"); // Menu principal (juego creado)

            // Estancia (Modelo , Textura , Matriz)
            l111l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Pared"], l1lll.lII11.ll1ll["Model/Tex_Pared"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            l111I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Suelo"], l1lll.lII11.ll1ll["Model/Tex_Suelo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            l1111 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Persiana"], l1lll.lII11.ll1ll["Model/Tex_Persiana"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            Illll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Baul"], l1lll.lII11.ll1ll["Model/Tex_Baul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            IlllI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_IntBaul"], l1lll.lII11.ll1ll["Model/Tex_InteriorBaul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            Illl1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Estanteria"], l1lll.lII11.ll1ll["Model/Tex_Estanteria"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            IllIl = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_EquipoMusica"], l1lll.lII11.ll1ll["Model/Tex_EquipoMusica"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            IllII = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Rodapie"], l1lll.lII11.ll1ll["Model/Tex_Baul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            IllI1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_CajaCarton2"], l1lll.lII11.ll1ll["Model/Tex_CajaCarton"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));

            // Pistas (Modelo , Textura , Matriz)
            Ill1l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaRecta"], l1lll.lII11.ll1ll["Model/Tex_PistaRecta01"], Matrix.Identity);
            Ill1I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaRectaMedia"], l1lll.lII11.ll1ll["Model/Tex_PistaRecta01"], Matrix.Identity);
            IlIll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaCurvaIz"], l1lll.lII11.ll1ll["Model/Tex_PistaCurva01"], Matrix.Identity);
            IlIl1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaCurvaDe"], l1lll.lII11.ll1ll["Model/Tex_PistaCurva01"], Matrix.Identity);
            IlIlI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaSemiCurvaIz"], l1lll.lII11.ll1ll["Model/Tex_PistaCurva01"], Matrix.Identity);
            IlIIl = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaSemiCurvaDe"], l1lll.lII11.ll1ll["Model/Tex_PistaCurva01"], Matrix.Identity);
            Ill11 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaRecta"], l1lll.lII11.ll1ll["Model/Tex_PistaMeta01"], Matrix.Identity);
            IlIII = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_PistaRecta"], l1lll.lII11.ll1ll["Model/Tex_PistaCruzada01"], Matrix.Identity);

            // Neumaticos (Modelo , Textura , Matriz)
            IlII1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos01"], (Texture2D)null, Matrix.Identity);
            IlI1l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos02"], (Texture2D)null, Matrix.Identity);
            IlI1I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos03"], (Texture2D)null, Matrix.Identity);
            IlI11 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos04"], (Texture2D)null, Matrix.Identity);
            Il1ll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos05"], (Texture2D)null, Matrix.Identity);
            Il1lI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Neumaticos"], l1lll.lII11.ll1ll["Model/Tex_Neumaticos06"], (Texture2D)null, Matrix.Identity);

            // Graderios (Modelo , Textura , Matriz)
            Il1l1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada"], l1lll.lII11.ll1ll["Model/Tex_Grada"], Matrix.Identity);
            Il1Il = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada"], l1lll.lII11.ll1ll["Model/Tex_Grada02"], Matrix.Identity);
            Il1II = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada02"], l1lll.lII11.ll1ll["Model/Tex_Grada"], Matrix.Identity);
            Il1I1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada02"], l1lll.lII11.ll1ll["Model/Tex_Grada02"], Matrix.Identity);
            Il11l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada03"], l1lll.lII11.ll1ll["Model/Tex_Grada"], Matrix.Identity);
            Il11I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Grada03"], l1lll.lII11.ll1ll["Model/Tex_Grada02"], Matrix.Identity);

            // Vallas (Modelo , Textura , Matriz)
            Il111 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Valla"], l1lll.lII11.ll1ll["Model/Tex_Valla"], Matrix.Identity);
            IIlll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Valla"], l1lll.lII11.ll1ll["Model/Tex_Valla02"], Matrix.Identity);
            IIllI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Valla2"], l1lll.lII11.ll1ll["Model/Tex_Valla"], Matrix.Identity);
            IIll1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Valla2"], l1lll.lII11.ll1ll["Model/Tex_Valla02"], Matrix.Identity);

            // Complementos (Modelo , Textura , Matriz)
            IIlIl = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera01"], Matrix.Identity);
            IIlII = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera02"], Matrix.Identity);
            IIlI1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera03"], Matrix.Identity);
            IIl1l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera04"], Matrix.Identity);
            IIl1I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera05"], Matrix.Identity);
            IIl11 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera06"], Matrix.Identity);
            IIIll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera07"], Matrix.Identity);
            IIIlI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera08"], Matrix.Identity);
            IIIl1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera09"], Matrix.Identity);
            IIIIl = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera10"], Matrix.Identity);
            IIIII = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Bandera"], l1lll.lII11.ll1ll["Model/Tex_Bandera11"], Matrix.Identity);
            IIII1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Arbol"], l1lll.lII11.ll1ll["Model/Tex_Arbol01"], Matrix.Identity);
            III1l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Letrero"], l1lll.lII11.ll1ll["Model/Tex_Letrero01"], Matrix.Identity);
            III1I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Letrero"], l1lll.lII11.ll1ll["Model/Tex_Letrero02"], Matrix.Identity);
            III11 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Letrero"], l1lll.lII11.ll1ll["Model/Tex_Letrero03"], Matrix.Identity);
            II1ll = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Piedra"], l1lll.lII11.ll1ll["Model/Tex_Piedra01"], Matrix.Identity);
            II1lI = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Meta"], l1lll.lII11.ll1ll["Model/Tex_Meta"], Matrix.Identity);

            // Basecesped (Modelo , Textura , Matriz)
            II1l1 = new ModelEjem[32];
            II1l1[0] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba"], Matrix.Identity);
            II1l1[1] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba2"], Matrix.Identity);
            II1l1[2] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba3"], Matrix.Identity);
            II1l1[3] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba4"], Matrix.Identity);
            II1l1[4] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba5"], Matrix.Identity);
            II1l1[5] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba6"], Matrix.Identity);
            II1l1[6] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba7"], Matrix.Identity);
            II1l1[7] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba8"], Matrix.Identity);
            II1l1[8] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba9"], Matrix.Identity);
            II1l1[9] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba10"], Matrix.Identity);
            II1l1[10] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba11"], Matrix.Identity);
            II1l1[11] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseTierra"], Matrix.Identity);
            II1l1[12] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseTierra3"], Matrix.Identity);
            II1l1[13] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseTierra4"], Matrix.Identity);
            II1l1[14] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba_Tierra"], Matrix.Identity);
            II1l1[15] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba_Tierra2"], Matrix.Identity);
            II1l1[16] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba_Tierra3"], Matrix.Identity);
            II1l1[17] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba_Tierra4"], Matrix.Identity);
            II1l1[18] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseHierba_Tierra5"], Matrix.Identity);
            II1l1[19] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena"], Matrix.Identity);
            II1l1[20] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena2"], Matrix.Identity);
            II1l1[21] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena3"], Matrix.Identity);
            II1l1[22] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena4"], Matrix.Identity);
            II1l1[23] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena5"], Matrix.Identity);
            II1l1[24] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena6"], Matrix.Identity);
            II1l1[25] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena7"], Matrix.Identity);
            II1l1[26] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseArena8"], Matrix.Identity);
            II1l1[27] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseCem1"], Matrix.Identity);
            II1l1[28] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseCem2"], Matrix.Identity);
            II1l1[29] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseCem3"], Matrix.Identity);
            II1l1[30] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseCem4"], Matrix.Identity);
            II1l1[31] = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Base"], l1lll.lII11.ll1ll["Model/Tex_BaseCem5"], Matrix.Identity);

            // Marco Separador de Base y  y Vallas (Modelo , Textura , Matriz)
            II1Il = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(280f, 0.3f, 40f) * Matrix.CreateTranslation(0f, 0, -80f)); // Pruebas
            II11l = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(30f, 0.3f, 120f) * Matrix.CreateTranslation(-115f, 0, 0f)); // Pruebas
            II1I1 = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(30f, 0.3f, 120f) * Matrix.CreateTranslation(115f, 0, 0f)); // Pruebas
            II1II = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(280f, 0.3f, 40f) * Matrix.CreateTranslation(0f, 0, 80f)); // Pruebas

            // Pruebas - Seguimiento
            II11I = new ModelEjem(l1lll.lII11.ll1lI["Model/Mod_Esfera"], Matrix.Identity);

            // Texturas
            I1lI1 = l1lll.lII11.ll1ll["Graficos/Elementos"];   // Textura que se usa para dibujar los elementos del juego (Por ejemplo: Botones,cuadros/recuadros,etc)
            I1l1l = l1lll.lII11.ll1ll["Graficos/EditorObjetos"];
        }
    }
}
