/*
 * Runs an interactive track editor as a drawable game component. Each Update reads keyboard and
 * gamepad input to move the camera and to shape, place or remove track pieces. Each Draw renders
 * the placed pieces, a tinted preview of the piece being built, a lit room and a text readout of
 * the flags. Pieces are chained: placing one appends it to circuito and starts a new straight
 * piece at the point and heading where the placed piece ends. Four flags track a finish piece, an
 * odd crossing count, a closed loop and an overlap; leaving keeps circuito only when the first
 * three are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    enum EstadoEditor { Informacion, Camara, FinCamara };

    /// <summary>
    /// Holds the whole editing session: the list of placed pieces, the piece under construction and
    /// the validity flags. Initialize resets all of them, and Update and Draw both read them.
    /// </summary>
    class Editor : DrawableGameComponent
    {
        /// <summary>
        /// A ContentManager owned by this component, so Finalizar can unload the editor's assets
        /// without touching assets loaded through any other content manager.
        /// </summary>
        public ContentManager contenedor;
        /// <summary>
        /// Kept as Game1 so the editor can reach its graphics manager and set estadoJuego when the
        /// user leaves.
        /// </summary>
        public Game1 juegoActual;

        EstadoEditor estado = EstadoEditor.Informacion;

        SpriteBatch coleccionSprite;
        SpriteFont fuente;
        Camara camara;

        Model model_figura01, model_figura02, model_figura03, model_figura04, model_figura05, model_figura06, model_figura07, model_figura08;
        Model model_SalaSuelo, model_SalaPared, model_cubo;
        Texture2D textura_coche01, textura_suelo, textura_pared;

        /// <summary>
        /// Placed pieces in placement order. Index 0 is the reference for detecting a closed loop
        /// and for aligning diagonal lengths, and the last entry is the one B hands back for
        /// editing.
        /// </summary>
        public List<Pista> circuito;
        /// <summary>
        /// The piece currently being edited. It joins circuito only when A is pressed, and Draw
        /// shows it green, or red while fla_InterseccionDePistas is set.
        /// </summary>
        Pista pistaEnConstruccion;
        /// <summary>
        /// fla_PistaDeMeta is set while a finish piece exists. fla_CrucesImpar flips whenever X
        /// turns a piece into or out of a crossing and whenever B discards a crossing.
        /// fla_CircuitoCerrado is set when the chain returns to its first piece.
        /// fla_InterseccionDePistas blocks placement.
        /// </summary>
        bool fla_PistaDeMeta, fla_CrucesImpar, fla_CircuitoCerrado, fla_InterseccionDePistas;

        Modelo3D model_SalaPared2, model_SalaSuelo2, model_SalaPersiana, model_SalaPoste, model_SalaTecho;
        /// <summary>
        /// Three lights shared by the floor, walls, blinds and post.
        /// </summary>
        List<Luz3D> luces1;
        /// <summary>
        /// A single light used only for the ceiling.
        /// </summary>
        List<Luz3D> luces2;

        public Editor(Game jueg)
            : base(jueg)
        {
            // The cast throws InvalidCastException if the game passed in is not a Game1.
            juegoActual = (Game1)jueg;
            // Every asset name used in LoadContent is resolved under the "Content" root folder.
            contenedor = new ContentManager(juegoActual.Services, "Content");
        }

        public override void Initialize()
        {
            // The camera starts at (0, 26, 30) with its tilt set to -0.5. The first piece starts
            // at the origin.
            camara = new Camara(new Vector3(0, 26, 30), juegoActual.graphics.GraphicsDevice.Viewport.AspectRatio);
            camara.Inclinacion = -0.5f;

            circuito = new List<Pista>();
            // The first piece is a straight with heading 0 at the origin. While circuito is empty,
            // it can be moved on a 10-unit grid and turned in 90-degree steps.
            pistaEnConstruccion = new Pista(TipoPista.Recta, 0, Vector3.Zero);
            // All flags start false, so leaving the editor at once clears circuito, which is still
            // empty anyway.
            fla_PistaDeMeta = false;
            fla_CrucesImpar = false;
            fla_CircuitoCerrado = false;
            fla_InterseccionDePistas = false;

            luces1 = new List<Luz3D>();
            // The first light points down and toward -Z. The two weaker lights, with 0.2 diffuse,
            // tilt toward +X and -X.
            luces1.Add(new Luz3D(new Vector3(0, -1, -0.5f), new Vector4(0.5f, 0.5f, 0.5f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1), 32));
            luces1.Add(new Luz3D(new Vector3(0.5f, -1, -0), new Vector4(0.2f, 0.2f, 0.2f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1), 32));
            luces1.Add(new Luz3D(new Vector3(-0.5f, -1, -0), new Vector4(0.2f, 0.2f, 0.2f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1), 32));

            luces2 = new List<Luz3D>();
            // This light points straight up, the opposite of the downward vectors in luces1.
            luces2.Add(new Luz3D(new Vector3(0, 1, 0), new Vector4(0.8f, 0.8f, 0.8f, 1)));
            

            // DrawableGameComponent.Initialize calls LoadContent, so the models, font and sprite
            // batch used by Draw exist once this returns.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Used only for the text readout drawn at the end of Draw.
            coleccionSprite = new SpriteBatch(this.GraphicsDevice);
            // One model per piece shape. Draw picks among them by piece type and curve angle.
            model_figura01 = contenedor.Load<Model>("Model/Pista01");
            model_figura02 = contenedor.Load<Model>("Model/Pista02");
            model_figura03 = contenedor.Load<Model>("Model/Pista03");
            model_figura04 = contenedor.Load<Model>("Model/Pista04");
            model_figura05 = contenedor.Load<Model>("Model/Pista05");
            model_figura06 = contenedor.Load<Model>("Model/Pista06");
            model_figura07 = contenedor.Load<Model>("Model/Pista07");
            model_figura08 = contenedor.Load<Model>("Model/Pista08");

            model_SalaSuelo = contenedor.Load<Model>("Model/Sala-Suelo");
            model_SalaPared = contenedor.Load<Model>("Model/Sala-Pared");
            model_cubo = contenedor.Load<Model>("Model/cube");

            textura_coche01 = contenedor.Load<Texture2D>("Model/untitled-coche");
            textura_suelo = contenedor.Load<Texture2D>("Model/Tex_Suelo");
            textura_pared = contenedor.Load<Texture2D>("Model/Tex_Pared1");
            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal24");

            // Loading Sala-Pared and Tex_Pared1 again returns the instances contenedor already
            // cached under those names, not new copies. Each room part is paired with its texture
            // and a -90 degree rotation about X.
            model_SalaPared2 = new Modelo3D(contenedor.Load<Model>("Model/Sala-Pared"), contenedor.Load<Texture2D>("Model/Tex_Pared1"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaSuelo2 = new Modelo3D(contenedor.Load<Model>("Model/Sala-Suelo"), contenedor.Load<Texture2D>("Model/Tex_Suelo"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaPersiana = new Modelo3D(contenedor.Load<Model>("Model/Sala-Persiana"), contenedor.Load<Texture2D>("Model/Tex_Pers"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaPoste = new Modelo3D(contenedor.Load<Model>("Model/Sala-Poste"), contenedor.Load<Texture2D>("Model/Tex_Poste"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaTecho = new Modelo3D(contenedor.Load<Model>("Model/Sala-Techo"), contenedor.Load<Texture2D>("Model/Tex_Techo"), Matrix.CreateRotationX(-MathHelper.PiOver2));
    }


        public override void Update(GameTime gameTime)
        {
            // Escape or the Back button asks Game1 to leave the editor. The rest of this Update
            // still runs for the current frame.
            if (EntradaMando.RecienPresionado(Microsoft.Xna.Framework.Input.Keys.Escape) ||
                EntradaMando.RecienPresionado(Jugador.Uno, Microsoft.Xna.Framework.Input.Buttons.Back))
            {
                juegoActual.estadoJuego = EstadoJuego.EditorFin;

                // The circuit survives only if it is closed, has an odd number of crossings and
                // has a finish piece. Otherwise the public circuito list is emptied.
                if (!fla_CircuitoCerrado ||
                    !fla_CrucesImpar ||
                    !fla_PistaDeMeta)
                    circuito.Clear();
            }

            // These are held-key checks, so they act every frame the key is down. The piece edits
            // below use RecienPresionado and fire once per press.
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.W))
                camara.Avanzar(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.S))
                camara.Retroceder(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.A))
                camara.RotarIzquierda(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.D))
                camara.RotarDerecha(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.Q))
                camara.DesplazarIzquierda(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.E))
                camara.DesplazarDerecha(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.T) ||
                EntradaMando.Pulsado(Jugador.Uno, Buttons.DPadUp))
                camara.Subir(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.G) ||
                EntradaMando.Pulsado(Jugador.Uno, Buttons.DPadDown))
                camara.Bajar(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.Y))
                camara.InclinarArriba(gameTime);
            if (EntradaMando.Pulsado(Microsoft.Xna.Framework.Input.Keys.H))
                camara.InclinarAbajo(gameTime);

            // The left stick pans the camera whether or not pieces have been placed.
            camara.Desplazar(EntradaMando.StickIzquierdo(Jugador.Uno), gameTime);
            // Only the first piece is positioned freely. Once circuito has entries, positions come
            // from the chain, and the right stick turns the camera instead of moving the piece.
            if (circuito.Count == 0)
            {
                // Each press moves the piece exactly 10 units, which keeps the first piece on the
                // 10-unit grid that the Y alignment below measures against.
                if (EntradaMando.RecienPresionado(Microsoft.Xna.Framework.Input.Keys.Up) ||
                    EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightThumbstickUp))
                    pistaEnConstruccion.posicion.Z -= 10;
                if (EntradaMando.RecienPresionado(Microsoft.Xna.Framework.Input.Keys.Down) ||
                    EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightThumbstickDown))
                    pistaEnConstruccion.posicion.Z += 10;
                if (EntradaMando.RecienPresionado(Microsoft.Xna.Framework.Input.Keys.Left) ||
                    EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightThumbstickLeft))
                    pistaEnConstruccion.posicion.X -= 10;
                if (EntradaMando.RecienPresionado(Microsoft.Xna.Framework.Input.Keys.Right) ||
                    EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightThumbstickRight))
                    pistaEnConstruccion.posicion.X += 10;

                // The right shoulder turns the piece -90 degrees and the left shoulder +90
                // degrees. Only one of them is honoured in a single frame.
                if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightShoulder))
                    pistaEnConstruccion.anguloHorizontal -= 90;
                else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftShoulder))
                    pistaEnConstruccion.anguloHorizontal += 90;
                // One correction is enough because the angle starts in [0, 360) and changes by 90
                // at most. For example, 270 + 90 = 360 becomes 0, and 0 - 90 = -90 becomes 270.
                if (pistaEnConstruccion.anguloHorizontal >= 360)
                {
                    pistaEnConstruccion.anguloHorizontal -= 360;
                }
                else if (pistaEnConstruccion.anguloHorizontal < 0)
                {
                    pistaEnConstruccion.anguloHorizontal += 360;
                }
            }
            else
                camara.Rotar(EntradaMando.StickDerecho(Jugador.Uno), gameTime);

            // The triggers walk the scale 90, 45, straight, -45, -90. The right trigger steps down
            // and the left steps up. The right trigger at -90 and the left trigger at 90 match no
            // case and leave the piece as it is. Finish pieces ignore both triggers.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.RightTrigger)) //cambiar status curva
            {
                if (pistaEnConstruccion.tipo == TipoPista.Recta || pistaEnConstruccion.tipo == TipoPista.Cruce)
                {
                    pistaEnConstruccion.tipo = TipoPista.Curva;
                    // Starting from a straight or a crossing, a right-trigger press gives a -45
                    // curve, and a second press gives -90.
                    pistaEnConstruccion.anguloCurva = -45;
                }
                else if (pistaEnConstruccion.tipo == TipoPista.Curva)
                {
                    switch (pistaEnConstruccion.anguloCurva)
                    {
                        case -45:
                            pistaEnConstruccion.anguloCurva = -90;
                            break;
                        case 90:
                            pistaEnConstruccion.anguloCurva = 45;
                            break;
                        case 45:
                            pistaEnConstruccion.tipo = TipoPista.Recta;
                            pistaEnConstruccion.anguloCurva = 0;
                            break;
                    }
                }
            }
            // The mirror of the right trigger: a straight becomes a 45 curve, then a 90 curve, and
            // -90 climbs back through -45 to straight.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.LeftTrigger))//cambiar status curva
            {
                if (pistaEnConstruccion.tipo == TipoPista.Recta || pistaEnConstruccion.tipo == TipoPista.Cruce)
                {
                    pistaEnConstruccion.tipo = TipoPista.Curva;
                    pistaEnConstruccion.anguloCurva = 45;
                }
                else if (pistaEnConstruccion.tipo == TipoPista.Curva)
                {
                    switch (pistaEnConstruccion.anguloCurva)
                    {
                        case -90:
                            pistaEnConstruccion.anguloCurva = -45;
                            break;
                        case -45:
                            pistaEnConstruccion.tipo = TipoPista.Recta;
                            pistaEnConstruccion.anguloCurva = 0;
                            break;
                        case 45:
                            pistaEnConstruccion.anguloCurva = 90;
                            break;
                    }
                }
            }
            // X cycles straight to crossing, then crossing to finish piece, then finish piece back
            // to straight. If a finish piece already exists, the crossing goes straight back to
            // straight. Curves ignore X.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
            {
                if (pistaEnConstruccion.tipo == TipoPista.Recta)
                {
                    pistaEnConstruccion.tipo = TipoPista.Cruce;
                    // Crossings always get length 10, so they count in the overlap test below.
                    pistaEnConstruccion.longitud = 10;
                    fla_CrucesImpar = !fla_CrucesImpar;
                }
                else if (pistaEnConstruccion.tipo == TipoPista.Cruce)
                {
                    fla_CrucesImpar = !fla_CrucesImpar;
                    // Only one finish piece is allowed, and fla_PistaDeMeta records that it
                    // exists.
                    if (!fla_PistaDeMeta)
                    {
                        pistaEnConstruccion.tipo = TipoPista.Meta;
                        fla_PistaDeMeta = true;
                    }
                    else
                        pistaEnConstruccion.tipo = TipoPista.Recta;
                }
                else if (pistaEnConstruccion.tipo == TipoPista.Meta)
                {
                    fla_PistaDeMeta = false;
                    pistaEnConstruccion.tipo = TipoPista.Recta;
                }
            }
            // Y sets longitud so the piece ends on the grid. A piece with heading h extends from
            // its position by (-sin h, -cos h) times longitud in X and Z, as the placement code
            // below shows. Heading 0 therefore runs toward -Z.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))//ajustar longitud alineados previo
            {
                int n;
                // The cast truncates toward zero, hence the correction step. For Z = -23, n is
                // -20, which is not below -23, so n becomes -30 and longitud is 7; the next piece
                // starts at -30. For Z = -20, n moves to -30 and longitud is a full 10.
                if (pistaEnConstruccion.anguloHorizontal == 0 || pistaEnConstruccion.anguloHorizontal == 360)
                {
                    n = (int)(pistaEnConstruccion.posicion.Z / 10);
                    n = n * 10;
                    if (n >= pistaEnConstruccion.posicion.Z)
                        n -= 10;
                    pistaEnConstruccion.longitud = pistaEnConstruccion.posicion.Z - n;
                }
                else if (pistaEnConstruccion.anguloHorizontal == 180 || pistaEnConstruccion.anguloHorizontal == -180)
                {
                    n = (int)(pistaEnConstruccion.posicion.Z / 10);
                    n = n * 10;
                    if (n <= pistaEnConstruccion.posicion.Z)
                        n += 10;
                    pistaEnConstruccion.longitud = n - pistaEnConstruccion.posicion.Z;
                }
                else if (pistaEnConstruccion.anguloHorizontal == 90 || pistaEnConstruccion.anguloHorizontal == -270)
                {
                    n = (int)(pistaEnConstruccion.posicion.X / 10);
                    n = n * 10;
                    if (n >= pistaEnConstruccion.posicion.X)
                        n -= 10;
                    pistaEnConstruccion.longitud = pistaEnConstruccion.posicion.X - n;
                }
                else if (pistaEnConstruccion.anguloHorizontal == -90 || pistaEnConstruccion.anguloHorizontal == 270)
                {
                    n = (int)(pistaEnConstruccion.posicion.X / 10);
                    n = n * 10;
                    if (n <= pistaEnConstruccion.posicion.X)
                        n += 10;
                    pistaEnConstruccion.longitud = n - pistaEnConstruccion.posicion.X;
                }
                else if (pistaEnConstruccion.anguloHorizontal == 45)
                {
                    // The axis is chosen by the heading of the first placed piece, so this branch
                    // reads circuito[0].
                    if (circuito[0].anguloHorizontal == 0 || circuito[0].anguloHorizontal == 180)
                    {
                        // For X = 3, n2 = 0 - 2.0711 = -2.0711, which is already below 3. Then
                        // longitud = √2·5.0711 ≈ 7.17, and the next piece starts at X ≈ -2.0711.
                        float n2 = (int)(pistaEnConstruccion.posicion.X / 10);
                        n2 = n2 * 10;
                        n2 = n2 + (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 >= pistaEnConstruccion.posicion.X)
                            n2 -= 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(pistaEnConstruccion.posicion.X - n2, 2));
                    }
                    else
                    {
                        // Heading 45 also runs toward -Z, so the Z case uses the same downward
                        // rule.
                        float n2 = (int)(pistaEnConstruccion.posicion.Z / 10);
                        n2 = n2 * 10;
                        n2 = n2 + (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 >= pistaEnConstruccion.posicion.Z)
                            n2 -= 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(pistaEnConstruccion.posicion.Z - n2, 2));
                    }
                }
                else if (pistaEnConstruccion.anguloHorizontal == 135)
                {
                    // Heading 135 runs toward -X and +Z. The X case matches heading 45.
                    if (circuito[0].anguloHorizontal == 0 || circuito[0].anguloHorizontal == 180)
                    {
                        float n2 = (int)(pistaEnConstruccion.posicion.X / 10);
                        n2 = n2 * 10;
                        n2 = n2 + (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 >= pistaEnConstruccion.posicion.X)
                            n2 -= 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(pistaEnConstruccion.posicion.X - n2, 2));
                    }
                    else
                    {
                        // The mirrored rule for +Z: the target sits about 2.0711 above a multiple
                        // of 10 and moves up by 10 until it is above Z.
                        float n2 = (int)(pistaEnConstruccion.posicion.Z / 10);
                        n2 = n2 * 10;
                        n2 = n2 - (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 <= pistaEnConstruccion.posicion.Z)
                            n2 += 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(n2 - pistaEnConstruccion.posicion.Z, 2));
                    }
                }
                else if (pistaEnConstruccion.anguloHorizontal == 225)
                {
                    if (circuito[0].anguloHorizontal == 0 || circuito[0].anguloHorizontal == 180)
                    {
                        float n2 = (int)(pistaEnConstruccion.posicion.X / 10);
                        n2 = n2 * 10;
                        n2 = n2 - (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 <= pistaEnConstruccion.posicion.X)
                            n2 += 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(n2 - pistaEnConstruccion.posicion.X, 2));
                    }
                    else
                    {
                        float n2 = (int)(pistaEnConstruccion.posicion.Z / 10);
                        n2 = n2 * 10;
                        n2 = n2 - (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 <= pistaEnConstruccion.posicion.Z)
                            n2 += 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(n2 - pistaEnConstruccion.posicion.Z, 2));
                    }
                }
                else if (pistaEnConstruccion.anguloHorizontal == 315)
                {
                    if (circuito[0].anguloHorizontal == 0 || circuito[0].anguloHorizontal == 180)
                    {
                        float n2 = (int)(pistaEnConstruccion.posicion.X / 10);
                        n2 = n2 * 10;
                        n2 = n2 - (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 <= pistaEnConstruccion.posicion.X)
                            n2 += 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(n2 - pistaEnConstruccion.posicion.X, 2));
                    }
                    else
                    {
                        float n2 = (int)(pistaEnConstruccion.posicion.Z / 10);
                        n2 = n2 * 10;
                        n2 = n2 + (float)(-Math.Sin(Math.PI / 4) * 5 - (-Math.Sin(Math.PI / 4) * 2.0711f));
                        if (n2 >= pistaEnConstruccion.posicion.Z)
                            n2 -= 10;
                        pistaEnConstruccion.longitud = (float)Math.Sqrt(2 * Math.Pow(pistaEnConstruccion.posicion.Z - n2, 2));
                    }
                }
                // A zero or near-zero result is replaced by a full length of 10. Headings not
                // matched above keep their previous longitud but still pass through this guard.
                if (pistaEnConstruccion.longitud <= 0.01)
                    pistaEnConstruccion.longitud = 10;
            }
            // A places the piece only inside X in [-100, 100] and Z in [-60, 60], and only when no
            // overlap was flagged.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) &&//poner pista
                pistaEnConstruccion.posicion.Z >= -60 && pistaEnConstruccion.posicion.Z <= 60 &&
                pistaEnConstruccion.posicion.X >= -100 && pistaEnConstruccion.posicion.X <= 100 &&
                !fla_InterseccionDePistas)
            {
                Pista pistaColocada = pistaEnConstruccion;
                circuito.Add(pistaColocada);
                // The next piece starts as a straight with the placed piece's heading and
                // position, and is then moved to where the placed piece ends.
                pistaEnConstruccion = new Pista(TipoPista.Recta, pistaColocada.anguloHorizontal, pistaColocada.posicion);
                // Curves turn the heading by their angle and then shift the start point to the
                // curve's exit along the new heading.
                if (pistaColocada.tipo == TipoPista.Curva)
                {
                    if (pistaColocada.anguloCurva == 90)
                    {
                        // From heading 0 at the origin, the new heading is 90, X moves by -10, and
                        // Z changes by about 0. The next piece starts near (-10, 0, 0) running
                        // toward -X.
                        pistaEnConstruccion.anguloHorizontal += 90;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 10;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 10;
                    }
                    else if (pistaColocada.anguloCurva == 45)
                    {
                        // From heading 0 at the origin, 5 along heading 45 gives (-3.5355,
                        // -3.5355). The 2.0711 sideways step at 135 then adds (-1.4645, +1.4645),
                        // so the exit is about (-5, -2.0711).
                        pistaEnConstruccion.anguloHorizontal += 45;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 5;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 5;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal + 90)) * 2.0711f;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal + 90)) * 2.0711f;
                    }
                    else if (pistaColocada.anguloCurva == -90)
                    {
                        // Mirror of the 90 curve: the heading turns -90, then the piece moves 10
                        // along it.
                        pistaEnConstruccion.anguloHorizontal -= 90;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 10;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 10;
                    }
                    else
                    {
                        pistaEnConstruccion.anguloHorizontal -= 45;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 5;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * 5;
                        pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal - 90)) * 2.0711f;
                        pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal - 90)) * 2.0711f;
                    }
                    // A single wrap is enough because a curve changes the heading by at most 90.
                    if (pistaEnConstruccion.anguloHorizontal >= 360)
                    {
                        pistaEnConstruccion.anguloHorizontal -= 360;
                    }
                    else if (pistaEnConstruccion.anguloHorizontal < 0)
                    {
                        pistaEnConstruccion.anguloHorizontal += 360;
                    }
                }
                else
                {
                    // Straights, crossings and finish pieces advance by the placed piece's own
                    // length. For heading 90 and length 7, X moves by -7.
                    pistaEnConstruccion.posicion.X -= (float)Math.Sin(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * pistaColocada.longitud;
                    pistaEnConstruccion.posicion.Z -= (float)Math.Cos(MathHelper.ToRadians(pistaEnConstruccion.anguloHorizontal)) * pistaColocada.longitud;
                }
                // Compares the point PosicionEnPista gives for the first piece with the one it
                // gives for the piece just placed. When X and Z both agree within 0.01, the loop
                // counts as closed; only B clears this again.
                Vector3 primera = circuito[0].PosicionEnPista(new Coche(circuito[0], 0, 1, false), false);
                Vector3 ultima = pistaColocada.PosicionEnPista(new Coche(pistaColocada, 0, 2, true), true);
                Vector3 distan = primera - ultima;
                if (Math.Abs(distan.X) < 0.01f && Math.Abs(distan.Z) < 0.01f)
                    fla_CircuitoCerrado = true;
                // Spheres of radius 4.9 around the new start point and each earlier piece's
                // position detect overlap. The last two placed pieces are skipped, so with one or
                // two pieces nothing is tested. The loop stops at the first hit, and the flag is
                // recomputed only here, right after a placement.
                BoundingSphere sph = new BoundingSphere(pistaEnConstruccion.posicion, 4.9f);
                for (int n = 0; n < circuito.Count - 2 && !fla_InterseccionDePistas; n++)
                {
                    BoundingSphere sph2 = new BoundingSphere(circuito[n].posicion, 4.9f);
                    if (sph.Intersects(sph2))
                    {
                        // 45-degree curves never count, on either side. Straights count only at
                        // full length 10, so a shorter existing straight leaves the flag false.
                        if (pistaEnConstruccion.tipo != TipoPista.Curva || Math.Abs(pistaEnConstruccion.anguloCurva) != 45)
                            if (circuito[n].tipo != TipoPista.Curva || Math.Abs(circuito[n].anguloCurva) != 45)
                                if ((pistaEnConstruccion.tipo != TipoPista.Recta) || pistaEnConstruccion.longitud == 10)
                                {
                                    if ((circuito[n].tipo != TipoPista.Recta) || circuito[n].longitud == 10)
                                        fla_InterseccionDePistas = true;
                                    else
                                        fla_InterseccionDePistas = false;
                                }
                    }
                }
            }
            // B discards the piece under construction and reopens the last placed piece for
            // editing.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B) &&//quitar pista
                circuito.Count > 0)
            {
                // Undoes the flag effect of the discarded piece: a finish piece clears
                // fla_PistaDeMeta, and a crossing flips the parity back.
                if (pistaEnConstruccion.tipo == TipoPista.Meta)
                    fla_PistaDeMeta = false;
                else if (pistaEnConstruccion.tipo == TipoPista.Cruce)
                    fla_CrucesImpar = !fla_CrucesImpar;
                // The reopened piece keeps its own type, position, heading and length.
                pistaEnConstruccion = circuito[circuito.Count - 1];
                circuito.RemoveAt(circuito.Count - 1);
                // Removing any piece opens the loop and clears the overlap, which re-enables A.
                fla_CircuitoCerrado = false;
                fla_InterseccionDePistas = false;
            }

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Cleared to white each frame before any 3D drawing.
            GraphicsDevice.Clear(Color.White);
            // Placed pieces use the grey BasicEffect settings.
            foreach (Pista p in circuito)
            {
                Model modelo;
                // The shape map is: straight 01, finish 08, curve 90 02, curve 45 04, curve -90
                // 05, any other curve angle 06, anything else (crossings) 03. The preview below
                // repeats this map, so both copies must change together.
                if (p.tipo == TipoPista.Recta)
                    modelo = model_figura01;
                else if (p.tipo == TipoPista.Meta)
                    modelo = model_figura08;
                else if (p.tipo == TipoPista.Curva)
                {
                    if (p.anguloCurva == 90) modelo = model_figura02;
                    else if (p.anguloCurva == 45) modelo = model_figura04;
                    else if (p.anguloCurva == -90) modelo = model_figura05;
                    else modelo = model_figura06;
                }
                else
                    modelo = model_figura03;
                DibujarModelo_Basico(modelo, p.MatrixWorld());
            }
            Model modelo2;
            if (pistaEnConstruccion.tipo == TipoPista.Recta)
                modelo2 = model_figura01;
            else if (pistaEnConstruccion.tipo == TipoPista.Meta)
                modelo2 = model_figura08;
            else if (pistaEnConstruccion.tipo == TipoPista.Curva)
            {
                if (pistaEnConstruccion.anguloCurva == 90) modelo2 = model_figura02;
                else if (pistaEnConstruccion.anguloCurva == 45) modelo2 = model_figura04;
                else if (pistaEnConstruccion.anguloCurva == -90) modelo2 = model_figura05;
                else modelo2 = model_figura06;
            }
            else
                modelo2 = model_figura03;
            // The preview is red while an overlap blocks placement, and green otherwise.
            if (fla_InterseccionDePistas)
                DibujarModelo_BasicoRojo(modelo2, pistaEnConstruccion.MatrixWorld());
            else
                DibujarModelo_BasicoVerde(modelo2, pistaEnConstruccion.MatrixWorld());

            // The room parts go through the STor02 shader, with luces1 for everything except the
            // ceiling.
            DibujarModelo_Propio3(model_SalaSuelo2, camara, luces1);
            DibujarModelo_Propio3(model_SalaPared2, camara, luces1);
            DibujarModelo_Propio3(model_SalaPersiana, camara, luces1);
            DibujarModelo_Propio3(model_SalaPoste, camara, luces1);

            DibujarModelo_Propio3(model_SalaTecho, camara, luces2);

            // The text readout shows the preview heading and three of the flags. The overlap flag
            // is shown only by the preview colour.
            coleccionSprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            // The lines are spaced 30 pixels apart, starting at (20, 20).
            coleccionSprite.DrawString(fuente, "Angulo = " + pistaEnConstruccion.anguloHorizontal, new Vector2(20, 20), Color.Black);
            coleccionSprite.DrawString(fuente, "Meta = " + fla_PistaDeMeta, new Vector2(20, 50), Color.Black);
            coleccionSprite.DrawString(fuente, "Cruze impar = " + fla_CrucesImpar, new Vector2(20, 80), Color.Black);
            coleccionSprite.DrawString(fuente, "Circuito Cerrado = " + fla_CircuitoCerrado, new Vector2(20, 110), Color.Black);
            coleccionSprite.End();
        }

        /// <summary>
        /// Writes the camera matrices and the given world matrix into every BasicEffect of the
        /// model just before each mesh draws. One Model instance is shared by every piece of the
        /// same shape, so World must be rewritten on each call or all of them would draw at the
        /// last position. Light comes straight down, with 0.4 ambient and 0.8 grey diffuse.
        /// </summary>
        public void DibujarModelo_Basico(Model modelo, Matrix posicion)
        {
            Matrix[] transformaciones = new Matrix[modelo.Bones.Count];

            modelo.CopyAbsoluteBoneTransformsTo(transformaciones);
            foreach (ModelMesh Mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in Mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();
                    efecto.LightingEnabled = true;

                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);

                    efecto.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                    Vector3 vectorLuz = new Vector3(0, -1f, 0);
                    // Normalize leaves (0, -1, 0) unchanged, but keeps the direction unit length
                    // if the vector is edited.
                    vectorLuz.Normalize();
                    efecto.DirectionalLight0.Direction = vectorLuz;

                    efecto.SpecularColor = new Vector3(1, 1, 1);
                }
                Mesh.Draw();
            }
        }

        /// <summary>
        /// Three directional lights are used: one pointing down and toward -Z with weak specular,
        /// and two 0.5 fill lights pointing up and toward -Z from either side. Ambient is low
        /// (0.1), lighting is per pixel and textures are off.
        /// </summary>
        public void DibujarModelo_Basico2(Model modelo, Matrix posicion)
        {
            Matrix[] transformaciones = new Matrix[modelo.Bones.Count];

            modelo.CopyAbsoluteBoneTransformsTo(transformaciones);
            foreach (ModelMesh Mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in Mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();
                    efecto.LightingEnabled = true;
                    efecto.AmbientLightColor = new Vector3(0.1f, 0.1f, 0.1f);
                    efecto.PreferPerPixelLighting = true;
                    Vector3 vectorLuz = new Vector3(0, -1, -1);
                    vectorLuz.Normalize();
                    efecto.DirectionalLight0.Direction = vectorLuz;
                    efecto.DirectionalLight0.SpecularColor = new Vector3(0.3f, 0.3f, 0.3f);
                    efecto.DirectionalLight1.Enabled = true;
                    vectorLuz = new Vector3(-1, 1, -1);
                    vectorLuz.Normalize();
                    efecto.DirectionalLight1.Direction = vectorLuz;
                    efecto.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);
                    efecto.DirectionalLight2.Enabled = true;
                    vectorLuz = new Vector3(1, 1, -1);
                    vectorLuz.Normalize();
                    efecto.DirectionalLight2.Direction = vectorLuz;
                    efecto.DirectionalLight2.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                    efecto.TextureEnabled = false;
                }
                Mesh.Draw();
            }
        }

        /// <summary>
        /// Same lighting as DibujarModelo_Basico, with a red diffuse of (1, 0.2, 0.2). Draw uses it
        /// for a blocked preview.
        /// </summary>
        public void DibujarModelo_BasicoRojo(Model modelo, Matrix posicion)
        {
            Matrix[] transformaciones = new Matrix[modelo.Bones.Count];

            modelo.CopyAbsoluteBoneTransformsTo(transformaciones);
            foreach (ModelMesh Mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in Mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();
                    efecto.LightingEnabled = true;

                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    efecto.DiffuseColor = new Vector3(1, 0.2f, 0.2f);

                    Vector3 vectorLuz = new Vector3(0, -1f, 0);
                    vectorLuz.Normalize();
                    efecto.DirectionalLight0.Direction = vectorLuz;
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                }
                Mesh.Draw();
            }
        }

        /// <summary>
        /// Same as the red version, with a green diffuse of (0.2, 1, 0.2) for a placeable preview.
        /// </summary>
        public void DibujarModelo_BasicoVerde(Model modelo, Matrix posicion)
        {
            Matrix[] transformaciones = new Matrix[modelo.Bones.Count];

            modelo.CopyAbsoluteBoneTransformsTo(transformaciones);
            foreach (ModelMesh Mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in Mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();
                    efecto.LightingEnabled = true;

                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    efecto.DiffuseColor = new Vector3(0.2f, 1, 0.2f);

                    Vector3 vectorLuz = new Vector3(0, -1f, 0);
                    vectorLuz.Normalize();
                    efecto.DirectionalLight0.Direction = vectorLuz;
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                }
                Mesh.Draw();
            }
        }

        /// <summary>
        /// Draws a model by hand with a custom effect. Parameters are bound by name, which must
        /// match the names declared in the effect file. Then each mesh part's vertex and index
        /// buffers are set on the device, and every pass of the current technique is applied before
        /// its DrawIndexedPrimitives call.
        /// </summary>
        public void DibujarModelo_Propio(Model modelo, Matrix posicion, Texture2D textura)
        {
            const string archivo = "Efectos/Propio";
            // After the first call, Load returns the effect instance contenedor cached under this
            // name, so every call reconfigures the same object.
            Effect propio = contenedor.Load<Effect>(archivo);

            EffectParameter efecto_World = propio.Parameters["World"];
            EffectParameter efecto_View = propio.Parameters["Vista"];
            EffectParameter efecto_Proje = propio.Parameters["Proje"];

            EffectParameter efecto_Textura = propio.Parameters["modelTextura"];
            EffectParameter efecto_LuzDireccion = propio.Parameters["LuzDireccion"];

            efecto_World.SetValue(posicion);
            efecto_View.SetValue(camara.CalcularVista());
            efecto_Proje.SetValue(camara.CalcularProyeccion());
            efecto_Textura.SetValue(textura);
            // A single light pointing down and toward -Z, normalized before it is sent.
            Vector3 vectorLuz = new Vector3(0, -1, -0.5f);
            vectorLuz.Normalize();
            efecto_LuzDireccion.SetValue(vectorLuz);

            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (ModelMeshPart meshpart in mesh.MeshParts)
                {
                    juegoActual.graphics.GraphicsDevice.SetVertexBuffer(meshpart.VertexBuffer, meshpart.VertexOffset);
                    juegoActual.graphics.GraphicsDevice.Indices = meshpart.IndexBuffer;

                    for (int pass = 0; pass < propio.CurrentTechnique.Passes.Count; pass++)
                    {
                        propio.CurrentTechnique.Passes[pass].Apply();
                        juegoActual.graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, meshpart.NumVertices, meshpart.StartIndex, meshpart.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Same hand-drawn loop with the STor02 effect, adding the camera position and viewing
        /// direction for view-dependent shading.
        /// </summary>
        public void DibujarModelo_Propio2(Model modelo, Matrix posicion, Texture2D textura)
        {
            const string archivo = "Efectos/STor02";
            Effect propio = contenedor.Load<Effect>(archivo);

            EffectParameter efecto_World = propio.Parameters["World"];
            EffectParameter efecto_View = propio.Parameters["View"];
            EffectParameter efecto_Proje = propio.Parameters["Projection"];

            EffectParameter efecto_CamaraDireccion = propio.Parameters["Camara_Direccion"];
            EffectParameter efecto_CamaraPosicion = propio.Parameters["Camara_Posicion"];

            EffectParameter efecto_Texture = propio.Parameters["ModelTextura"];
            EffectParameter efecto_LuzDireccion = propio.Parameters["Luz01Direccion"];

            efecto_World.SetValue(posicion);
            efecto_View.SetValue(camara.CalcularVista());
            efecto_Proje.SetValue(camara.CalcularProyeccion());
            // The direction is sent as Objetivo - Posicion and is not normalized here.
            efecto_CamaraDireccion.SetValue(camara.Objetivo - camara.Posicion);
            efecto_CamaraPosicion.SetValue(camara.Posicion);
            efecto_Texture.SetValue(textura);

            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (ModelMeshPart meshpart in mesh.MeshParts)
                {
                    juegoActual.graphics.GraphicsDevice.SetVertexBuffer(meshpart.VertexBuffer, meshpart.VertexOffset);
                    juegoActual.graphics.GraphicsDevice.Indices = meshpart.IndexBuffer;

                    for (int pass = 0; pass < propio.CurrentTechnique.Passes.Count; pass++)
                    {
                        propio.CurrentTechnique.Passes[pass].Apply();
                        juegoActual.graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, meshpart.NumVertices, meshpart.StartIndex, meshpart.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Configures the shared STor02 effect from a Modelo3D and a list of lights, then draws the
        /// mesh parts by hand. Every parameter is rewritten on each call, so a ceiling drawn with
        /// luces2 does not inherit luces1 values.
        /// </summary>
        public void DibujarModelo_Propio3(Modelo3D mod3D, Camara camara, List<Luz3D> luces)
        {
            Effect propio = contenedor.Load<Effect>("Efectos/STor02");

            propio.Parameters["World"].SetValue(mod3D.posicion);
            propio.Parameters["View"].SetValue(camara.CalcularVista());
            propio.Parameters["Projection"].SetValue(camara.CalcularProyeccion());

            propio.Parameters["Camara_Direccion"].SetValue(camara.Objetivo - camara.Posicion);
            propio.Parameters["Camara_Posicion"].SetValue(camara.Posicion);

            propio.Parameters["ModelTextura"].SetValue(mod3D.textura);
            // NumeroLuces is sent together with arrays of exactly luces.Count entries.
            propio.Parameters["NumeroLuces"].SetValue(luces.Count);

            // Unpacks the Luz3D fields into parallel arrays, one per shader parameter, where index
            // i always refers to light i.
            Vector3[] direccion = new Vector3[luces.Count];
            Vector4[] colorD = new Vector4[luces.Count];
            Vector4[] colorS = new Vector4[luces.Count];
            float[] potenciaSpecular = new float[luces.Count];
            bool[] pixel = new bool[luces.Count];
            int[] tipo = new int[luces.Count];
            Vector3[] posicion = new Vector3[luces.Count];
            float[] degrad = new float[luces.Count];
            for (int i = 0; i < luces.Count; i++)
            {
                direccion[i] = luces[i].direccion;
                colorD[i] = luces[i].colorDiffuse;
                colorS[i] = luces[i].colorSpecular;
                potenciaSpecular[i] = luces[i].potenciaSpecular;
                pixel[i] = luces[i].pixelShader;
                tipo[i] = luces[i].tipo;
                posicion[i] = luces[i].posicion;
                degrad[i] = luces[i].degradado;
            }
            propio.Parameters["LuzDireccion"].SetValue(direccion);
            propio.Parameters["LuzColorDiffuse"].SetValue(colorD);
            propio.Parameters["LuzColorSpecular"].SetValue(colorS);
            propio.Parameters["LuzSpecularPotencia"].SetValue(potenciaSpecular);
            // The boolean array is written one element at a time through Elements[i].
            for (int i = 0; i < luces.Count; i++) propio.Parameters["LuzPixelShader"].Elements[i].SetValue(pixel[i]);
            propio.Parameters["LuzTipo"].SetValue(tipo);
            propio.Parameters["LuzPosicion"].SetValue(posicion);
            propio.Parameters["LuzDegradado"].SetValue(degrad);

            // Uses the same manual draw loop as the other custom-effect methods, so buffers and
            // passes are set per mesh part.
            foreach (ModelMesh mesh in mod3D.modelo.Meshes)
            {
                foreach (ModelMeshPart meshpart in mesh.MeshParts)
                {
                    juegoActual.graphics.GraphicsDevice.SetVertexBuffer(meshpart.VertexBuffer, meshpart.VertexOffset);
                    juegoActual.graphics.GraphicsDevice.Indices = meshpart.IndexBuffer;

                    for (int pass = 0; pass < propio.CurrentTechnique.Passes.Count; pass++)
                    {
                        propio.CurrentTechnique.Passes[pass].Apply();
                        juegoActual.graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, meshpart.NumVertices, meshpart.StartIndex, meshpart.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// Overload with three fixed lights. All three use type 1 and black specular colours. The
        /// third light has a zero position and 0 for LuzDegradado.
        /// </summary>
        public void DibujarModelo_Propio3(Model modelo, Matrix posicion, Texture2D textura)
        {
            const string archivo = "Efectos/STor02";
            Effect propio = contenedor.Load<Effect>(archivo);

            EffectParameter efecto_World = propio.Parameters["World"];
            EffectParameter efecto_View = propio.Parameters["View"];
            EffectParameter efecto_Proje = propio.Parameters["Projection"];

            EffectParameter efecto_CamaraDireccion = propio.Parameters["Camara_Direccion"];
            EffectParameter efecto_CamaraPosicion = propio.Parameters["Camara_Posicion"];

            EffectParameter efecto_Texture = propio.Parameters["ModelTextura"];
            EffectParameter efecto_NumeroLuces = propio.Parameters["NumeroLuces"];
            EffectParameter efecto_LuzDireccion = propio.Parameters["LuzDireccion"];
            EffectParameter efecto_LuzColorD = propio.Parameters["LuzColorDiffuse"];
            EffectParameter efecto_LuzColorS = propio.Parameters["LuzColorSpecular"];
            EffectParameter efecto_LuzSPotencia = propio.Parameters["LuzSpecularPotencia"];
            EffectParameter efecto_LuzPixelShader = propio.Parameters["LuzPixelShader"];
            EffectParameter efecto_LuzTipo = propio.Parameters["LuzTipo"];
            EffectParameter efecto_LuzPosicion = propio.Parameters["LuzPosicion"];
            EffectParameter efecto_LuzDegradado = propio.Parameters["LuzDegradado"];

            efecto_World.SetValue(posicion);
            efecto_View.SetValue(camara.CalcularVista());
            efecto_Proje.SetValue(camara.CalcularProyeccion());
            efecto_CamaraDireccion.SetValue(camara.Objetivo - camara.Posicion);
            efecto_CamaraPosicion.SetValue(camara.Posicion);
            efecto_Texture.SetValue(textura);
            efecto_NumeroLuces.SetValue(3);
            efecto_LuzDireccion.SetValue(new Vector3[] { new Vector3(0, -1, -0.5f), new Vector3(-0.5f, -1, 0), new Vector3(0.5f, -1, 0) });
            efecto_LuzColorD.SetValue(new Vector4[] { new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1) });
            efecto_LuzColorS.SetValue(new Vector4[] { new Vector4(0, 0, 0, 1), new Vector4(0, 0, 0, 1), new Vector4(0, 0, 0, 1) });
            efecto_LuzSPotencia.SetValue(new float[] { 32, 0, 0 });
            // Per-pixel lighting is turned off for all three lights, one element at a time.
            for (int i = 0; i < 3; i++) efecto_LuzPixelShader.Elements[i].SetValue(false);
            efecto_LuzTipo.SetValue(new int[] { 1, 1, 1 });
            efecto_LuzPosicion.SetValue(new Vector3[] { new Vector3(95, 95, 70), new Vector3(40, 95, 70), new Vector3(0,0,0) });
            efecto_LuzDegradado.SetValue(new float[] { 200, 150, 0 });

            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (ModelMeshPart meshpart in mesh.MeshParts)
                {
                    juegoActual.graphics.GraphicsDevice.SetVertexBuffer(meshpart.VertexBuffer, meshpart.VertexOffset);
                    juegoActual.graphics.GraphicsDevice.Indices = meshpart.IndexBuffer;

                    for (int pass = 0; pass < propio.CurrentTechnique.Passes.Count; pass++)
                    {
                        propio.CurrentTechnique.Passes[pass].Apply();
                        juegoActual.graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, meshpart.NumVertices, meshpart.StartIndex, meshpart.PrimitiveCount);
                    }
                }
            }
        }

        /// <summary>
        /// ContentManager.Unload disposes every asset loaded through contenedor, including the
        /// models, textures, font and effects Draw uses. Draw must not run afterwards unless the
        /// content is loaded again.
        /// </summary>
        protected override void UnloadContent()
        {
            contenedor.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Public entry point that releases this editor's content through UnloadContent.
        /// </summary>
        public void Finalizar()
        {
            this.UnloadContent();
        }
    }
}
