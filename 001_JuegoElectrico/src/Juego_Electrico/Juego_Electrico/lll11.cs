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
    class Configurar : Microsoft.Xna.Framework.DrawableGameComponent
    {
        Principal game;
        Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;

        public ContentManager ll1l1;
        SpriteFont fontMenu30, fontNormal16, fontMenu40, fontNormal18, fontEditor14;
        Texture2D mainBackground, raceBackground, creditsBackground, optionsBackground, editorBackground, buttonsTexture, menuTexture;
        Texture2D carsTexture, circuitsTexture;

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
        MenuScreen screen;

        enum MenuOption
        {
            Play,
            Sound,
            Race,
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
        MenuOption option = MenuOption.Play;

        int[] circuitProgress;

        public int ll1Il = 0;
        public ContentManager Principal => ll1l1;
        public int Boton => ll1Il;
        public void Terminar() { III1I(); }
        int pulse = 0;
        bool pulseGrowing = true;
        int storageStep = -1;
        System.IAsyncResult storageResult = null;
        string[] savedFiles = null;
        GuardadoConfiguracion settingsSaver;
        VentanaMensaje messageBox;
        Cronometro musicDelay;


        public Configurar(Game baseGame)
            : base(baseGame)
        {
            game = (Principal)baseGame;

            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;

            ll1l1 = new Microsoft.Xna.Framework.Content.ContentManager(game.Services, "Content");
            buttonsTexture = game.lIIII;
        }

        public override void Initialize()
        {
            screen = MenuScreen.Main;
            circuitProgress = game.lI1l1.circ;
            if (game.lIII1 == null && Audio.ll1ll > 0) { }
            else game.lIII1 = null;

            if (game.lIllI) III1l();

            game.lIllI = false;

            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(base.GraphicsDevice);

            //Fuentes
            fontMenu30 = ll1l1.Load<SpriteFont>("Fuentes/Menu30");
            fontNormal16 = ll1l1.Load<SpriteFont>("Fuentes/Normal16N");
            fontMenu40 = ll1l1.Load<SpriteFont>("Fuentes/Menu40");
            fontNormal18 = ll1l1.Load<SpriteFont>("Fuentes/Normal18");
            fontEditor14 = ll1l1.Load<SpriteFont>("Fuentes/Editor14");

            mainBackground = game.lII11.ll1ll["Graficos/MenuPrincipal"];
            raceBackground = game.lII11.ll1ll["Graficos/MenuCorrer"];
            creditsBackground = game.lII11.ll1ll["Graficos/MenuCreditos"];
            optionsBackground = game.lII11.ll1ll["Graficos/MenuOpciones"];
            editorBackground = game.lII11.ll1ll["Graficos/MenuCrear"];
            menuTexture = game.lII11.ll1ll["Graficos/Menu"];
            carsTexture = game.lII11.ll1ll["Graficos/ImagCoches"];
            circuitsTexture = game.lII11.ll1ll["Graficos/ImgCircuitos"];
        }

        public override void Update(GameTime gameTime)
        {
            if (messageBox != null)
            {
                int result = messageBox.lIl11();
                if (result == 1)
                {
                    if (messageBox.ll11I == 10)
                    {
                        try
                        {
                            if (!Guide.IsVisible && Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll] != null && !Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll].IsGuest && Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll].Privileges.AllowPurchaseContent)
                                {
                                    Guide.ShowMarketplace(EntradaMando.ll1I1[0].Illll);
                                    messageBox = null;
                                }
                                else
                                {
                                    messageBox = new VentanaMensaje(ll1l1, Traductor.lIlll(Cadena.I1llI), Traductor.lIlll(Cadena.l111I), "", 12);
                                    EntradaMando.l1ll1(Jugador.IlIl1, Buttons.A);
                                }
                            }
                            else messageBox = null;
                        }
                        catch { messageBox = null; }
                    }
                    else if (messageBox.ll11I == 12)
                    {
                        messageBox = null;
                    }
                    else
                    {
                        try
                        {
                            game.lIlll.l1l11.DeleteFile(game.lIlll.l1l1I);
                            storageStep = 1;
                            if (!(ll1Il + 1 < savedFiles.Length)) ll1Il--;
                            if (ll1Il < 0) ll1Il = 0;
                            savedFiles = null;
                            game.lIlll.l1l11.Dispose();
                        }
                        catch
                        {
                            game.lIlll.l1l11.Dispose();
                            game.lIlll.l1l11 = null;
                            if (option != MenuOption.Editor)
                            {
                                screen = MenuScreen.CircuitSelect;
                                ll1Il = game.lIlll.l1Ill + 1;
                                if (!(ll1Il > 0)) ll1Il = 1;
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
                int saveResult = settingsSaver.ll1Il(game);
                if (saveResult != 0)
                {
                    settingsSaver = null;
                }
            }
            else
            {
                if (storageStep == 1)
                {
                    if (game.ll11l == null || !game.ll11l.IsConnected)
                    {
                        if (!Guide.IsVisible)
                        {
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
                        game.ll11l = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(storageResult);
                        if (game.ll11l != null && game.ll11l.IsConnected)
                        {
                            storageStep = 3;
                        }
                        else
                        {
                            game.ll11l = null;
                            storageStep = -1;
                            savedFiles = null;
                        }
                        storageResult = null;
                    }
                }
                else if (storageStep == 3)
                {
                    if (game.ll11l != null && game.ll11l.IsConnected)
                    {
                        try
                        {
                            storageResult = game.ll11l.BeginOpenContainer(game.ll11I, null, null);
                            storageStep = 4;
                        }
                        catch
                        {
                            if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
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
                            game.lIlll.l1l11 = game.ll11l.EndOpenContainer(storageResult);
                            storageStep = 5;
                        }
                        catch
                        {
                            if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                            savedFiles = null;
                            storageStep = -1;
                        }

                        if (game.lIlll.l1l11 == null)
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
                        savedFiles = game.lIlll.l1l11.GetFileNames();
                    }
                    catch
                    {
                        game.lIlll.l1l11.Dispose();
                        savedFiles = null;
                    }
                    storageStep = -1;

                    if (savedFiles != null)
                    {
                        List<string> sortedFiles = new List<string>();

                        sortedFiles.AddRange(savedFiles);
                        sortedFiles.Sort();

                        savedFiles = sortedFiles.ToArray();
                    }
                }

                else if (EntradaMando.lIIII(Keys.Enter) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.A) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.Start))
                {
                    bool selected = false;
                    switch (screen)
                    {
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
                            else if (option == MenuOption.Race)
                            {
                                ll1Il = 3;
                                game.ll1l1 = EstadosPrincipales.l1II1;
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
                                ll1Il = 1;
                                selected = true;
                            }
                            break;
                        case MenuScreen.PlayerCount:
                            if (option == MenuOption.OnePlayer)
                            {
                                game.lIlll.l1lI1 = false;
                                screen = MenuScreen.RaceMode;
                                selected = true;
                                option = MenuOption.Challenge;
                            }
                            else if (option == MenuOption.TwoPlayers)
                            {
                                game.lIlll.l1lI1 = true;
                                screen = MenuScreen.Players;
                                game.lIlll.l1Ill = 0;
                                game.lIlll.l1l1I = GetCircuitPath(1);
                                game.lIlll.l1l1l = GetLaps(1);
                                game.lIlll.l1IIl = 0;
                                game.lIlll.l1III = 1;
                                game.lIlll.l1Il1 = true;
                                selected = true;
                            }
                            break;
                        case MenuScreen.RaceMode:
                            if (option == MenuOption.Challenge)
                            {
                                game.lIlll.l1Il1 = false;
                                screen = MenuScreen.CircuitSelect;
                                ll1Il = 1;
                                selected = true;
                            }
                            else if (option == MenuOption.FreeRace)
                            {
                                game.lIlll.l1Il1 = true;
                                screen = MenuScreen.CircuitSelect;
                                ll1Il = 1;
                                selected = true;
                            }
                            break;
                        case MenuScreen.CircuitSelect:
                            if (circuitProgress[ll1Il - 1] >= 0 && (!Guide.IsTrialMode || ll1Il < 4))
                            {
                                game.lIlll.l1l1I = GetCircuitPath(ll1Il);
                                game.lIlll.l1Ill = ll1Il - 1;
                                if (game.lIlll.l1lI1)
                                {
                                    screen = MenuScreen.Players;
                                }
                                else
                                {
                                    game.lIlll.l1l1l = GetLaps(ll1Il);
                                    if (game.lIlll.l1Il1)
                                    {
                                        screen = MenuScreen.LapSelect;
                                        ll1Il = game.lIlll.l1l1l;
                                    }
                                    else
                                    {
                                        screen = MenuScreen.CarSelect;
                                        ll1Il = 0;
                                        game.lIlll.l1IIl = -1;
                                        game.lIlll.l1III = -1;
                                    }
                                }
                                selected = true;
                            }
                            else if (Guide.IsTrialMode && ll1Il >= 4)
                            {
                                messageBox = new VentanaMensaje(ll1l1, Traductor.lIlll(Cadena.II111), Traductor.lIlll(Cadena.I1lll), Traductor.lIlll(Cadena.lII1I), 10);
                                EntradaMando.l1ll1(Jugador.IlIl1, Buttons.A);
                            }
                            break;
                        case MenuScreen.CarSelect:
                            if (!game.lIlll.l1lI1)
                            {
                                if (game.lIlll.l1IIl < 0)
                                {
                                    if (!game.lIlll.l1Il1)
                                    {
                                        game.lIlll.l1IIl = ll1Il + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1);
                                        if (ll1Il != 1)
                                            game.lIlll.l1III = 1 + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1);
                                        else
                                            game.lIlll.l1III = 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1);
                                        screen = MenuScreen.Difficulty;
                                        ll1Il = 2;
                                    }
                                    else
                                    {
                                        game.lIlll.l1IIl = ll1Il;
                                        ll1Il = 0;
                                    }
                                }
                                else
                                {
                                    game.lIlll.l1III = ll1Il;
                                    screen = MenuScreen.Difficulty;
                                    ll1Il = 2;
                                }
                                selected = true;
                            }
                            else if (option == MenuOption.OnePlayer)
                            {
                                game.lIlll.l1IIl = ll1Il;
                                screen = MenuScreen.Players;
                                selected = true;
                            }
                            break;
                        case MenuScreen.Difficulty:
                            if (ll1Il > 0)
                            {
                                game.lIlll.l1IlI = ll1Il;
                                ll1Il = 0;
                                game.ll1l1 = EstadosPrincipales.l1II1;
                                selected = true;
                            }
                            break;
                        case MenuScreen.Players:
                            if (EntradaMando.ll1I1[1] != null)
                            {
                                ll1Il = 0;
                                game.ll1l1 = EstadosPrincipales.l1II1;
                                selected = true;
                            }
                            break;
                        case MenuScreen.SavedCircuits:
                            if (savedFiles != null && savedFiles.Length > 0)
                            {
                                game.lIlll.l1l1I = savedFiles[ll1Il];
                                if (option == MenuOption.Play)
                                {
                                    if (game.lIlll.l1lI1)
                                    {
                                        screen = MenuScreen.Players;
                                    }
                                    else
                                    {
                                        screen = MenuScreen.LapSelect;
                                        ll1Il = 20;
                                    }
                                    game.lIlll.l1Ill = -1;
                                }
                                else
                                {
                                    game.lIlll.l1Ill = -9009;
                                    ll1Il = 4;
                                    game.ll1l1 = EstadosPrincipales.l1II1;
                                }
                                selected = true;
                            }
                            break;
                        case MenuScreen.LapSelect:
                            game.lIlll.l1l1l = ll1Il;
                            if (!game.lIlll.l1lI1)
                            {
                                screen = MenuScreen.CarSelect;
                                game.lIlll.l1IIl = -1;
                                game.lIlll.l1III = -1;
                                ll1Il = 0;
                            }
                            else screen = MenuScreen.Players;
                            selected = true;
                            break;
                        case MenuScreen.Editor:
                            if (option == MenuOption.NewCircuit)
                            {
                                game.lIlll.l1Ill = -1;
                                ll1Il = 4;
                                game.ll1l1 = EstadosPrincipales.l1II1;
                                selected = true;
                            }
                            else
                            {
                                storageStep = 1;
                                screen = MenuScreen.SavedCircuits;
                                option = MenuOption.Editor;
                                ll1Il = 0;
                                selected = true;
                            }
                            break;

                    }

                    if (selected) Audio.ll1II.PlayCue("Seleccionar05");
                }

                else if (EntradaMando.lIIII(Keys.Escape) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.B) || EntradaMando.lIIII(Jugador.IlIl1, Buttons.Back))
                {
                    switch (screen)
                    {
                        case MenuScreen.Main:
                            ll1Il = -1;
                            game.ll1l1 = EstadosPrincipales.l1II1;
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
                        case MenuScreen.Players:
                            screen = MenuScreen.PlayerCount;
                            option = MenuOption.TwoPlayers;
                            EntradaMando.ll1I1[1] = null;
                            if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                            break;
                        case MenuScreen.CircuitSelect:
                            if (!game.lIlll.l1lI1)
                            {
                                screen = MenuScreen.RaceMode;
                                if (game.lIlll.l1Il1)
                                    option = MenuOption.FreeRace;
                                else
                                    option = MenuOption.Challenge;
                            }
                            else
                            {
                                screen = MenuScreen.Players;
                            }
                            break;
                        case MenuScreen.CarSelect:
                            if (!game.lIlll.l1lI1)
                            {
                                if (game.lIlll.l1IIl < 0)
                                {
                                    screen = MenuScreen.CircuitSelect;
                                    if (game.lIlll.l1Il1)
                                    {
                                        screen = MenuScreen.LapSelect;
                                        ll1Il = game.lIlll.l1l1l;
                                    }
                                    else
                                    {
                                        screen = MenuScreen.CircuitSelect;
                                        ll1Il = game.lIlll.l1Ill + 1;
                                        if (!(ll1Il > 0)) ll1Il = 1;
                                    }
                                }
                                else
                                {
                                    ll1Il = game.lIlll.l1IIl;
                                    game.lIlll.l1IIl = -1;
                                }
                            }
                            else if (option == MenuOption.OnePlayer)
                            {
                                screen = MenuScreen.Players;
                            }
                            break;
                        case MenuScreen.Difficulty:
                            screen = MenuScreen.CarSelect;
                            if (!game.lIlll.l1Il1)
                            {
                                game.lIlll.l1III = -1;
                                ll1Il = game.lIlll.l1IIl - 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1);
                                game.lIlll.l1IIl = -1;
                            }
                            else
                            {
                                ll1Il = game.lIlll.l1III;
                                game.lIlll.l1III = -1;
                            }
                            break;
                        case MenuScreen.SavedCircuits:
                            if (!(option == MenuOption.Editor))
                            {
                                screen = MenuScreen.CircuitSelect;
                                ll1Il = game.lIlll.l1Ill + 1;
                                if (!(ll1Il > 0)) ll1Il = 1;
                            }
                            else
                            {
                                screen = MenuScreen.Editor;
                                option = MenuOption.LoadCircuit;
                            }
                            if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                            break;
                        case MenuScreen.Sound:
                            screen = MenuScreen.Main;
                            option = MenuOption.Play;
                            if (game.lIII1 != null)
                            {
                                game.lIII1.Stop(AudioStopOptions.Immediate);
                                game.lIII1 = null;
                            }
                            else musicDelay = null;
                            if (game.lI1l1.volm != Audio.ll1ll && MediaPlayer.GameHasControl ||
                                game.lI1l1.vole != Audio.ll1lI ||
                                game.lI1l1.idi != (short)Traductor.ll1ll)
                            {
                                settingsSaver = new GuardadoConfiguracion();
                            }
                            break;
                        case MenuScreen.LapSelect:
                            if (game.lIlll.l1lI1)
                            {
                                screen = MenuScreen.Players;
                            }
                            else
                            {
                                screen = MenuScreen.CircuitSelect;
                                ll1Il = game.lIlll.l1Ill + 1;
                                if (!(ll1Il > 0)) ll1Il = 1;
                                if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                            }
                            break;
                    }
                }

                else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.Y))
                {
                    switch (screen)
                    {
                        case MenuScreen.CircuitSelect:
                            if (game.lIlll.l1Il1)
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    storageStep = 1;
                                    screen = MenuScreen.SavedCircuits;
                                    ll1Il = 0;
                                    option = MenuOption.Play;
                                    if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                                    if (game.lIlll.l1lI1)
                                    {
                                        game.lIlll.l1Ill = 0;
                                        game.lIlll.l1l1I = GetCircuitPath(1);
                                    }
                                }
                                else
                                {
                                    messageBox = new VentanaMensaje(ll1l1, Traductor.lIlll(Cadena.II111), Traductor.lIlll(Cadena.I1lll), Traductor.lIlll(Cadena.lII1I), 10);
                                }
                            }
                            break;
                        case MenuScreen.Players:
                            screen = MenuScreen.CircuitSelect;
                            ll1Il = game.lIlll.l1Ill + 1;
                            if (ll1Il < 1) ll1Il = 1;
                            break;
                        case MenuScreen.SavedCircuits:
                            if (game.lIlll.l1l11 != null) game.lIlll.l1l11.Dispose();
                            game.ll11l = null;
                            storageStep = 1;
                            ll1Il = 0;
                            break;
                        case MenuScreen.Credits:
                            if (Guide.IsTrialMode)
                            {
                                try
                                {
                                    if (!Guide.IsVisible && Guide.IsTrialMode)
                                    {
                                        if (Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll] != null && !Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll].IsGuest && Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll].Privileges.AllowPurchaseContent)
                                        {
                                            Guide.ShowMarketplace(EntradaMando.ll1I1[0].Illll);
                                        }
                                        else
                                        {
                                            messageBox = new VentanaMensaje(ll1l1, Traductor.lIlll(Cadena.I1llI), Traductor.lIlll(Cadena.l111I), "", 12);
                                        }
                                    }
                                }
                                catch { }
                            }
                            break;
                    }
                }
                else if (EntradaMando.lIIII(Jugador.IlIl1, Buttons.X))
                {
                    switch (screen)
                    {
                        case MenuScreen.SavedCircuits:
                            if (savedFiles != null && savedFiles.Length > 0)
                            {
                                game.lIlll.l1l1I = savedFiles[ll1Il];
                                messageBox = new VentanaMensaje(ll1l1, Traductor.lIlll(Cadena.l1ll1) + " \"" + savedFiles[ll1Il] + "\"?", Traductor.lIlll(Cadena.l1llI), Traductor.lIlll(Cadena.lII1I));
                            }
                            break;
                        case MenuScreen.Players:
                            screen = MenuScreen.CarSelect;
                            ll1Il = game.lIlll.l1IIl;
                            option = MenuOption.OnePlayer;
                            break;
                    }
                }
                else if (!(screen == MenuScreen.CarSelect && option == MenuOption.TwoPlayers) && screen != MenuScreen.Sound)
                {
                    // FLECHAS
                    double stickThreshold = 0.1;
                    if (screen == MenuScreen.CarSelect) stickThreshold = 0.26;

                    if (EntradaMando.l1lI1(Jugador.IlIl1, Buttons.RightShoulder) && screen != MenuScreen.CircuitSelect)
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftShoulder) && screen != MenuScreen.CircuitSelect && screen != MenuScreen.Players)
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftShoulder) && screen == MenuScreen.Players)
                    {
                        screen = MenuScreen.LapSelect;
                        ll1Il = game.lIlll.l1l1l;
                    }
                    else if (EntradaMando.l1lI1(Keys.Down) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadDown) || EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IllI1))
                    {
                        if (MoveDown()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Keys.Up) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadUp) || EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IlllI))
                    {
                        if (MoveUp()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Keys.Left) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadLeft) || EntradaMando.Il1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.Ill1I, stickThreshold))
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Keys.Right) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadRight) || EntradaMando.Il1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IllIl, stickThreshold))
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Buttons.LeftShoulder))
                    {
                        if (PreviousPage()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Buttons.RightShoulder))
                    {
                        if (NextPage()) PlayMoveSound();
                    }
                }
                else if (screen == MenuScreen.Sound)
                {
                    if (EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.Ill1I) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadLeft)) // BAJAR SONIDO
                    {
                        if (ll1Il == 1)
                        {
                            if (Audio.ll1lI > 0)
                            {
                                Audio.lIl11();
                                PlayMoveSound();
                            }
                        }
                        if (ll1Il == 2)
                        {
                            if (Audio.ll1ll > 0)
                            {
                                Audio.lIlll();
                                if (Audio.ll1ll == 0 && game.lIII1 != null)
                                {
                                    game.lIII1.Stop(AudioStopOptions.AsAuthored);
                                    game.lIII1 = null;
                                }
                                PlayMoveSound();
                            }
                        }
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IllIl) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadRight)) // SUBIR SONIDO
                    {
                        if (ll1Il == 1)
                        {
                            if (Audio.ll1lI < 10)
                            {
                                Audio.lIl1l();
                                PlayMoveSound();
                            }
                        }
                        if (ll1Il == 2)
                        {
                            if (Audio.ll1ll < 10 && MediaPlayer.GameHasControl)
                            {
                                Audio.ll11I();
                                if (Audio.ll1ll > 0 && game.lIII1 == null && musicDelay == null)
                                {
                                    game.lIII1 = Audio.ll1II.GetCue("Musica04-V1");
                                    game.lIII1.Play();
                                }
                                PlayMoveSound();
                            }
                        }
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IlllI) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadUp))
                    {
                        if (ll1Il == 1) ll1Il = 2;
                        else ll1Il--;
                        if (ll1Il == 2) musicDelay = new Cronometro();
                        else if (game.lIII1 != null)
                        {
                            game.lIII1.Stop(AudioStopOptions.Immediate);
                            game.lIII1 = null;
                        }
                        else musicDelay = null;
                        PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Jugador.IlIl1, Lado.IlIll, Direccion.IllI1) || EntradaMando.l1lI1(Jugador.IlIl1, Buttons.DPadDown))
                    {
                        if (ll1Il == 2) ll1Il = 1;
                        else ll1Il++;
                        if (ll1Il == 2) musicDelay = new Cronometro();
                        else if (game.lIII1 != null)
                        {
                            game.lIII1.Stop(AudioStopOptions.Immediate);
                            game.lIII1 = null;
                        }
                        else musicDelay = null;
                        PlayMoveSound();
                    }
                }
            }

            if (screen == MenuScreen.Players)
            {
                if (EntradaMando.ll1I1[1] == null)
                {
                    int pad = EntradaMando.lIlIl();
                    if (pad >= 0 && (int)EntradaMando.ll1I1[0].Illll != pad) EntradaMando.lIlll(Jugador.IlIIl, (PlayerIndex)pad);
                }
                else if (EntradaMando.lIIII(Jugador.IlIIl, Buttons.B)) EntradaMando.ll1I1[1] = null;
                else if (EntradaMando.lIIII(Jugador.IlIIl, Buttons.X))
                {
                    screen = MenuScreen.CarSelect;
                    ll1Il = game.lIlll.l1III;
                    option = MenuOption.TwoPlayers;
                }
            }
            else if (EntradaMando.ll1I1[1] != null)
            {
                if (screen == MenuScreen.CarSelect && option == MenuOption.TwoPlayers)
                {
                    if (EntradaMando.lIIII(Jugador.IlIIl, Buttons.B)) screen = MenuScreen.Players;
                    else if (EntradaMando.lIIII(Jugador.IlIIl, Buttons.A))
                    {
                        screen = MenuScreen.Players;
                        game.lIlll.l1III = ll1Il;
                        Audio.ll1II.PlayCue("Seleccionar05");
                    }
                    else if (EntradaMando.l1lI1(Keys.Left) || EntradaMando.l1lI1(Jugador.IlIIl, Buttons.DPadLeft) || EntradaMando.Il1lI1(Jugador.IlIIl, Lado.IlIll, Direccion.Ill1I, 0.26))
                    {
                        if (MovePrevious()) PlayMoveSound();
                    }
                    else if (EntradaMando.l1lI1(Keys.Right) || EntradaMando.l1lI1(Jugador.IlIIl, Buttons.DPadRight) || EntradaMando.Il1lI1(Jugador.IlIIl, Lado.IlIll, Direccion.IllIl, 0.26))
                    {
                        if (MoveNext()) PlayMoveSound();
                    }
                }
            }

            if (musicDelay != null && musicDelay.ll1II().TotalSeconds >= 1.5)
            {
                game.lIII1 = Audio.ll1II.GetCue("Musica04-V1");
                game.lIII1.Play();
                musicDelay = null;
            }
            base.Update(gameTime);
        }

        bool MovePrevious()
        {
            switch (screen)
            {
                case MenuScreen.Main:
                    switch (option)
                    {
                        case MenuOption.Race:
                            option = MenuOption.Editor; return true;
                        case MenuOption.Play:
                            option = MenuOption.Race; return true;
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
                    if (ll1Il - 1 > 0) { ll1Il--; return true; }
                    break;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.LoadCircuit:
                            option = MenuOption.NewCircuit; return true;
                    }
                    break;
                case MenuScreen.LapSelect:
                    if (ll1Il >= 4) { ll1Il -= 2; return true; }
                    break;
                case MenuScreen.CarSelect:
                    if (ll1Il > 0) { ll1Il--; return true; }
                    break;
            }
            return false;
        }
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
                        case MenuOption.Race:
                            option = MenuOption.Play; return true;
                        case MenuOption.Editor:
                            option = MenuOption.Race; return true;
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
                    if (ll1Il + 1 > circuitProgress.Length) return false;
                    ll1Il++;
                    return true;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.NewCircuit:
                            option = MenuOption.LoadCircuit; return true;
                    }
                    break;
                case MenuScreen.LapSelect:
                    if (ll1Il <= 98) { ll1Il += 2; return true; }
                    break;
                case MenuScreen.CarSelect:
                    if (game.lIlll.l1Il1)
                    {
                        if (ll1Il < 8) { ll1Il++; return true; }
                    }
                    else
                    {
                        if (ll1Il < 2) { ll1Il++; return true; }
                    }
                    break;
            }
            return false;
        }

        bool MoveUp()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((ll1Il - 1) / 6) * 6;
                    if (ll1Il - 3 <= pageStart) return false;
                    ll1Il -= 3;
                    return true;
                case MenuScreen.Difficulty:
                    if (ll1Il == 1) ll1Il = 3;
                    else ll1Il--;
                    return true;
                case MenuScreen.SavedCircuits:
                    if (ll1Il > 0)
                    {
                        ll1Il--;
                        return true;
                    }
                    return false;
                case MenuScreen.LapSelect:
                    if (ll1Il <= 90) { ll1Il += 10; return true; }
                    break;
            }
            return false;
        }
        bool MoveDown()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageEnd = ((ll1Il - 1) / 6) * 6 + 7;
                    if (ll1Il + 3 >= pageEnd) return false;
                    ll1Il += 3;
                    return true;
                case MenuScreen.Difficulty:
                    if (ll1Il == 3) ll1Il = 1;
                    else ll1Il++;
                    return true;
                case MenuScreen.SavedCircuits:
                    if (savedFiles != null && ll1Il < savedFiles.Length - 1)
                    {
                        ll1Il++;
                        return true;
                    }
                    return false;
                case MenuScreen.LapSelect:
                    if (ll1Il > 10) { ll1Il -= 10; return true; }
                    break;
            }
            return false;
        }
        bool PreviousPage()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((ll1Il - 1) / 6) * 6;
                    if (pageStart < 1) return false;
                    ll1Il = pageStart;
                    return true;
            }
            return false;
        }
        bool NextPage()
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                    int pageStart = ((ll1Il - 1) / 6) * 6;
                    if (pageStart + 7 > circuitProgress.Length) return false;
                    ll1Il = pageStart + 7;
                    return true;
            }
            return false;
        }

        void PlayMoveSound() // Sonido flechas
        {
            switch (screen)
            {
                case MenuScreen.CircuitSelect:
                case MenuScreen.SavedCircuits:
                case MenuScreen.Difficulty:
                    Audio.ll1II.PlayCue("MenuMover"); break;
                case MenuScreen.CarSelect:
                    Audio.ll1II.PlayCue("MenuMover5"); break;
                default:
                    Audio.ll1II.PlayCue("MenuMover6"); break;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();

            if (screen == MenuScreen.Main)
            {
                //MENU
                spriteBatch.Draw(mainBackground, Vector2.Zero, Color.White);
                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(menuTexture, new Vector2(814, 250), UiRect.ll1ll(Recorte.l1lI1), Color.White, 0f, Vector2.Zero, 0.23f, SpriteEffects.None, 0f);
                }

                DrawSelectedOption();
                if (Guide.IsTrialMode && option == MenuOption.Credits)
                {
                    option = MenuOption.TrialNote;
                    DrawSelectedOption();
                    option = MenuOption.Credits;
                }

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.PlayerCount)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.lIl1I);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.RaceMode)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.lIl1I);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                title = Traductor.lIlll(Cadena.lIIII);
                spriteBatch.DrawString(fontMenu30, title, new Vector2(400, 275) - Vector2.One, Color.Green, 0, new Vector2(fontMenu30.MeasureString(title).X / 2, 0), 1f, SpriteEffects.None, 1f);
                spriteBatch.DrawString(fontMenu30, title, new Vector2(400, 275), Color.Orange, 0, new Vector2(fontMenu30.MeasureString(title).X / 2, 0), 1f, SpriteEffects.None, 1f);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Players)
            {
                // MENU PLAYERS
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                spriteBatch.Draw(menuTexture, new Vector2(640, 131), UiRect.ll1ll(Recorte.lI1I1), Color.White, 0f, new Vector2(UiRect.ll1ll(Recorte.lI1I1).Width / 2, 0), 1f, SpriteEffects.None, 1f);
                string playerTitle = Traductor.lIlll(Cadena.lI1ll) + " 1";
                DrawFrame(new Rectangle(610 - (int)fontMenu30.MeasureString(playerTitle).X / 2, 72, (int)fontMenu30.MeasureString(playerTitle).X + 60, 60));
                spriteBatch.DrawString(fontMenu30, playerTitle, new Vector2(640 - fontMenu30.MeasureString(playerTitle).X / 2, 77), Color.DarkRed);
                string gamerName = "";
                if (EntradaMando.ll1I1[0] != null)
                {
                    SignedInGamer gamer = Gamer.SignedInGamers[EntradaMando.ll1I1[0].Illll];
                    if (gamer != null && !gamer.IsGuest) gamerName = gamer.Gamertag; else gamerName = "Game Pad " + (1 + (int)EntradaMando.ll1I1[0].Illll);
                }
                spriteBatch.DrawString(fontMenu30, gamerName, new Vector2(640 - fontMenu30.MeasureString(gamerName).X / 2, 200), Color.Black);
                spriteBatch.Draw(buttonsTexture, new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 - 40 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 303), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 + 1 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 303), Color.Red);
                spriteBatch.Draw(menuTexture, new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 10, 131), UiRect.ll1ll(Recorte.lI11l), Color.White);
                spriteBatch.Draw(carsTexture, new Vector2(930, 195), UiRect.ll1l1((CarType)game.lIlll.l1IIl), Color.White, 0, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);
                spriteBatch.Draw(buttonsTexture, new Vector2(880, 303), UiRect.ll1ll(Recorte.lIll1), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1Il1), new Vector2(920, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1Il1), new Vector2(920, 303), Color.Red);
                spriteBatch.Draw(menuTexture, new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 - UiRect.ll1ll(Recorte.lI11l).Width + 10, 131), UiRect.ll1ll(Recorte.lI11l), Color.White);

                spriteBatch.Draw(menuTexture, new Vector2(182, 146), UiRect.ll1ll(Recorte.lII11), Color.White);
                if (game.lIlll.l1Ill >= 0)
                    DrawCircuitThumbnail(game.lIlll.l1Ill, new Vector2(172, 136), Color.White);
                else
                    spriteBatch.DrawString(fontEditor14, game.lIlll.l1l1I, new Vector2(286 - fontEditor14.MeasureString(game.lIlll.l1l1I).X / 2, 210), Color.Orange);
                spriteBatch.Draw(buttonsTexture, new Vector2(190, 158), UiRect.ll1ll(Recorte.lIlIl), Color.White);
                spriteBatch.DrawString(fontNormal16, "" + game.lIlll.l1l1l, new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 + 1 - fontNormal16.MeasureString("" + game.lIlll.l1l1l).X, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, "" + game.lIlll.l1l1l, new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 - fontNormal16.MeasureString("" + game.lIlll.l1l1l).X, 303), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(195, 308), UiRect.ll1ll(Recorte.lIlII), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l11Il) + ":", new Vector2(256, 302), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l11Il) + ":", new Vector2(255, 303), Color.Red);

                spriteBatch.Draw(menuTexture, new Vector2(640, 429), UiRect.ll1ll(Recorte.lI1I1), Color.White, 0f, new Vector2(UiRect.ll1ll(Recorte.lI1I1).Width / 2, 0), 1f, SpriteEffects.None, 1f);
                playerTitle = Traductor.lIlll(Cadena.lI1ll) + " 2";
                DrawFrame(new Rectangle(610 - (int)fontMenu30.MeasureString(playerTitle).X / 2, 370, (int)fontMenu30.MeasureString(playerTitle).X + 60, 60));
                spriteBatch.DrawString(fontMenu30, playerTitle, new Vector2(640 - fontMenu30.MeasureString(playerTitle).X / 2, 375), Color.DarkRed);

                if (EntradaMando.ll1I1[1] != null)
                {
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 + 20, 303), UiRect.ll1ll(Recorte.lIlll), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lI1l1), new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 + 20 + 40 + 1, 302), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lI1l1), new Vector2(640 - UiRect.ll1ll(Recorte.lI1I1).Width / 2 + 20 + 40, 303), Color.Red);
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 - 40 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lI1Il)).X, 601), UiRect.ll1ll(Recorte.lIllI), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lI1Il), new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 + 1 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lI1Il)).X, 600), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lI1Il), new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 20 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lI1Il)).X, 601), Color.Red);
                    spriteBatch.Draw(menuTexture, new Vector2(640 + UiRect.ll1ll(Recorte.lI1I1).Width / 2 - 10, 429), UiRect.ll1ll(Recorte.lI11l), Color.White);

                    spriteBatch.Draw(carsTexture, new Vector2(930, 493), UiRect.ll1l1((CarType)game.lIlll.l1III), Color.White, 0f, Vector2.Zero, 0.8f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(buttonsTexture, new Vector2(880, 601), UiRect.ll1ll(Recorte.lIll1), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1Il1), new Vector2(920, 600), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1Il1), new Vector2(920, 601), Color.Red);
                    SignedInGamer gamer = Gamer.SignedInGamers[EntradaMando.ll1I1[1].Illll];
                    if (gamer != null && !gamer.IsGuest) gamerName = gamer.Gamertag; else gamerName = "Game Pad " + (1 + (int)EntradaMando.ll1I1[1].Illll);
                }
                else gamerName = Traductor.lIlll(Cadena.lIl1l);
                spriteBatch.DrawString(fontMenu30, gamerName, new Vector2(640 - fontMenu30.MeasureString(gamerName).X / 2, 498), Color.Black);
            }
            else if (screen == MenuScreen.CircuitSelect)
            {
                //MENU SELECCIÓN CIRCUITO
                bool showProgress = false;
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.l1l1l);
                if (game.lIlll.l1lI1) title = title + " - " + Traductor.lIlll(Cadena.lIII1);
                else if (game.lIlll.l1Il1) title = title + " - " + Traductor.lIlll(Cadena.l1lI1);
                else
                {
                    title = title + " - "+ Traductor.lIlll(Cadena.l1lII);showProgress = true;
                }
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 70, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 67), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 65), Color.Red);
                if (ll1Il < 0) ll1Il = 0;
                int pageStart = ((ll1Il - 1) / 6) * 6;

                DrawCircuitTile(new Vector2(191, 160), pageStart, showProgress);
                DrawCircuitTile(new Vector2(498, 160), pageStart + 1, showProgress);
                DrawCircuitTile(new Vector2(805, 160), pageStart + 2, showProgress);
                DrawCircuitTile(new Vector2(191, 384), pageStart + 3, showProgress);
                DrawCircuitTile(new Vector2(498, 384), pageStart + 4, showProgress);
                DrawCircuitTile(new Vector2(805, 384), pageStart + 5, showProgress);
                if (pageStart > 5) spriteBatch.Draw(menuTexture, new Vector2(149, 353), UiRect.ll1ll(Recorte.lI111), Color.White);
                if (pageStart + 7 < circuitProgress.Length) spriteBatch.Draw(menuTexture, new Vector2(1111, 353), UiRect.ll1ll(Recorte.lI111), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);

                if (game.lIlll.l1Il1 || game.lIlll.l1lI1)
                {
                    spriteBatch.Draw(buttonsTexture, new Vector2(640 - (fontMenu30.MeasureString(Traductor.lIlll(Cadena.lII11)).X + 40) / 2, 610), UiRect.ll1ll(Recorte.lIlIl), Color.White);
                    spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.lII11), new Vector2(679 - (fontMenu30.MeasureString(Traductor.lIlll(Cadena.lII11)).X + 40) / 2, 599), Color.Black);
                    spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.lII11), new Vector2(680 - (fontMenu30.MeasureString(Traductor.lIlll(Cadena.lII11)).X + 40) / 2, 600), Color.Orange);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Difficulty)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.lI1II);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                // Opciones
                DrawDifficultyOption(1, 300, Traductor.lIlll(Cadena.lI1I1), UiRect.ll1ll(Recorte.lI1II));
                DrawDifficultyOption(2, 400, Traductor.lIlll(Cadena.lI11l), UiRect.ll1ll(Recorte.lI1Il));
                DrawDifficultyOption(3, 500, Traductor.lIlll(Cadena.lI11I), UiRect.ll1ll(Recorte.lI1l1));

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.SavedCircuits)
            {
                if (option == MenuOption.Play) spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                else spriteBatch.Draw(editorBackground, Vector2.Zero, Color.White);
                Color selectedTextColor = Color.Yellow;
                Color textColor = Color.Green;
                Rectangle box = UiRect.ll1ll(Recorte.lI11I);
                if (savedFiles != null && savedFiles.Length > 0)
                {
                    int first = ll1Il - 4;
                    if (first < 0) first = 0;
                    for (int index = first; index < savedFiles.Length && index < ll1Il + 5; index++)
                    {
                        Color lineColor;
                        Color boxColor;
                        if (ll1Il == index)
                        {
                            lineColor = selectedTextColor;
                            boxColor = Color.White;
                        }
                        else
                        {
                            lineColor = textColor;
                            boxColor = new Color(180, 200, 200, 255);
                        }
                        spriteBatch.Draw(menuTexture, new Vector2(640, 360 + (index - ll1Il) * 70), box, boxColor, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.DrawString(fontNormal16, savedFiles[index], new Vector2(640 - fontNormal16.MeasureString(savedFiles[index]).X / 2, 350 + (index - ll1Il) * 70), lineColor);
                    }
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 570), UiRect.ll1ll(Recorte.lIll1), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1llI), new Vector2(176, 569), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1llI), new Vector2(175, 570), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(menuTexture, new Vector2(640, 360), box, Color.White, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lI111), new Vector2(640 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lI111)).X / 2, 350), selectedTextColor);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(135, 530), UiRect.ll1ll(Recorte.lIlIl), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1lll), new Vector2(176, 529), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l1lll), new Vector2(175, 530), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Editor)
            {
                spriteBatch.Draw(editorBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.lIl11);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 100, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 97), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 95), Color.Red);

                DrawSelectedOption();

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.LapSelect)
            {
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.l11Il);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                spriteBatch.Draw(carsTexture, new Rectangle(540, 300, 200, 60), UiRect.ll1ll(Recorte.l11Il), Color.White);
                string laps = "< " +  ll1Il + " >";
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(639 - fontMenu40.MeasureString(laps).X / 2, 299), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(641 - fontMenu40.MeasureString(laps).X / 2, 299), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(639 - fontMenu40.MeasureString(laps).X / 2, 301), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(641 - fontMenu40.MeasureString(laps).X / 2, 301), Color.Red);
                spriteBatch.DrawString(fontMenu40, laps, new Vector2(640 - fontMenu40.MeasureString(laps).X / 2, 300), Color.Gray);

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l111I), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.l111I), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.CarSelect)
            {
                //MENU SELECCIÓN COCHE
                spriteBatch.Draw(raceBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.l1l1I);

                if (game.lIlll.l1IIl < 0) title = title + " - " + Traductor.lIlll(Cadena.l1l11);
                else if (game.lIlll.l1lI1)
                {
                    if (option == MenuOption.OnePlayer) title = title + " - " + Traductor.lIlll(Cadena.l1l11);
                    else title = title + " - " + Traductor.lIlll(Cadena.l1Ill);
                }
                else title = title + " - " + Traductor.lIlll(Cadena.l1IlI);

                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                spriteBatch.Draw(carsTexture, new Rectangle(0, 380, 1280, 140), UiRect.ll1ll(Recorte.l11Il), Color.White);
                spriteBatch.Draw(carsTexture, new Rectangle(540, 380, 200, 140), UiRect.ll1ll(Recorte.l11II), Color.White);
                if (game.lIlll.l1Il1)
                {
                    if (ll1Il - 2 >= 0) spriteBatch.Draw(carsTexture, new Vector2(30, 400), UiRect.ll1l1((CarType)(ll1Il - 2)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il - 1 >= 0) spriteBatch.Draw(carsTexture, new Vector2(300, 400), UiRect.ll1l1((CarType)(ll1Il - 1)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(carsTexture, new Vector2(570, 400), UiRect.ll1l1((CarType)ll1Il), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il + 1 <= 8) spriteBatch.Draw(carsTexture, new Vector2(840, 400), UiRect.ll1l1((CarType)(ll1Il + 1)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il + 2 <= 8) spriteBatch.Draw(carsTexture, new Vector2(1110, 400), UiRect.ll1l1((CarType)(ll1Il + 2)), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                }
                else
                {
                    if (ll1Il - 2 >= 0) spriteBatch.Draw(carsTexture, new Vector2(30, 400), UiRect.ll1l1((CarType)(ll1Il - 2 + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il - 1 >= 0) spriteBatch.Draw(carsTexture, new Vector2(300, 400), UiRect.ll1l1((CarType)(ll1Il - 1 + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    spriteBatch.Draw(carsTexture, new Vector2(570, 400), UiRect.ll1l1((CarType)(ll1Il + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il + 1 <= 2) spriteBatch.Draw(carsTexture, new Vector2(840, 400), UiRect.ll1l1((CarType)(ll1Il + 1 + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                    if (ll1Il + 2 <= 2) spriteBatch.Draw(carsTexture, new Vector2(1110, 400), UiRect.ll1l1((CarType)(ll1Il + 2 + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1))), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                }

                spriteBatch.Draw(carsTexture, new Rectangle(450, 260, 380, 118), UiRect.ll1ll(Recorte.l11II), Color.White);
                
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1IIl), new Vector2(501, 281), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1IIl), new Vector2(500, 280), Color.Yellow);
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1III), new Vector2(501, 311), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1III), new Vector2(500, 310), Color.Yellow);

                int rating;
                if (game.lIlll.l1Il1) rating = Car.l11ll((CarType)ll1Il);
                else rating = Car.l11ll((CarType)(ll1Il + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1)));
                for (int i = 0; i < rating; i++)
                {
                    spriteBatch.Draw(carsTexture, new Vector2(700 + i * 27, 300), UiRect.ll1ll(Recorte.l11l1), Color.White);
                }
                if (game.lIlll.l1Il1) rating = Car.l11l1((CarType)ll1Il);
                else rating = Car.l11l1((CarType)(ll1Il + 3 * (int)GetCircuitCategory(game.lIlll.l1Ill + 1)));
                for (int i = 0; i < rating; i++)
                {
                    spriteBatch.Draw(carsTexture, new Vector2(700 + i * 27, 330), UiRect.ll1ll(Recorte.l11l1), Color.White);
                }

                spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlll), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(176, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1l), new Vector2(175, 610), Color.Red);
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            else if (screen == MenuScreen.Credits)
            {
                spriteBatch.Draw(creditsBackground, Vector2.Zero, Color.White);
                string title = Traductor.lIlll(Cadena.lIIIl);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(title).X / 2) - 30, 120, (int)fontMenu40.MeasureString(title).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, title, new Vector2(640 - fontMenu40.MeasureString(title).X / 2, 115), Color.Red);

                if (Guide.IsTrialMode)
                {
                    spriteBatch.Draw(menuTexture, new Vector2(529, 218), UiRect.ll1ll(Recorte.l1lI1), Color.White);
                    spriteBatch.Draw(buttonsTexture, new Vector2(135, 610), UiRect.ll1ll(Recorte.lIlIl), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.I1lll), new Vector2(176, 609), Color.White);
                    spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.I1lll), new Vector2(175, 610), Color.Red);
                }
                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);

                spriteBatch.DrawString(fontNormal16, "Version 1.0", new Vector2(175, 500), Color.Black);
            }
            else if (screen == MenuScreen.Sound)
            {
                spriteBatch.Draw(optionsBackground, Vector2.Zero, Color.White);
                string text = Traductor.lIlll(Cadena.lIIll);
                DrawFrame(new Rectangle(640 - (int)(fontMenu40.MeasureString(text).X / 2) - 30, 120, (int)fontMenu40.MeasureString(text).X + 60, 60));
                spriteBatch.DrawString(fontMenu40, text, new Vector2(640 - fontMenu40.MeasureString(text).X / 2, 117), Color.Black);
                spriteBatch.DrawString(fontMenu40, text, new Vector2(640 - fontMenu40.MeasureString(text).X / 2, 115), Color.Red);
                text = Audio.ll1lI < 10 ? " " + Audio.ll1lI : "" + Audio.ll1lI;

                Color labelColor, valueColor;
                if (ll1Il == 1)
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
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1I1I) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.lIlll(Cadena.l1I1I)).X - 2, 349), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1I1I) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.lIlll(Cadena.l1I1I)).X, 350), labelColor);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(678, 349), Color.Green);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(680, 350), valueColor);

                // Música

                if (ll1Il == 2)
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
                text = Audio.ll1ll < 10 ? " " + Audio.ll1ll : "" + Audio.ll1ll;
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1I1l) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.lIlll(Cadena.l1I1l)).X - 2, 399), Color.Green);
                spriteBatch.DrawString(fontMenu30, Traductor.lIlll(Cadena.l1I1l) + ":", new Vector2(640 - fontMenu30.MeasureString(Traductor.lIlll(Cadena.l1I1l)).X, 400), labelColor);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(678, 399), Color.Green);
                spriteBatch.DrawString(fontMenu30, text, new Vector2(680, 400), valueColor);

                spriteBatch.Draw(buttonsTexture, new Vector2(1105 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), UiRect.ll1ll(Recorte.lIllI), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1146 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 609), Color.White);
                spriteBatch.DrawString(fontNormal16, Traductor.lIlll(Cadena.lII1I), new Vector2(1145 - fontNormal16.MeasureString(Traductor.lIlll(Cadena.lII1I)).X, 610), Color.Red);
            }
            if (messageBox != null) messageBox.lIIll(spriteBatch);
            spriteBatch.End();
        }

        void DrawDifficultyOption(int index, int y, string text, Rectangle icon)
        {
            Color textColor;
            Color boxColor;
            if (ll1Il == index)
            {
                textColor = Color.Yellow;
                boxColor = Color.White;
            }
            else
            {
                textColor = Color.Green;
                boxColor = new Color(180, 200, 200, 255);
            }
            Rectangle box = UiRect.ll1ll(Recorte.lI11I);
            spriteBatch.Draw(menuTexture, new Vector2(640, y), box, boxColor, 0f, new Vector2(box.Width / 2, box.Height / 2), 1f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(fontMenu30, text, new Vector2(640 - fontMenu30.MeasureString(text).X / 2, y - 25), textColor);
            if (ll1Il == index)
            {
                Rectangle medal = UiRect.ll1ll(Recorte.lI1II);
                spriteBatch.Draw(menuTexture, new Vector2(520, y - medal.Height / 2), icon, boxColor);
                spriteBatch.Draw(menuTexture, new Vector2(760 - medal.Width, y - medal.Height / 2), icon, boxColor);
            }
        }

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
                            text = Traductor.lIlll(Cadena.lIl1I);
                            position = new Vector2(640, 470);
                            break;
                        case MenuOption.Editor:
                            text = Traductor.lIlll(Cadena.lIl11);
                            position = new Vector2(255, 363);
                            leftArrow = false;
                            break;
                        case MenuOption.Sound:
                            text = Traductor.lIlll(Cadena.lIIll);
                            position = new Vector2(1056, 407);
                            rightArrow = false;
                            break;
                        case MenuOption.Race:
                            text = Traductor.lIlll(Cadena.lIIl1);
                            position = new Vector2(430, 275);
                            break;
                        case MenuOption.Credits:
                            text = Traductor.lIlll(Cadena.lIIIl);
                            position = new Vector2(840, 264);
                            break;
                        case MenuOption.TrialNote:
                            text = Traductor.lIlll(Cadena.lIIlI);
                            position = new Vector2(840, 294);
                            break;
                    }
                    break;
                case MenuScreen.PlayerCount:
                    switch (option)
                    {
                        case MenuOption.OnePlayer:
                            text = Traductor.lIlll(Cadena.lIIII);
                            position = new Vector2(400, 285);
                            leftArrow = false;
                            break;
                        case MenuOption.TwoPlayers:
                            text = Traductor.lIlll(Cadena.lIII1);
                            position = new Vector2(890, 285);
                            rightArrow = false;
                            break;
                    }
                    break;
                case MenuScreen.RaceMode:
                    switch (option)
                    {
                        case MenuOption.Challenge:
                            text = Traductor.lIlll(Cadena.l1lII);
                            position = new Vector2(290, 410);
                            leftArrow = false;
                            break;
                        case MenuOption.FreeRace:
                            text = Traductor.lIlll(Cadena.l1lI1);
                            position = new Vector2(700, 448);
                            rightArrow = false;
                            break;
                    }
                    break;
                case MenuScreen.Editor:
                    switch (option)
                    {
                        case MenuOption.NewCircuit:
                            text = Traductor.lIlll(Cadena.l1lIl);
                            position = new Vector2(420, 230);
                            leftArrow = false;
                            break;
                        case MenuOption.LoadCircuit:
                            text = Traductor.lIlll(Cadena.lII11);
                            position = new Vector2(800, 360);
                            rightArrow = false;
                            break;
                    }
                    break;
            }

            // TEXTO

            spriteBatch.DrawString(fontMenu30, text, position - Vector2.One, Color.Green, 0, new Vector2(fontMenu30.MeasureString(text).X / 2, 0), 1f + pulse * 0.0025f, SpriteEffects.None, 1f);
            spriteBatch.DrawString(fontMenu30, text, position, Color.Yellow, 0, new Vector2(fontMenu30.MeasureString(text).X / 2, 0), 1f + pulse * 0.0025f, SpriteEffects.None, 1f);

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

        void DrawCircuitTile(Vector2 position, int index, bool showProgress)
        {
            Color lockedColor = new Color(80, 80, 80, 255);
            Color lockedSelectedColor = new Color(180, 180, 180, 255);
            Color unselectedColor = new Color(140, 140, 140, 255);

            Color tileColor;
            Color lockedTileColor;
            string laps = "";
            if (ll1Il == index + 1)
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
                    spriteBatch.Draw(menuTexture, position, UiRect.ll1ll(Recorte.lII1I), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(10, 10), UiRect.ll1ll(Recorte.lII11), lockedTileColor);
                    DrawCircuitThumbnail(index, position, lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(97, 37), UiRect.ll1ll(Recorte.lI1lI), new Color(255,255,255,200));
                }
                else
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.ll1ll(Recorte.lII1I), tileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(10, 10), UiRect.ll1ll(Recorte.lII11), tileColor);
                    DrawCircuitThumbnail(index, position, tileColor);
                    if (circuitProgress[index] >= 3) spriteBatch.Draw(menuTexture, position + new Vector2(241, 16), UiRect.ll1ll(Recorte.lI1l1), tileColor);
                    if (circuitProgress[index] >= 2) spriteBatch.Draw(menuTexture, position + new Vector2(241, 65), UiRect.ll1ll(Recorte.lI1Il), tileColor);
                    if (circuitProgress[index] >= 1) spriteBatch.Draw(menuTexture, position + new Vector2(241, 114), UiRect.ll1ll(Recorte.lI1II), tileColor);

                    laps = GetLaps(index + 1) + " " + Traductor.lIlll(Cadena.l11Il);
                    spriteBatch.DrawString(fontNormal18, laps, position + new Vector2(124 - fontNormal18.MeasureString(laps).X / 2, 160), Color.White);
                }
                spriteBatch.DrawString(fontNormal16, "" + (index + 1), position + new Vector2(18, 15), new Color(255, 255, 100, 255));
            }
            else
            {
                if (circuitProgress[index] < 0)
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.ll1ll(Recorte.lII1I), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(30, 20), UiRect.ll1ll(Recorte.lII11), lockedTileColor);
                    DrawCircuitThumbnail(index, position + new Vector2(20, 10), lockedTileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(97, 37), UiRect.ll1ll(Recorte.lI1lI), new Color(255, 255, 255, 200));
                }
                else
                {
                    spriteBatch.Draw(menuTexture, position, UiRect.ll1ll(Recorte.lII1I), tileColor);
                    spriteBatch.Draw(menuTexture, position + new Vector2(30, 20), UiRect.ll1ll(Recorte.lII11), tileColor);
                    DrawCircuitThumbnail(index, position + new Vector2(20, 10), tileColor);
                }
                spriteBatch.DrawString(fontNormal16, "" + (index + 1), position + new Vector2(38, 25), new Color(255, 255, 100, 255));
            }
            if (ll1Il == index + 1) spriteBatch.Draw(menuTexture, position + new Vector2(-4, -4), UiRect.ll1ll(Recorte.lI1ll), Color.White);
        }

        void DrawCircuitThumbnail(int circuit, Vector2 position, Color color)
        {
            spriteBatch.Draw(circuitsTexture, position + new Vector2(16, 20), UiRect.ll111(circuit), color);
        }

        void DrawFrame(Rectangle area)
        {
            spriteBatch.Draw(menuTexture, new Vector2(area.X, area.Y), UiRect.ll1ll(Recorte.l1lIl), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.Right - 6, area.Y), UiRect.ll1ll(Recorte.l1lIl), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.X, area.Bottom - 6), UiRect.ll1ll(Recorte.l1lII), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Vector2(area.Right - 6, area.Bottom - 6), UiRect.ll1ll(Recorte.l1lII), Color.White, 0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, 1f);

            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Y, area.Width - 12, 6), UiRect.ll1ll(Recorte.l1llI), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Bottom - 6, area.Width - 12, 6), UiRect.ll1ll(Recorte.l1llI), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X, area.Y + 6, 6, area.Height - 12), UiRect.ll1ll(Recorte.l1ll1), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.Right - 6, area.Y + 6, 6, area.Height - 12), UiRect.ll1ll(Recorte.l1ll1), Color.White, 0, Vector2.Zero, SpriteEffects.None, 1f);
            spriteBatch.Draw(menuTexture, new Rectangle(area.X + 6, area.Y + 6, area.Width - 12, area.Height - 12), UiRect.ll1ll(Recorte.l1lll), Color.White);
        }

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
        string GetCircuitPath(int circuit)
        {
            if (circuit > 0 && circuit <= 9) return "Circuitos/cir0" + circuit;
            else if (circuit > 0 && circuit <= 24) return "Circuitos/cir" + circuit;
            else return "Circuitos/cir01";
        }
        CarModel GetCircuitCategory(int circuit)
        {
            switch (circuit)
            {
                case 1: return CarModel.l11I1;
                case 2: return CarModel.l11II;
                case 3: return CarModel.l111l;

                case 4: return CarModel.l11I1;
                case 5: return CarModel.l11II;
                case 6: return CarModel.l111l;

                case 7: return CarModel.l11II;
                case 8: return CarModel.l111l;
                case 9: return CarModel.l11I1;

                case 10: return CarModel.l11I1;
                case 11: return CarModel.l11II;
                case 12: return CarModel.l111l;

                case 13: return CarModel.l11I1;
                case 14: return CarModel.l11II;
                case 15: return CarModel.l11I1;

                case 16: return CarModel.l111l;
                case 17: return CarModel.l11II;
                case 18: return CarModel.l111l;

                case 19: return CarModel.l11II;
                case 20: return CarModel.l11II;
                case 21: return CarModel.l111l;

                case 22: return CarModel.l111l;
                case 23: return CarModel.l11II;
                case 24: return CarModel.l111l;

                default: return CarModel.l11I1;

            }
        }

        public void III1l()
        {
            if (game.lIlll.l1lI1)
            {
                screen = MenuScreen.Players;
                if (game.lIlll.l1Ill < 0)
                {
                    game.lIlll.l1Ill = 0;
                    game.lIlll.l1l1I = GetCircuitPath(1);
                }
            }
            else
            {
                screen = MenuScreen.CircuitSelect;
                ll1Il = game.lIlll.l1Ill + 1;
                if (!(ll1Il > 0)) ll1Il = 1;
            }
        }

        protected override void UnloadContent()
        {
            ll1l1.Unload();
            base.UnloadContent();
        }

        public void III1I()
        {
            if (game.lIII1 != null)
            {
                game.lIII1.Stop(AudioStopOptions.AsAuthored);
                game.lIII1 = null;
            }
            game.lII1l = 0.99f;
            this.UnloadContent();
        }
    }
}
