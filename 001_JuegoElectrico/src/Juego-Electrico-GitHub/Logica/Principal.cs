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
        public GraphicsDeviceManager Graphic;
        SpriteBatch Batch;
        public EstadosPrincipales Estado;
        public Argumentos Args;
        public bool JuegoEmpezado;
        InicioJuego1 Presentacion;
        Configurar Opciones;
        Partida Correr;
        EditorCircuito Editor;
        PantallaInicio Menu;
        public IndicadorEspera Cargando;
        string[] Archivos;
        int Terminado;
        int NumTexturas;
        Texture2D FondoAviso;
        bool TodosArchivos;
        public Texture2D Botones;
        public Cue Cancion;
        Thread Carga;
        public CargadorHilos CargadorHilos;
        public DatosCircuito.ParConfig ParConfig;
        public StorageContainer ContainerConfig;
        SpriteFont Fuente2;
        public StorageDevice device = null;
        public StorageContainer Container = null;
        public bool DeviceSignedIn = false;
        public StorageDevice device2 = null;
        public string ContainerName1 = "ElectricRacingCar_Circuits";
        public string FileName = "ElectricRacingCar_Save";
        public float VolFinal = 1f;
        int ContLeerAlmacenamiento;
        IAsyncResult Resultado;
        bool ProcContenAbierto;
        int FramesSegundo;
        int FramesAcumulados;
        double AcumuladoSegundos;
        bool Depurar = false;
        // Nombres con que llaman al juego las pantallas (lllll)
        public ref GraphicsDeviceManager ll1ll => ref Graphic;
        public ref EstadosPrincipales ll1l1 => ref Estado;
        public ref StorageDevice ll1Il => ref device;
        public ref bool ll1I1 => ref DeviceSignedIn;
        public ref StorageDevice ll11l => ref device2;
        public ref string ll11I => ref ContainerName1;
        public ref string ll111 => ref FileName;
        public ref Argumentos lIlll => ref Args;
        public ref bool lIllI => ref JuegoEmpezado;
        public ref Texture2D lIIII => ref Botones;
        public ref Cue lIII1 => ref Cancion;
        public ref float lII1l => ref VolFinal;
        public ref CargadorHilos lII11 => ref CargadorHilos;
        public ref DatosCircuito.ParConfig lI1l1 => ref ParConfig;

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

        protected override void Initialize()
        {            
            Traductor.Inicializar(Content);
            Traductor.Cambiar(Traductor.Idiomas.lIll1);
            Args = new Argumentos(false, 4);
            JuegoEmpezado = false;
            TodosArchivos = false;
            CrearPorDefecto();
            base.Initialize();
        }

        protected override void LoadContent()
        {
            Batch = new SpriteBatch(GraphicsDevice);
            Fuente2 = Content.Load<SpriteFont>("Fuentes/Menu25");
            Cargando = new IndicadorEspera(Content.Load<Texture2D>("Graficos/IconoCarga01"), Fuente2);
            FondoAviso = Content.Load<Texture2D>("Graficos/Mando");
            Botones = Content.Load<Texture2D>("Graficos/Botones");
            Audio.CargarSonidos();            
        }

        protected override void UnloadContent()
        {

        }

        protected override void Update(GameTime gameTime)
        {
            EntradaMando.Update();
            Contador.Tiempo(gameTime.TotalGameTime);
            if (EntradaMando.Jugadores[0] != null)
            {                
                if (DeviceSignedIn && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[EntradaMando.Jugadores[0].PlayerIndex] == null)
                {
                    if (Estado == EstadosPrincipales.Opciones)
                    {
                        Estado = EstadosPrincipales.Menu;
                        Components.Remove(Opciones);
                        Opciones.Terminar();
                        Opciones = null;
                        if (Cancion != null)
                        {
                            Cancion.Stop(AudioStopOptions.Immediate);
                            Cancion = null;
                        }
                    }
                    if (Estado == EstadosPrincipales.Corriendo)
                    {
                        Estado = EstadosPrincipales.Menu;
                        Components.Remove(Correr);
                        Correr.Terminar();
                        Correr = null;
                    }
                }

            }
            if (ContLeerAlmacenamiento == 1)
            {
                if (this.device != null || this.device.IsConnected)
                {                    
                    try
                    {
                        Resultado = this.device.BeginOpenContainer(FileName, null, null);
                        ContLeerAlmacenamiento = 2;
                    }
                    catch
                    {
                        CrearPorDefecto();
                        ContLeerAlmacenamiento = 0;
                    }
                }
                else
                {
                    CrearPorDefecto();
                    ContLeerAlmacenamiento = 0;
                }
            }
            else if (ContLeerAlmacenamiento == 2)
            {
                if (Resultado.IsCompleted)
                {
                    try
                    {
                        ContainerConfig = this.device.EndOpenContainer(Resultado);
                        ContLeerAlmacenamiento = 3;
                    }
                    catch
                    {
                        if (ContainerConfig != null) ContainerConfig.Dispose();
                        CrearPorDefecto();
                        ContLeerAlmacenamiento = 0;
                    }
                    if (ContainerConfig == null)
                    {
                        CrearPorDefecto();
                        ContLeerAlmacenamiento = 0;
                    }
                }
            }
            else if (ContLeerAlmacenamiento == 3)
            {
                if (ContainerConfig.FileExists("config.sav"))
                {
                    try
                    {
                        System.IO.Stream Data = ContainerConfig.OpenFile("config.sav", System.IO.FileMode.Open);
                        try
                        {
                            XmlSerializer Serializador = new XmlSerializer(typeof(DatosCircuito.ParConfig));
                            ParConfig = (DatosCircuito.ParConfig)Serializador.Deserialize(Data);
                            if (MediaPlayer.GameHasControl) Audio.ActualizarVolumenCanciones(ParConfig.vole, ParConfig.volm);
                            else Audio.ActualizarVolumenCanciones(ParConfig.vole, 0);
                        }
                        catch
                        {
                            CrearPorDefecto();
                        }
                        Data.Close();
                    }
                    catch
                    {
                        CrearPorDefecto();
                    }
                }
                else
                {
                    CrearPorDefecto();
                }
                ContainerConfig.Dispose();
                ContLeerAlmacenamiento = 0;
            }
            else
            {
                switch (Estado)
                {

                    case EstadosPrincipales.Cargando:
                    case EstadosPrincipales.Inicio:
                        Presentacion = new InicioJuego1(this);
                        Components.Add(Presentacion);
                        Estado = EstadosPrincipales.Presentando;
                        break;

                    case EstadosPrincipales.Presentando:
                        break;

                    case EstadosPrincipales.SalirPresentacion:
                        Components.Remove(Presentacion);
                        Presentacion.PonFin();
                        Presentacion = null;
                        Estado = EstadosPrincipales.Menu;
                        break;

                    case EstadosPrincipales.Menu:
                        Menu = new PantallaInicio(this);
                        Components.Add(Menu);
                        Estado = EstadosPrincipales.EnMenu;
                        break;

                    case EstadosPrincipales.EnMenu:
                        break;

                    case EstadosPrincipales.SalirMenu:
                        Components.Remove(Menu);
                        Menu.Descargar();
                        Menu = null;
                        if (device != null && device.IsConnected)
                        {
                            ContLeerAlmacenamiento = 1;
                        }
                        else
                        {
                            CrearPorDefecto();
                        }
                        Estado = EstadosPrincipales.CargandoOpciones;
                        break;

                    case EstadosPrincipales.CargandoOpciones:
                        IniciarCargaElementos(0);                            
                        Opciones = new Configurar(this);                       
                        Estado = EstadosPrincipales.TerminandoCargaOpciones;
                        CargadorHilos = new CargadorHilos(Opciones.Principal, Archivos, NumTexturas, CargadorHilos.Lista.Opciones, null, null, GraphicsDevice);
                        Carga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        Carga.Start();
                        break;

                    case EstadosPrincipales.TerminandoCargaOpciones:
                        if (CargadorHilos.Completo)
                        {
                            Components.Add(Opciones);
                            Estado = EstadosPrincipales.Opciones;
                            Cargando.Terminar();
                        }
                        break;

                    case EstadosPrincipales.Opciones:
                        
                        break;

                    case EstadosPrincipales.SalirOpciones:
                        if (Opciones.Boton == 3)
                        {
                            this.Exit();
                        }
                        else if (Opciones.Boton == 0)
                        {
                            Estado = EstadosPrincipales.Correr;
                        }
                        else if (Opciones.Boton == 4)
                        {
                            Estado = EstadosPrincipales.Editor;
                        }
                        else if (Opciones.Boton == -1)
                        {
                            Estado = EstadosPrincipales.Menu;
                        }
                        Components.Remove(Opciones);
                        Opciones.Terminar();
                        Opciones = null;
                        CargadorHilos = null;
                        Carga = null;
                        break;


                    case EstadosPrincipales.Correr:
                        IniciarCargaElementos(1);
                        TodosArchivos = true;
                        Correr = new Partida(this);
                        Estado = EstadosPrincipales.CargandoCorrer;
                        if(Args.Modo < 0)
                            CargadorHilos = new CargadorHilos(Correr.Principal, Archivos, NumTexturas, CargadorHilos.Lista.CorrerCircuito, Args.Circuitos, Args.Circuito, GraphicsDevice);
                        else
                            CargadorHilos = new CargadorHilos(Correr.Principal, Archivos, NumTexturas, CargadorHilos.Lista.Correr, Args.Circuitos, Args.Circuito, GraphicsDevice);
                        Carga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        Carga.Start();
                        break;

                    case EstadosPrincipales.CargandoCorrer:
                        if (CargadorHilos.Completo)
                        {
                            if (!CargadorHilos.Procesado)
                            {                                
                                Cargando.Terminar();
                            }
                            else
                            {
                                Correr = null;
                                Estado = EstadosPrincipales.CargandoOpciones;
                            }

                        }
                        if (!Cargando.EnProceso())
                        {
                            if (TodosArchivos && (EntradaMando.Pulsado(Jugador.Jugador1, Buttons.A) || EntradaMando.Pulsado(Jugador.Jugador1, Buttons.Start)))
                            {
                                TodosArchivos = false;
                            }
                            else if (!TodosArchivos)
                            {
                                Components.Add(Correr);
                                Estado = EstadosPrincipales.Corriendo;
                            }
                        }
                        break;

                    case EstadosPrincipales.Corriendo:
                        break;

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
                        Carga = null;
                        break;

                    case EstadosPrincipales.ReiniciarCorrer:
                        Components.Remove(Correr);
                        Correr.Terminar();
                        Correr = null;
                        Estado = EstadosPrincipales.Correr;
                        break;

                    case EstadosPrincipales.Editor:
                        IniciarCargaElementos(2);
                        Editor = new EditorCircuito(this);
                        Estado = EstadosPrincipales.TerminarEditor;
                        if(Args.Modo == -1)
                            CargadorHilos = new CargadorHilos(Editor.l1ll1, Archivos, NumTexturas, CargadorHilos.Lista.Editor, null, null, GraphicsDevice);
                        else
                            CargadorHilos = new CargadorHilos(Editor.l1ll1, Archivos, NumTexturas, CargadorHilos.Lista.EditorCircuito, Args.Circuitos, Args.Circuito, GraphicsDevice);
                        Carga = new Thread(new ThreadStart(CargadorHilos.Procesar));
                        Carga.Start();
                        break;

                    case EstadosPrincipales.TerminarEditor:
                        if (CargadorHilos.Completo)
                        {
                            if (!CargadorHilos.Procesado)
                            {
                                Cargando.Terminar();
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

                    case EstadosPrincipales.SalirEditor:
                        Components.Remove(Editor);
                        Editor.Detener();
                        Editor = null;
                        Estado = EstadosPrincipales.CargandoOpciones;
                        break;

                }

            }
            if (!MediaPlayer.GameHasControl)
            {
                if (!ProcContenAbierto)
                {
                    Audio.ActualizarVolumenCanciones(Audio.VolumenSonidos, 0);
                    ProcContenAbierto = true;
                }
            }
            else
            {
                if (ProcContenAbierto)
                {
                    Audio.ActualizarVolumenCanciones(Audio.VolumenSonidos, ParConfig.volm);
                    ProcContenAbierto = false;
                }
            }
            Audio.Motor.Update();
            base.Update(gameTime);
        }

        void CrearPorDefecto()
        {
            ParConfig = new DatosCircuito.ParConfig();
            ParConfig.idi = (short)Traductor.Idioma;
            ParConfig.volm = 10;
            ParConfig.vole = 10;
            ParConfig.circ = new int[] { 0, 0, 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            if (Audio.Inicializado)
            {
                if (MediaPlayer.GameHasControl) Audio.ActualizarVolumenCanciones(ParConfig.vole, ParConfig.volm);
                else Audio.ActualizarVolumenCanciones(ParConfig.vole, 0);
            }
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            if (Cargando.EnProceso())
            {
                Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Cargando.Dibujar(Batch);
                Batch.End();
            }
            if (Estado == EstadosPrincipales.CargandoCorrer && TodosArchivos)
            {
                Batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Batch.Draw(FondoAviso, new Vector2(0, 0), Color.White);
                Batch.DrawString(Fuente2, Traductor.Texto(Cadena.Acelerar), new Vector2(750, 206), Color.White, 0, Fuente2.MeasureString(Traductor.Texto(Cadena.Acelerar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.Texto(Cadena.Frenar), new Vector2(525, 206), Color.White, 0, Fuente2.MeasureString(Traductor.Texto(Cadena.Frenar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.Texto(Cadena.Girar), new Vector2(543, 500), Color.White, 0, Fuente2.MeasureString(Traductor.Texto(Cadena.Girar)) / 2, 1, SpriteEffects.None, 0);
                Batch.DrawString(Fuente2, Traductor.Texto(Cadena.Turbo), new Vector2(735, 500), Color.White, 0, Fuente2.MeasureString(Traductor.Texto(Cadena.Turbo)) / 2, 1, SpriteEffects.None, 0);
                if (!Cargando.EnProceso())
                {
                    Batch.DrawString(Fuente2, Traductor.Texto(Cadena.PulsaContinuar), new Vector2(640 - Fuente2.MeasureString(Traductor.Texto(Cadena.PulsaContinuar)).X / 2, 600), Color.Orange);
                    if (Traductor.Idioma == Traductor.Idiomas.Fran)
                        Batch.Draw(Botones, new Vector2(580, 608), new Rectangle?(UiRect.ObtRectangBoton(Recorte.A)), Color.White);
                    else
                        Batch.Draw(Botones, new Vector2(605, 608), new Rectangle?(UiRect.ObtRectangBoton(Recorte.A)), Color.White);
                }
                Batch.End();
            }
            base.Draw(gameTime);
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

        void IniciarCargaElementos(int Tipo)
        {
            Cargando.Empezar();
            Terminado = 0;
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

        void CargarElemento(Microsoft.Xna.Framework.Content.ContentManager cont)
        {
            if (Terminado < Archivos.Length)
            {
                if (Terminado < NumTexturas)
                {
                    cont.Load<Texture2D>(Archivos[Terminado]);
                }
                else
                {
                    cont.Load<Model>(Archivos[Terminado]);
                }
                Terminado++;
            }
            else Cargando.Terminar();
        }
    }
}
