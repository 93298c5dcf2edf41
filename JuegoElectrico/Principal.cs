/*
 * Runs the game's top-level loop as a state machine over the public field Estado, and reads the
 * saved settings in steps from a storage container. Each Update polls input and time, returns
 * player one to the menu if that controller's profile signs out, then either advances the settings
 * read (PasoLecturaConfig) or, when no read is pending, advances Estado by creating, adding,
 * removing and ending screen components. The options, race and editor screens get their content
 * from a CargadorHilos on a background thread, using a path list that IniciarCargaElementos
 * builds. Update polls the loader's Completo flag, while Draw shows the loading indicator and,
 * before a race, a controls screen that waits for a button press.
 */
using System;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using System.Threading;
using Microsoft.Xna.Framework.Input;
 
namespace JuegoElectrico
{

    public class Principal : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Graphics device manager; the constructor sets its back-buffer size and other preferences
        /// before the device is created.
        /// </summary>
        public GraphicsDeviceManager Graphic;
        SpriteBatch Batch;
        /// <summary>
        /// Current top-level state. Update creates or tears down screens when it sees a creation or
        /// "Salir..." state, and does nothing while it holds a waiting state such as EnMenu or
        /// Corriendo.
        /// </summary>
        public EstadosPrincipales Estado;
        public Argumentos Args;
        /// <summary>
        /// Set to true only when a race ends with Resultado 2.
        /// </summary>
        public bool JuegoEmpezado;
        InicioJuego1 Presentacion;
        Configurar Opciones;
        Partida Correr;
        EditorCircuito Editor;
        PantallaInicio Menu;
        /// <summary>
        /// Loading indicator shared by every loading phase; Draw renders it while EstaActivo() is
        /// true, and the race start waits for it to stop.
        /// </summary>
        public IndicadorEspera Cargando;
        /// <summary>
        /// Content paths for the current loading phase, filled by IniciarCargaElementos; the first
        /// NumTexturas entries are textures and the rest are models.
        /// </summary>
        string[] Archivos;
        /// <summary>
        /// Index of the next entry in Archivos for CargarElemento; reset to 0 whenever a new list
        /// is built.
        /// </summary>
        int ArchivosCargados;
        int NumTexturas;
        Texture2D FondoAviso;
        /// <summary>
        /// True while the race's controls screen is shown; set when a race load starts, cleared by
        /// a button press after loading finishes.
        /// </summary>
        bool MostrandoControles;
        public Texture2D Botones;
        public Cue Cancion;
        /// <summary>
        /// Background thread that runs CargadorHilos.Procesar; the reference is dropped once the
        /// screen it loaded for is left.
        /// </summary>
        Thread HiloCarga;
        /// <summary>
        /// Loader for the current phase. Update polls its Completo flag each frame, and its
        /// Procesado flag then picks between opening the screen and going back to the options.
        /// </summary>
        public CargadorHilos CargadorHilos;
        /// <summary>
        /// Active settings, either read from config.sav or rebuilt by CrearPorDefecto; its volm
        /// value is what the music volume goes back to after being muted.
        /// </summary>
        public DatosCircuito.ParConfig ParConfig;
        public StorageContainer ContainerConfig;
        SpriteFont Fuente2;
        public StorageDevice DispositivoConfig = null;
        public StorageContainer Container = null;
        public bool DeviceSignedIn = false;
        public StorageDevice DispositivoCircuitos = null;
        public string NombreContenedorCircuitos = "ElectricRacingCar_Circuits";
        public string NombreContenedorConfig = "ElectricRacingCar_Save";
        public float VolFinal = 1f;
        /// <summary>
        /// Step of the settings read: 0 idle, 1 open the container, 2 wait for the open to finish,
        /// 3 read the file. Any non-zero step takes the place of the Estado switch for that frame.
        /// </summary>
        int PasoLecturaConfig;
        /// <summary>
        /// Handle of the pending BeginOpenContainer call, polled in step 2 and passed to
        /// EndOpenContainer.
        /// </summary>
        IAsyncResult Resultado;
        /// <summary>
        /// Remembers that the music volume was forced to zero, so the volume is only set again when
        /// MediaPlayer.GameHasControl changes, not every frame.
        /// </summary>
        bool MusicaSilenciada;
        /// <summary>
        /// Last measured frame rate, updated once per 60 Draw calls.
        /// </summary>
        int FramesSegundo;
        int FramesAcumulados;
        double AcumuladoSegundos;
        /// <summary>
        /// When true, Draw prints the frame rate in the top-left corner.
        /// </summary>
        bool Depurar = false;

