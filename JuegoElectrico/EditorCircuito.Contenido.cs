/*
 * Prepares the drawing resources that the circuit editor component needs: a SpriteBatch, four
 * sprite fonts and a large set of ModelEjem instances. Fonts come through Contenedor.Load. Every
 * mesh and texture is read by key from the Modelos and Texturas collections of
 * JuegoActual.CargadorHilos. Each ModelEjem binds one mesh, optionally one texture, and a base
 * matrix, and many variants share a single mesh while differing only in texture. XNA calls
 * LoadContent once the graphics device exists and before the first Draw, so every field assigned
 * here is set before drawing begins.
 */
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
            // SpriteBatch needs a live GraphicsDevice, which is why it is built here, where the
            // device is guaranteed to exist, and not in the constructor.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Fonts are the only resources here loaded through Contenedor.Load; every mesh and
            // texture after them is looked up by key in JuegoActual.CargadorHilos.
            fuenteTexto = Contenedor.Load<SpriteFont>("Fuentes/Editor14"); // Prueba
            // Each font size and style is a separate asset key, so the four fonts are separate
            // SpriteFont objects, even where their comments describe the same menu.
            fuenteMenuPausa = Contenedor.Load<SpriteFont>("Fuentes/Menu40"); // Menu principal (juego creado)
            fuenteNormal = Contenedor.Load<SpriteFont>("Fuentes/Normal16N"); // Menu principal (juego creado)
            fuenteTituloModo = Contenedor.Load<SpriteFont>("Fuentes/Menu25"); // Menu principal (juego creado)

            // Estancia (Modelo , Textura , Matriz)
            modeloPared = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Pared"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Pared"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            // Like modeloPared above, every room piece gets a -90° turn about X followed by a zero
            // translation, so only the rotation has any effect. Under XNA's row-vector convention
            // this maps (x, y, z) to (x, z, -y). For example, a model point (0, 0, 1) ends at (0,
            // 1, 0), and (0, 1, 0) ends at (0, 0, -1), so the model's Z axis becomes world up.
            modeloSuelo = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Suelo"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Suelo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            modeloPersiana = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Persiana"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Persiana"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            modeloBaul = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Baul"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Baul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            modeloInteriorBaul = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_IntBaul"], JuegoActual.CargadorHilos.Texturas["Model/Tex_InteriorBaul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            modeloEstanteria = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Estanteria"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Estanteria"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            modeloEquipoMusica = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_EquipoMusica"], JuegoActual.CargadorHilos.Texturas["Model/Tex_EquipoMusica"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            // The skirting board reuses the Model/Tex_Baul texture, the same key given to
            // modeloBaul, so replacing that texture changes both pieces.
            modeloRodapie = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Rodapie"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Baul"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            // The carton box reads the Mod_CajaCarton2 mesh key and takes the same base rotation
            // as the rest of the room.
            modeloCajaCarton = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_CajaCarton2"], JuegoActual.CargadorHilos.Texturas["Model/Tex_CajaCarton"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));

            // Pistas (Modelo , Textura , Matriz)
            modeloPistaRecta = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaRecta"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaRecta01"], Matrix.Identity);
            // Track pieces take Matrix.Identity, so no base rotation or offset is baked in here.
            // The straight and half-straight pieces both use Tex_PistaRecta01.
            modeloPistaRectaMedia = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaRectaMedia"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaRecta01"], Matrix.Identity);
            // All four curve and semicurve variants share Tex_PistaCurva01; the left and right
            // versions differ only in mesh.
            modeloPistaCurvaIzquierda = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaCurvaIz"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaCurva01"], Matrix.Identity);
            modeloPistaCurvaDerecha = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaCurvaDe"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaCurva01"], Matrix.Identity);
            modeloPistaSemicurvaIzquierda = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaSemiCurvaIz"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaCurva01"], Matrix.Identity);
            modeloPistaSemicurvaDerecha = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaSemiCurvaDe"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaCurva01"], Matrix.Identity);
            // The finish piece and the crossing piece on the next line reuse the Mod_PistaRecta
            // mesh of the straight piece and differ from it only in texture, so their geometry
            // follows that mesh.
            modeloPistaMeta = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaRecta"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaMeta01"], Matrix.Identity);
            modeloPistaCruce = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_PistaRecta"], JuegoActual.CargadorHilos.Texturas["Model/Tex_PistaCruzada01"], Matrix.Identity);

            // Neumaticos (Modelo , Textura , Matriz)
            modeloNeumaticos1 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos01"], (Texture2D)null, Matrix.Identity);
            // All six tyre variants call the four-argument constructor with an explicit
            // (Texture2D)null third argument, and the cast fixes which overload the null binds to.
            // Every variant shares Mod_Neumaticos and changes only the first texture, from
            // Tex_Neumaticos01 to Tex_Neumaticos06.
            modeloNeumaticos2 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos02"], (Texture2D)null, Matrix.Identity);
            modeloNeumaticos3 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos03"], (Texture2D)null, Matrix.Identity);
            modeloNeumaticos4 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos04"], (Texture2D)null, Matrix.Identity);
            modeloNeumaticos5 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos05"], (Texture2D)null, Matrix.Identity);
            modeloNeumaticos6 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Neumaticos"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Neumaticos06"], (Texture2D)null, Matrix.Identity);

            // Graderios (Modelo , Textura , Matriz)
            modeloGrada1 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada"], Matrix.Identity);
            // The six stand variants combine the meshes Mod_Grada, Mod_Grada02 and Mod_Grada03
            // with the textures Tex_Grada and Tex_Grada02, mesh first. Odd-numbered fields get
            // Tex_Grada and even-numbered fields get Tex_Grada02, so modeloGrada5 is Mod_Grada03
            // with Tex_Grada.
            modeloGrada2 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada02"], Matrix.Identity);
            modeloGrada3 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada02"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada"], Matrix.Identity);
            modeloGrada4 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada02"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada02"], Matrix.Identity);
            modeloGrada5 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada03"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada"], Matrix.Identity);
            modeloGrada6 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Grada03"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Grada02"], Matrix.Identity);

            // Vallas (Modelo , Textura , Matriz)
            modeloValla1 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Valla"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Valla"], Matrix.Identity);
            // The fences follow the same pattern as the stands, with two meshes and two textures.
            // modeloValla3 is Mod_Valla2 with Tex_Valla, and modeloValla4 is Mod_Valla2 with
            // Tex_Valla02.
            modeloValla2 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Valla"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Valla02"], Matrix.Identity);
            modeloValla3 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Valla2"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Valla"], Matrix.Identity);
            modeloValla4 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Valla2"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Valla02"], Matrix.Identity);

            // Complementos (Modelo , Textura , Matriz)
            modeloBandera1 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera01"], Matrix.Identity);
            // All eleven flags share Mod_Bandera. The number in each field name matches the
            // two-digit suffix of its texture key, so modeloBandera7 uses Tex_Bandera07.
            modeloBandera2 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera02"], Matrix.Identity);
            modeloBandera3 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera03"], Matrix.Identity);
            modeloBandera4 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera04"], Matrix.Identity);
            modeloBandera5 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera05"], Matrix.Identity);
            modeloBandera6 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera06"], Matrix.Identity);
            modeloBandera7 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera07"], Matrix.Identity);
            modeloBandera8 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera08"], Matrix.Identity);
            modeloBandera9 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera09"], Matrix.Identity);
            modeloBandera10 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera10"], Matrix.Identity);
            modeloBandera11 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Bandera"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Bandera11"], Matrix.Identity);
            // The tree, the stone and the finish arch each pair their own mesh with one texture
            // and take no base transform.
            modeloArbol = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Arbol"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Arbol01"], Matrix.Identity);
            // The three signs share Mod_Letrero and differ only by texture, Tex_Letrero01 to
            // Tex_Letrero03.
            modeloLetrero1 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Letrero"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Letrero01"], Matrix.Identity);
            modeloLetrero2 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Letrero"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Letrero02"], Matrix.Identity);
            modeloLetrero3 = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Letrero"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Letrero03"], Matrix.Identity);
            modeloPiedra = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Piedra"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Piedra01"], Matrix.Identity);
            // The finish arch uses its own Mod_Meta mesh, separate from modeloPistaMeta, which is
            // a straight track mesh with a different texture.
            modeloArcoMeta = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Meta"], JuegoActual.CargadorHilos.Texturas["Model/Tex_Meta"], Matrix.Identity);

            // Basecesped (Modelo , Textura , Matriz)
            modelosMaterialSuelo = new ModelEjem[32];
            // The 32 floor materials are held in one array, addressed by index, and all share the
            // Mod_Base mesh. The array length set above must grow with any new entry, since
            // writing index 32 would throw IndexOutOfRangeException. Indices 0 to 10 are grass, 11
            // to 13 earth, 14 to 18 grass-earth, 19 to 26 sand and 27 to 31 the Cem textures.
            modelosMaterialSuelo[0] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba"], Matrix.Identity);
            // From here to index 10, Tex_BaseHierbaN sits at index N - 1, so Tex_BaseHierba11
            // lands at index 10. The unsuffixed key sits at index 0.
            modelosMaterialSuelo[1] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba2"], Matrix.Identity);
            modelosMaterialSuelo[2] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba3"], Matrix.Identity);
            modelosMaterialSuelo[3] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba4"], Matrix.Identity);
            modelosMaterialSuelo[4] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba5"], Matrix.Identity);
            modelosMaterialSuelo[5] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba6"], Matrix.Identity);
            modelosMaterialSuelo[6] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba7"], Matrix.Identity);
            modelosMaterialSuelo[7] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba8"], Matrix.Identity);
            modelosMaterialSuelo[8] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba9"], Matrix.Identity);
            modelosMaterialSuelo[9] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba10"], Matrix.Identity);
            modelosMaterialSuelo[10] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba11"], Matrix.Identity);
            // The earth group starts at index 11 with the unsuffixed key. Index 12 is
            // Tex_BaseTierra3 and index 13 is Tex_BaseTierra4.
            modelosMaterialSuelo[11] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseTierra"], Matrix.Identity);
            modelosMaterialSuelo[12] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseTierra3"], Matrix.Identity);
            modelosMaterialSuelo[13] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseTierra4"], Matrix.Identity);
            // Indices 14 to 18 hold the mixed grass and earth textures: the unsuffixed key first,
            // then the keys with suffixes 2 to 5.
            modelosMaterialSuelo[14] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba_Tierra"], Matrix.Identity);
            modelosMaterialSuelo[15] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba_Tierra2"], Matrix.Identity);
            modelosMaterialSuelo[16] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba_Tierra3"], Matrix.Identity);
            modelosMaterialSuelo[17] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba_Tierra4"], Matrix.Identity);
            modelosMaterialSuelo[18] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseHierba_Tierra5"], Matrix.Identity);
            // Sand fills indices 19 to 26. Tex_BaseArenaN sits at index 18 + N for N from 2 to 8,
            // and the unsuffixed key is at 19.
            modelosMaterialSuelo[19] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena"], Matrix.Identity);
            modelosMaterialSuelo[20] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena2"], Matrix.Identity);
            modelosMaterialSuelo[21] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena3"], Matrix.Identity);
            modelosMaterialSuelo[22] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena4"], Matrix.Identity);
            modelosMaterialSuelo[23] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena5"], Matrix.Identity);
            modelosMaterialSuelo[24] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena6"], Matrix.Identity);
            modelosMaterialSuelo[25] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena7"], Matrix.Identity);
            modelosMaterialSuelo[26] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseArena8"], Matrix.Identity);
            // The last five slots, 27 to 31, hold Tex_BaseCem1 to Tex_BaseCem5, so Tex_BaseCemN is
            // at index 26 + N.
            modelosMaterialSuelo[27] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseCem1"], Matrix.Identity);
            modelosMaterialSuelo[28] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseCem2"], Matrix.Identity);
            modelosMaterialSuelo[29] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseCem3"], Matrix.Identity);
            modelosMaterialSuelo[30] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseCem4"], Matrix.Identity);
            modelosMaterialSuelo[31] = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Base"], JuegoActual.CargadorHilos.Texturas["Model/Tex_BaseCem5"], Matrix.Identity);

            // Marco Separador de Base y  y Vallas (Modelo , Textura , Matriz)
            modeloMarcoFondo = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(280f, 0.3f, 40f) * Matrix.CreateTranslation(0f, 0, -80f)); // Pruebas
            // The frame pieces use the two-argument constructor, so they carry no texture. Their
            // matrix applies rotation, then scale, then translation. Because the scale follows the
            // rotation, it acts on world axes, and its 0.3 flattens world Y, the height. For
            // example, modeloMarcoFondo takes a model point (1, 1, 0): rotation gives (1, 0, -1),
            // scale gives (280, 0, -40), and translation gives (280, 0, -120). Swapping rotation
            // and scale would flatten a different axis.
            modeloMarcoIzquierdo = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(30f, 0.3f, 120f) * Matrix.CreateTranslation(-115f, 0, 0f)); // Pruebas
            // The left and right pieces are mirror copies at x = -115 and x = 115, each scaled 30
            // on X and 120 on Z. The front piece on the next line mirrors the back one, sitting at
            // z = 80 against z = -80.
            modeloMarcoDerecho = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(30f, 0.3f, 120f) * Matrix.CreateTranslation(115f, 0, 0f)); // Pruebas
            modeloMarcoDelantero = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Cubo"], Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateScale(280f, 0.3f, 40f) * Matrix.CreateTranslation(0f, 0, 80f)); // Pruebas

            // Pruebas - Seguimiento
            modeloCursor = new ModelEjem(JuegoActual.CargadorHilos.Modelos["Model/Mod_Esfera"], Matrix.Identity);

            // Texturas
            texturaElementos = JuegoActual.CargadorHilos.Texturas["Graficos/Elementos"];   // Textura que se usa para dibujar los elementos del juego (Por ejemplo: Botones,cuadros/recuadros,etc)
            // Both 2D textures come from the same Texturas collection as the model textures, under
            // Graficos/ keys instead of Model/ ones.
            texturaCatalogo = JuegoActual.CargadorHilos.Texturas["Graficos/EditorObjetos"];
        }
    }
}
