using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    class InicioJuego1    : Microsoft.Xna.Framework.DrawableGameComponent
    {
        // juego
        Principal miJuego;
        // textura a dibujar
        Texture2D texturaDibujo;
        // responsable de manipular los dibujo en la pantalla
        SpriteBatch spriteBatch;
        // objeto para cargar los assets
        ContentManager content;

        Color colorTransparencia;

        //Contador de segundos
        Cronometro contarInicioJuego1;

        //Controlador de Transparencia
        byte valorTransparencia = 0;

        //booleana de cara al inicio
        bool esInicio1 = true;
        
        public InicioJuego1(Game game): base(game)
        {
            miJuego = (Principal)game;
            this.DrawOrder = 1;
            this.Visible = true;
            this.Enabled = true;
        }

        public override void Initialize()
        {
            content = new ContentManager(miJuego.Services);
            content.RootDirectory = "Content";
            // Inicializamos el valor de transparencia.
            valorTransparencia = 0;
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // carga de la textura que dse dibujará en pantalla.
            texturaDibujo = content.Load<Texture2D>("Graficos/LogoTS");
            // crea el administrador para poder dibujar en pantalla 2D de la textura.
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }
        public override void Update(GameTime gameTime)
        {
            if(esInicio1)
            {
                contarInicioJuego1 = new Cronometro();
                esInicio1 = false;
            }
            //Cuando finaliza el tiempo del cliplogo, se lleva a la pantalla de Inicio.
            if (contarInicioJuego1.Transcurrido().TotalSeconds > 6.5 || EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.AlgunMandoPulsa(Buttons.A))
            {
                miJuego.Estado = EstadosPrincipales.SalirPresentacion;
            }

            // Verificar sumar o restar al valor de transparencia.
            if (valorTransparencia < 255 && contarInicioJuego1.Transcurrido().TotalSeconds > 0.5 && contarInicioJuego1.Transcurrido().TotalSeconds < 5)
            {
                // Sumar
                valorTransparencia += 5;
                // Verificar
                if (valorTransparencia > 255)
                    valorTransparencia = 255;


                // Creamos el color en base a la cantidad de transparencia.
                colorTransparencia = new Color(valorTransparencia, valorTransparencia, valorTransparencia, (byte)255);
            }
            if (valorTransparencia > 0 && contarInicioJuego1.Transcurrido().TotalSeconds > 5)
            {
                // Restar
                valorTransparencia -= 5;
                // Verificar
                if (valorTransparencia < 0)
                    valorTransparencia = 0;

                // Creamos el color en base a la cantidad de transparencia.
                colorTransparencia = new Color(valorTransparencia, valorTransparencia, valorTransparencia, (byte)255);
            }

            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // se limpia la pantalla a negro
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            // Colocamos la imagen transparente para el dibujo.
            spriteBatch.Draw(texturaDibujo, new Vector2(0f, 0f), colorTransparencia);

            spriteBatch.End();

        }
        protected override void UnloadContent()
        {
            content.Unload();
            base.UnloadContent();
        }

        public void PonFin(){ UnloadContent(); }
    }
}