        /// <summary>
        /// Sets the screen to 1280x720 with vertical sync and multisampling, and starts in the
        /// Cargando state so the first Update begins the intro. The GamerServicesComponent is what
        /// makes Gamer.SignedInGamers usable in Update.
        /// </summary>
        public Principal()
        {
            Graphic = new GraphicsDeviceManager(this);
            Graphic.PreferredBackBufferWidth = 1280;
            Graphic.PreferredBackBufferHeight = 720;
            Graphic.SynchronizeWithVerticalRetrace = true;
            Graphic.PreferMultiSampling = true;
            Estado = EstadosPrincipales.Cargando;
            Content.RootDirectory = "Content";           
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        /// <summary>
        /// Sets the language and the default arguments, then builds default settings.
        /// CrearPorDefecto runs here before base.Initialize calls LoadContent, where Audio.Init
        /// happens, which is why CrearPorDefecto checks Audio.InitDone before touching volumes.
        /// </summary>
        protected override void Initialize()
        {            
            Traductor.ElegirIdiomaSistema(Content);
            Traductor.ElegirIdioma(Traductor.Idiomas.Español);
            Args = new Argumentos(false, 4);
            JuegoEmpezado = false;
            MostrandoControles = false;
            CrearPorDefecto();
            base.Initialize();
        }

        /// <summary>
        /// Loads the font and textures that this class draws itself. Cargando must exist before the
        /// first Draw, because Draw calls Cargando.EstaActivo() every frame.
        /// </summary>
        protected override void LoadContent()
        {
            Batch = new SpriteBatch(GraphicsDevice);
            Fuente2 = Content.Load<SpriteFont>("Fuentes/Menu25");
            Cargando = new IndicadorEspera(Content.Load<Texture2D>("Graficos/IconoCarga01"), Fuente2);
            FondoAviso = Content.Load<Texture2D>("Graficos/Mando");
            Botones = Content.Load<Texture2D>("Graficos/Botones");
            Audio.Init();            
        }

        protected override void UnloadContent()
        {

        }

        /// <summary>
        /// Order matters: input and timer first, then the sign-out check, then either one
        /// settings-read step or one state transition, then music muting and the audio engine
        /// update. Each branch of the switch does one transition per frame, so a screen change such
        /// as Menu to EnMenu takes effect over successive frames.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            EntradaMando.Actualiza();
            Contador.Tiempo(gameTime.TotalGameTime);
            // The sign-out check only runs once player one has an input state entry to take the
            // controller index from.
            if (EntradaMando.EstadosJug[0] != null)
            {                
                // If a profile was signed in but none is now signed in on player one's controller,
                // the options or race screen is torn down and Estado goes to Menu. The next switch
                // pass then builds a fresh menu screen.
                if (DeviceSignedIn && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando] == null)
                {
                    // Leaving the options also stops any playing song at once and clears Cancion,
                    // so no cue keeps playing under the new menu.
                    if (Estado == EstadosPrincipales.Opciones)
                    {
                        Estado = EstadosPrincipales.Menu;
                        Components.Remove(Opciones);
                        Opciones.Finish();
                        Opciones = null;
                        if (Cancion != null)
                        {
                            Cancion.Stop(AudioStopOptions.Immediate);
                            Cancion = null;
                        }
                    }
                    // The race component is removed from Components before Terminar, so it is no
                    // longer updated or drawn while it shuts down.
                    if (Estado == EstadosPrincipales.Corriendo)
                    {
                        Estado = EstadosPrincipales.Menu;
                        Components.Remove(Correr);
                        Correr.Terminar();
                        Correr = null;
                    }
                }

            }
            // Example: SalirMenu with a connected device sets step 1 and Estado to
            // CargandoOpciones. The next frames run step 1, then step 2 until the open completes,
            // then step 3, and only after that does the switch run CargandoOpciones.
            if (PasoLecturaConfig == 1)
            {
                if (this.DispositivoConfig != null || this.DispositivoConfig.IsConnected)
                {                    
                    try
                    {
                        // Only starts the open; the result is collected in step 2 on a later
                        // frame, so Update does not block.
                        Resultado = this.DispositivoConfig.BeginOpenContainer(NombreContenedorConfig, null, null);
                        PasoLecturaConfig = 2;
                    }
                    catch
                    {
                        CrearPorDefecto();
                        PasoLecturaConfig = 0;
                    }
                }
                else
                {
                    CrearPorDefecto();
                    PasoLecturaConfig = 0;
                }
            }
            else if (PasoLecturaConfig == 2)
            {
                // Polled once per frame; nothing happens until the asynchronous open has finished.
                if (Resultado.IsCompleted)
                {
                    try
                    {
                        // On success moves to step 3; if EndOpenContainer throws or returns null,
                        // defaults are built and the read ends.
                        ContainerConfig = this.DispositivoConfig.EndOpenContainer(Resultado);
                        PasoLecturaConfig = 3;
                    }
                    catch
                    {
                        if (ContainerConfig != null) ContainerConfig.Dispose();
                        CrearPorDefecto();
                        PasoLecturaConfig = 0;
                    }
                    if (ContainerConfig == null)
                    {
                        CrearPorDefecto();
                        PasoLecturaConfig = 0;
                    }
                }
            }
            else if (PasoLecturaConfig == 3)
            {
                // A missing config.sav gives default settings; the container is still disposed
                // below.
                if (ContainerConfig.FileExists("config.sav"))
                {
                    try
                    {
                        System.IO.Stream Data = ContainerConfig.OpenFile("config.sav", System.IO.FileMode.Open);
                        try
                        {
                            // Deserializes the whole settings object, then applies its volumes.
                            // Music volume is set to 0 when MediaPlayer.GameHasControl is false,
                            // meaning the game does not control media playback.
                            XmlSerializer Serializador = new XmlSerializer(typeof(DatosCircuito.ParConfig));
                            ParConfig = (DatosCircuito.ParConfig)Serializador.Deserialize(Data);
                            if (MediaPlayer.GameHasControl) Audio.SetVolumen(ParConfig.vole, ParConfig.volm);
                            else Audio.SetVolumen(ParConfig.vole, 0);
                        }
                        catch
                        {
                            // A file that fails to deserialize is replaced by default settings;
                            // the stream is still closed afterwards.
                            CrearPorDefecto();
                        }
                        Data.Close();
                    }
                    catch
                    {
                        // Reached if OpenFile itself throws; the stream was never assigned, so
                        // only defaults are built.
                        CrearPorDefecto();
                    }
                }
                else
                {
                    CrearPorDefecto();
                }
                // Every path through step 3 disposes the container and returns to step 0, so the
                // state switch runs again on the next frame.
                ContainerConfig.Dispose();
                PasoLecturaConfig = 0;
            }
            else
            {
                switch (Estado)
                {

                    // Both the startup state and Inicio create the intro screen and move straight
                    // to Presentando, which waits.
                    case EstadosPrincipales.Cargando:
                    case EstadosPrincipales.Inicio:
                        Presentacion = new InicioJuego1(this);
                        Components.Add(Presentacion);
                        Estado = EstadosPrincipales.Presentando;
                        break;

                    case EstadosPrincipales.Presentando:
                        break;

                    // Removes the intro from Components before PonFin, then moves to Menu so the
                    // next frame builds the menu screen.
                    case EstadosPrincipales.SalirPresentacion:
                        Components.Remove(Presentacion);
                        Presentacion.PonFin();
                        Presentacion = null;
                        Estado = EstadosPrincipales.Menu;
                        break;

                    // A new PantallaInicio is created on every entry to Menu, including after a
                    // sign-out or when the options return -1.
                    case EstadosPrincipales.Menu:
                        Menu = new PantallaInicio(this);
                        Components.Add(Menu);
                        Estado = EstadosPrincipales.EnMenu;
                        break;

                    case EstadosPrincipales.EnMenu:
                        break;

                    // Leaving the menu starts the settings read only if a storage device is set
                    // and connected; otherwise defaults are built at once. Either way the options
                    // load follows.
                    case EstadosPrincipales.SalirMenu:
                        Components.Remove(Menu);
                        Menu.Descargar();
                        Menu = null;
                        if (DispositivoConfig != null && DispositivoConfig.IsConnected)
                        {
                            PasoLecturaConfig = 1;
                        }
                        else
                        {
                            CrearPorDefecto();
                        }
                        Estado = EstadosPrincipales.CargandoOpciones;
                        break;

                    // Builds the 8-texture options list, creates the options screen, then starts a
                    // thread that loads into Opciones.MenuContent. Opciones is not added to
                    // Components yet, so it is neither updated nor drawn before its content is
                    // ready.
                    case EstadosPrincipales.CargandoOpciones:
                        IniciarCargaElementos(0);                            
                        Opciones = new Configurar(this);                       
                        Estado = EstadosPrincipales.TerminandoCargaOpciones;
                        CargadorHilos = new CargadorHilos(Opciones.MenuContent, Archivos, NumTexturas, CargadorHilos.Lista.Opciones, null, null, GraphicsDevice);
                        HiloCarga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        HiloCarga.Start();
                        break;

                    case EstadosPrincipales.TerminandoCargaOpciones:
                        // Once the loader reports Completo, the options screen becomes active and
                        // the indicator stops.
                        if (CargadorHilos.Completo)
                        {
                            Components.Add(Opciones);
                            Estado = EstadosPrincipales.Opciones;
                            Cargando.Detener();
                        }
                        break;

                    case EstadosPrincipales.Opciones:
                        
                        break;

                    // Selection 3 requests exit, 0 starts a race, 4 opens the editor and -1
                    // returns to the menu. In each case the options screen is then removed and
                    // finished, and the loader references are dropped.
                    case EstadosPrincipales.SalirOpciones:
                        if (Opciones.Selection == 3)
                        {
                            this.Exit();
                        }
                        else if (Opciones.Selection == 0)
                        {
                            Estado = EstadosPrincipales.Correr;
                        }
                        else if (Opciones.Selection == 4)
                        {
                            Estado = EstadosPrincipales.Editor;
                        }
                        else if (Opciones.Selection == -1)
                        {
                            Estado = EstadosPrincipales.Menu;
                        }
                        Components.Remove(Opciones);
                        Opciones.Finish();
                        Opciones = null;
                        CargadorHilos = null;
                        HiloCarga = null;
                        break;


                    // Builds the 120-entry race list and shows the controls screen while loading.
                    // A negative Args.modo uses the CorrerCircuito list; 0 or above uses Correr.
                    // Both pass Args.circuitos and Args.circuito.
                    case EstadosPrincipales.Correr:
                        IniciarCargaElementos(1);
                        MostrandoControles = true;
                        Correr = new Partida(this);
                        Estado = EstadosPrincipales.CargandoCorrer;
                        if(Args.modo < 0)
                            CargadorHilos = new CargadorHilos(Correr.contenedor, Archivos, NumTexturas, CargadorHilos.Lista.CorrerCircuito, Args.circuitos, Args.circuito, GraphicsDevice);
                        else
                            CargadorHilos = new CargadorHilos(Correr.contenedor, Archivos, NumTexturas, CargadorHilos.Lista.Correr, Args.circuitos, Args.circuito, GraphicsDevice);
                        HiloCarga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        HiloCarga.Start();
                        break;

                    // When loading completes, Procesado false means the race can start, so the
                    // indicator is stopped. Procesado true drops the Partida and sends the flow
                    // back to CargandoOpciones.
                    case EstadosPrincipales.CargandoCorrer:
                        if (CargadorHilos.Completo)
                        {
                            if (!CargadorHilos.Procesado)
                            {                                
                                Cargando.Detener();
                            }
                            else
                            {
                                Correr = null;
                                Estado = EstadosPrincipales.CargandoOpciones;
                            }

                        }
                        // Input is only read once the indicator has stopped, so a press during
                        // loading is ignored. The first A or Start press hides the controls
                        // screen, and the next frame adds the race and moves to Corriendo.
                        if (!Cargando.EstaActivo())
                        {
                            if (MostrandoControles && (EntradaMando.Pulsado(Jugador.Uno, Buttons.A) || EntradaMando.Pulsado(Jugador.Uno, Buttons.Start)))
                            {
                                MostrandoControles = false;
                            }
                            else if (!MostrandoControles)
                            {
                                Components.Add(Correr);
                                Estado = EstadosPrincipales.Corriendo;
                            }
                        }
                        break;

                    case EstadosPrincipales.Corriendo:
                        break;

                    // Resultado 0 and 2 both go back to the options (2 also sets JuegoEmpezado),
                    // while 1 goes to Correr, which rebuilds the list and reloads all race
                    // content.
                    case EstadosPrincipales.SalirCorrer:
                        if (Correr.Resultado == 0)
                        {
                            Components.Remove(Correr);
                            Correr.Terminar();
                            Correr = null;
                            Estado = EstadosPrincipales.CargandoOpciones;
                        }
                        else if (Correr.Resultado == 1)
                        {
                            Components.Remove(Correr);
                            Correr.Terminar();
                            Correr = null;
                            Estado = EstadosPrincipales.Correr;
                        }
                        else if (Correr.Resultado == 2)
                        {
                            Components.Remove(Correr);
                            Correr.Terminar();
                            Correr = null;
                            Estado = EstadosPrincipales.CargandoOpciones;
                            JuegoEmpezado = true;
                        }
                        CargadorHilos = null;
                        HiloCarga = null;
                        break;

                    // Same teardown as a race ending with Resultado 1, leading to a full reload
                    // through the Correr state.
                    case EstadosPrincipales.ReiniciarCorrer:
                        Components.Remove(Correr);
                        Correr.Terminar();
                        Correr = null;
                        Estado = EstadosPrincipales.Correr;
                        break;

                    // Builds the 104-entry editor list. Args.modo equal to -1 loads the Editor
                    // list without circuit arguments; any other value loads EditorCircuito with
                    // them. Example: modo -2 starts a race with CorrerCircuito but the editor with
                    // EditorCircuito, because the tests differ (< 0 and == -1).
                    case EstadosPrincipales.Editor:
                        IniciarCargaElementos(2);
                        Editor = new EditorCircuito(this);
                        Estado = EstadosPrincipales.TerminarEditor;
                        if(Args.modo == -1)
                            CargadorHilos = new CargadorHilos(Editor.Contenedor, Archivos, NumTexturas, CargadorHilos.Lista.Editor, null, null, GraphicsDevice);
                        else
                            CargadorHilos = new CargadorHilos(Editor.Contenedor, Archivos, NumTexturas, CargadorHilos.Lista.EditorCircuito, Args.circuitos, Args.circuito, GraphicsDevice);
                        HiloCarga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        HiloCarga.Start();
                        break;

                    // Like the race load, but with no controls screen: on success the editor is
                    // added at once and Estado becomes Editando. If Procesado is true, the editor
                    // is dropped and the options reload.
                    case EstadosPrincipales.TerminarEditor:
                        if (CargadorHilos.Completo)
                        {
                            if (!CargadorHilos.Procesado)
                            {
                                Cargando.Detener();
                                Components.Add(Editor);
                                Estado = EstadosPrincipales.Editando;
                            }
                            else
                            {
                                Editor = null;
                                Estado = EstadosPrincipales.CargandoOpciones;
                            }                                                                                   
                        }
                        break;

                    case EstadosPrincipales.Editando:
                        break;

                    // Removes the editor from Components before Detener, then reloads the options
                    // screen.
                    case EstadosPrincipales.SalirEditor:
                        Components.Remove(Editor);
                        Editor.Detener();
                        Editor = null;
                        Estado = EstadosPrincipales.CargandoOpciones;
                        break;

                }

            }
            // Mutes only the music when the game loses media control, keeping Audio.EffectsVolume
            // for effects, and restores ParConfig.volm when control returns. MusicaSilenciada
            // limits each change to one call per transition.
            if (!MediaPlayer.GameHasControl)
            {
                if (!MusicaSilenciada)
                {
                    Audio.SetVolumen(Audio.EffectsVolume, 0);
                    MusicaSilenciada = true;
                }
            }
            else
            {
                if (MusicaSilenciada)
                {
                    Audio.SetVolumen(Audio.EffectsVolume, ParConfig.volm);
                    MusicaSilenciada = false;
                }
            }
            // The audio engine is updated once per frame, after any volume change made above.
            Audio.AudioEngine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// Builds settings from the current language with both volumes at 10 and a 24-entry circ
        /// array: three 0 values followed by twenty-one -1 values. Volumes are only applied once
        /// Audio reports InitDone, so the call from Initialize only sets the fields.
        /// </summary>
        void CrearPorDefecto()
        {
            ParConfig = new DatosCircuito.ParConfig();
            ParConfig.idi = (short)Traductor.IdiomaActual;
            ParConfig.volm = 10;
            ParConfig.vole = 10;
            ParConfig.circ = new int[] { 0, 0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            if (Audio.InitDone)
            {
                if (MediaPlayer.GameHasControl) Audio.SetVolumen(ParConfig.vole, ParConfig.volm);
                else Audio.SetVolumen(ParConfig.vole, 0);
            }
        }

        /// <summary>
        /// Draws this class's own overlays first, then the components through base.Draw, then the
        /// optional frame-rate text, so active screens draw over the loading visuals.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            if (Cargando.EstaActivo())
            {
                Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Cargando.Dibujar(Batch);
                Batch.End();
            }
            // The controls screen covers the race load: a background image plus four labels. Each
            // label is centred on its position by using half its measured size as the origin.
            if (Estado == EstadosPrincipales.CargandoCorrer && MostrandoControles)
            {
                Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Batch.Draw(FondoAviso, new Vector2(0, 0), Color.White);
                Batch.DrawString(Fuente2, Traductor.ObtenerTexto(Cadena.Acelerar), new Vector2(750, 206), Color.White, 0, Fuente2.MeasureString(Traductor.ObtenerTexto(Cadena.Acelerar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.ObtenerTexto(Cadena.Frenar), new Vector2(525, 206), Color.White, 0, Fuente2.MeasureString(Traductor.ObtenerTexto(Cadena.Frenar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.ObtenerTexto(Cadena.Girar), new Vector2(543, 500), Color.White, 0, Fuente2.MeasureString(Traductor.ObtenerTexto(Cadena.Girar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.ObtenerTexto(Cadena.Turbo), new Vector2(735, 500), Color.White, 0, Fuente2.MeasureString(Traductor.ObtenerTexto(Cadena.Turbo)) / 2, 1, SpriteEffects.None, 0);
                // The continue prompt appears only once the indicator has stopped, which is also
                // when Update starts reading the A/Start press. The prompt is centred horizontally
                // at x 640, and the button icon is placed at x 580 for Fran and 605 for other
                // languages.
                if (!Cargando.EstaActivo())
                {
                    Batch.DrawString(Fuente2, Traductor.ObtenerTexto(Cadena.PulsaContinuar), new Vector2(640 - Fuente2.MeasureString(Traductor.ObtenerTexto(Cadena.PulsaContinuar)).X / 2, 600), Color.Orange);
                    if (Traductor.IdiomaActual == Traductor.Idiomas.Fran)
                        Batch.Draw(Botones, new Vector2(580, 608), UiRect.RectSimple(Recorte.BotonA), Color.White);
                    else
                        Batch.Draw(Botones, new Vector2(605, 608), UiRect.RectSimple(Recorte.BotonA), Color.White);
                }
                Batch.End();
            }
            base.Draw(gameTime);
            // Every 60 Draw calls the rate is 60 divided by the seconds since the last
            // measurement. For example, 60 frames in 1.0 s gives 60, and in 1.2 s gives 50.
            // Resetting to 1 keeps each later window at exactly 60 calls.
            if (FramesAcumulados == 60)
            {
                FramesSegundo = (int)Math.Round(60 / (gameTime.TotalGameTime.TotalSeconds - AcumuladoSegundos));
                FramesAcumulados = 1;
                AcumuladoSegundos = gameTime.TotalGameTime.TotalSeconds;
            }
            else FramesAcumulados++;
            if (Depurar)
            {
                Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Batch.DrawString(Fuente2, "FPS: " + FramesSegundo, new Vector2(10, 10), Color.White);
                Batch.End();
            }
        }

        /// <summary>
        /// Starts the indicator, resets ArchivosCargados and picks a path list with its texture
        /// count. Tipo 0 gives 8 textures, Tipo 1 gives 120 paths (89 textures, then 31 models) and
        /// Tipo 2 gives 104 paths (75 textures, then 29 models). Textures must stay before models
        /// and NumTexturas must match when entries are added. Any other Tipo keeps the previous
        /// list.
        /// </summary>
        void IniciarCargaElementos(int Tipo)
        {
            Cargando.Iniciar();
            ArchivosCargados = 0;
            if (Tipo == 0)
            {
                Archivos = new string[8]
                {
                    "Graficos/ImagCoches",                    
                    "Graficos/Menu",
                    "Graficos/MenuCorrer",
                    "Graficos/MenuCrear",
                    "Graficos/MenuCreditos",
                    "Graficos/MenuOpciones",
                    "Graficos/MenuPrincipal",
                    "Graficos/ImgCircuitos"                   
                };
                NumTexturas = 8;
            }
            else if (Tipo == 1)
            {
                Archivos = new string[120]
                {
                    "Graficos/ImagCoches",
                    "Graficos/IconoCarga01",
                    "Graficos/Partida",
                    "Graficos/EditorObjetos",
                    "Graficos/Botones",
                    "Model/Tex_Arbol01",
                    "Model/Tex_Bandera01",
                    "Model/Tex_Bandera02",
                    "Model/Tex_Bandera03",
                    "Model/Tex_Bandera04",
                    "Model/Tex_Bandera05",
                    "Model/Tex_Bandera06",
                    "Model/Tex_Bandera07",
                    "Model/Tex_Bandera08",
                    "Model/Tex_Bandera09",
                    "Model/Tex_Bandera10",
                    "Model/Tex_Bandera11",
                    "Model/Tex_BaseArena",
                    "Model/Tex_BaseArena2",
                    "Model/Tex_BaseArena3",
                    "Model/Tex_BaseArena4",
                    "Model/Tex_BaseArena5",
                    "Model/Tex_BaseArena6",
                    "Model/Tex_BaseArena7",
                    "Model/Tex_BaseArena8",
                    "Model/Tex_BaseCem1",
                    "Model/Tex_BaseCem2",
                    "Model/Tex_BaseCem3",
                    "Model/Tex_BaseCem4",
                    "Model/Tex_BaseCem5",
                    "Model/Tex_BaseHierba",
                    "Model/Tex_BaseHierba_Tierra",
                    "Model/Tex_BaseHierba_Tierra2",
                    "Model/Tex_BaseHierba_Tierra3",
                    "Model/Tex_BaseHierba_Tierra4",
                    "Model/Tex_BaseHierba_Tierra5",
                    "Model/Tex_BaseHierba2",
                    "Model/Tex_BaseHierba3",
                    "Model/Tex_BaseHierba4",
                    "Model/Tex_BaseHierba5",
                    "Model/Tex_BaseHierba6",
                    "Model/Tex_BaseHierba7",
                    "Model/Tex_BaseHierba8",
                    "Model/Tex_BaseHierba9",
                    "Model/Tex_BaseHierba10",
                    "Model/Tex_BaseHierba11",
                    "Model/Tex_BaseTierra",
                    "Model/Tex_BaseTierra3",
                    "Model/Tex_BaseTierra4",
                    "Model/Tex_Baul",
                    "Model/Tex_CajaCarton",
                    "Model/Tex_EquipoMusica",
                    "Model/Tex_Estanteria",
                    "Model/Tex_Grada",
                    "Model/Tex_Grada02",
                    "Model/Tex_InteriorBaul",
                    "Model/Tex_Letrero01",
                    "Model/Tex_Letrero02",
                    "Model/Tex_Letrero03",
                    "Model/Tex_Meta",
                    "Model/Tex_Neumaticos01",
                    "Model/Tex_Neumaticos02",
                    "Model/Tex_Neumaticos03",
                    "Model/Tex_Neumaticos04",
                    "Model/Tex_Neumaticos05",
                    "Model/Tex_Neumaticos06",
                    "Model/Tex_Pared",
                    "Model/Tex_Persiana",
                    "Model/Tex_Piedra01",
                    "Model/Tex_PistaCruzada01",
                    "Model/Tex_PistaCurva01",
                    "Model/Tex_PistaMeta01",
                    "Model/Tex_PistaRecta01",
                    "Model/Tex_Valla",
                    "Model/Tex_Valla02",
                    "Model/Tex_Normales",
                    "Model/Tex_Suelo",
                    "Model/Tex_Coche01-1",
                    "Model/Tex_Coche01-2",
                    "Model/Tex_Coche01-3",
                    "Model/Tex_Coche01Brillo",
                    "Model/Tex_Coche02-1",
                    "Model/Tex_Coche02-2",
                    "Model/Tex_Coche02-3",
                    "Model/Tex_Coche02Brillo",
                    "Model/Tex_Coche03-1",
                    "Model/Tex_Coche03-2",
                    "Model/Tex_Coche03-3",
                    "Model/Tex_Coche03Brillo",
                    "Model/Mod_Arbol",
                    "Model/Mod_Bandera",
                    "Model/Mod_Baul",
                    "Model/Mod_CajaCarton2",
                    "Model/Mod_EquipoMusica",
                    "Model/Mod_Estanteria",
                    "Model/Mod_Grada",
                    "Model/Mod_Grada02",
                    "Model/Mod_Grada03",
                    "Model/Mod_IntBaul",
                    "Model/Mod_Letrero",
                    "Model/Mod_Meta",
                    "Model/Mod_Neumaticos",
                    "Model/Mod_Pared",
                    "Model/Mod_Persiana",
                    "Model/Mod_Piedra",
                    "Model/Mod_PistaCurvaDe",
                    "Model/Mod_PistaCurvaIz",
                    "Model/Mod_PistaRecta",
                    "Model/Mod_PistaRectaMedia",
                    "Model/Mod_PistaSemiCurvaDe",
                    "Model/Mod_PistaSemiCurvaIz",
                    "Model/Mod_Rodapie",
                    "Model/Mod_Valla",
                    "Model/Mod_Valla2",
                    "Model/Mod_Suelo",
                    "Model/Mod_Coche01",
                    "Model/Mod_Coche02",
                    "Model/Mod_Coche03",
                    "Model/Mod_SueloM",                   
                    "Model/Mod_Base"
                };
                NumTexturas = 89;
            }
            else if (Tipo == 2)
            {
                Archivos = new string[104]
                {
                    "Graficos/IconoCarga01",
                    "Graficos/EditorObjetos",
                    "Graficos/Elementos",
                    "Model/Tex_Arbol01",
                    "Model/Tex_Bandera01",
                    "Model/Tex_Bandera02",
                    "Model/Tex_Bandera03",
                    "Model/Tex_Bandera04",
                    "Model/Tex_Bandera05",
                    "Model/Tex_Bandera06",
                    "Model/Tex_Bandera07",
                    "Model/Tex_Bandera08",
                    "Model/Tex_Bandera09",
                    "Model/Tex_Bandera10",
                    "Model/Tex_Bandera11",
                    "Model/Tex_BaseArena",
                    "Model/Tex_BaseArena2",
                    "Model/Tex_BaseArena3",
                    "Model/Tex_BaseArena4",
                    "Model/Tex_BaseArena5",
                    "Model/Tex_BaseArena6",
                    "Model/Tex_BaseArena7",
                    "Model/Tex_BaseArena8",
                    "Model/Tex_BaseCem1",
                    "Model/Tex_BaseCem2",
                    "Model/Tex_BaseCem3",
                    "Model/Tex_BaseCem4",
                    "Model/Tex_BaseCem5",
                    "Model/Tex_BaseHierba",
                    "Model/Tex_BaseHierba_Tierra",
                    "Model/Tex_BaseHierba_Tierra2",
                    "Model/Tex_BaseHierba_Tierra3",
                    "Model/Tex_BaseHierba_Tierra4",
                    "Model/Tex_BaseHierba_Tierra5",
                    "Model/Tex_BaseHierba2",
                    "Model/Tex_BaseHierba3",
                    "Model/Tex_BaseHierba4",
                    "Model/Tex_BaseHierba5",
                    "Model/Tex_BaseHierba6",
                    "Model/Tex_BaseHierba7",
                    "Model/Tex_BaseHierba8",
                    "Model/Tex_BaseHierba9",
                    "Model/Tex_BaseHierba10",
                    "Model/Tex_BaseHierba11",
                    "Model/Tex_BaseTierra",
                    "Model/Tex_BaseTierra3",
                    "Model/Tex_BaseTierra4",
                    "Model/Tex_Baul",
                    "Model/Tex_CajaCarton",
                    "Model/Tex_EquipoMusica",
                    "Model/Tex_Estanteria",
                    "Model/Tex_Grada",
                    "Model/Tex_Grada02",
                    "Model/Tex_InteriorBaul",
                    "Model/Tex_Letrero01",
                    "Model/Tex_Letrero02",
                    "Model/Tex_Letrero03",
                    "Model/Tex_Meta",
                    "Model/Tex_Neumaticos01",
                    "Model/Tex_Neumaticos02",
                    "Model/Tex_Neumaticos03",
                    "Model/Tex_Neumaticos04",
                    "Model/Tex_Neumaticos05",
                    "Model/Tex_Neumaticos06",
                    "Model/Tex_Pared",
                    "Model/Tex_Persiana",
                    "Model/Tex_Piedra01",
                    "Model/Tex_PistaCruzada01",
                    "Model/Tex_PistaCurva01",
                    "Model/Tex_PistaMeta01",
                    "Model/Tex_PistaRecta01",
                    "Model/Tex_Valla",
                    "Model/Tex_Valla02",
                    "Model/Tex_Normales",
                    "Model/Tex_Suelo",
                    "Model/Mod_Arbol",
                    "Model/Mod_Bandera",
                    "Model/Mod_Baul",
                    "Model/Mod_CajaCarton2",
                    "Model/Mod_EquipoMusica",
                    "Model/Mod_Estanteria",
                    "Model/Mod_Grada",
                    "Model/Mod_Grada02",
                    "Model/Mod_Grada03",
                    "Model/Mod_IntBaul",
                    "Model/Mod_Letrero",
                    "Model/Mod_Meta",
                    "Model/Mod_Neumaticos",
                    "Model/Mod_Pared",
                    "Model/Mod_Persiana",
                    "Model/Mod_Piedra",
                    "Model/Mod_PistaCurvaDe",
                    "Model/Mod_PistaCurvaIz",
                    "Model/Mod_PistaRecta",
                    "Model/Mod_PistaRectaMedia",
                    "Model/Mod_PistaSemiCurvaDe",
                    "Model/Mod_PistaSemiCurvaIz",
                    "Model/Mod_Rodapie",
                    "Model/Mod_Valla",
                    "Model/Mod_Valla2",
                    "Model/Mod_Suelo",
                    "Model/Mod_Esfera",
                    "Model/Mod_Base",
                    "Model/Mod_Cubo"
                };
                NumTexturas = 75;
            }
        }

        /// <summary>
        /// Loads one entry per call into the given content manager: a Texture2D while the index is
        /// below NumTexturas, a Model after that. Once the index reaches the list length, it stops
        /// the indicator instead. Example: with the 8-texture list, calls one to eight load
        /// textures and the ninth stops the indicator.
        /// </summary>
        void CargarElemento(Microsoft.Xna.Framework.Content.ContentManager cont)
        {
            if (ArchivosCargados < Archivos.Length)
            {
                if (ArchivosCargados < NumTexturas)
                {
                    cont.Load<Texture2D>(Archivos[ArchivosCargados]);
                }
                else
                {
                    cont.Load<Model>(Archivos[ArchivosCargados]);
                }
                ArchivosCargados++;
            }
            else Cargando.Detener();
        }
    }
}
