using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace JuegoElectrico
{
    class PantallaInicio : Microsoft.Xna.Framework.DrawableGameComponent
    {
        Principal juego;
        SpriteFont fuente;
        Texture2D fondo;
        SpriteBatch spriteBatch;
        ContentManager contenido;
        float escalaTexto;
        int brillo;
        bool bajando;
        IAsyncResult resultadoSelector;
        SignedInGamer jugador;
        PlayerIndex indiceJugador;
        int estado;
        VentanaMensaje mensaje;
        public PantallaInicio(Game juegoBase) : base(juegoBase)
        {
            juego = (Principal)juegoBase;
            DrawOrder = 1;
            Visible = true;
            Enabled = true;
            estado = 0;
        }
        public override void Initialize()
        {
            contenido = new ContentManager(juego.Services);
            contenido.RootDirectory = "Content";
            brillo = 256;
            bajando = true;
            escalaTexto = 1;
            juego.DispositivoConfig = null;
            base.Initialize();
        }
        protected override void LoadContent()
        {
            fuente = contenido.Load<SpriteFont>("Fuentes/Normal24");
            fondo = contenido.Load<Texture2D>("Graficos/PantStart");
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }
        public override void Update(GameTime gameTime)
        {
            if (mensaje != null)
            {
                int respuesta = mensaje.LeerRespuesta();
                if (respuesta == 1)
                {
                    juego.Estado = EstadosPrincipales.SalirMenu;
                    mensaje = null;
                }
                else if (respuesta == 2)
                {
                    estado = 0;
                    jugador = null;
                    mensaje = null;
                }
            }
            else
            {
                int indice = EntradaMando.BuscaMandoInicio();
                try
                {
                    switch (estado)
                    {
                        case 0: // avanzar al estado 1 cuando se identifique un jugador
                            if (indice >= 0)
                            {
                                indiceJugador = (PlayerIndex)indice;
                                jugador = Gamer.SignedInGamers[indiceJugador];
                                estado++;
                            }
                            break;
                        case 1: // comenzar la verificación del dispositivo reconocido
                            if (jugador != null && !jugador.IsGuest)
                            {
                                resultadoSelector = StorageDevice.BeginShowSelector(indiceJugador, null, null);
                                juego.DeviceSignedIn = true;
                            }
                            else
                            {
                                resultadoSelector = StorageDevice.BeginShowSelector(null, null);
                                juego.DeviceSignedIn = false;
                            }
                            estado++;
                            break;
                        case 2: // obtener resultado de verificación del dispositivo y actuar
                            if (resultadoSelector.IsCompleted)
                            {
                                juego.DispositivoConfig = StorageDevice.EndShowSelector(resultadoSelector);
                                if (juego.DispositivoConfig != null && juego.DispositivoConfig.IsConnected)
                                {
                                    juego.Estado = EstadosPrincipales.SalirMenu;
                                    EntradaMando.DefinirJugador(Jugador.Uno, indiceJugador);
                                }
                                else
                                {
                                    EntradaMando.DefinirJugador(Jugador.Uno, indiceJugador);
                                    mensaje = new VentanaMensaje(contenido,
                                        Traductor.ObtenerTexto(Cadena.SinDispositivoAlmacenamiento),
                                        Traductor.ObtenerTexto(Cadena.Aceptar),
                                        Traductor.ObtenerTexto(Cadena.Volver));
                                }
                            }
                            break;
                    }
                }
                catch
                {
                    estado = 0;
                }
                if (bajando)
                {
                    brillo -= 4;
                    escalaTexto -= 0.004f;
                }
                else
                {
                    brillo += 4;
                    escalaTexto += 0.004f;
                }
                if (brillo >= 256)
                {
                    brillo = 256;
                    bajando = true;
                }
                else if (brillo <= 50)
                {
                    brillo = 50;
                    bajando = false;
                }
            }
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(fondo, new Vector2(0, 0), Color.White);
            spriteBatch.DrawString(fuente, Traductor.ObtenerTexto(Cadena.PulsaStart), new Vector2(639, 361), Color.Black, 0, fuente.MeasureString(Traductor.ObtenerTexto(Cadena.PulsaStart)) / 2, escalaTexto, SpriteEffects.None, 1);
            spriteBatch.DrawString(fuente, Traductor.ObtenerTexto(Cadena.PulsaStart), new Vector2(640, 360), new Color(256, 0, 0, 256), 0, fuente.MeasureString(Traductor.ObtenerTexto(Cadena.PulsaStart)) / 2, escalaTexto, SpriteEffects.None, 1);
            if (mensaje != null) mensaje.Dibujar(spriteBatch);
            spriteBatch.End();
        }
        protected override void UnloadContent()
        {
            contenido.Unload();
            spriteBatch.Dispose();
            base.UnloadContent();
        }
        public void Descargar()
        {
            UnloadContent();
        }
    }
}
