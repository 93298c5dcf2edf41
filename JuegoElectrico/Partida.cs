/*
 * Runs one race between two cars as an XNA drawable game component. It loads the track, car and
 * room assets, then each Update moves a small state machine through Inicio, CuentaAtras, Carrera
 * and Final from pad and keyboard input. Each Draw renders the scene once, or twice in
 * split-screen, and then overlays the HUD. Track pieces and obstacles come from the game's loader
 * in Initialize, and FisicaCoche, Score and Colisiones move the cars, while this class counts laps
 * from their return values and ranks the cars. Initialize must run before Update and Draw, because
 * it builds the cars, cameras and timers they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
   
    /// <summary>
    /// Owns a separate ContentManager, so everything loaded here can be released together by
    /// UnloadContent without unloading content held by other managers.
    /// </summary>
    class Partida : DrawableGameComponent
    {
        /// <summary>
        /// Set by a cast in the constructor. Supplies the race arguments (Args), the loaded track
        /// (CargadorHilos), saved progress (ParConfig) and the top-level state that Update sets to
        /// leave or restart the race.
        /// </summary>
        public Principal juegoActual;
        private SpriteBatch coleccionSprite;
        public ContentManager contenedor;
        /// <summary>
        /// Outcome read after the race is left: 0 when quitting with Escape or Back, 1 when Y is
        /// pressed on the final screen, and 2 when Enter or A is pressed there.
        /// </summary>
        public int Resultado;
        /// <summary>
        /// Copied from Args once in the constructor. It chooses between one shared camera with
        /// Score driving car 2, and two half-screen cameras with player two driving car 2.
        /// </summary>
        bool pantallaDividida = false;
        /// <summary>
        /// Lap limit from Args. The race ends only when a lap count goes above it, and 0 means the
        /// race never reaches Final.
        /// </summary>
        int numeroVueltas = 0;
        int numeroVueltasJ1;
        int numeroVueltasJ2;
        /// <summary>
        /// Current leader: 1 for player 1, 2 for player 2, or 0 for a dead heat on the same piece.
        /// It is recomputed every racing frame until Final and then frozen.
        /// </summary>
        int primera_posicion;
        /// <summary>
        /// Index in circuito of the first Meta piece, used as the origin when ranking cars that are
        /// on different pieces.
        /// </summary>
        int indice_meta;


        /// <summary>
        /// Shared camera used when the screen isn't split. camaraJug1 and camaraJug2 follow one car
        /// each in split-screen.
        /// </summary>
        Camara camara;
        Camara camaraJug1;
        Camara camaraJug2;
        Model model_figura01;
        Model model_figura02;
        Model model_figura03;
        Model model_figura04;
        Model model_figura05;
        Model model_figura06;
        Model model_figura07;
        Model model_figura08;
        Model model_coche01;
        Model model_coche02;
        Model model_SalaSuelo;
        Model model_SalaPared;
        Texture2D textura_coche01;
        Texture2D textura_suelo;
        SpriteFont fuente;

        /// <summary>
        /// Track pieces as held by the loader. Their list positions are what the ranking compares
        /// when the cars are on different pieces.
        /// </summary>
        List<PiezaPista> circuito;
        /// <summary>
        /// Fixed obstacles. On each racing frame both cars are pushed apart from every one of them.
        /// </summary>
        List<DatosCircuito.Elementos> elementos;
        Car coche1;
        Car coche2;

        /// <summary>
        /// Loaded once in LoadContent, with its parameter handles cached below, so
        /// DibujarModelo_Avanzado2 only sets values when it draws.
        /// </summary>
        Effect efecto;
        EffectParameter parametroWorld;
        EffectParameter parametroVista;
        EffectParameter parametroProje;
        EffectParameter parametroLuzColor;
        EffectParameter parametroLuzDireccion;
        EffectParameter parametroLuzAmbiente;

        ModelEjem model_SalaPared2;
        ModelEjem model_SalaSuelo2;
        ModelEjem model_SalaPersiana;
        ModelEjem model_SalaPoste;
        ModelEjem model_SalaTecho;
        /// <summary>
        /// Three lights for the floor, walls, blinds and post. luces2 holds the single light used
        /// only for the ceiling.
        /// </summary>
        List<OpcionEfecto> luces1;
        List<OpcionEfecto> luces2;
        /// <summary>
        /// Moves car 2 when the screen isn't split. It is built with the chosen difficulty.
        /// </summary>
        Score ia_coche;
        /// <summary>
        /// Wraps car 1's model and texture. Draw applies car 1's transforms to it every frame
        /// before drawing car 1 from its bones.
        /// </summary>
        CocheModelo coche01model;

        /// <summary>
        /// Race phase. It starts in Inicio and is only ever moved forward: Inicio, CuentaAtras,
        /// Carrera, Final.
        /// </summary>
        EstadoPartida estado = EstadoPartida.Inicio;
        /// <summary>
        /// Toggled by player one's Start. While set, the race phase, cars, cameras and ranking
        /// aren't updated.
        /// </summary>
        bool fla_pausa;
        /// <summary>
        /// Used twice: first it times the 3 s wait in Inicio, then it is replaced by a new timer
        /// for the 3 s countdown.
        /// </summary>
        Cronometro cuentaAtras;
        /// <summary>
        /// Null until the countdown ends. Every use is therefore guarded, either by state Carrera
        /// or Final or by a null check.
        /// </summary>
        Cronometro tiempoCarrera;
        /// <summary>
        /// Pending save created by GuardarReto. Update calls Guardar on it every frame, even while
        /// paused, until it returns non-zero.
        /// </summary>
        GuardadoConfiguracion guardarResultado;

        /// <summary>
        /// The cast throws if the game isn't a Principal. Split-screen and lap count are read here,
        /// before Initialize, and are never read again.
        /// </summary>
        public Partida(Game jueg) : base(jueg)
        {
            juegoActual = (Principal)jueg;
            // A separate ContentManager over the game's services, rooted at Content, so this
            // race's assets can be unloaded on their own.
            this.contenedor = new ContentManager(juegoActual.Services, "Content");

            this.pantallaDividida = juegoActual.Args.pantallaDividida;
            this.numeroVueltas = juegoActual.Args.numeroVueltas;
        }
        public override void Initialize()
        {
            // Track data must already be loaded by CargadorHilos when this component initializes.
            circuito = juegoActual.CargadorHilos.Piezas;
            elementos = juegoActual.CargadorHilos.Elementos;
            // Main camera starts above and behind its focus point and uses the full viewport's
            // aspect ratio.
            camara = new Camara(new Vector3(0, 16, 10), juegoActual.Graphic.GraphicsDevice.Viewport.AspectRatio);

            // Width / (Height / 2) is integer division: a 1280 by 720 viewport gives 1280 / 360 =
            // 3 rather than 3.56. Draw replaces the ratio with each half's real AspectRatio on
            // every frame.
            camaraJug1 = new Camara(new Vector3(0, 8, 5), juegoActual.Graphic.GraphicsDevice.Viewport.Width / (juegoActual.Graphic.GraphicsDevice.Viewport.Height / 2), 25);
            camaraJug2 = new Camara(new Vector3(0, 8, 5), juegoActual.Graphic.GraphicsDevice.Viewport.Width / (juegoActual.Graphic.GraphicsDevice.Viewport.Height / 2), 25);

            // Finds the first Meta piece. With no Meta piece the loop stops at circuito.Count, and
            // circuito[Count] then throws, so a track needs a Meta piece.
            int indicePistaMeta = 0;
            while ((indicePistaMeta < circuito.Count) && circuito[indicePistaMeta].Tipo != TipoPista.Meta)
            {
                indicePistaMeta++;
            }
            // Both cars are placed on the Meta piece. They differ only in the 1 and 2 arguments
            // and in the CarType each player chose in Args.
            coche1 = new Car(circuito[indicePistaMeta], 7.0f, 1, false, (CarType)juegoActual.Args.cocheJugador1);
            coche2 = new Car(circuito[indicePistaMeta], 7.0f, 2, false, (CarType)juegoActual.Args.cocheJugador2);
            indice_meta = indicePistaMeta;
            coche1.Reset();
            coche2.Reset();

            // Lap counts start at 0 and go up by one each time the mover for that car returns
            // true.
            numeroVueltasJ1 = 0;
            numeroVueltasJ2 = 0;
            primera_posicion = 0;
            
            ia_coche = new Score(juegoActual.Args.dificultad);


            luces1 = new List<OpcionEfecto>();
            // Three lights that all point downward (negative Y), tilted toward -Z, +X and -X, with
            // the same colour vectors and the value 32.
            luces1.Add(new OpcionEfecto(new Vector3(0, -1f, -0.5f), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1), 32));
            luces1.Add(new OpcionEfecto(new Vector3(0.5f, -1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1),32));
            luces1.Add(new OpcionEfecto(new Vector3(-0.5f, -1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1),32));
            

            luces2 = new List<OpcionEfecto>();
            // The ceiling's only light points up (+Y), the opposite of the room lights.
            luces2.Add(new OpcionEfecto(new Vector3(0, 1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1)));

            fla_pausa = false;

            // Its elapsed time decides when Inicio gives way to CuentaAtras.
            cuentaAtras = new Cronometro();

            // Cameras are aimed at the cars now, so frames drawn before the race starts already
            // show them.
            camara.Enfocar(coche1.GetTrackPosition());
            camaraJug1.Enfocar(coche1.GetTrackPosition());
            camaraJug2.Enfocar(coche2.GetTrackPosition());

            // base.Initialize of a DrawableGameComponent calls LoadContent, so assets are loaded
            // only after the fields above are set.
            base.Initialize();

        }
        protected override void LoadContent()
        {
            // SpriteBatch for the HUD text drawn at the end of Draw.
            coleccionSprite = new SpriteBatch(GraphicsDevice);

            // Track piece models. Draw picks one per piece from its type and curve angle.
            model_figura01 = contenedor.Load<Model>("Model/Pista01");
            model_figura02 = contenedor.Load<Model>("Model/Pista02");
            model_figura03 = contenedor.Load<Model>("Model/Pista03");
            model_figura04 = contenedor.Load<Model>("Model/Pista04");
            model_figura05 = contenedor.Load<Model>("Model/Pista05");
            model_figura06 = contenedor.Load<Model>("Model/Pista06");
            model_figura07 = contenedor.Load<Model>("Model/Pista07");
            model_figura08 = contenedor.Load<Model>("Model/Pista08");
            // Model and texture names come from CocheModelo for the CarType each player picked.
            model_coche01 = contenedor.Load<Model>(CocheModelo.NombreModelo((CarType)juegoActual.Args.cocheJugador1));
            model_coche02 = contenedor.Load<Model>(CocheModelo.NombreModelo((CarType)juegoActual.Args.cocheJugador2));
            model_SalaSuelo = contenedor.Load<Model>("Model/Sala-Suelo");
            model_SalaPared = contenedor.Load<Model>("Model/Sala-Pared");
            textura_coche01 = contenedor.Load<Texture2D>(CocheModelo.NombreTextura((CarType)juegoActual.Args.cocheJugador1));
            textura_suelo = contenedor.Load<Texture2D>("Model/Tex_Suelo");

            



            // Parameter handles are fetched once here, so later draws with this effect only set
            // values.
            efecto = contenedor.Load<Effect>("Efectos/Effect2");
            parametroWorld = efecto.Parameters["world"];
            parametroVista = efecto.Parameters["view"];
            parametroProje = efecto.Parameters["projection"];
            parametroLuzColor = efecto.Parameters["lightColor"];
            parametroLuzDireccion = efecto.Parameters["lightDirection"];
            parametroLuzAmbiente = efecto.Parameters["ambientColor"];


            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal24");

            
            // Each room piece pairs a model and its texture with a -90° turn about X, the same
            // turn Draw applies to the cars.
            model_SalaPared2 = new ModelEjem(contenedor.Load<Model>("Model/Sala-Pared"), contenedor.Load<Texture2D>("Model/Tex_Pared1"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaSuelo2 = new ModelEjem(contenedor.Load<Model>("Model/Sala-Suelo"), contenedor.Load<Texture2D>("Model/Tex_Suelo"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaPersiana = new ModelEjem(contenedor.Load<Model>("Model/Sala-Persiana"), contenedor.Load<Texture2D>("Model/Tex_Pers"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaPoste = new ModelEjem(contenedor.Load<Model>("Model/Sala-Poste"), contenedor.Load<Texture2D>("Model/Tex_Poste"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            model_SalaTecho = new ModelEjem(contenedor.Load<Model>("Model/Sala-Techo"), contenedor.Load<Texture2D>("Model/Tex_Techo"), Matrix.CreateRotationX(-MathHelper.PiOver2));
            
            coche01model = new CocheModelo(model_coche01, textura_coche01);


        }
        /// <summary>
        /// Pause handling and the save retry run every frame. The phase machine, driving and
        /// ranking run only when not paused.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Start toggles pause. The race clock is stopped or resumed only in Carrera: before
            // that tiempoCarrera is still null, and in Final it is already stopped.
            if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Start))
            {
                fla_pausa = !fla_pausa;
                // cuentaAtras is paused and resumed in every phase, so the Inicio wait and the
                // countdown also freeze during pause.
                if (fla_pausa) cuentaAtras.Detener();
                else cuentaAtras.Reanudar();
                if (estado == EstadoPartida.Carrera && fla_pausa) tiempoCarrera.Detener();
                else if (estado == EstadoPartida.Carrera) tiempoCarrera.Reanudar();

            }
            // Quitting from pause leaves with Resultado 0. Pressing Y while paused asks the game
            // to restart the race instead.
            if (fla_pausa && (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Back)))
            {
                Resultado = 0;
                juegoActual.Estado = EstadosPrincipales.SalirCorrer;
            }
            if (fla_pausa && EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))
                juegoActual.Estado = EstadosPrincipales.ReiniciarCorrer;
            // A return of 0 keeps the save pending for the next frame, and any other value drops
            // it.
            if (guardarResultado != null && guardarResultado.Guardar(juegoActual) != 0)
                guardarResultado = null;

            if(!fla_pausa)
            {
                // Inicio and CuentaAtras are tested with separate ifs, so the new countdown timer
                // is checked in the same frame it is created.
                if (estado == EstadoPartida.Inicio)
                {
                    if (cuentaAtras.Transcurrido().TotalSeconds >= 3)
                    {
                        estado = EstadoPartida.CuentaAtras;
                        cuentaAtras = new Cronometro();
                    }
                }
                // The racing branch is the else of this test. On the frame the countdown ends, the
                // cars don't move yet; input and physics start on the next frame.
                if( estado == EstadoPartida.CuentaAtras)
                {
                    if (cuentaAtras.Transcurrido().TotalSeconds >= 3)
                    {
                        estado = EstadoPartida.Carrera;
                        tiempoCarrera = new Cronometro();
                    }
                }
                else if (estado == EstadoPartida.Carrera || estado == EstadoPartida.Final)
                {

                    // Escape or Back quits in both Carrera and Final without needing a pause.
                    if (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Back))
                    {
                        Resultado = 0;
                        juegoActual.Estado = EstadosPrincipales.SalirCorrer;
                    }
                    // On the final screen, Y gives Resultado 1 and Enter or A gives 2. The second
                    // Y check decides which, so pressing A and Y in the same frame yields 1.
                    if (estado == EstadoPartida.Final && (EntradaMando.RecienPresionado(Keys.Enter) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y)))
                    {
                        Resultado = EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y) ? 1 : 2;
                        juegoActual.Estado = EstadosPrincipales.SalirCorrer;
                    }
                    // T and G, or player one's pad, raise and lower the main and player-1 cameras.
                    // The keys also move camaraJug2, while player two's pad moves only camaraJug2.
                    if(EntradaMando.Pulsado(Keys.T) || EntradaMando.Pulsado(Jugador.Uno, Buttons.DPadUp))
                    {
                        camara.Subir(gameTime);
                        camaraJug1.Subir(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.G) || EntradaMando.Pulsado(Jugador.Uno, Buttons.DPadDown))
                    {
                        camara.Bajar(gameTime);
                        camaraJug1.Bajar(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.T) || EntradaMando.Pulsado(Jugador.Dos, Buttons.DPadUp))
                    {
                        camaraJug2.Subir(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.G) || EntradaMando.Pulsado(Jugador.Dos, Buttons.DPadDown))
                    {
                        camaraJug2.Bajar(gameTime);
                    }

                    // Tilting applies only to the main camera, and tilting down also needs car 2's
                    // StateTime above 2.
                    if (EntradaMando.Pulsado(Keys.Y))
                        camara.InclinarArriba(gameTime);
                    if (EntradaMando.Pulsado(Keys.H) && coche2.StateTime>2)
                        camara.InclinarAbajo(gameTime);

                    // Sticks move and rotate the main camera, which Enfocar aims at car 1 again
                    // later in the same frame.
                    camara.Desplazar(EntradaMando.StickIzquierdo(Jugador.Uno), gameTime);
                    camara.Rotar(EntradaMando.StickDerecho(Jugador.Uno), gameTime);

                    // Brakes are set from the left triggers before the cars move, so this frame's
                    // movement uses them.
                    coche1.SetBrake(EntradaMando.GatilloIzquierdo(Jugador.Uno));
                    coche2.SetBrake(EntradaMando.GatilloIzquierdo(Jugador.Dos));
                    // Each mover takes the frame time in seconds and returns true when it counts a
                    // lap. Car 1 always uses FisicaCoche with player one's right trigger value.
                    if (FisicaCoche.Actualizar(coche1, circuito, gameTime.ElapsedGameTime.TotalSeconds, EntradaMando.GatilloDerecho(Jugador.Uno)))
                        this.numeroVueltasJ1++;
                    // In split-screen car 2 uses the same physics with player two's right trigger;
                    // otherwise Score.Avanzar moves it. Either way, a true return counts a lap for
                    // player 2.
                    if (pantallaDividida ? FisicaCoche.Actualizar(coche2, circuito, gameTime.ElapsedGameTime.TotalSeconds, EntradaMando.GatilloDerecho(Jugador.Dos)) : ia_coche.Avanzar(coche2, circuito, gameTime.ElapsedGameTime.TotalSeconds))
                        this.numeroVueltasJ2++;
                    // The collision response runs only when the cars' polygons overlap.
                    // SepararCoches and the obstacle separation run every frame regardless.
                    if (Poligono.SeSolapan(Colisiones.PoligonoDe(coche1), Colisiones.PoligonoDe(coche2)))
                        Colisiones.ColisionDeCoches(coche1, coche2, circuito);
                    Colisiones.SepararCoches(coche1, coche2);
                    // Obstacle separation comes after the car-to-car step, so the push away from
                    // obstacles is applied last.
                    foreach (DatosCircuito.Elementos elemento in elementos)
                    {
                        Colisiones.SepararDeElemento(coche1, elemento);
                        Colisiones.SepararDeElemento(coche2, elemento);
                    }
                    // A car whose State is above zero with StateTime above 1.5 is reset. A car
                    // with State 0 is never reset here.
                    if(coche1.State>0 && coche1.StateTime>1.5 )
                        coche1.Reset();
                    if (coche2.State > 0 && coche2.StateTime>1.5)
                       coche2.Reset();

                    // Cameras follow the cars after all moves and pushes, so the view matches
                    // where the cars end this frame.
                    camara.Enfocar(coche1.GetTrackPosition());
                    camaraJug1.Enfocar(coche1.GetTrackPosition());
                    camaraJug2.Enfocar(coche2.GetTrackPosition());
                    // Ranking stops updating once Final is reached, so the places shown after the
                    // finish are those from the finishing frame.
                    if (estado != EstadoPartida.Final)
                    {
                        // More laps leads outright. On equal laps, the cars' positions on the
                        // track decide.
                        if (numeroVueltasJ1 > numeroVueltasJ2)
                            primera_posicion = 1;
                        else if (numeroVueltasJ1 < numeroVueltasJ2)
                            primera_posicion = 2;
                        else
                        {
                            // On the same piece, the car with less of its lane left (lane length
                            // minus Progress) is ahead. For example, with lengths 10 and 12 and
                            // progress 4 and 5, 6 and 7 remain, so player 1 leads.
                            if (circuito.IndexOf(coche1.Piece) == circuito.IndexOf(coche2.Piece))
                            {
                                float distanciaRestante1 = coche1.Piece.LongitudCarril(coche1.Lane, coche1.Reversed) - coche1.Progress;
                                float distanciaRestante2 = coche2.Piece.LongitudCarril(coche2.Lane, coche2.Reversed) - coche2.Progress;
                                if (distanciaRestante1 > distanciaRestante2)
                                    primera_posicion = 2;
                                else if (distanciaRestante1 < distanciaRestante2)
                                    primera_posicion = 1;
                                else
                                    primera_posicion = 0;
                            }
                            else
                            {
                                // On different pieces, indices are rebased so the piece after Meta
                                // is 1 and Meta itself is the largest. With 10 pieces and Meta at
                                // 3, index 4 becomes 1, index 0 becomes 7 and index 3 becomes 10.
                                // The higher value leads, and any other case goes to player 2.
                                int indice1 = circuito.IndexOf(coche1.Piece);
                                int indice2 = circuito.IndexOf(coche2.Piece);
                                if (indice1 > indice_meta) indice1 -= indice_meta;
                                else indice1 += circuito.Count - indice_meta;
                                if (indice2 > indice_meta) indice2 -= indice_meta;
                                else indice2 += circuito.Count - indice_meta;
                                if (indice1 > indice2)
                                    primera_posicion = 1;
                                else
                                    primera_posicion = 2;

                            }
                        }
                    }

                    // Finishing needs a lap count strictly above numeroVueltas: with 3 laps, the
                    // race ends on the frame either count reaches 4. With numeroVueltas at 0, the
                    // race never ends.
                    if(numeroVueltas>0 && ((numeroVueltasJ1>numeroVueltas) || (numeroVueltasJ2 > numeroVueltas))) 
                    {
                        // The clock stop and the challenge save happen only on the first finishing
                        // frame. Later frames just keep estado at Final while the cars can still
                        // be driven.
                        if (estado != EstadoPartida.Final)
                        {
                            tiempoCarrera.Detener();
                            // A medal is saved only when Args.carreraLibre is false, modo is not
                            // negative and player 1 leads. modo is passed as the circuit index and
                            // dificultad as the medal.
                            if (!juegoActual.Args.carreraLibre && juegoActual.Args.modo >= 0 && primera_posicion == 1)
                                GuardarReto(juegoActual.ParConfig.circ, juegoActual.Args.modo, juegoActual.Args.dificultad);
                        }
                        estado = EstadoPartida.Final;
                    }
                }
            }
            base.Update(gameTime);
        }
        /// <summary>
        /// Draws the 3D scene once, or once per half in split-screen, and then draws the HUD over
        /// the full screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
          
            Viewport viewDefecto = GraphicsDevice.Viewport;
            Viewport viewJugador1 = GraphicsDevice.Viewport;
            Viewport viewJugador2 = GraphicsDevice.Viewport;

            // Each half is one row shorter than half the screen, and the lower half starts one row
            // below the upper one. With a 720-row viewport at Y 0, both halves are 359 high and
            // the lower starts at 360, so rows 359 and 719 stay cleared to black.
            viewJugador1.Height = viewJugador1.Height / 2-1;
            viewJugador2.Height = viewJugador2.Height / 2-1;
            viewJugador2.Y = viewJugador1.Height + 1;

            // Aspect ratios are set from the half viewports every frame, overriding the ratio
            // given in Initialize.
            camaraJug1.RelacionAspecto = viewJugador1.AspectRatio;
            camaraJug2.RelacionAspecto = viewJugador2.AspectRatio;
            GraphicsDevice.Clear(Color.Black);
            
            int indice = 0;
            Camara camaraActual;
            Model modeloActual;

            // Without split-screen this runs once, keeping the full viewport and the main camera.
            // With split-screen, the second pass draws player 2's half with camaraJug2.
            do {
                if (!pantallaDividida)
                    camaraActual = camara;
                else if (indice == 0)
                {
                    camaraActual = camaraJug1;
                    GraphicsDevice.Viewport = viewJugador1;
                }
                else
                {
                    camaraActual = camaraJug2;
                    GraphicsDevice.Viewport = viewJugador2;
                }

                if(circuito!=null)
                foreach(PiezaPista pist in circuito)
                {
                    // Piece models: straight 01, Meta 08, curve of 90 gives 02, 45 gives 04, -90
                    // gives 05, any other curve angle gives 06, and any other piece type gives 03.
                    if (pist.Tipo == TipoPista.Recta)
                        modeloActual = model_figura01;
                    else if (pist.Tipo == TipoPista.Meta)
                        modeloActual = model_figura08;
                    else if (pist.Tipo == TipoPista.Curva)
                    {
                         if (pist.AnguloCurva == 90)
                            modeloActual = model_figura02;
                        else if (pist.AnguloCurva == 45)
                            modeloActual = model_figura04;
                        else if (pist.AnguloCurva == -90)
                            modeloActual = model_figura05;
                        else
                            modeloActual = model_figura06;

                    }
                    else
                        modeloActual = model_figura03;
               
                    // Each piece is drawn with its own world matrix and the camera of the current
                    // pass.
                    DibujarModelo_Basico(modeloActual, pist.MatrizMundo(),camaraActual);
                    
                }

                // The car-1 model is turned -90° about X, then rotated and translated by the car;
                // XNA multiplies left to right, so the leftmost matrix applies first. The second
                // matrix is a rotation about X by WheelRotation, and DibujarModelo_Basico2 then
                // draws each mesh from its bone.
                coche01model.AplicarTransformaciones(Matrix.CreateRotationX(-MathHelper.PiOver2) * coche1.GetRotationMatrix() * coche1.GetTranslationMatrix(), Matrix.CreateRotationX(coche1.WheelRotation));
                DibujarModelo_Basico2(model_coche01, camaraActual);
                // Car 2 uses the same turn-rotate-translate order, but one world matrix for all
                // its meshes and no wheel rotation.
                DibujarModelo_Basico(model_coche02,  Matrix.CreateRotationX(-MathHelper.PiOver2) * coche2.GetRotationMatrix() * coche2.GetTranslationMatrix(), camaraActual);


                // Room surfaces use the multi-light effect, and the ceiling alone gets luces2.
                DibujarModelo_Propio3(model_SalaSuelo2, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPared2, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPersiana, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPoste, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaTecho, camaraActual, luces2);


                indice++;
           } while (pantallaDividida && indice<2);


            // The full viewport is restored, so HUD coordinates cover the whole screen in both
            // modes.
            GraphicsDevice.Viewport = viewDefecto;
            coleccionSprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);

            // Places come from primera_posicion: 0 gives both players 1º, 1 puts player 1 first
            // and player 2 second, and 2 does the reverse.
            int puestoJugador1 = 2;
            int puestoJugador2 = 2;

            if (primera_posicion <= 1) puestoJugador1 = 1;
            if (primera_posicion != 1) puestoJugador2 = 1;
            // Each label is drawn twice, black one pixel down and right, then yellow, which gives
            // a drop shadow.
            coleccionSprite.DrawString(fuente, puestoJugador1 + "º", new Vector2(66f, 86f), Color.Black);
            coleccionSprite.DrawString(fuente, puestoJugador1 + "º", new Vector2(65f, 85f), Color.Yellow);
            coleccionSprite.DrawString(fuente, "Jugador 1", new Vector2(101f, 71f), Color.Black);
            coleccionSprite.DrawString(fuente, "Jugador 1", new Vector2(100f, 70f), Color.Yellow);

            // The lap display is capped at numeroVueltas, so the lap that ends a 3-lap race shows
            // as 3/3 rather than 4/3.
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ1, numeroVueltas) + "/" + numeroVueltas, new Vector2(101f, 101f), Color.Black);
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ1, numeroVueltas) + "/" + numeroVueltas, new Vector2(100f, 100f), Color.Yellow);

            Vector2 posicionPuesto2;
            Vector2 posicionNombre2;
            Vector2 posicionVueltas2;
            // Player 2's labels sit at the top right in single screen, and lower down on the left
            // in split-screen.
            if (!pantallaDividida)
            {
                posicionPuesto2 = new Vector2(965f, 85f);
		        posicionNombre2 = new Vector2(1000f, 70f);
                posicionVueltas2 = new Vector2(1000f, 100f);
            }
            else
            {
                posicionPuesto2 = new Vector2(65f, 386f);
		        posicionNombre2 = new Vector2(100f, 370f);
                posicionVueltas2 = new Vector2(100f, 400f);
            }
            coleccionSprite.DrawString(fuente, puestoJugador2 + "º", posicionPuesto2 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, puestoJugador2 + "º", posicionPuesto2, Color.Yellow);
            coleccionSprite.DrawString(fuente, "Jugador 2", posicionNombre2 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, "Jugador 2", posicionNombre2, Color.Yellow);
            
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ2, numeroVueltas) + "/" + numeroVueltas, posicionVueltas2 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ2, numeroVueltas) + "/" + numeroVueltas, posicionVueltas2, Color.Yellow);


            if (fla_pausa)
            {
                coleccionSprite.DrawString(fuente, "PAUSA", new Vector2(600, 300), Color.Red);
                // The help line is centred on x 640 by subtracting half its measured width.
                string ayudaPausa = "Start: " + Traductor.ObtenerTexto(Cadena.Continuar) + "   Y: " + Traductor.ObtenerTexto(Cadena.ReiniciarCarrera) + "   Back: " + Traductor.ObtenerTexto(Cadena.AbandonarCarrera);
                coleccionSprite.DrawString(fuente, ayudaPausa, new Vector2(640 - fuente.MeasureString(ayudaPausa).X / 2, 340), Color.Yellow);
            }
            // The race clock appears only once the countdown has ended and the clock exists.
            if (tiempoCarrera != null)
                coleccionSprite.DrawString(fuente, tiempoCarrera.Texto(), new Vector2(580, 20), Color.Yellow);
            

            // The countdown shows 3 minus the whole seconds elapsed: 3 during the first second,
            // then 2, then 1. At 3 s Update has already moved to Carrera. In split-screen it is
            // drawn once per half.
            if (estado == EstadoPartida.CuentaAtras)
            {

                if (!pantallaDividida)
                {
                    coleccionSprite.DrawString(fuente, "" + (3 - (int)cuentaAtras.Transcurrido().TotalSeconds), new Vector2(600, 150), Color.Red);
                }
                else
                {
                    coleccionSprite.DrawString(fuente, "" + (3 - (int)cuentaAtras.Transcurrido().TotalSeconds), new Vector2(600, 100), Color.Red);
                    coleccionSprite.DrawString(fuente, "" + (3 - (int)cuentaAtras.Transcurrido().TotalSeconds), new Vector2(600, 400), Color.Red);
                }
            }

            // In single screen the verdict is player 1's. In split-screen the upper half reads
            // Victoria when player 1 is first and the lower half when player 1 is second; both are
            // decided from puestoJugador1.
            if (estado == EstadoPartida.Final)
            {
                if (!pantallaDividida)
                {
                    if (puestoJugador1 == 1)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 200), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 200), Color.Red);
                }
                else
                {

                    if (puestoJugador1 == 1)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 150), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 150), Color.Red);

                    if (puestoJugador1 == 2)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 400), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 400), Color.Red);
                }
                // The prompt lists the keys Update accepts on the final screen.
                coleccionSprite.DrawString(fuente, "A: " + Traductor.ObtenerTexto(Cadena.VolverAlMenu) + "   Y: " + Traductor.ObtenerTexto(Cadena.RepetirCarrera), new Vector2(420, 650), Color.Yellow);
            }
            coleccionSprite.End();
            
        }
        // El reto ganado da la medalla de la dificultad elegida y lo que ésta desbloquea (X 1: circuito Y)
        void GuardarReto(int[] resultados, int indiceCircuito, int medalla)
        {
            // Y counts circuits from 1, so it is stored at Y - 1. An entry is raised to 0 only if
            // it is below 0, so existing medals are kept.
            foreach (Point desbloqueo in UnlockTable.GetNewUnlocks(indiceCircuito, medalla, resultados[indiceCircuito]))
                if (desbloqueo.X == 1 && resultados[desbloqueo.Y - 1] < 0) resultados[desbloqueo.Y - 1] = 0;
            resultados[indiceCircuito] = Math.Max(resultados[indiceCircuito], medalla);
            // The array is changed in place. This object holds the pending save, which Update
            // carries out on later frames.
            guardarResultado = new GuardadoConfiguracion();
        }
        /// <summary>
        /// Draws every mesh with the same world matrix posicion and the field camara, using 0.4
        /// grey ambient and a straight-down light. The overload below takes the camera as a
        /// parameter, so each split-screen pass can use its own.
        /// </summary>
        public void DibujarModelo_Basico(Model modelo, Matrix posicion)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach(ModelMesh mesh in modelo.Meshes)
            {
                foreach(BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();

                    efecto.LightingEnabled = true;
                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    Vector3 dir01 = new Vector3(0, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight0.Direction = dir01;
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);

                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Used for the track pieces and car 2. It sets the same values as the overload above,
        /// except that the camera is passed in.
        /// </summary>
        public void DibujarModelo_Basico(Model modelo, Matrix posicion, Camara camara)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();

                    efecto.LightingEnabled = true;
                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    Vector3 dir01 = new Vector3(0, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight0.Direction = dir01;
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);

                }
                mesh.Draw();
            }
        }
        /// <summary>
        /// Uses the same single world matrix as DibujarModelo_Basico, but with three lights: a main
        /// 0.8 grey light pointing down and toward -Z, plus two 0.5 side lights tilted toward +X
        /// and -X.
        /// </summary>
        public void DibujarModelo_Basico2(Model modelo, Matrix posicion, Camara camara)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();

                    efecto.LightingEnabled = true;
                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    Vector3 dir01 = new Vector3(0, -1, -0.5f);
                    dir01.Normalize();
                    efecto.DirectionalLight0.Direction = dir01;
                    efecto.DirectionalLight0.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);

                    efecto.DirectionalLight1.Enabled = true;
                    dir01 = new Vector3(0.5f, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight1.Direction = dir01;
                    efecto.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                    efecto.DirectionalLight2.Enabled = true;
                    dir01 = new Vector3(-0.5f, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight2.Direction = dir01;
                    efecto.DirectionalLight2.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// The world matrix comes from each mesh's bone, found by mesh name, rather than from a
        /// parameter. The car is placed wherever the bones' own Transforms, not combined with their
        /// parents, point when this runs; the lighting matches the three-light setup above.
        /// </summary>
        public void DibujarModelo_Basico2(Model modelo, Camara camara)
        {
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = modelo.Bones[mesh.Name].Transform;
                    efecto.View = camara.CalcularVista();
                    efecto.Projection = camara.CalcularProyeccion();

                    efecto.LightingEnabled = true;
                    efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                    Vector3 dir01 = new Vector3(0, -1, -0.5f);
                    dir01.Normalize();
                    efecto.DirectionalLight0.Direction = dir01;
                    efecto.DirectionalLight0.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                    efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);

                    efecto.DirectionalLight1.Enabled = true;
                    dir01 = new Vector3(0.5f, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight1.Direction = dir01;
                    efecto.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                    efecto.DirectionalLight2.Enabled = true;
                    dir01 = new Vector3(-0.5f, -1, 0);
                    dir01.Normalize();
                    efecto.DirectionalLight2.Direction = dir01;
                    efecto.DirectionalLight2.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// Single-mesh form of the three-light draw. The caller chooses the mesh and its world
        /// matrix.
        /// </summary>
        public void DibujarModelo_Basico2(ModelMesh modelo, Matrix posicion, Camara camara)
        {
            foreach (BasicEffect efecto in modelo.Effects)
            {
                efecto.World = posicion;
                efecto.View = camara.CalcularVista();
                efecto.Projection = camara.CalcularProyeccion();

                efecto.LightingEnabled = true;
                efecto.AmbientLightColor = new Vector3(0.4f, 0.4f, 0.4f);
                Vector3 dir01 = new Vector3(0, -1, -0.5f);
                dir01.Normalize();
                efecto.DirectionalLight0.Direction = dir01;
                efecto.DirectionalLight0.DiffuseColor = new Vector3(0.8f, 0.8f, 0.8f);
                efecto.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);

                efecto.DirectionalLight1.Enabled = true;
                dir01 = new Vector3(0.5f, -1, 0);
                dir01.Normalize();
                efecto.DirectionalLight1.Direction = dir01;
                efecto.DirectionalLight1.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

                efecto.DirectionalLight2.Enabled = true;
                dir01 = new Vector3(-0.5f, -1, 0);
                dir01.Normalize();
                efecto.DirectionalLight2.Direction = dir01;
                efecto.DirectionalLight2.DiffuseColor = new Vector3(0.5f, 0.5f, 0.5f);

            }
            modelo.Draw();
        }
        /// <summary>
        /// Loads Effect1 by name on every call; ContentManager returns its cached copy after the
        /// first load. It draws only the first part of the first mesh, using the field camara and
        /// that camera's position.
        /// </summary>
        public void DibujarModelo_Avanzado(Model modelo, Matrix posicion)
        {
            Effect efectoActual = contenedor.Load<Effect>("Efectos/Effect1");
            EffectParameter param_Mundo = efectoActual.Parameters["World"];
            EffectParameter param_Vista = efectoActual.Parameters["View"];
            EffectParameter param_Proyec = efectoActual.Parameters["Projection"];
            EffectParameter param_Position = efectoActual.Parameters["cameraPosition"];

            param_Mundo.SetValue(posicion);
            param_Vista.SetValue(camara.CalcularVista());
            param_Proyec.SetValue(camara.CalcularProyeccion());
            param_Position.SetValue(camara.Posicion);

            ModelMesh mesh = modelo.Meshes[0];

            ModelMeshPart parteModelo = mesh.MeshParts[0];
            juegoActual.Graphic.GraphicsDevice.SetVertexBuffer(parteModelo.VertexBuffer, parteModelo.VertexOffset);
            juegoActual.Graphic.GraphicsDevice.Indices = parteModelo.IndexBuffer;

            for(int i = 0; i < efectoActual.CurrentTechnique.Passes.Count; i++)
            {
                efectoActual.CurrentTechnique.Passes[i].Apply();
                juegoActual.Graphic.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, parteModelo.NumVertices, parteModelo.StartIndex, parteModelo.PrimitiveCount);

            }
        }
        /// <summary>
        /// Uses the effect cached in LoadContent, with white light along normalized (-1,-1,-1) and
        /// black ambient. It then draws every part of every mesh once per pass.
        /// </summary>
        public void DibujarModelo_Avanzado2(Model modelo, Matrix posicion)
        {
            parametroWorld.SetValue(posicion);
            parametroVista.SetValue(camara.CalcularVista());
            parametroProje.SetValue(camara.CalcularProyeccion());

            Color c = new Color(1,1,1,1);
            parametroLuzColor.SetValue(c.ToVector4());
            Vector3 dir01 = new Vector3(-1, -1, -1);
            dir01.Normalize();
            parametroLuzDireccion.SetValue(dir01);
            c = new Color(0f, 0f, 0f, 1f);
            parametroLuzAmbiente.SetValue(c.ToVector4());

            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach(ModelMeshPart parteModelo in mesh.MeshParts)
                {

                    // Each part binds its own vertex and index buffers before its passes, so parts
                    // stored in separate buffers draw correctly.
                    juegoActual.Graphic.GraphicsDevice.SetVertexBuffer(parteModelo.VertexBuffer, parteModelo.VertexOffset);
                    juegoActual.Graphic.GraphicsDevice.Indices = parteModelo.IndexBuffer;

                    for (int i = 0; i < efecto.CurrentTechnique.Passes.Count; i++)
                    {
                        efecto.CurrentTechnique.Passes[i].Apply();
                        juegoActual.Graphic.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, parteModelo.NumVertices, parteModelo.StartIndex, parteModelo.PrimitiveCount);

                    }
                }
            }
        }

        /// <summary>
        /// Textured draw with the Propio effect, a light along normalized (0,-1,1) and the field
        /// camara, covering every part of every mesh.
        /// </summary>
        public void DibujarModelo_Propio(Model modelo, Matrix posicion, Texture2D textura)
        {
            Effect efecto2 = contenedor.Load<Effect>("Efectos/Propio");
            EffectParameter param_Mundo = efecto2.Parameters["World"];
            EffectParameter param_Vistas = efecto2.Parameters["Vista"];
            EffectParameter param_Proyec = efecto2.Parameters["Proje"];
            EffectParameter param_Textura = efecto2.Parameters["modelTextura"];
            EffectParameter param_LuzDir = efecto2.Parameters["LuzDireccion"];
            param_Mundo.SetValue(posicion);
            param_Vistas.SetValue(camara.CalcularVista());
            param_Proyec.SetValue(camara.CalcularProyeccion());
            param_Textura.SetValue(textura);
            Vector3 luz = new Vector3(0, -1, 1);
            luz.Normalize();
            param_LuzDir.SetValue(luz);

            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (ModelMeshPart parteModelo in mesh.MeshParts)
                {

                    juegoActual.Graphic.GraphicsDevice.SetVertexBuffer(parteModelo.VertexBuffer, parteModelo.VertexOffset);
                    juegoActual.Graphic.GraphicsDevice.Indices = parteModelo.IndexBuffer;

                    for (int i = 0; i < efecto2.CurrentTechnique.Passes.Count; i++)
                    {
                        efecto2.CurrentTechnique.Passes[i].Apply();
                        juegoActual.Graphic.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, parteModelo.NumVertices, parteModelo.StartIndex, parteModelo.PrimitiveCount);

                    }
                }
            }
        }

        /// <summary>
        /// Copies each light's fields into parallel arrays, one slot per light, and sends them with
        /// NumeroLuces set to luces.Count. It then sets world, camera and texture and draws every
        /// part with each pass.
        /// </summary>
        public void DibujarModelo_Propio3(ModelEjem mod3D, Camara camara, List<OpcionEfecto> luces)
        {
            Effect efecto3 = contenedor.Load<Effect>("Efectos/STor02");
            EffectParameter param_World = efecto3.Parameters["World"];
            EffectParameter param_Vistas = efecto3.Parameters["View"];
            EffectParameter param_Proyec = efecto3.Parameters["Projection"];
            EffectParameter param_CamaraDireccion = efecto3.Parameters["Camara_Direccion"];
            EffectParameter param_CamaraPosicion = efecto3.Parameters["Camara_Posicion"];

            EffectParameter param_Textura = efecto3.Parameters["ModelTextura"];


            EffectParameter param_NumeroLuces = efecto3.Parameters["NumeroLuces"];
            EffectParameter param_LuzDireccion;
            EffectParameter param_LuzColorDiffuse;
            EffectParameter param_LuzColorSpecular;
            EffectParameter param_LuzSpecularPotencia;
            EffectParameter param_LuzPixelShader;
            EffectParameter param_LuzTipo;
            EffectParameter param_LuzPosicion;
            EffectParameter param_LuzDegradado;

            Vector3[] luDir = new Vector3[luces.Count];
            Vector4[] luDiff = new Vector4[luces.Count];
            Vector4[] luSpec = new Vector4[luces.Count];
            float[] luSpecPo = new float[luces.Count];
            bool[] luPix = new bool[luces.Count];
            int[] luTipo = new int[luces.Count];
            Vector3[] luPos = new Vector3[luces.Count];
            float[] luDeg = new float[luces.Count];

            for (int i = 0; i < luces.Count; i++)
            {
                luDir[i] = luces[i].DireccionLuz;
                luDiff[i] = luces[i].ColorLuz;
                luSpec[i] = luces[i].ColorEspecular;
                luSpecPo[i] = luces[i].PotenciaEspecular;
                luPix[i] = luces[i].IluminacionPorPixel;
                luTipo[i] = luces[i].TipoLuz;
                luPos[i] = luces[i].PosicionLuz;
                luDeg[i] = luces[i].DistanciaMaxima;

            }

            param_NumeroLuces.SetValue(luces.Count);

            param_LuzDireccion = efecto3.Parameters["LuzDireccion"];
            param_LuzColorDiffuse = efecto3.Parameters["LuzColorDiffuse"];
            param_LuzColorSpecular = efecto3.Parameters["LuzColorSpecular"];
            param_LuzSpecularPotencia = efecto3.Parameters["LuzSpecularPotencia"];
            param_LuzPixelShader = efecto3.Parameters["LuzPixelShader"];
            param_LuzTipo = efecto3.Parameters["LuzTipo"];
            param_LuzPosicion = efecto3.Parameters["LuzPosicion"];
            param_LuzDegradado = efecto3.Parameters["LuzDegradado"];

            param_LuzDireccion.SetValue(luDir);
            param_LuzColorDiffuse.SetValue(luDiff);
            param_LuzColorSpecular.SetValue(luSpec);
            param_LuzSpecularPotencia.SetValue(luSpecPo);
            // Per-pixel flags are written one element at a time through Elements. This requires
            // the shader's array to hold at least luces.Count entries.
            for (int i = 0; i < luces.Count; i++) param_LuzPixelShader.Elements[i].SetValue(luPix[i]);
            param_LuzTipo.SetValue(luTipo);
            param_LuzPosicion.SetValue(luPos);
            param_LuzDegradado.SetValue(luDeg);

            param_World.SetValue(mod3D.transform);
            param_Vistas.SetValue(camara.CalcularVista());
            param_Proyec.SetValue(camara.CalcularProyeccion());
            // The camera direction is Objetivo minus Posicion and is sent without normalizing.
            param_CamaraDireccion.SetValue(camara.Objetivo-camara.Posicion);
            param_CamaraPosicion.SetValue(camara.Posicion);

            param_Textura.SetValue(mod3D.Texture);

            foreach (ModelMesh mesh in mod3D.Mod.Meshes)
            {
                foreach (ModelMeshPart parteModelo in mesh.MeshParts)
                {

                    juegoActual.Graphic.GraphicsDevice.SetVertexBuffer(parteModelo.VertexBuffer, parteModelo.VertexOffset);
                    juegoActual.Graphic.GraphicsDevice.Indices = parteModelo.IndexBuffer;

                    for (int i = 0; i < efecto3.CurrentTechnique.Passes.Count; i++)
                    {
                        efecto3.CurrentTechnique.Passes[i].Apply();
                        juegoActual.Graphic.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, parteModelo.NumVertices, parteModelo.StartIndex, parteModelo.PrimitiveCount);

                    }
                }
            }
        }


        /// <summary>
        /// Unloads everything loaded through this race's own ContentManager, including the track,
        /// car, room and effect assets.
        /// </summary>
        protected override void UnloadContent()
        {
            contenedor.Unload();
            base.UnloadContent();
        }
        /// <summary>
        /// Lets the owner release this race's content from outside the component.
        /// </summary>
        public void Terminar()
        {
            UnloadContent();
        }
    }
}
