/*
 * Runs the game as a state machine stepped once per Update, where each mode (intro, main menu,
 * match, editor) moves from a setup state to a running state to an end state, and the end state
 * removes the component and picks the next mode. Entering a mode calls CargarNombresTexturas,
 * which raises cargando. The start state then calls CargarTexturas every frame with the new
 * component's content manager until cargando drops, and only then adds the component. While
 * cargando is true, Draw shows the loading text and spinning icons. circuitoUsar carries the
 * circuit from the editor to the rest of the game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace JuegoElectrico
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public GraphicsDeviceManager graphics;

        SpriteBatch spriteBatch;

        /// <summary>
        /// Current step of the machine in Update. It is public because no code in this class leaves
        /// the running states.
        /// </summary>
        public EstadoJuego estadoJuego;

        public PartidaOpciones partidaOpciones;

        Introduccion introduccion;
        Configurar menuPrincipal;
        Partida partida;
        Editor editor;

        /// <summary>
        /// Asset names to preload for the current mode, set by CargarNombresTexturas and read by
        /// CargarTexturas.
        /// </summary>
        String[] cargaArchivos;
        /// <summary>
        /// Index of the next asset to load. It keeps counting past the list, so it also works as a
        /// call count for the minimum loading time.
        /// </summary>
        int cargaContador;
        /// <summary>
        /// True from CargarNombresTexturas until CargarTexturas finishes. While it is true, the
        /// start states keep loading and Draw shows the loading screen.
        /// </summary>
        bool cargando;
        SpriteFont fuente;
        String cargarTexto;
        /// <summary>
        /// Restarted every 0.2 s to pace the dots appended to cargarTexto.
        /// </summary>
        Cronometro cargarTiempo;
        Texture2D tex_iconoCarga, tex_iconoCarga2, tex_iconoCarga3;

        /// <summary>
        /// Circuit handed to later modes. It starts as the built-in loop from Initialize and is
        /// replaced by the editor's circuit when that one is not empty.
        /// </summary>
        public List<Pista> circuitoUsar;

        public StorageDevice device = null;
        public StorageContainer contenedor = null;

        /// <summary>
        /// Angle in radians for the two turning loading icons, advanced once per CargarTexturas
        /// call.
        /// </summary>
        float iconoCarga_rotacion = 0;

        /// <summary>
        /// FPS value shown on screen, recomputed every 60 draws from fps_contad and the time stamp
        /// fps_tiempo.
        /// </summary>
        int fps = 0;
        int fps_contad = 0;
        double fps_tiempo = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);

            // 720p back buffer. The loading screen and FPS text use fixed pixel positions inside
            // it, e.g. the icons at (1000, 500).
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferMultiSampling = true;

            estadoJuego = EstadoJuego.Inicio;
            Content.RootDirectory = "Content";

            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The language is set first, since the loading text is translated through Textos.
            Textos.ElegirIdiomaSistema(this.Content);

            cargando = false;

            EntradaMando.DefinirJugador(Jugador.Uno, PlayerIndex.One);
            EntradaMando.DefinirJugador(Jugador.Dos, PlayerIndex.Two);

            partidaOpciones = new PartidaOpciones(false, 4);

            // Default closed loop of six pieces on a 10-unit grid, matching the piece length of
            // 10. It runs from the finish at the origin to (0,0,-10), (-10,0,-10), the crossing at
            // (-10,0,0), (-10,0,10), (0,0,10) and back beside the start.
            circuitoUsar = new List<Pista>{new Pista(TipoPista.Meta, 0, new Vector3(0, 0, 0)),
                          new Pista(TipoPista.Curva, 0, new Vector3(0, 0, -10)),
                          new Pista(TipoPista.Curva, 90, new Vector3(-10, 0, -10)),
                          new Pista(TipoPista.Cruce, 180, new Vector3(-10, 0, 0)),
                          new Pista(TipoPista.Curva, 180, new Vector3(-10, 0, 10)),
                          new Pista(TipoPista.Curva, 270, new Vector3(0, 0, 10))};

            // base.Initialize runs LoadContent, so the options and circuit above already exist
            // when content loads.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Font and icons used by the loading screen and the FPS counter in Draw.
            fuente = Content.Load<SpriteFont>("Fuentes/Normal24");
            tex_iconoCarga = Content.Load<Texture2D>("Graficos/IconoCarga1");
            tex_iconoCarga2 = Content.Load<Texture2D>("Graficos/IconoCarga2");
            tex_iconoCarga3 = Content.Load<Texture2D>("Graficos/IconoCarga3");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Input and Contador are refreshed before the switch and before base.Update, so states
            // and components see this frame's values.
            EntradaMando.Actualiza();
            Contador.Tiempo(gameTime.TotalGameTime);

            switch (estadoJuego)
            {
                //INTRODUCCION
                case EstadoJuego.Inicio:
                // Both entry states build the intro and add it as a component, so from then on the
                // framework updates and draws it.
                case EstadoJuego.IntroduccionInicio:
                    introduccion = new Introduccion(this);
                    Components.Add(introduccion);
                    estadoJuego = EstadoJuego.Introduccion;
                    break;
                case EstadoJuego.Introduccion:

                    break;
                case EstadoJuego.IntroduccionFin:
                    // The component is removed before Finalizar so it is not updated or drawn
                    // again after cleanup.
                    Components.Remove(introduccion);
                    introduccion.Finalizar();
                    introduccion = null;
                    estadoJuego = EstadoJuego.MenuCargar;
                    break;
                //MENU PRINCIPAL
                case EstadoJuego.ElegirPerfilInicio:
                // Profile choice and menu return both start a load with list 0 and build the menu,
                // but the menu is not added until loading ends.
                case EstadoJuego.MenuCargar:
                    CargarNombresTexturas(0);
                    menuPrincipal = new Configurar(this);
                    estadoJuego = EstadoJuego.MenuInicio;
                    break;
                case EstadoJuego.MenuInicio:
                    // Loads one asset per frame into the menu's content manager. Once cargando
                    // drops, the menu joins the components.
                    if (cargando)
                    {
                        CargarTexturas(menuPrincipal.MenuContent);
                    }
                    else
                    {
                        Components.Add(menuPrincipal);
                        estadoJuego = EstadoJuego.Menu;
                    }
                    break;
                case EstadoJuego.Menu:
                    break;
                case EstadoJuego.MenuFin:
                    // Selection 3 quits, 0 starts a match, 4 opens the editor and -1 goes back to
                    // profile choice. The menu is removed and finished in every case, even after
                    // Exit, which only asks the game to stop.
                    if (menuPrincipal.Selection == 3)
                        this.Exit();
                    else if (menuPrincipal.Selection == 0)
                        estadoJuego = EstadoJuego.PartidaCargar;
                    else if (menuPrincipal.Selection == 4)
                        estadoJuego = EstadoJuego.EditorCargar;
                    else if (menuPrincipal.Selection == -1)
                        estadoJuego = EstadoJuego.ElegirPerfilInicio;

                    Components.Remove(menuPrincipal);
                    menuPrincipal.Finish();
                    menuPrincipal = null;
                    break;
                //PARTIDA
                case EstadoJuego.PartidaCargar:
                    CargarNombresTexturas(1);
                    partida = new Partida(this);
                    estadoJuego = EstadoJuego.PartidaInicio;
                    break;
                case EstadoJuego.PartidaInicio:
                    // Same one-asset-per-frame loading as the menu, into the match's content
                    // manager.
                    if (cargando)
                    {
                        CargarTexturas(partida.contenedor);
                        break;
                    }
                    else
                    {
                        Components.Add(partida);
                        estadoJuego = EstadoJuego.Partida;
                    }
                    break;
                case EstadoJuego.Partida:
                    break;
                case EstadoJuego.PartidaFin:
                    Components.Remove(partida);
                    partida.Terminar();
                    partida = null;
                    estadoJuego = EstadoJuego.MenuCargar;
                    break;
                case EstadoJuego.PartidaFinyCarga:
                    // Tears down the match and goes straight to loading a new one, skipping the
                    // menu.
                    Components.Remove(partida);
                    partida.Terminar();
                    partida = null;
                    estadoJuego = EstadoJuego.PartidaCargar;
                    break;
                //EDITOR
                case EstadoJuego.EditorCargar:
                    CargarNombresTexturas(1);
                    editor = new Editor(this);
                    estadoJuego = EstadoJuego.EditorInicio;
                    break;
                case EstadoJuego.EditorInicio:
                    if (cargando)
                        CargarTexturas(editor.contenedor);
                    else
                    {
                        Components.Add(editor);
                        estadoJuego = EstadoJuego.Editor;
                    }
                    break;
                case EstadoJuego.Editor:
                    break;
                case EstadoJuego.EditorFin:
                    // An empty editor circuit keeps the previous one. Otherwise the editor's list
                    // itself is assigned, not copied, so later changes to that list show through
                    // circuitoUsar.
                    if (editor.circuito.Count > 0)
                        circuitoUsar = editor.circuito;
                    Components.Remove(editor);
                    editor.Finalizar();
                    editor = null;
                    estadoJuego = EstadoJuego.MenuCargar;
                    break;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // The loading overlay is drawn before base.Draw, so anything the components draw lands
            // over it.
            if (cargando)
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend,
                    SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                spriteBatch.DrawString(fuente, cargarTexto, new Vector2(200, 500), Color.White);

                // The three icons share the centre (1000, 500) through a half-size origin. The
                // first stays still, the second turns at iconoCarga_rotacion and the third 1.3
                // times as fast, so the layers drift against each other.
                spriteBatch.Draw(tex_iconoCarga, new Vector2(1000, 500), null, Color.White, 0,
                new Vector2(tex_iconoCarga.Width / 2, tex_iconoCarga.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(tex_iconoCarga2, new Vector2(1000, 500), null, Color.White, iconoCarga_rotacion,
                new Vector2(tex_iconoCarga2.Width / 2, tex_iconoCarga2.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(tex_iconoCarga3, new Vector2(1000, 500), null, Color.White, iconoCarga_rotacion * 1.3f,
                new Vector2(tex_iconoCarga3.Width / 2, tex_iconoCarga3.Height / 2), 1, SpriteEffects.None, 0);

                spriteBatch.End();
            }

            base.Draw(gameTime);

            // Every 60 draws, fps is 60 divided by the seconds since the last sample, so 60 draws
            // in 1.2 s gives 50. The counter starts at 0, so the first sample spans 61 draws from
            // game start. After that it restarts at 1, and each sample spans 60 draws.
            if (fps_contad == 60)
            {
                fps = (int)Math.Round(60 / (gameTime.TotalGameTime.TotalSeconds - fps_tiempo));
                fps_contad = 1;
                fps_tiempo = gameTime.TotalGameTime.TotalSeconds;
            }
            else
                fps_contad++;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend,
                    SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            // Drawn last so the counter sits above everything else.
            spriteBatch.DrawString(fuente, "FPS: " + fps, new Vector2(500, 50), Color.Red);
            spriteBatch.End();
        }

        /// <summary>
        /// Starts a loading phase. It must run before CargarTexturas, which reads cargaArchivos and
        /// cargarTiempo. Both options give an empty list, so loading lasts only its minimum call
        /// count.
        /// </summary>
        public void CargarNombresTexturas(int opcion)
        {
            if (opcion == 0)
                cargaArchivos = new String[] { };

            if (opcion == 1)
                cargaArchivos = new String[] { };

            // Resets the counter, text and dot timer so each load starts fresh after an earlier
            // one.
            cargaContador = 0;
            cargando = true;
            cargarTexto = Textos.Traducir(Cadena.Cargando);
            cargarTiempo = new Cronometro();
        }

        /// <summary>
        /// Called once per frame by a start state with that mode's content manager. Loading one
        /// asset per call keeps frames short, so the loading screen keeps animating.
        /// </summary>
        public void CargarTexturas(ContentManager contenedor)
        {
            if (cargaContador < cargaArchivos.Length)
            {
                contenedor.Load<Texture2D>(cargaArchivos[cargaContador]);
            }

            cargaContador++;

            // Loading ends only when every asset is loaded and more than 60 calls have passed.
            // With an empty list, the 61st call ends it, about one second at 60 fps.
            if (cargaContador >= cargaArchivos.Length && cargaContador > 60)
            {
                cargando = false;
            }

            // Every 0.2 s one dot is added, and the fourth dot snaps back to the bare text. The
            // text cycles through 0 to 3 dots every 0.8 s.
            if (cargarTiempo.Transcurrido().TotalSeconds >= 0.2)
            {
                cargarTiempo = new Cronometro();
                cargarTexto += ".";

                if (cargarTexto == Textos.Traducir(Cadena.Cargando) + "....")
                    cargarTexto = Textos.Traducir(Cadena.Cargando);
            }

            // 0.07 rad per call, about 4.2 rad/s at 60 calls per second.
            iconoCarga_rotacion += 0.07f;
        }
    }

    /// <summary>
    /// Grouped per mode. Update handles every value, and the running states do nothing there.
    /// </summary>
    public enum EstadoJuego { Inicio, IntroduccionInicio, Introduccion, IntroduccionFin, ElegirPerfilInicio, MenuCargar, MenuInicio, Menu, MenuFin, PartidaCargar, PartidaInicio, Partida, PartidaFin, PartidaFinyCarga, EditorCargar, EditorInicio, Editor, EditorFin }
}
