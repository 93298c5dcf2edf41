/*
 * Runs the game's front-end menus as an XNA drawable component. Update reads pad and keyboard
 * input and advances one state machine built from the current screen, the highlighted option and
 * an integer cursor. Draw renders whichever screen is current from those same fields. Choices are
 * written into game.Args. Leaving the menu is signalled by setting game.Estado to SalirOpciones,
 * with Selection left at a value that tells the exit paths apart. Saved circuits are listed
 * through a storage sequence that runs over several frames and is driven by storageStep. While a
 * message box or a settings save is pending, it takes over input until it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace JuegoElectrico
{
    /// <summary>
    /// Component drawn at DrawOrder 1. It owns a ContentManager for its fonts but takes its
    /// textures from game.CargadorHilos and game.Botones. Finish is the call that stops the menu
    /// music and unloads those fonts.
    /// </summary>
    class Configurar : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// The owning game, cast from the constructor argument, so passing a Game that is not a
        /// Principal throws InvalidCastException at construction.
        /// </summary>
        Principal game;
        Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;

        /// <summary>
        /// Separate content manager rooted at Content, so UnloadContent releases the five menu
        /// fonts without touching assets held by other managers.
        /// </summary>
        public ContentManager MenuContent;
        /// <summary>
        /// Fonts loaded in LoadContent: fontMenu40 for screen titles, fontMenu30 for options and
        /// labels, fontNormal16 for button hints and file names, fontNormal18 for lap counts on
        /// tiles, and fontEditor14 for custom circuit names in the lobby.
        /// </summary>
        SpriteFont fontMenu30, fontNormal16, fontMenu40, fontNormal18, fontEditor14;
        /// <summary>
        /// Backgrounds and sprite sheets. All but buttonsTexture are looked up in LoadContent.
        /// menuTexture supplies the frame pieces, medals, tiles, bars and panels cut out through
        /// UiRect.RectSimple.
        /// </summary>
        Texture2D mainBackground, raceBackground, creditsBackground, optionsBackground, editorBackground, buttonsTexture, menuTexture;
        /// <summary>
        /// carsTexture supplies car thumbnails, plus the white and black pixels and the rating
        /// arrow that are stretched or repeated on the car and lap screens; circuitsTexture
        /// supplies circuit thumbnails.
        /// </summary>
        Texture2D carsTexture, circuitsTexture;

        /// <summary>
        /// Screens of the menu. Update and Draw both branch on the current value, and the Back
        /// handler maps most screens to the screen that leads to them.
        /// </summary>
        enum MenuScreen
        {
            Main,
            PlayerCount,
            RaceMode,
            Players,
            CircuitSelect,
            SavedCircuits,
            LapSelect,
            CarSelect,
            Difficulty,
            Credits,
            Sound,
            Editor,
        }
        /// <summary>
        /// Current screen; Initialize sets it to Main, and ResumeAfterRace may overwrite it right
        /// after.
        /// </summary>
        MenuScreen screen;

        /// <summary>
        /// Named choices for the screens with fixed items. TrialNote is never chosen by input; Draw
        /// switches to it for one call to render the note under Credits in trial mode.
        /// </summary>
        enum MenuOption
        {
            Play,
            Sound,
            Exit,
            Credits,
            Editor,
            TrialNote,
            OnePlayer,
            TwoPlayers,
            NewCircuit,
            LoadCircuit,
            Challenge,
            FreeRace,
        }
        /// <summary>
        /// Highlighted item. SavedCircuits also reads it as where the list was opened from (Play
        /// for races, Editor for the editor). Under split screen, CarSelect reads OnePlayer or
        /// TwoPlayers as which player is picking.
        /// </summary>
        MenuOption option = MenuOption.Play;

        /// <summary>
        /// One entry per built-in circuit, indexed from zero. A negative value locks the circuit,
        /// and values 1 to 3 stack the Recorte.MedallaBronce, MedallaPlata and MedallaOro sprites
        /// on challenge tiles.
        /// </summary>
        int[] circuitProgress;

        /// <summary>
        /// Cursor whose meaning depends on the screen: a 1-based circuit number on CircuitSelect, a
        /// 0-based car or file index on CarSelect and SavedCircuits, the lap count itself on
        /// LapSelect, 1 to 3 on Difficulty, and 1 or 2 on Sound. It is public, and the exit paths
        /// leave it at -1, 0, 3 or 4.
        /// </summary>
        public int Selection = 0;
        /// <summary>
        /// Animation counter for the highlighted label. DrawSelectedOption steps it between 0 and
        /// 19, scales the text by 1 + pulse * 0.0025 and pushes the arrows out by pulse / 5 pixels.
        /// </summary>
        int pulse = 0;
        /// <summary>
        /// Direction of the pulse animation; it flips when pulse reaches 20 going up or -1 going
        /// down.
        /// </summary>
        bool pulseGrowing = true;
        /// <summary>
        /// Progress of the saved-circuit listing: -1 idle, 1 pick a storage device, 2 wait for the
        /// selector, 3 start opening the container, 4 wait for the container, 5 read and sort the
        /// file names. Any value other than -1 stops Update from reading menu input.
        /// </summary>
        int storageStep = -1;
        /// <summary>
        /// Pending asynchronous result polled in steps 2 and 4.
        /// </summary>
        System.IAsyncResult storageResult = null;
        /// <summary>
        /// Sorted file names read from the circuit container. It is null while unknown or after a
        /// failure, and Draw treats null the same as an empty list.
        /// </summary>
        string[] savedFiles = null;
        /// <summary>
        /// Non-null while a settings save is pending. Update calls Guardar on it each frame instead
        /// of reading input, until Guardar returns non-zero.
        /// </summary>
        GuardadoConfiguracion settingsSaver;
        /// <summary>
        /// Open message box. While it is set, Update only polls its answer, and Draw renders it
        /// over the current screen.
        /// </summary>
        VentanaMensaje messageBox;
        /// <summary>
        /// Timer started when the music row gains focus on the Sound screen. Once 1.5 seconds have
        /// passed, Update starts the music cue and clears it.
        /// </summary>
        Cronometro musicDelay;


        /// <summary>
        /// Turns on drawing and updating at DrawOrder 1 and creates the font manager. Textures
        /// other than the button sheet are fetched later, in LoadContent.
        /// </summary>
        public Configurar(Game baseGame)
            : base(baseGame)
        {
            game = (Principal)baseGame;

            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;

            // Built on game.Services, the same way as the standard content manager, with Content
            // as its root.
            MenuContent = new Microsoft.Xna.Framework.Content.ContentManager(game.Services, "Content");
            buttonsTexture = game.Botones;
        }

        /// <summary>
        /// Starts on Main and takes the circuit progress array. If a race has just been played, it
        /// returns to the screen the race started from and then clears the flag.
        /// </summary>
        public override void Initialize()
        {
            screen = MenuScreen.Main;
            // Holds the same array object as game.ParConfig.circ, so changes made through either
            // are seen by both.
            circuitProgress = game.ParConfig.circ;
            if (game.Cancion != null || Audio.MusicVolume <= 0)
                game.Cancion = null;

            // ResumeAfterRace runs before game.JuegoEmpezado is cleared, so the flag affects only
            // this one initialization.
            if (game.JuegoEmpezado) ResumeAfterRace();

            game.JuegoEmpezado = false;

            base.Initialize();
        }

        /// <summary>
        /// Fonts are loaded through MenuContent. Textures are fetched by key from
        /// game.CargadorHilos.Texturas, so those keys must already be present when this runs.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);

            //Fuentes
            fontMenu30 = MenuContent.Load<SpriteFont>("Fuentes/Menu30");
            fontNormal16 = MenuContent.Load<SpriteFont>("Fuentes/Normal16N");
            fontMenu40 = MenuContent.Load<SpriteFont>("Fuentes/Menu40");
            fontNormal18 = MenuContent.Load<SpriteFont>("Fuentes/Normal18");
            fontEditor14 = MenuContent.Load<SpriteFont>("Fuentes/Editor14");

            mainBackground = game.CargadorHilos.Texturas["Graficos/MenuPrincipal"];
            raceBackground = game.CargadorHilos.Texturas["Graficos/MenuCorrer"];
            creditsBackground = game.CargadorHilos.Texturas["Graficos/MenuCreditos"];
            optionsBackground = game.CargadorHilos.Texturas["Graficos/MenuOpciones"];
            editorBackground = game.CargadorHilos.Texturas["Graficos/MenuCrear"];
            menuTexture = game.CargadorHilos.Texturas["Graficos/Menu"];
            carsTexture = game.CargadorHilos.Texturas["Graficos/ImagCoches"];
            circuitsTexture = game.CargadorHilos.Texturas["Graficos/ImgCircuitos"];
        }

        /// <summary>
        /// Each frame goes through one priority chain: the message box answer, a pending settings
        /// save, the storage steps, and then the A/Start, B/Back, Y, X and direction groups. At
        /// most one of these acts per frame. After the chain, the player-two lobby code and the
        /// music preview timer run on every frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // A message box takes all input until it is answered.
            if (messageBox != null)
            {
                // A value of 1 runs the action tied to the box's Codigo, 2 closes the box, and any
                // other value leaves it open for the next frame.
                int result = messageBox.LeerRespuesta();
                if (result == 1)
                {
                    // Code 10 is the trial purchase prompt. The marketplace opens when the Guide
                    // is hidden and player one's pad has a signed-in, non-guest profile allowed to
                    // buy content. A profile without that right gets a code 12 notice instead.
                    // Outside trial mode, or with the Guide showing, the box just closes.
                    if (messageBox.Codigo == 10)
                    {
                        // Any exception from the Guide or gamer calls simply closes the box.
                        try
                        {
                            if (!Guide.IsVisible && Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando] != null && !Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando].IsGuest && Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando].Privileges.AllowPurchaseContent)
                                {
                                    Guide.ShowMarketplace(EntradaMando.EstadosJug[0].Mando);
                                    messageBox = null;
                                }
                                else
                                {
                                    messageBox = new VentanaMensaje(MenuContent, Traductor.ObtenerTexto(Cadena.PerfilSinPermisoCompra), Traductor.ObtenerTexto(Cadena.Aceptar), "", 12);
                                    // The A press that answered this box is passed to
                                    // EntradaMando.IgnoraHastaSoltar before the code 12 notice
                                    // takes its place.
                                    EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.A);
                                }
                            }
                            else messageBox = null;
                        }
                        catch { messageBox = null; }
                    }
                    else if (messageBox.Codigo == 12)
                    {
                        // Code 12 is the single-answer notice, so confirming only closes it.
                        messageBox = null;
                    }
                    else
                    {
                        // Any other code is treated as the delete confirmation for the file named
                        // in game.Args.circuito. On success the listing restarts at step 1, and
                        // the cursor moves up if it sat on the last entry: with 3 files and
                        // Selection 2, it becomes 1.
                        try
                        {
                            game.Args.circuitos.DeleteFile(game.Args.circuito);
                            storageStep = 1;
                            if (Selection + 1 >= savedFiles.Length) Selection--;
                            if (Selection < 0) Selection = 0;
                            savedFiles = null;
                            // The container is disposed after deleting; step 3 opens a fresh one
                            // when the listing restarts.
                            game.Args.circuitos.Dispose();
                        }
                        catch
                        {
                            // If the delete throws, the container is released and the menu leaves
                            // the list: to CircuitSelect for races, or to the Editor screen with
                            // LoadCircuit highlighted.
                            game.Args.circuitos.Dispose();
                            game.Args.circuitos = null;
                            if (option != MenuOption.Editor)
                            {
                                screen = MenuScreen.CircuitSelect;
                                // modo holds the 0-based built-in circuit, so adding 1 gives the
                                // tile number. A custom circuit leaves modo at -1, and the next
                                // line clamps the result to 1.
                                Selection = game.Args.modo + 1;
                                if (Selection <= 0) Selection = 1;
                            }
                            else
                            {
                                screen = MenuScreen.Editor;
                                option = MenuOption.LoadCircuit;
                            }
                            savedFiles = null;
                        }
                        messageBox = null;
                    }
                }
                else if (result == 2) messageBox = null;
            }
            else if (settingsSaver != null)
            {
                // Guardar is called again each frame until it returns non-zero; only then is input
                // read again.
                int saveResult = settingsSaver.Guardar(game);
                if (saveResult != 0)
                {
                    settingsSaver = null;
                }
            }
            else
            {
                // Storage steps advance at most one per frame, and while any of them is active,
                // menu input is not read.
                if (storageStep == 1)
                {
                    // A device that is already chosen and still connected is reused. Otherwise the
                    // selector opens once the Guide is not showing, and this step retries each
                    // frame until then.
                    if (game.DispositivoCircuitos == null || !game.DispositivoCircuitos.IsConnected)
                    {
                        if (!Guide.IsVisible)
                        {
                            // Shows the selector with no player index and no callback; step 2
                            // polls for completion.
                            storageResult = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(null, null);
                            storageStep = 2;
                        }
                    }
                    else storageStep = 3;
                }
                else if (storageStep == 2)
                {
                    if (storageResult.IsCompleted)
                    {
                        // A null or disconnected device ends the listing with no files, which Draw
                        // shows as the empty-list message.
                        game.DispositivoCircuitos = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(storageResult);
                        if (game.DispositivoCircuitos != null && game.DispositivoCircuitos.IsConnected)
                        {
                            storageStep = 3;
                        }
                        else
                        {
                            game.DispositivoCircuitos = null;
                            storageStep = -1;
                            savedFiles = null;
                        }
                        storageResult = null;
                    }
                }
                else if (storageStep == 3)
                {
                    // The device is checked again because it can be disconnected between frames.
                    // Failing to start the open also ends the listing.
                    if (game.DispositivoCircuitos != null && game.DispositivoCircuitos.IsConnected)
                    {
                        try
                        {
                            // Opens the container named by game.NombreContenedorCircuitos; step 4
                            // collects the result.
                            storageResult = game.DispositivoCircuitos.BeginOpenContainer(game.NombreContenedorCircuitos, null, null);
                            storageStep = 4;
                        }
                        catch
                        {
                            if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            savedFiles = null;
                            storageStep = -1;
                        }
                    }
                    else
                    {
                        savedFiles = null;
                        storageStep = -1;
                    }
                }
                else if (storageStep == 4)
                {
                    if (storageResult.IsCompleted)
                    {
                        try
                        {
                            // The opened container is kept in game.Args.circuitos. The delete,
                            // Back and Y handlers dispose it from there.
                            game.Args.circuitos = game.DispositivoCircuitos.EndOpenContainer(storageResult);
                            storageStep = 5;
                        }
                        catch
                        {
                            if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            savedFiles = null;
                            storageStep = -1;
                        }

                        // A null container also ends the listing, even when EndOpenContainer did
                        // not throw.
                        if (game.Args.circuitos == null)
                        {
                            storageStep = -1;
                            savedFiles = null;
                        }
                    }
                }
                else if (storageStep == 5)
                {
                    try
                    {
                        // Reads the container's file names. An exception disposes the container
                        // and leaves the list empty.
                        savedFiles = game.Args.circuitos.GetFileNames();
                    }
                    catch
                    {
                        game.Args.circuitos.Dispose();
                        savedFiles = null;
                    }
                    // The listing ends here whatever the outcome.
                    storageStep = -1;

                    if (savedFiles != null)
                    {
                        // Names are sorted with the default string comparer, so the list order
                        // does not depend on the order the container returns.
                        List<string> sortedFiles = new List<string>();

                        sortedFiles.AddRange(savedFiles);
                        sortedFiles.Sort();

                        savedFiles = sortedFiles.ToArray();
                    }
                }

                else if (EntradaMando.RecienPresionado(Keys.Enter) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.A) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Start))
                {
                    // Set by every branch that actually changes state, so the select cue plays
                    // only for accepted presses.
                    bool selected = false;
                    switch (screen)
                    {
                        // On Main, Exit leaves Selection at 3 when signalling the exit. Sound
                        // opens with the effects row (1) focused.
                        case MenuScreen.Main:
                            if (option == MenuOption.Play)
                            {
                                screen = MenuScreen.PlayerCount;
                                option = MenuOption.OnePlayer;
                                selected = true;
                            }
                            else if (option == MenuOption.Editor)
                            {
                                screen = MenuScreen.Editor;
                                option = MenuOption.NewCircuit;
                                selected = true;
                            }
                            else if (option == MenuOption.Exit)
                            {
                                Selection = 3;
                                game.Estado = EstadosPrincipales.SalirOpciones;
                                selected = true;
                            }
                            else if (option == MenuOption.Credits)
                            {
                                screen = MenuScreen.Credits;
                                option = MenuOption.Credits;
                                selected = true;
                            }
                            else if (option == MenuOption.Sound)
                            {
                                screen = MenuScreen.Sound;
                                option = MenuOption.Sound;
                                Selection = 1;
                                selected = true;
                            }
                            break;
                        // One player goes on to the race mode choice. Two players skips circuit
                        // choice and opens the lobby directly, with circuit 1 and its 18 laps,
                        // cars 0 and 1, and free-race rules preset.
                        case MenuScreen.PlayerCount:
                            if (option == MenuOption.OnePlayer)
                            {
                                game.Args.pantallaDividida = false;
                                screen = MenuScreen.RaceMode;
                                selected = true;
                                option = MenuOption.Challenge;
                            }
                            else if (option == MenuOption.TwoPlayers)
                            {
                                game.Args.pantallaDividida = true;
                                screen = MenuScreen.Players;
                                game.Args.modo = 0;
                                game.Args.circuito = GetCircuitPath(1);
                                game.Args.numeroVueltas = GetLaps(1);
                                game.Args.cocheJugador1 = 0;
                                game.Args.cocheJugador2 = 1;
                                game.Args.carreraLibre = true;
                                selected = true;
                            }
                            break;
                        // Both modes open circuit choice on tile 1. They differ only in
                        // game.Args.carreraLibre, which later decides whether laps and a rival car
                        // are chosen.
                        case MenuScreen.RaceMode:
                            if (option == MenuOption.Challenge)
                            {
                                game.Args.carreraLibre = false;
                                screen = MenuScreen.CircuitSelect;
                                Selection = 1;
                                selected = true;
                            }
                            else if (option == MenuOption.FreeRace)
                            {
                                game.Args.carreraLibre = true;
                                screen = MenuScreen.CircuitSelect;
                                Selection = 1;
                                selected = true;
                            }
                            break;
                        // A circuit is accepted when its progress entry is not negative and, in
                        // trial mode, when it is tile 1, 2 or 3. Trial users on tile 4 or later
                        // get the purchase prompt. In the full game, pressing on a locked tile
                        // does nothing.
                        case MenuScreen.CircuitSelect:
                            if (circuitProgress[Selection - 1] >= 0 && (!Guide.IsTrialMode || Selection < 4))
                            {
                                // modo keeps the 0-based index of the built-in circuit. Later code
                                // uses modo + 1 to look up its laps and car category.
                                game.Args.circuito = GetCircuitPath(Selection);
                                game.Args.modo = Selection - 1;
                                if (game.Args.pantallaDividida)
                                {
                                    screen = MenuScreen.Players;
                                }
                                else
                                {
                                    // The default lap count comes from GetLaps. For circuit 3 this
                                    // is 14, which becomes the starting value on LapSelect in free
                                    // race.
                                    game.Args.numeroVueltas = GetLaps(Selection);
                                    if (game.Args.carreraLibre)
                                    {
                                        screen = MenuScreen.LapSelect;
                                        Selection = game.Args.numeroVueltas;
                                    }
                                    else
                                    {
                                        // In challenge mode the lap count stays at the default.
                                        // Both cars are reset to -1 so that CarSelect starts with
                                        // player one choosing.
                                        screen = MenuScreen.CarSelect;
                                        Selection = 0;
                                        game.Args.cocheJugador1 = -1;
                                        game.Args.cocheJugador2 = -1;
                                    }
                                }
                                selected = true;
                            }
                            else if (Guide.IsTrialMode && Selection >= 4)
                            {
                                messageBox = new VentanaMensaje(MenuContent, Traductor.ObtenerTexto(Cadena.SoloVersionCompleta), Traductor.ObtenerTexto(Cadena.ComprarJuego), Traductor.ObtenerTexto(Cadena.Volver), 10);
                                EntradaMando.IgnoraHastaSoltar(Jugador.Uno, Buttons.A);
                            }
                            break;
                        // Without split screen, cars are picked in turn, and cocheJugador1 below 0
                        // means player one is choosing. In challenge mode the three cars on offer
                        // are offset by 3 times the circuit category's integer value. The rival
                        // gets the middle car of the three, or the first if the player took the
                        // middle one. With a category value of 1 and Selection 0, the player gets
                        // car 3 and the rival car 4.
                        case MenuScreen.CarSelect:
                            if (!game.Args.pantallaDividida)
                            {
                                if (game.Args.cocheJugador1 < 0)
                                {
                                    if (!game.Args.carreraLibre)
                                    {
                                        game.Args.cocheJugador1 = Selection + 3 * (int)GetCircuitCategory(game.Args.modo + 1);
                                        if (Selection != 1)
                                            game.Args.cocheJugador2 = 1 + 3 * (int)GetCircuitCategory(game.Args.modo + 1);
                                        else
                                            game.Args.cocheJugador2 = 3 * (int)GetCircuitCategory(game.Args.modo + 1);
                                        screen = MenuScreen.Difficulty;
                                        Selection = 2;
                                    }
                                    else
                                    {
                                        // In free race, player one's car is stored and the same
                                        // screen is reused for the rival, starting again at car 0.
                                        game.Args.cocheJugador1 = Selection;
                                        Selection = 0;
                                    }
                                }
                                else
                                {
                                    // The second free-race pick sets the rival and moves on to
                                    // difficulty, starting at the middle option, 2.
                                    game.Args.cocheJugador2 = Selection;
                                    screen = MenuScreen.Difficulty;
                                    Selection = 2;
                                }
                                selected = true;
                            }
                            else if (option == MenuOption.OnePlayer)
                            {
                                game.Args.cocheJugador1 = Selection;
                                screen = MenuScreen.Players;
                                selected = true;
                            }
                            break;
                        // Confirming stores the cursor as game.Args.dificultad and exits the menu
                        // with Selection 0; the guard rejects a cursor of 0 or below.
                        case MenuScreen.Difficulty:
                            if (Selection > 0)
                            {
                                game.Args.dificultad = Selection;
                                Selection = 0;
                                game.Estado = EstadosPrincipales.SalirOpciones;
                                selected = true;
                            }
                            break;
                        // The two-player race starts only after a second pad has joined.
                        case MenuScreen.Players:
                            if (EntradaMando.EstadosJug[1] != null)
                            {
                                Selection = 0;
                                game.Estado = EstadosPrincipales.SalirOpciones;
                                selected = true;
                            }
                            break;
                        // The chosen file name becomes game.Args.circuito. On the race path, modo
                        // -1 marks a custom circuit, and a one-player race goes to LapSelect
                        // starting at 20 laps. On the editor path, modo -9009 and Selection 4 go
                        // with the exit.
                        case MenuScreen.SavedCircuits:
                            if (savedFiles != null && savedFiles.Length > 0)
                            {
                                game.Args.circuito = savedFiles[Selection];
                                if (option == MenuOption.Play)
                                {
                                    if (game.Args.pantallaDividida)
                                    {
                                        screen = MenuScreen.Players;
                                    }
                                    else
                                    {
                                        screen = MenuScreen.LapSelect;
                                        Selection = 20;
                                    }
                                    game.Args.modo = -1;
                                }
                                else
                                {
                                    game.Args.modo = -9009;
                                    Selection = 4;
                                    game.Estado = EstadosPrincipales.SalirOpciones;
                                }
                                selected = true;
                            }
                            break;
                        // The cursor value is the lap count itself. One player then picks cars
                        // with both slots reset; split screen goes back to the lobby.
                        case MenuScreen.LapSelect:
                            game.Args.numeroVueltas = Selection;
                            if (!game.Args.pantallaDividida)
                            {
                                screen = MenuScreen.CarSelect;
                                game.Args.cocheJugador1 = -1;
                                game.Args.cocheJugador2 = -1;
                                Selection = 0;
                            }
                            else screen = MenuScreen.Players;
                            selected = true;
                            break;
                        // NewCircuit exits at once with modo -1 and Selection 4. LoadCircuit
                        // starts the storage listing at step 1 and opens the file list in editor
                        // mode.
                        case MenuScreen.Editor:
                            if (option == MenuOption.NewCircuit)
                            {
                                game.Args.modo = -1;
                                Selection = 4;
                                game.Estado = EstadosPrincipales.SalirOpciones;
                                selected = true;
                            }
                            else
                            {
                                storageStep = 1;
                                screen = MenuScreen.SavedCircuits;
                                option = MenuOption.Editor;
                                Selection = 0;
                                selected = true;
                            }
                            break;

                    }

                    if (selected) Audio.SoundBank.PlayCue("Seleccionar05");
                }

                else if (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.B) || EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Back))
                {
                    // Back on Main exits with Selection -1. Other screens step back to the screen
                    // that leads to them, restoring the option or cursor they came from.
                    switch (screen)
                    {
                        case MenuScreen.Main:
                            Selection = -1;
                            game.Estado = EstadosPrincipales.SalirOpciones;
                            break;
                        case MenuScreen.PlayerCount:
                        case MenuScreen.Credits:
                        case MenuScreen.Editor:
                            screen = MenuScreen.Main;
                            option = MenuOption.Play;
                            break;
                        case MenuScreen.RaceMode:
                            screen = MenuScreen.PlayerCount;
                            option = MenuOption.OnePlayer;
                            break;
                        // Leaving the lobby drops player two and releases any open circuit
                        // container.
                        case MenuScreen.Players:
                            screen = MenuScreen.PlayerCount;
                            option = MenuOption.TwoPlayers;
                            EntradaMando.EstadosJug[1] = null;
                            if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            break;
                        // Back goes to the lobby under split screen; otherwise it goes to the race
                        // mode choice with the current mode highlighted.
                        case MenuScreen.CircuitSelect:
                            if (!game.Args.pantallaDividida)
                            {
                                screen = MenuScreen.RaceMode;
                                if (game.Args.carreraLibre)
                                    option = MenuOption.FreeRace;
                                else
                                    option = MenuOption.Challenge;
                            }
                            else
                            {
                                screen = MenuScreen.Players;
                            }
                            break;
                        // While player one is choosing, Back goes to LapSelect in free race or to
                        // the circuit tile in challenge mode; both branches replace the first
                        // CircuitSelect assignment. While the rival is being chosen, Back reopens
                        // player one's choice with the earlier car highlighted.
                        case MenuScreen.CarSelect:
                            if (!game.Args.pantallaDividida)
                            {
                                if (game.Args.cocheJugador1 < 0)
                                {
                                    screen = MenuScreen.CircuitSelect;
                                    if (game.Args.carreraLibre)
                                    {
                                        screen = MenuScreen.LapSelect;
                                        Selection = game.Args.numeroVueltas;
                                    }
                                    else
                                    {
                                        screen = MenuScreen.CircuitSelect;
                                        Selection = game.Args.modo + 1;
                                        if (Selection <= 0) Selection = 1;
                                    }
                                }
                                else
                                {
                                    Selection = game.Args.cocheJugador1;
                                    game.Args.cocheJugador1 = -1;
                                }
                            }
                            else if (option == MenuOption.OnePlayer)
                            {
                                screen = MenuScreen.Players;
                            }
                            break;
                        // Back from Difficulty undoes the last car pick. In challenge mode the
                        // cursor is recovered by removing the category offset from player one's
                        // car, so car 4 with a category value of 1 gives Selection 1. In free race
                        // the rival's car is restored to the cursor.
                        case MenuScreen.Difficulty:
                            screen = MenuScreen.CarSelect;
                            if (!game.Args.carreraLibre)
                            {
                                game.Args.cocheJugador2 = -1;
                                Selection = game.Args.cocheJugador1 - 3 * (int)GetCircuitCategory(game.Args.modo + 1);
                                game.Args.cocheJugador1 = -1;
                            }
                            else
                            {
                                Selection = game.Args.cocheJugador2;
                                game.Args.cocheJugador2 = -1;
                            }
                            break;
                        case MenuScreen.SavedCircuits:
                            if (option != MenuOption.Editor)
                            {
                                screen = MenuScreen.CircuitSelect;
                                Selection = game.Args.modo + 1;
                                if (Selection <= 0) Selection = 1;
                            }
                            else
                            {
                                screen = MenuScreen.Editor;
                                option = MenuOption.LoadCircuit;
                            }
                            if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            break;
                        // Leaving Sound returns to Main and stops a playing preview, or cancels a
                        // pending preview timer.
                        case MenuScreen.Sound:
                            screen = MenuScreen.Main;
                            option = MenuOption.Play;
                            if (game.Cancion != null)
                            {
                                // Immediate stop, so the preview does not play on into the main
                                // menu.
                                game.Cancion.Stop(AudioStopOptions.Immediate);
                                game.Cancion = null;
                            }
                            else musicDelay = null;
                            // A save starts when effects volume or language differ from
                            // game.ParConfig, or when music volume differs while
                            // MediaPlayer.GameHasControl is true. Because && binds tighter than
                            // ||, the control check applies only to the music term.
                            if (game.ParConfig.volm != Audio.MusicVolume && MediaPlayer.GameHasControl ||
                                game.ParConfig.vole != Audio.EffectsVolume ||
                                game.ParConfig.idi != (short)Traductor.IdiomaActual)
                            {
                                settingsSaver = new GuardadoConfiguracion();
                            }
                            break;
                        // Split screen returns to the lobby. Otherwise Back returns to circuit
                        // choice and releases any container that a saved-circuit pick left open.
                        case MenuScreen.LapSelect:
                            if (game.Args.pantallaDividida)
                            {
                                screen = MenuScreen.Players;
                            }
                            else
                            {
                                screen = MenuScreen.CircuitSelect;
                                Selection = game.Args.modo + 1;
                                if (Selection <= 0) Selection = 1;
                                if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            }
                            break;
                    }
                }

                else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.Y))
                {
                    // Y on CircuitSelect opens the saved-circuit list only in free race outside
                    // trial mode; in trial mode it shows the purchase prompt instead.
                    switch (screen)
                    {
                        case MenuScreen.CircuitSelect:
                            if (game.Args.carreraLibre)
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    storageStep = 1;
                                    screen = MenuScreen.SavedCircuits;
                                    Selection = 0;
                                    option = MenuOption.Play;
                                    if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                                    // Under split screen, the built-in pick is reset to circuit 1
                                    // before the list opens.
                                    if (game.Args.pantallaDividida)
                                    {
                                        game.Args.modo = 0;
                                        game.Args.circuito = GetCircuitPath(1);
                                    }
                                }
                                else
                                {
                                    messageBox = new VentanaMensaje(MenuContent, Traductor.ObtenerTexto(Cadena.SoloVersionCompleta), Traductor.ObtenerTexto(Cadena.ComprarJuego), Traductor.ObtenerTexto(Cadena.Volver), 10);
                                }
                            }
                            break;
                        // Y in the lobby reopens circuit choice on the current built-in circuit,
                        // or on tile 1 for a custom one.
                        case MenuScreen.Players:
                            screen = MenuScreen.CircuitSelect;
                            Selection = game.Args.modo + 1;
                            if (Selection < 1) Selection = 1;
                            break;
                        // Forgetting the chosen device makes step 1 show the device selector
                        // again.
                        case MenuScreen.SavedCircuits:
                            if (game.Args.circuitos != null) game.Args.circuitos.Dispose();
                            game.DispositivoCircuitos = null;
                            storageStep = 1;
                            Selection = 0;
                            break;
                        // Y on Credits in trial mode repeats the purchase check of the code 10 box
                        // and opens the marketplace directly. Exceptions are ignored here.
                        case MenuScreen.Credits:
                            if (Guide.IsTrialMode)
                            {
                                try
                                {
                                    if (!Guide.IsVisible && Guide.IsTrialMode)
                                    {
                                        if (Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando] != null && !Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando].IsGuest && Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando].Privileges.AllowPurchaseContent)
                                        {
                                            Guide.ShowMarketplace(EntradaMando.EstadosJug[0].Mando);
                                        }
                                        else
                                        {
                                            messageBox = new VentanaMensaje(MenuContent, Traductor.ObtenerTexto(Cadena.PerfilSinPermisoCompra), Traductor.ObtenerTexto(Cadena.Aceptar), "", 12);
                                        }
                                    }
                                }
                                catch { }
                            }
                            break;
                    }
                }
                else if (EntradaMando.RecienPresionado(Jugador.Uno, Buttons.X))
                {
                    switch (screen)
                    {
                        // X asks before deleting the highlighted file. The name is stored now, and
                        // the file is removed only when the box is confirmed.
                        case MenuScreen.SavedCircuits:
                            if (savedFiles != null && savedFiles.Length > 0)
                            {
                                game.Args.circuito = savedFiles[Selection];
                                messageBox = new VentanaMensaje(MenuContent, Traductor.ObtenerTexto(Cadena.PreguntaBorrarCircuito) + " \"" + savedFiles[Selection] + "\"?", Traductor.ObtenerTexto(Cadena.Borrar), Traductor.ObtenerTexto(Cadena.Volver));
                            }
                            break;
                        // X in the lobby lets player one change car. Option OnePlayer tells
                        // CarSelect who is picking, and the cursor starts on the current car.
                        case MenuScreen.Players:
                            screen = MenuScreen.CarSelect;
                            Selection = game.Args.cocheJugador1;
                            option = MenuOption.OnePlayer;
                            break;
                    }
                }
                else if (!(screen == MenuScreen.CarSelect && option == MenuOption.TwoPlayers) && screen != MenuScreen.Sound)
                {
                    // FLECHAS
                    double stickThreshold = 0.1;
                    // The car carousel uses a higher stick threshold for horizontal repeats than
                    // the other screens.
                    if (screen == MenuScreen.CarSelect) stickThreshold = 0.26;

                    // Shoulder buttons are tested first. Outside CircuitSelect they act like right
                    // and left, and in the lobby LB jumps back to LapSelect. On CircuitSelect they
                    // fall through to the page handlers at the end of the chain.
                    if (EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.RightShoulder) && screen != MenuScreen.CircuitSelect)
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftShoulder) && screen != MenuScreen.CircuitSelect && screen != MenuScreen.Players)
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftShoulder) && screen == MenuScreen.Players)
                    {
                        screen = MenuScreen.LapSelect;
                        Selection = game.Args.numeroVueltas;
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Down) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadDown) || EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Abajo))
                    {
                        if (MoveDown()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Up) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadUp) || EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Arriba))
                    {
                        if (MoveUp()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Left) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadLeft) || EntradaMando.PresionadoRepetidoHorizontal(Jugador.Uno, Lado.Izquierdo, Direccion.Izquierda, stickThreshold))
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Right) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadRight) || EntradaMando.PresionadoRepetidoHorizontal(Jugador.Uno, Lado.Izquierdo, Direccion.Derecha, stickThreshold))
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.LeftShoulder))
                    {
                        if (PreviousPage()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.RightShoulder))
                    {
                        if (NextPage()) PlayMoveSound();
                    }
                }
                else if (screen == MenuScreen.Sound)
                {
                    // Left and right change the focused volume by one step between 0 and 10.
                    // Lowering music to 0 stops the preview. Raising music needs
                    // MediaPlayer.GameHasControl, and it starts the preview at once when nothing
                    // is playing and no delay timer is pending.
                    if (EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Izquierda) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadLeft)) // BAJAR SONIDO
                    {
                        if (Selection == 1)
                        {
                            if (Audio.EffectsVolume > 0)
                            {
                                Audio.EffectDown();
                                PlayMoveSound();
                            }
                        }
                        if (Selection == 2)
                        {
                            if (Audio.MusicVolume > 0)
                            {
                                Audio.MusicDown();
                                if (Audio.MusicVolume == 0 && game.Cancion != null)
                                {
                                    game.Cancion.Stop(AudioStopOptions.AsAuthored);
                                    game.Cancion = null;
                                }
                                PlayMoveSound();
                            }
                        }
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Derecha) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadRight)) // SUBIR SONIDO
                    {
                        if (Selection == 1)
                        {
                            if (Audio.EffectsVolume < 10)
                            {
                                Audio.EffectUp();
                                PlayMoveSound();
                            }
                        }
                        if (Selection == 2)
                        {
                            if (Audio.MusicVolume < 10 && MediaPlayer.GameHasControl)
                            {
                                Audio.MusicUp();
                                if (Audio.MusicVolume > 0 && game.Cancion == null && musicDelay == null)
                                {
                                    game.Cancion = Audio.SoundBank.GetCue("Musica04-V1");
                                    game.Cancion.Play();
                                }
                                PlayMoveSound();
                            }
                        }
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Arriba) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadUp))
                    {
                        // Up and down toggle between rows 1 and 2. Focusing the music row restarts
                        // the 1.5-second preview timer; focusing effects stops a playing preview
                        // or cancels the timer.
                        if (Selection == 1) Selection = 2;
                        else Selection--;
                        if (Selection == 2) musicDelay = new Cronometro();
                        else if (game.Cancion != null)
                        {
                            game.Cancion.Stop(AudioStopOptions.Immediate);
                            game.Cancion = null;
                        }
                        else musicDelay = null;
                        PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Jugador.Uno, Lado.Izquierdo, Direccion.Abajo) || EntradaMando.PresionadoRepetido(Jugador.Uno, Buttons.DPadDown))
                    {
                        if (Selection == 2) Selection = 1;
                        else Selection++;
                        if (Selection == 2) musicDelay = new Cronometro();
                        else if (game.Cancion != null)
                        {
                            game.Cancion.Stop(AudioStopOptions.Immediate);
                            game.Cancion = null;
                        }
                        else musicDelay = null;
                        PlayMoveSound();
                    }
                }
            }

            // Lobby code runs every frame outside the input chain, so player two can join, leave
            // or pick a car while player one acts.
            if (screen == MenuScreen.Players)
            {
                if (EntradaMando.EstadosJug[1] == null)
                {
                    // A non-negative index from BuscaMandoInicio becomes player two, unless it is
                    // player one's pad.
                    int pad = EntradaMando.BuscaMandoInicio();
                    if (pad >= 0 && (int)EntradaMando.EstadosJug[0].Mando != pad) EntradaMando.DefinirJugador(Jugador.Dos, (PlayerIndex)pad);
                }
                else if (EntradaMando.RecienPresionado(Jugador.Dos, Buttons.B)) EntradaMando.EstadosJug[1] = null;
                else if (EntradaMando.RecienPresionado(Jugador.Dos, Buttons.X))
                {
                    screen = MenuScreen.CarSelect;
                    Selection = game.Args.cocheJugador2;
                    option = MenuOption.TwoPlayers;
                }
            }
            else if (EntradaMando.EstadosJug[1] != null)
            {
                // While player two picks, their A stores the car and their B cancels; both return
                // to the lobby. Left and right come from their pad or from the keyboard arrows.
                if (screen == MenuScreen.CarSelect && option == MenuOption.TwoPlayers)
                {
                    if (EntradaMando.RecienPresionado(Jugador.Dos, Buttons.B)) screen = MenuScreen.Players;
                    else if (EntradaMando.RecienPresionado(Jugador.Dos, Buttons.A))
                    {
                        screen = MenuScreen.Players;
                        game.Args.cocheJugador2 = Selection;
                        Audio.SoundBank.PlayCue("Seleccionar05");
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Left) || EntradaMando.PresionadoRepetido(Jugador.Dos, Buttons.DPadLeft) || EntradaMando.PresionadoRepetidoHorizontal(Jugador.Dos, Lado.Izquierdo, Direccion.Izquierda, 0.26))
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.PresionadoRepetido(Keys.Right) || EntradaMando.PresionadoRepetido(Jugador.Dos, Buttons.DPadRight) || EntradaMando.PresionadoRepetidoHorizontal(Jugador.Dos, Lado.Izquierdo, Direccion.Derecha, 0.26))
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                }
            }

            // The preview starts 1.5 seconds after the music row gains focus, and the timer is
            // dropped so it fires once.
            if (musicDelay != null && musicDelay.Transcurrido().TotalSeconds >= 1.5)
            {
                game.Cancion = Audio.SoundBank.GetCue("Musica04-V1");
                game.Cancion.Play();
                musicDelay = null;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Leftward movement for the current screen. It returns whether anything changed, so the
        /// move cue plays only on a real move. The Main order is Editor, Exit, Play, Credits, Sound
        /// with no wrap, which matches the missing outer arrows in DrawSelectedOption.
        /// </summary>
        bool MovePrevious()
        {
            switch (screen)
            {
                case MenuScreen.Main:
                    switch (option)
                    {
                        case MenuOption.Exit:
                            option = MenuOption.Editor; return true;
                        case MenuOption.Play:
                            option = MenuOption.Exit; return true;
                        case MenuOption.Credits:
                            option = MenuOption.Play; return true;
                        case MenuOption.Sound:
                            option = MenuOption.Credits; return true;
                    }
                    break;
                case MenuScreen.PlayerCount:
                    switch (option)
                    {
                        case MenuOption.TwoPlayers:
                            option = MenuOption.OnePlayer; return true;
                    }
                    break;
                case MenuScreen.RaceMode:
                    switch (option)
                    {
                        case MenuOption.FreeRace:
                            option = MenuOption.Challenge; return true;
                    }
                    break;
                case MenuScreen.CircuitSelect:
                    // Circuits are numbered from 1, so the cursor stops at 1.
                    if (Selection - 1 > 0) { Selection--; return true; }
                    break;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.LoadCircuit:
                            option = MenuOption.NewCircuit; return true;
                    }
                    break;
                case MenuScreen.LapSelect:
                    // Laps move in steps of 2 and stop at 2. The starting values from GetLaps and
                    // the 20 used for saved circuits are even, so the count stays even.
                    if (Selection >= 4) { Selection -= 2; return true; }
                    break;
                case MenuScreen.CarSelect:
                    if (Selection > 0) { Selection--; return true; }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Mirror of MovePrevious. CircuitSelect stops at the last entry of circuitProgress,
        /// LapSelect at 100, and CarSelect at car 8 in free race or at the third car of the trio in
        /// challenge mode.
        /// </summary>
        bool MoveNext()
        {
            switch (screen)
            {
                case MenuScreen.Main:
                    switch (option)
                    {
                        case MenuOption.Credits:
                            option = MenuOption.Sound; return true;
                        case MenuOption.Play:
                            option = MenuOption.Credits; return true;
                        case MenuOption.Exit:
                            option = MenuOption.Play; return true;
                        case MenuOption.Editor:
                            option = MenuOption.Exit; return true;
                    }
                    break;
                case MenuScreen.PlayerCount:
                    switch (option)
                    {
                        case MenuOption.OnePlayer:
                            option = MenuOption.TwoPlayers; return true;
                    }
                    break;
                case MenuScreen.RaceMode:
                    switch (option)
                    {
                        case MenuOption.Challenge:
                            option = MenuOption.FreeRace; return true;
                    }
                    break;
                case MenuScreen.CircuitSelect:
                    if (Selection + 1 > circuitProgress.Length) return false;
                    Selection++;
                    return true;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.NewCircuit:
                            option = MenuOption.LoadCircuit; return true;
                    }
                    break;
                case MenuScreen.LapSelect:
                    // 98 is the last value allowed to grow, which gives a maximum of 100.
                    if (Selection <= 98) { Selection += 2; return true; }
                    break;
                case MenuScreen.CarSelect:
                    if (game.Args.carreraLibre)
                    {
                        if (Selection < 8) { Selection++; return true; }
                    }
                    else
                    {
                        if (Selection < 2) { Selection++; return true; }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// On CircuitSelect a page holds six tiles in two rows of three. Up subtracts 3 unless that
        /// would leave the page. With Selection 5, pageStart is 0 and the cursor goes to 2; with
        /// Selection 2, 2 - 3 is not above 0, so nothing moves.
        /// </summary>
        bool MoveUp()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((Selection - 1) / 6) * 6;
                    if (Selection - 3 <= pageStart) return false;
                    Selection -= 3;
                    return true;
                case MenuScreen.Difficulty:
                    // Difficulty wraps from 1 to 3.
                    if (Selection == 1) Selection = 3;
                    else Selection--;
                    return true;
                case MenuScreen.SavedCircuits:
                    if (Selection > 0)
                    {
                        Selection--;
                        return true;
                    }
                    return false;
                case MenuScreen.LapSelect:
                    // Up adds 10 laps while the result stays at most 100.
                    if (Selection <= 90) { Selection += 10; return true; }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Down adds 3 while the result stays on the page; pageEnd is one past the page's last tile
        /// number. With Selection 2, pageEnd is 7 and the cursor goes to 5, while 4 + 3 reaches 7
        /// and is refused.
        /// </summary>
        bool MoveDown()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageEnd = ((Selection - 1) / 6) * 6 + 7;
                    if (Selection + 3 >= pageEnd) return false;
                    Selection += 3;
                    return true;
                case MenuScreen.Difficulty:
                    if (Selection == 3) Selection = 1;
                    else Selection++;
                    return true;
                case MenuScreen.SavedCircuits:
                    // The file list stops at its last entry, and a null list does not move.
                    if (savedFiles != null && Selection < savedFiles.Length - 1)
                    {
                        Selection++;
                        return true;
                    }
                    return false;
                case MenuScreen.LapSelect:
                    // Down removes 10 laps only from values above 10, so 12 becomes 2 and 10
                    // stays.
                    if (Selection > 10) { Selection -= 10; return true; }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Jumps to the last tile of the previous page: with Selection 8, pageStart is 6, so the
        /// cursor becomes 6. On the first page pageStart is 0 and nothing happens.
        /// </summary>
        bool PreviousPage()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((Selection - 1) / 6) * 6;
                    if (pageStart < 1) return false;
                    Selection = pageStart;
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Jumps to the first tile of the next page, pageStart + 7: from Selection 2 it becomes 7.
        /// The jump is refused when that number exceeds the number of circuits.
        /// </summary>
        bool NextPage()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((Selection - 1) / 6) * 6;
                    if (pageStart + 7 > circuitProgress.Length) return false;
                    Selection = pageStart + 7;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the move cue by screen: the circuit grid, file list and difficulty share one cue,
        /// the car carousel has its own, and the remaining screens use a third.
        /// </summary>
        void PlayMoveSound() // Sonido flechas
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                case MenuScreen.SavedCircuits:
                case MenuScreen.Difficulty:
                    Audio.SoundBank.PlayCue("MenuMover"); break;
                case MenuScreen.CarSelect:
                    Audio.SoundBank.PlayCue("MenuMover5"); break;
                default:
                    Audio.SoundBank.PlayCue("MenuMover6"); break;
            }
        }

        /// <summary>
        /// Renders the current screen in one SpriteBatch pass, with any open message box on top.
        /// Most text is drawn twice, offset by one or two pixels in a second colour, to give a
        /// shadow. Titles are centred on x = 640 inside a DrawFrame box 30 pixels wider than the
        /// text on each side.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();

            if (screen == MenuScreen.Main)
            {
                //MENU
                spriteBatch.Draw(mainBackground, Vector2.Zero, Color.White);
                if (Guide.IsTrialMode)
                {
                    // In trial mode the main menu adds the trial badge, drawn at 0.23 scale.
                    spriteBatch.Draw(menuTexture, new Vector2(814, 250), UiRect.RectSimple(Recorte.CartelVersionPrueba), Color.White, 0f, Vector2.Zero, 0.23f, SpriteEffects.None, 0f);
                }

                DrawSelectedOption();
                // In trial mode, with Credits highlighted, a second label is drawn below it by
                // switching option to TrialNote for one call and then restoring it; that call does
                // not step the pulse animation.
                if (Guide.IsTrialMode && option == MenuOption.Credits)
                {
                    option = MenuOption.TrialNote;
                    DrawSelectedOption();
                    option = MenuOption.Credits;
                }

                // Button hints at fixed spots: A with its label at the left, and B placed so its
                // label ends at x = 1145 whatever the width of the translated text.
                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.PlayerCount)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Correr);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.RaceMode)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Correr);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                title = Traductor.ObtenerTexto(Cadena.UnJugador);
                // RaceMode also draws the Cadena.UnJugador label statically at (400, 275), centred
                // through its origin.
                spriteBatch.DrawString(fontMenu30, title, new Vector2(400, 275) - Vector2.One, Color.Green, 0, new Vector2(fontMenu30.MeasureString(title).X / 2, 0), 1f, SpriteEffects.None, 1f);
                spriteBatch.DrawString(fontMenu30, title, new Vector2(400, 275), Color.Orange, 0, new Vector2(fontMenu30.MeasureString(title).X / 2, 0), 1f, SpriteEffects.None, 1f);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Players)
            {
                // MENU PLAYERS
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                // Two player panels are centred at x = 640, the upper one for player one at y =
                // 131 and the lower one at y = 429. Side panels hold the car thumbnail, the
                // circuit and the lap summary.
                spriteBatch.Draw(menuTexture, new Vector2(640, 131), UiRect.RectSimple(Recorte.PanelJugador), Color.White, 0f, new Vector2(UiRect.RectSimple(Recorte.PanelJugador).Width / 2, 0), 1f, SpriteEffects.None, 1f);
                string playerTitle = Traductor.ObtenerTexto(Cadena.Jugador) + " 1";
                DrawFrame(new Rectangle(610 - (int)fontMenu30.MeasureString(playerTitle).X / 2, 72, (int)fontMenu30.MeasureString(playerTitle).X + 60, 60));
                spriteBatch.DrawString(fontMenu30, playerTitle, new Vector2(640 - fontMenu30.MeasureString(playerTitle).X / 2, 77), Color.DarkRed);
                string gamerName = "";
                if (EntradaMando.EstadosJug[0] != null)
                {
                    SignedInGamer gamer = Gamer.SignedInGamers[EntradaMando.EstadosJug[0].Mando];
                    // A signed-in, non-guest profile shows its gamertag; otherwise the pad number
                    // is shown, counting from 1.
                    if (gamer != null && !gamer.IsGuest) gamerName = gamer.Gamertag; else gamerName = "Game Pad " + (1 + (int)EntradaMando.EstadosJug[0].Mando);
                }
                spriteBatch.DrawString(fontMenu30, gamerName, new Vector2(640 - fontMenu30.MeasureString(gamerName).X / 2, 200), Color.Black);
                spriteBatch.Draw(buttonsTexture, new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 - 40 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 303), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 + 1 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 303), Color.Red);
                spriteBatch.Draw(menuTexture, new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 10, 131), UiRect.RectSimple(Recorte.PanelLateral), Color.White);
                spriteBatch.Draw(carsTexture, new Vector2(930, 195), UiRect.RectMiniaturaCoche((CarType)game.Args.cocheJugador1), Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);
                spriteBatch.Draw(buttonsTexture, new Vector2(880, 303), UiRect.RectSimple(Recorte.BotonX), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarCoche), new Vector2(920, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarCoche), new Vector2(920, 303), Color.Red);
                spriteBatch.Draw(menuTexture, new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - UiRect.RectSimple(Recorte.PanelLateral).Width + 10, 131), UiRect.RectSimple(Recorte.PanelLateral), Color.White);

                spriteBatch.Draw(menuTexture, new Vector2(182, 146), UiRect.RectSimple(Recorte.MarcoMiniaturaCircuito), Color.White);
                // A built-in circuit shows its thumbnail; a custom one (modo below 0) shows its
                // file name instead.
                if (game.Args.modo >= 0)
                    DrawCircuitThumbnail(game.Args.modo, new Vector2(172, 136), Color.White);
                else
                    spriteBatch.DrawString(fontEditor14, game.Args.circuito, new Vector2(286 - fontEditor14.MeasureString(game.Args.circuito).X / 2, 210), Color.Orange);
                spriteBatch.Draw(buttonsTexture, new Vector2(190, 158), UiRect.RectSimple(Recorte.BotonY), Color.White);
                // The lap count is right-aligned so it ends 20 pixels left of the upper panel's
                // left edge.
                spriteBatch.DrawString(fontNormal16, "" + game.Args.numeroVueltas, new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 + 1 - fontNormal16.MeasureString("" + game.Args.numeroVueltas).X, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, "" + game.Args.numeroVueltas, new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 - fontNormal16.MeasureString("" + game.Args.numeroVueltas).X, 303), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(195, 308), UiRect.RectSimple(Recorte.BotonLB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Vueltas) + ":", new Vector2(256, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Vueltas) + ":", new Vector2(255, 303), Color.Red);

                spriteBatch.Draw(menuTexture, new Vector2(640, 429), UiRect.RectSimple(Recorte.PanelJugador), Color.White, 0f, new Vector2(UiRect.RectSimple(Recorte.PanelJugador).Width / 2, 0), 1f, SpriteEffects.None, 1f);
                playerTitle = Traductor.ObtenerTexto(Cadena.Jugador) + " 2";
                DrawFrame(new Rectangle(610 - (int)fontMenu30.MeasureString(playerTitle).X / 2, 370, (int)fontMenu30.MeasureString(playerTitle).X + 60, 60));
                spriteBatch.DrawString(fontMenu30, playerTitle, new Vector2(640 - fontMenu30.MeasureString(playerTitle).X / 2, 375), Color.DarkRed);

                // Player two's panel shows the start and leave hints and a car only after a pad
                // has joined; otherwise it shows the Cadena.PulsaStart text.
                if (EntradaMando.EstadosJug[1] != null)
                {
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 + 20, 303), UiRect.RectSimple(Recorte.BotonA), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Empezar), new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 + 20 + 40 + 1, 302), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Empezar), new Vector2(640 - UiRect.RectSimple(Recorte.PanelJugador).Width / 2 + 20 + 40, 303), Color.Red);
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 - 40 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Retirarse)).X, 601), UiRect.RectSimple(Recorte.BotonB), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Retirarse), new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 + 1 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Retirarse)).X, 600), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Retirarse), new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 20 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Retirarse)).X, 601), Color.Red);
                    spriteBatch.Draw(menuTexture, new Vector2(640 + UiRect.RectSimple(Recorte.PanelJugador).Width / 2 - 10, 429), UiRect.RectSimple(Recorte.PanelLateral), Color.White);

                    spriteBatch.Draw(carsTexture, new Vector2(930, 493), UiRect.RectMiniaturaCoche((CarType)game.Args.cocheJugador2), Color.White, 0f, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(buttonsTexture, new Vector2(880, 601), UiRect.RectSimple(Recorte.BotonX), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarCoche), new Vector2(920, 600), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarCoche), new Vector2(920, 601), Color.Red);
                    // Player two's name follows the same gamertag-or-pad-number rule as player
                    // one.
                    SignedInGamer gamer = Gamer.SignedInGamers[EntradaMando.EstadosJug[1].Mando];
                    if (gamer != null && !gamer.IsGuest) gamerName = gamer.Gamertag; else gamerName = "Game Pad " + (1 + (int)EntradaMando.EstadosJug[1].Mando);
                }
                else gamerName = Traductor.ObtenerTexto(Cadena.PulsaStart);
                spriteBatch.DrawString(fontMenu30, gamerName, new Vector2(640 - fontMenu30.MeasureString(gamerName).X / 2, 498), Color.Black);
            }
            else if (screen == MenuScreen.CircuitSelect)
            {
                //MENU SELECCIÓN CIRCUITO
                bool showProgress = false;
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Circuito);
                // The title names the mode. Only challenge mode sets showProgress, which adds
                // medals and lap counts and uses the tile layout with the higher thumbnail.
                if (game.Args.pantallaDividida) title = title + " - " + Traductor.ObtenerTexto(Cadena.DosJugadores);
                else if (game.Args.carreraLibre) title = title + " - " + Traductor.ObtenerTexto(Cadena.CarreraLibre);
                else
                {
                    title = title + " - "+ Traductor.ObtenerTexto(Cadena.Reto);showProgress = true;
                }
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 70, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 67), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 65), Color.Red);
                // Clamps a negative cursor. With Selection 0, integer division of -1 by 6
                // truncates to 0, so the first page is drawn.
                if (Selection < 0) Selection = 0;
                // 0-based index of the first tile on the page: Selection 8 gives (7 / 6) * 6 = 6,
                // so tiles 7 to 12 are drawn.
                int pageStart = ((Selection - 1) / 6) * 6;

                // Each call gets a 0-based index, and DrawCircuitTile highlights the tile whose
                // index + 1 equals Selection.
                DrawCircuitTile(new Vector2(191, 160), pageStart, showProgress);
                DrawCircuitTile(new Vector2(498, 160), pageStart + 1, showProgress);
                DrawCircuitTile(new Vector2(805, 160), pageStart + 2, showProgress);
                DrawCircuitTile(new Vector2(191, 384), pageStart + 3, showProgress);
                DrawCircuitTile(new Vector2(498, 384), pageStart + 4, showProgress);
                DrawCircuitTile(new Vector2(805, 384), pageStart + 5, showProgress);
                // Page arrows: the left one appears from the second page on, and the right one
                // while pageStart + 7 is below the circuit count.
                if (pageStart > 5) spriteBatch.Draw(menuTexture, new Vector2(149, 353), UiRect.RectSimple(Recorte.FlechaPagina), Color.White);
                if (pageStart + 7 < circuitProgress.Length) spriteBatch.Draw(menuTexture, new Vector2(1111, 353), UiRect.RectSimple(Recorte.FlechaPagina), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);

                // The saved-circuit hint appears in free race and under split screen; the Y
                // handler itself also requires free race and the full version.
                if (game.Args.carreraLibre || game.Args.pantallaDividida)
                {
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 - (fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.MisCircuitos)).X + 40) / 2, 610), UiRect.RectSimple(Recorte.BotonY), Color.White);
                    spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.MisCircuitos), new Vector2(679 - (fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.MisCircuitos)).X + 40) / 2, 599), Color.Black);
                    spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.MisCircuitos), new Vector2(680 - (fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.MisCircuitos)).X + 40) / 2, 600), Color.Orange);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Difficulty)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                // Difficulty rows are drawn below the title for Selection values 1 to 3, 100
                // pixels apart from y = 300. Each is paired with a medal icon that shows when the
                // row is selected.
                string title = Traductor.ObtenerTexto(Cadena.Dificultad);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                // Opciones
                DrawDifficultyOption(1, 300, Traductor.ObtenerTexto(Cadena.Facil), UiRect.RectSimple(Recorte.MedallaBronce));
                DrawDifficultyOption(2, 400, Traductor.ObtenerTexto(Cadena.Normal), UiRect.RectSimple(Recorte.MedallaPlata));
                DrawDifficultyOption(3, 500, Traductor.ObtenerTexto(Cadena.Dificil), UiRect.RectSimple(Recorte.MedallaOro));

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.SavedCircuits)
            {
                // The list uses the race or the editor background, depending on where it was
                // opened from.
                if (option == MenuOption.Play) spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                else spriteBatch.Draw(editorBackground, Vector2.Zero, Color.White);
                Color selectedTextColor = Color.Yellow;
                Color textColor = Color.Green;
                Rectangle box = UiRect.RectSimple(Recorte.BarraOpcion);
                if (savedFiles != null && savedFiles.Length > 0)
                {
                    // Up to four entries above and four below the cursor are drawn, 70 pixels
                    // apart, with the selected one at y = 360. With Selection 6 and 20 files,
                    // indices 2 to 10 appear, and index 2 sits at y = 80.
                    int first = Selection - 4;
                    if (first < 0) first = 0;
                    for (int index = first; index < savedFiles.Length && index < Selection + 5; index++)
                    {
                        Color lineColor;
                        Color boxColor;
                        if (Selection == index)
                        {
                            lineColor = selectedTextColor;
                            boxColor = Color.White;
                        }
                        else
                        {
                            lineColor = textColor;
                            boxColor = new Color(180, 200, 200, 255);
                        }
                        spriteBatch.Draw(menuTexture, new Vector2(640, 360 + (index - Selection) * 70), box, boxColor, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.DrawString(fontNormal16, savedFiles[index], new Vector2(640 - fontNormal16.MeasureString(savedFiles[index]).X / 2, 350 + (index - Selection) * 70), lineColor);
                    }
                    // Select and delete hints appear only when there are files; the device change
                    // hint is drawn in both cases.
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 570), UiRect.RectSimple(Recorte.BotonX), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Borrar), new Vector2(176, 569), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Borrar), new Vector2(175, 570), Color.Red);
                }
                else
                {
                    // An empty or failed listing shows one highlighted bar with the
                    // Cadena.NoHayCircuitosGuardados text.
                    spriteBatch.Draw(menuTexture, new Vector2(640, 360), box, Color.White, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.NoHayCircuitosGuardados), new Vector2(640 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.NoHayCircuitosGuardados)).X / 2, 350), selectedTextColor);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(135, 530), UiRect.RectSimple(Recorte.BotonY), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarDispositivo), new Vector2(176, 529), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.CambiarDispositivo), new Vector2(175, 530), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Editor)
            {
                spriteBatch.Draw(editorBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Editor);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 100, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 97), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 95), Color.Red);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.LapSelect)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Vueltas);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                // A white bar sits behind the lap count. The number is drawn at four diagonal
                // one-pixel offsets in red and then in gray on top, which gives it an outline.
                spriteBatch.Draw(carsTexture, new Rectangle(540, 300, 200, 60), UiRect.RectSimple(Recorte.PixelBlanco), Color.White);
                string laps = "< " +  Selection + " >";
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(639 - fontMenu40.MeasureString(laps).X / 2, 299), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(641 - fontMenu40.MeasureString(laps).X / 2, 299), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(639 - fontMenu40.MeasureString(laps).X / 2, 301), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(641 - fontMenu40.MeasureString(laps).X / 2, 301), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(640 - fontMenu40.MeasureString(laps).X / 2, 300), Color.Gray);

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Aceptar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Aceptar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.CarSelect)
            {
                //MENU SELECCIÓN COCHE
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Coche);

                // The title says who is choosing: player one while cocheJugador1 is unset, the
                // player named by option under split screen, or otherwise the rival.
                if (game.Args.cocheJugador1 < 0) title = title + " - " + Traductor.ObtenerTexto(Cadena.Jugador1);
                else if (game.Args.pantallaDividida)
                {
                    if (option == MenuOption.OnePlayer) title = title + " - " + Traductor.ObtenerTexto(Cadena.Jugador1);
                    else title = title + " - " + Traductor.ObtenerTexto(Cadena.Jugador2);
                }
                else title = title + " - " + Traductor.ObtenerTexto(Cadena.Rival);

                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                // A carousel of five cars, 270 pixels apart, centred on the black box at x = 540;
                // neighbours beyond the first or last car are left out.
                spriteBatch.Draw(carsTexture, new Rectangle(0, 380, 1280, 140), UiRect.RectSimple(Recorte.PixelBlanco), Color.White);
                spriteBatch.Draw(carsTexture, new Rectangle(540, 380, 200, 140), UiRect.RectSimple(Recorte.PixelNegro), Color.White);
                if (game.Args.carreraLibre)
                {
                    if (Selection - 2 >= 0) spriteBatch.Draw(carsTexture, new Vector2(30, 400), UiRect.RectMiniaturaCoche((CarType)(Selection - 2)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection - 1 >= 0) spriteBatch.Draw(carsTexture, new Vector2(300, 400), UiRect.RectMiniaturaCoche((CarType)(Selection - 1)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(carsTexture, new Vector2(570, 400), UiRect.RectMiniaturaCoche((CarType)Selection), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection + 1 <= 8) spriteBatch.Draw(carsTexture, new Vector2(840, 400), UiRect.RectMiniaturaCoche((CarType)(Selection + 1)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection + 2 <= 8) spriteBatch.Draw(carsTexture, new Vector2(1110, 400), UiRect.RectMiniaturaCoche((CarType)(Selection + 2)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    // Challenge mode shows only the three cars of the circuit's category, so
                    // indices are offset by 3 times its integer value and limited to 0 to 2.
                    if (Selection - 2 >= 0) spriteBatch.Draw(carsTexture, new Vector2(30, 400), UiRect.RectMiniaturaCoche((CarType)(Selection - 2 + 3 * (int)GetCircuitCategory(game.Args.modo + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection - 1 >= 0) spriteBatch.Draw(carsTexture, new Vector2(300, 400), UiRect.RectMiniaturaCoche((CarType)(Selection - 1 + 3 * (int)GetCircuitCategory(game.Args.modo + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(carsTexture, new Vector2(570, 400), UiRect.RectMiniaturaCoche((CarType)(Selection + 3 * (int)GetCircuitCategory(game.Args.modo + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection + 1 <= 2) spriteBatch.Draw(carsTexture, new Vector2(840, 400), UiRect.RectMiniaturaCoche((CarType)(Selection + 1 + 3 * (int)GetCircuitCategory(game.Args.modo + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (Selection + 2 <= 2) spriteBatch.Draw(carsTexture, new Vector2(1110, 400), UiRect.RectMiniaturaCoche((CarType)(Selection + 2 + 3 * (int)GetCircuitCategory(game.Args.modo + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                }

                // Black box behind the power and weight rows.
                spriteBatch.Draw(carsTexture, new Rectangle(450, 260, 380, 118), UiRect.RectSimple(Recorte.PixelNegro), Color.White);
                
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Potencia), new Vector2(501, 281), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Potencia), new Vector2(500, 280), Color.Yellow);
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Peso), new Vector2(501, 311), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Peso), new Vector2(500, 310), Color.Yellow);

                // Power and weight ratings draw one arrow icon per point, 27 pixels apart, for the
                // car under the cursor.
                int rating;
                if (game.Args.carreraLibre) rating = Car.GetPowerRating((CarType)Selection);
                else rating = Car.GetPowerRating((CarType)(Selection + 3 * (int)GetCircuitCategory(game.Args.modo + 1)));
                for (int i = 0; i < rating; i++)
                {
                    spriteBatch.Draw(carsTexture, new Vector2(700 + i * 27, 300), UiRect.RectSimple(Recorte.Flecha), Color.White);
                }
                if (game.Args.carreraLibre) rating = Car.GetWeightRating((CarType)Selection);
                else rating = Car.GetWeightRating((CarType)(Selection + 3 * (int)GetCircuitCategory(game.Args.modo + 1)));
                for (int i = 0; i < rating; i++)
                {
                    spriteBatch.Draw(carsTexture, new Vector2(700 + i * 27, 330), UiRect.RectSimple(Recorte.Flecha), Color.White);
                }

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonA), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Seleccionar), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Credits)
            {
                spriteBatch.Draw(creditsBackground, Vector2.Zero, Color.White);
                string title = Traductor.ObtenerTexto(Cadena.Creditos);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                if (Guide.IsTrialMode)
                {
                    // Trial mode adds the badge and a Y hint that matches the purchase handler on
                    // this screen.
                    spriteBatch.Draw(menuTexture, new Vector2(529, 218), UiRect.RectSimple(Recorte.CartelVersionPrueba), Color.White);
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.RectSimple(Recorte.BotonY), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.ComprarJuego), new Vector2(176, 609), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.ComprarJuego), new Vector2(175, 610), Color.Red);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);

                spriteBatch.DrawString(fontNormal16, "Version 1.0", new Vector2(175, 500), Color.Black);
            }
            else if (screen == MenuScreen.Sound)
            {
                spriteBatch.Draw(optionsBackground, Vector2.Zero, Color.White);
                string text = Traductor.ObtenerTexto(Cadena.Opciones);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(text).X / 2) - 30, 120, (int)fontMenu40.MeasureString(text).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, text, new Vector2(640 - fontMenu40.MeasureString(text).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, text, new Vector2(640 - fontMenu40.MeasureString(text).X / 2, 115), Color.Red);
                // Volumes below 10 get a leading space, so one-digit values line up with 10.
                text = Audio.EffectsVolume < 10 ? " " + Audio.EffectsVolume : "" + Audio.EffectsVolume;

                Color labelColor, valueColor;
                // The focused row gets red text and arrows around its value.
                if (Selection == 1)
                {
                    labelColor = Color.Red;
                    valueColor = Color.YellowGreen;
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(658, 349), Color.Green);
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(660, 350), labelColor);
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(718, 349), Color.Green);
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(720, 350), labelColor);
                }
                else
                {
                    labelColor = Color.Orange;
                    valueColor = Color.Yellow;
                }
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Efectos) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.Efectos)).X - 2, 349), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Efectos) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.Efectos)).X, 350), labelColor);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(678, 349), Color.Green);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(680, 350), valueColor);

                // Música

                if (Selection == 2)
                {
                    labelColor = Color.Red;
                    valueColor = Color.YellowGreen;
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(658, 399), Color.Green);
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(660, 400), labelColor);
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(718, 399), Color.Green);
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(720, 400), labelColor);
                }
                else
                {
                    labelColor = Color.Orange;
                    valueColor = Color.Yellow;
                }
                text = Audio.MusicVolume < 10 ? " " + Audio.MusicVolume : "" + Audio.MusicVolume;
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Musica) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.Musica)).X - 2, 399), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.ObtenerTexto(Cadena.Musica) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.ObtenerTexto(Cadena.Musica)).X, 400), labelColor);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(678, 399), Color.Green);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(680, 400), valueColor);

                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), UiRect.RectSimple(Recorte.BotonB), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1146 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.ObtenerTexto(Cadena.Volver), new Vector2(1145 - fontNormal16.MeasureString(Traductor.ObtenerTexto(Cadena.Volver)).X, 610), Color.Red);
            }
            // The message box is drawn last so that it covers the screen.
            if (messageBox != null) messageBox.Dibujar(spriteBatch);
            spriteBatch.End();
        }

        /// <summary>
        /// Draws one difficulty bar centred at (640, y) with its label. The selected bar is
        /// brighter and shows the icon on both sides, placed using the size of
        /// Recorte.MedallaBronce whichever icon is passed.
        /// </summary>
        void DrawDifficultyOption(int index, int y, string text, Rectangle icon)
        {
            Color textColor;
            Color boxColor;
            if (Selection == index)
            {
                textColor = Color.Yellow;
                boxColor = Color.White;
            }
            else
            {
                textColor = Color.Green;
                boxColor = new Color(180, 200, 200, 255);
            }
            Rectangle box = UiRect.RectSimple(Recorte.BarraOpcion);
            spriteBatch.Draw(menuTexture, new Vector2(640, y), box, boxColor, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(fontMenu30, text, new Vector2(640 - fontMenu30.MeasureString(text).X / 2, y - 25), textColor);
            if (Selection == index)
            {
                Rectangle medal = UiRect.RectSimple(Recorte.MedallaBronce);
                spriteBatch.Draw(menuTexture, new Vector2(520, y - medal.Height / 2), icon, boxColor);
                spriteBatch.Draw(menuTexture, new Vector2(760 - medal.Width, y - medal.Height / 2), icon, boxColor);
            }
        }

        /// <summary>
        /// Draws the highlighted label of Main, PlayerCount, RaceMode or Editor at a fixed spot
        /// over the background art. The label is centred on that spot, pulses in size, and has red
        /// arrows on the sides that have a neighbour. On other screens the text stays empty.
        /// </summary>
        void DrawSelectedOption()
        {
            string text = "";
            Vector2 position = Vector2.Zero;
            bool leftArrow = true;
            bool rightArrow = true;
            switch (screen)
            {
                case MenuScreen.Main:
                    switch (option)
                    {
                        case MenuOption.Play:
                            text = Traductor.ObtenerTexto(Cadena.Correr);
                            position = new Vector2(640, 470);
                            break;
                        case MenuOption.Editor:
                            text = Traductor.ObtenerTexto(Cadena.Editor);
                            position = new Vector2(255, 363);
                            leftArrow = false;
                            break;
                        case MenuOption.Sound:
                            text = Traductor.ObtenerTexto(Cadena.Opciones);
                            position = new Vector2(1056, 407);
                            rightArrow = false;
                            break;
                        case MenuOption.Exit:
                            text = Traductor.ObtenerTexto(Cadena.Salir);
                            position = new Vector2(430, 275);
                            break;
                        case MenuOption.Credits:
                            text = Traductor.ObtenerTexto(Cadena.Creditos);
                            position = new Vector2(840, 264);
                            break;
                        case MenuOption.TrialNote:
                            text = Traductor.ObtenerTexto(Cadena.NotaVersionPrueba);
                            position = new Vector2(840, 294);
                            break;
                    }
                    break;
                case MenuScreen.PlayerCount:
                    switch (option)
                    {
                        case MenuOption.OnePlayer:
                            text = Traductor.ObtenerTexto(Cadena.UnJugador);
                            position = new Vector2(400, 285);
                            leftArrow = false;
                            break;
                        case MenuOption.TwoPlayers:
                            text = Traductor.ObtenerTexto(Cadena.DosJugadores);
                            position = new Vector2(890, 285);
                            rightArrow = false;
                            break;
                    }
                    break;
                case MenuScreen.RaceMode:
                    switch (option)
                    {
                        case MenuOption.Challenge:
                            text = Traductor.ObtenerTexto(Cadena.Reto);
                            position = new Vector2(290, 410);
                            leftArrow = false;
                            break;
                        case MenuOption.FreeRace:
                            text = Traductor.ObtenerTexto(Cadena.CarreraLibre);
                            position = new Vector2(700, 448);
                            rightArrow = false;
                            break;
                    }
                    break;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.NewCircuit:
                            text = Traductor.ObtenerTexto(Cadena.NuevoCircuito);
                            position = new Vector2(420, 230);
                            leftArrow = false;
                            break;
                        case MenuOption.LoadCircuit:
                            text = Traductor.ObtenerTexto(Cadena.MisCircuitos);
                            position = new Vector2(800, 360);
                            rightArrow = false;
                            break;
                    }
                    break;
            }

            // TEXTO

            spriteBatch.DrawString(fontMenu30, text, position - Vector2.One, Color.Green, 0, new Vector2(fontMenu30.MeasureString(text).X / 2, 0), 1f + pulse * 0.0025f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(fontMenu30, text, position, Color.Yellow, 0, new Vector2(fontMenu30.MeasureString(text).X / 2, 0), 1f + pulse * 0.0025f, SpriteEffects.None, 1f);

            // The trial note has no arrows and does not step the animation, so a frame that draws
            // two labels still advances pulse only once.
            if (option != MenuOption.TrialNote)
            {
                // FLECHAS
                int arrowOffset = pulse / 5;
                if (leftArrow)
                {
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(position.X - 31 - arrowOffset - fontMenu30.MeasureString(text).X / 2, position.Y - 1), Color.Black);
                    spriteBatch.DrawString(fontMenu30, "<", new Vector2(position.X - 30 - arrowOffset - fontMenu30.MeasureString(text).X / 2, position.Y), Color.Red);
                }
                if (rightArrow)
                {
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(position.X + 9 + arrowOffset + fontMenu30.MeasureString(text).X / 2, position.Y - 1), Color.Black);
                    spriteBatch.DrawString(fontMenu30, ">", new Vector2(position.X + 10 + arrowOffset + fontMenu30.MeasureString(text).X / 2, position.Y), Color.Red);
                }
                // Pulse climbs from 5 to 19 and falls from 14 to 0 in a loop, one step per drawn
                // frame, so its speed follows the frame rate rather than game time.
                if (pulseGrowing)
                {
                    pulse++;
                    if (pulse >= 20)
                    {
                        pulse = 14;
                        pulseGrowing = false;
                    }
                }
                else
                {
                    pulse--;
                    if (pulse <= -1)
                    {
                        pulse = 5;
                        pulseGrowing = true;
                    }
                }
            }
        }

        /// <summary>
        /// Draws one circuit tile for a 0-based index. The tile whose number equals Selection gets
        /// full colour and a selection frame. Locked entries are darkened and covered by a padlock
        /// at alpha 200. With showProgress the thumbnail sits higher, and the earned medals and
        /// default lap count are added.
        /// </summary>
        void DrawCircuitTile(Vector2 position, int index, bool showProgress)
        {
            Color lockedColor = new Color(80, 80, 80, 255);
            Color lockedSelectedColor = new Color(180, 180, 180, 255);
            Color unselectedColor = new Color(140, 140, 140, 255);

            Color tileColor;
            Color lockedTileColor;
            string laps = "";
            if (Selection == index + 1)
            {
                tileColor = Color.White;
                lockedTileColor = lockedSelectedColor;
            }
            else
            {
                tileColor = unselectedColor;
                lockedTileColor = lockedColor;
            }
            if (showProgress)
            {
                if (circuitProgress[index] < 0)
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.RectSimple(Recorte.FichaCircuito), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(10, 10), UiRect.RectSimple(Recorte.MarcoMiniaturaCircuito), lockedTileColor);
                    DrawCircuitThumbnail(index, position, lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(97, 37), UiRect.RectSimple(Recorte.Candado), new Color(255,255,255,200));
                }
                else
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.RectSimple(Recorte.FichaCircuito), tileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(10, 10), UiRect.RectSimple(Recorte.MarcoMiniaturaCircuito), tileColor);
                    DrawCircuitThumbnail(index, position, tileColor);
                    // Medals accumulate: progress 3 shows all three, 2 shows two, 1 shows one, and
                    // 0 shows none.
                    if (circuitProgress[index] >= 3) spriteBatch.Draw(menuTexture, position + new Vector2(241, 16), UiRect.RectSimple(Recorte.MedallaOro), tileColor);
                    if (circuitProgress[index] >= 2) spriteBatch.Draw(menuTexture, position + new Vector2(241, 65), UiRect.RectSimple(Recorte.MedallaPlata), tileColor);
                    if (circuitProgress[index] >= 1) spriteBatch.Draw(menuTexture, position + new Vector2(241, 114), UiRect.RectSimple(Recorte.MedallaBronce), tileColor);

                    // The lap count uses the 1-based circuit number that GetLaps expects.
                    laps = GetLaps(index + 1) + " " + Traductor.ObtenerTexto(Cadena.Vueltas);
                    spriteBatch.DrawString(fontNormal18, laps, position + new Vector2(124 - fontNormal18.MeasureString(laps).X / 2, 160), Color.White);
                }
                spriteBatch.DrawString(fontNormal16, "" + (index + 1), position + new Vector2(18, 15), new Color(255, 255, 100, 255));
            }
            else
            {
                if (circuitProgress[index] < 0)
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.RectSimple(Recorte.FichaCircuito), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(30, 20), UiRect.RectSimple(Recorte.MarcoMiniaturaCircuito), lockedTileColor);
                    // Without progress, the frame moves to (30, 20) and the thumbnail shifts by
                    // the same (20, 10) so it stays inside.
                    DrawCircuitThumbnail(index, position + new Vector2(20, 10), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(97, 37), UiRect.RectSimple(Recorte.Candado), new Color(255, 255, 255, 200));
                }
                else
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.RectSimple(Recorte.FichaCircuito), tileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(30, 20), UiRect.RectSimple(Recorte.MarcoMiniaturaCircuito), tileColor);
                    DrawCircuitThumbnail(index, position + new Vector2(20, 10), tileColor);
                }
                spriteBatch.DrawString(fontNormal16, "" + (index + 1), position + new Vector2(38, 25), new Color(255, 255, 100, 255));
            }
            // The selection frame is drawn last, 4 pixels outside the tile.
            if (Selection == index + 1) spriteBatch.Draw(menuTexture, position + new Vector2(-4, -4), UiRect.RectSimple(Recorte.MarcoSeleccionCircuito), Color.White);
        }

        /// <summary>
        /// Callers pass the frame position minus 10 pixels on both axes, and the added (16, 20)
        /// places the thumbnail inside the frame. In the lobby, for example, the frame is at (182,
        /// 146) and the thumbnail lands at (188, 156).
        /// </summary>
        void DrawCircuitThumbnail(int circuit, Vector2 position, Color color)
        {
            spriteBatch.Draw(circuitsTexture, position + new Vector2(16, 20), UiRect.RectMiniaturaCircuito(circuit), color);
        }

        /// <summary>
        /// Nine-piece box with 6-pixel borders. Corners come from single sprites, mirrored for the
        /// right side; the edges are stretched between them and the rest is filled. A 200 by 60
        /// area gives 188-pixel horizontal edges and 48-pixel vertical ones.
        /// </summary>
        void DrawFrame(Rectangle area)
        {
            spriteBatch.Draw(menuTexture, new Vector2(area.X, area.Y), UiRect.RectSimple(Recorte.RecuadroEsquinaSuperior), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.Right - 6, area.Y), UiRect.RectSimple(Recorte.RecuadroEsquinaSuperior), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.X, area.Bottom - 6), UiRect.RectSimple(Recorte.RecuadroEsquinaInferior), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.Right - 6, area.Bottom - 6), UiRect.RectSimple(Recorte.RecuadroEsquinaInferior), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);

            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Y, area.Width - 12, 6), UiRect.RectSimple(Recorte.RecuadroBordeHorizontal), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Bottom - 6, area.Width - 12, 6), UiRect.RectSimple(Recorte.RecuadroBordeHorizontal), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X, area.Y + 6, 6, area.Height - 12), UiRect.RectSimple(Recorte.RecuadroBordeVertical), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.Right - 6, area.Y + 6, 6, area.Height - 12), UiRect.RectSimple(Recorte.RecuadroBordeVertical), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Y + 6, area.Width - 12, area.Height - 12), UiRect.RectSimple(Recorte.RecuadroRelleno), Color.White);
        }

        /// <summary>
        /// Default lap count for built-in circuits 1 to 24. It is used for challenge races and as
        /// the starting value on LapSelect; any other number gives 20.
        /// </summary>
        int GetLaps(int circuit)
        {
            switch (circuit)
            {
                case 1: return 18;
                case 2: return 16;
                case 3: return 14;
                case 4: return 20;
                case 5: return 22;
                case 6: return 24;
                case 7: return 18;
                case 8: return 18;
                case 9: return 14;
                case 10: return 14;
                case 11: return 20;
                case 12: return 20;
                case 13: return 18;
                case 14: return 22;
                case 15: return 20;
                case 16: return 16;
                case 17: return 18;
                case 18: return 30;
                case 19: return 24;
                case 20: return 26;
                case 21: return 20;
                case 22: return 24;
                case 23: return 16;
                case 24: return 18;
                default: return 20;
            }
        }
        /// <summary>
        /// Content path of a built-in circuit with a two-digit number: 5 gives Circuitos/cir05 and
        /// 12 gives Circuitos/cir12. Numbers outside 1 to 24 fall back to circuit 1.
        /// </summary>
        string GetCircuitPath(int circuit)
        {
            if (circuit > 0 && circuit <= 9) return "Circuitos/cir0" + circuit;
            else if (circuit > 0 && circuit <= 24) return "Circuitos/cir" + circuit;
            else return "Circuitos/cir01";
        }
        /// <summary>
        /// Car category for each built-in circuit. Its integer value times 3 is the first car
        /// offered in challenge mode; numbers outside 1 to 24 give Light.
        /// </summary>
        CarModel GetCircuitCategory(int circuit)
        {
            switch (circuit)
            {
                case 1: return CarModel.Light;
                case 2: return CarModel.Standard;
                case 3: return CarModel.Sport;

                case 4: return CarModel.Light;
                case 5: return CarModel.Standard;
                case 6: return CarModel.Sport;

                case 7: return CarModel.Standard;
                case 8: return CarModel.Sport;
                case 9: return CarModel.Light;

                case 10: return CarModel.Light;
                case 11: return CarModel.Standard;
                case 12: return CarModel.Sport;

                case 13: return CarModel.Light;
                case 14: return CarModel.Standard;
                case 15: return CarModel.Light;

                case 16: return CarModel.Sport;
                case 17: return CarModel.Standard;
                case 18: return CarModel.Sport;

                case 19: return CarModel.Standard;
                case 20: return CarModel.Standard;
                case 21: return CarModel.Sport;

                case 22: return CarModel.Sport;
                case 23: return CarModel.Standard;
                case 24: return CarModel.Sport;

                default: return CarModel.Light;

            }
        }

        /// <summary>
        /// Chooses the screen shown after a race. Split-screen games return to the lobby, replacing
        /// a custom circuit (modo below 0) with circuit 1. One-player games return to circuit
        /// choice on the circuit just raced.
        /// </summary>
        public void ResumeAfterRace()
        {
            if (game.Args.pantallaDividida)
            {
                screen = MenuScreen.Players;
                if (game.Args.modo < 0)
                {
                    game.Args.modo = 0;
                    game.Args.circuito = GetCircuitPath(1);
                }
            }
            else
            {
                screen = MenuScreen.CircuitSelect;
                Selection = game.Args.modo + 1;
                if (Selection <= 0) Selection = 1;
            }
        }

        /// <summary>
        /// Unloads only the fonts in MenuContent. The textures came from game.CargadorHilos and
        /// game.Botones and are not unloaded here.
        /// </summary>
        protected override void UnloadContent()
        {
            MenuContent.Unload();
            base.UnloadContent();
        }

        /// <summary>
        /// Stops any playing menu music with its authored ending, sets game.VolFinal to 0.99, and
        /// unloads the menu fonts.
        /// </summary>
        public void Finish()
        {
            if (game.Cancion != null)
            {
                game.Cancion.Stop(AudioStopOptions.AsAuthored);
                game.Cancion = null;
            }
            game.VolFinal = 0.99f;
            this.UnloadContent();
        }
    }
}
