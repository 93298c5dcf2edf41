/*
 * Shows a logo on a black screen, fades it in and then out, and hands control back by setting the
 * game's state to IntroduccionFin. Update runs both the fade and the exit check from a stopwatch.
 * Draw only paints the logo with the current tint. Content is loaded through a ContentManager
 * owned by this component, so Finalizar releases only what it loaded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace JuegoElectrico
{
    class Introduccion : DrawableGameComponent
    {
        Texture2D logo;
        SpriteBatch coleccionSprite;
        Game1 juegoActual;
        ContentManager contenedor;
        Cronometro tiempo;
        Color transparenciaLogo;
        byte transparenciaColor;
        bool inicio = true;


            public Introduccion(Game jueg)
            : base(jueg)
        {
            juegoActual = (Game1)jueg;
            //Sentencias de inicialización 
            DrawOrder = 1;
            Visible = true;
            Enabled = true;
        }

        public override void Initialize()
        {
            // Inicialización del contenedor que nos trae 
            // los datos del disco duro.
            contenedor = new ContentManager(juegoActual.Services);
            contenedor.RootDirectory = "Content";

            transparenciaColor = 0;

            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Cargar la superficie de dibujo.
            logo = contenedor.Load<Texture2D>("Graficos/LogoTS");
            // Crear el objeto para dibujar. 
            coleccionSprite = new SpriteBatch(GraphicsDevice);
        }

        public override void Update(GameTime gameTime)
        {
            // The stopwatch is created here, not in the constructor, so all timings count from the
            // first update.
            if (inicio)
            {
                tiempo = new Cronometro();
                inicio = false;
            }

            // The intro ends after 6.5 seconds, or sooner when Escape is newly pressed or any
            // gamepad presses A.
            if (tiempo.Transcurrido().TotalSeconds > 6.5 || EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.AlgunMandoPulsa(Buttons.A))
            {
                juegoActual.estadoJuego = EstadoJuego.IntroduccionFin;
            }



            // Fade in: from 0.5 to 5 seconds, each update raises the grey level by 5. It takes 51
            // updates to go from 0 to 255, and because 255 is a multiple of 5 the steps land
            // exactly on it.
            if (transparenciaColor < 255 && tiempo.Transcurrido().TotalSeconds > 0.5 && tiempo.Transcurrido().TotalSeconds < 5)
            {
                transparenciaColor += 5;
                if (transparenciaColor>255) transparenciaColor=255;
                transparenciaLogo = new Color((int)transparenciaColor, (int)transparenciaColor, (int)transparenciaColor, 255);
            }
            // Fade out: after 5 seconds the level steps back down by 5 per update until it reaches
            // 0.
            if (transparenciaColor > 0 && tiempo.Transcurrido().TotalSeconds > 5)
            {
                transparenciaColor -= 5;
                if (transparenciaColor < 0) transparenciaColor = 0;
                transparenciaLogo = new Color((int)transparenciaColor, (int)transparenciaColor, (int)transparenciaColor, 255);
            }
          
            

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
        
            // Dibujo de los gráficos.
            GraphicsDevice.Clear(Color.Black);

            // Until the first fade step, transparenciaLogo is the default Color with all
            // components zero, so nothing shows. After that, the grey tint darkens the texture
            // toward black while alpha stays at 255.
            coleccionSprite.Begin();
            coleccionSprite.Draw(logo, new Vector2(0, 0), transparenciaLogo);
            coleccionSprite.End();
       
            
        }

        protected override void UnloadContent()
        {
            contenedor.Unload();
            base.UnloadContent();
        }

        public void Finalizar()
        {
            UnloadContent();
        }
    }
}
