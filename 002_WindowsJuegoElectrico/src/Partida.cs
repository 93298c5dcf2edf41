using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
   
    class Partida : DrawableGameComponent
    {
        public Principal juegoActual;
        private SpriteBatch coleccionSprite;
        public ContentManager contenedor;
        public ContentManager Principal { get { return contenedor; } }
        public int Resultado;
        bool pantallaDividida = false;
        int numeroVueltas = 0;
        int numeroVueltasJ1;
        int numeroVueltasJ2;
        int primera_posicion;
        int indice_meta;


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

        List<PiezaPista> circuito;
        List<DatosCircuito.Elementos> elementos;
        Car coche1;
        Car coche2;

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
        List<OpcionEfecto> luces1;
        List<OpcionEfecto> luces2;
        Score ia_coche;
        CocheModelo coche01model;

        EstadoPartida estado = EstadoPartida.Inicio;
        bool fla_pausa;
        Cronometro cuentaAtras;
        Cronometro tiempoCarrera;
        GuardadoConfiguracion guardarResultado;

        public Partida(Game jueg) : base(jueg)
        {
            juegoActual = (Principal)jueg;
            this.contenedor = new ContentManager(juegoActual.Services, "Content");

            this.pantallaDividida = juegoActual.Args.l1lI1;
            this.numeroVueltas = juegoActual.Args.l1l1l;
        }
        public override void Initialize()
        {
            circuito = juegoActual.CargadorHilos.ll1II;
            elementos = juegoActual.CargadorHilos.ll1I1;
            camara = new Camara(new Vector3(0, 16, 10), juegoActual.Graphic.GraphicsDevice.Viewport.AspectRatio);

            camaraJug1 = new Camara(new Vector3(0, 8, 5), juegoActual.Graphic.GraphicsDevice.Viewport.Width / (juegoActual.Graphic.GraphicsDevice.Viewport.Height / 2), 25);
            camaraJug2 = new Camara(new Vector3(0, 8, 5), juegoActual.Graphic.GraphicsDevice.Viewport.Width / (juegoActual.Graphic.GraphicsDevice.Viewport.Height / 2), 25);

            int indice_coche = 0;
            while ((indice_coche < circuito.Count) && !(circuito[indice_coche].ll1ll == TipoPista.l11l1))
            {
                indice_coche++;
            }
            coche1 = new Car(circuito[indice_coche], 7.0f, 1, false, (CarType)juegoActual.Args.l1IIl);
            coche2 = new Car(circuito[indice_coche], 7.0f, 2, false, (CarType)juegoActual.Args.l1III);
            indice_meta = indice_coche;
            coche1.l1l11();
            coche2.l1l11();

            numeroVueltasJ1 = 0;
            numeroVueltasJ2 = 0;
            primera_posicion = 0;
            
            ia_coche = new Score(juegoActual.Args.l1IlI);


            luces1 = new List<OpcionEfecto>();
            luces1.Add(new OpcionEfecto(new Vector3(0, -1f, -0.5f), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1), 32));
            luces1.Add(new OpcionEfecto(new Vector3(0.5f, -1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1),32));
            luces1.Add(new OpcionEfecto(new Vector3(-0.5f, -1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1), new Vector4(0.5f, 0.5f, 0.5f, 1),32));
            

            luces2 = new List<OpcionEfecto>();
            luces2.Add(new OpcionEfecto(new Vector3(0, 1f, 0), new Vector4(0.8f, 0.8f, 0.8f, 1)));

            fla_pausa = false;

            cuentaAtras = new Cronometro();

            camara.l1I1l(coche1.l1III());
            camaraJug1.l1I1l(coche1.l1III());
            camaraJug2.l1I1l(coche2.l1III());

            base.Initialize();

        }
        protected override void LoadContent()
        {
            coleccionSprite = new SpriteBatch(GraphicsDevice);

            model_figura01 = contenedor.Load<Model>("Model/Pista01");
            model_figura02 = contenedor.Load<Model>("Model/Pista02");
            model_figura03 = contenedor.Load<Model>("Model/Pista03");
            model_figura04 = contenedor.Load<Model>("Model/Pista04");
            model_figura05 = contenedor.Load<Model>("Model/Pista05");
            model_figura06 = contenedor.Load<Model>("Model/Pista06");
            model_figura07 = contenedor.Load<Model>("Model/Pista07");
            model_figura08 = contenedor.Load<Model>("Model/Pista08");
            model_coche01 = contenedor.Load<Model>(CocheModelo.NombreModelo((CarType)juegoActual.Args.l1IIl));
            model_coche02 = contenedor.Load<Model>(CocheModelo.NombreModelo((CarType)juegoActual.Args.l1III));
            model_SalaSuelo = contenedor.Load<Model>("Model/Sala-Suelo");
            model_SalaPared = contenedor.Load<Model>("Model/Sala-Pared");
            textura_coche01 = contenedor.Load<Texture2D>(CocheModelo.NombreTextura((CarType)juegoActual.Args.l1IIl));
            textura_suelo = contenedor.Load<Texture2D>("Model/Tex_Suelo");

            



            efecto = contenedor.Load<Effect>("Efectos/Effect2");
            parametroWorld = efecto.Parameters["world"];
            parametroVista = efecto.Parameters["view"];
            parametroProje = efecto.Parameters["projection"];
            parametroLuzColor = efecto.Parameters["lightColor"];
            parametroLuzDireccion = efecto.Parameters["lightDirection"];
            parametroLuzAmbiente = efecto.Parameters["ambientColor"];


            fuente = contenedor.Load<SpriteFont>("Fuentes/Normal24");

            
            model_SalaPared2 = new ModelEjem(contenedor.Load<Model>("Model/Sala-Pared"), contenedor.Load<Texture2D>("Model/Tex_Pared1"), Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            model_SalaSuelo2 = new ModelEjem(contenedor.Load<Model>("Model/Sala-Suelo"), contenedor.Load<Texture2D>("Model/Tex_Suelo"), Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            model_SalaPersiana = new ModelEjem(contenedor.Load<Model>("Model/Sala-Persiana"), contenedor.Load<Texture2D>("Model/Tex_Pers"), Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            model_SalaPoste = new ModelEjem(contenedor.Load<Model>("Model/Sala-Poste"), contenedor.Load<Texture2D>("Model/Tex_Poste"), Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            model_SalaTecho = new ModelEjem(contenedor.Load<Model>("Model/Sala-Techo"), contenedor.Load<Texture2D>("Model/Tex_Techo"), Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateTranslation(0, 0, 0));
            
            coche01model = new CocheModelo(model_coche01, textura_coche01);


        }
        public override void Update(GameTime gameTime)
        {
            if (EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Start))
            {
                fla_pausa = !fla_pausa;
                if (fla_pausa) cuentaAtras.Detener();
                else cuentaAtras.Reanudar();
                if (estado == EstadoPartida.Carrera && fla_pausa) tiempoCarrera.Detener();
                else if (estado == EstadoPartida.Carrera) tiempoCarrera.Reanudar();

            }
            if (fla_pausa && (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Back)))
            {
                Resultado = 0;
                juegoActual.Estado = EstadosPrincipales.SalirCorrer;
            }
            if (fla_pausa && EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Y))
                juegoActual.Estado = EstadosPrincipales.ReiniciarCorrer;
            if (guardarResultado != null && guardarResultado.ll1Il(juegoActual) != 0)
                guardarResultado = null;

            if(!fla_pausa)
            {
                if (estado == EstadoPartida.Inicio)
                {
                    if (cuentaAtras.Transcurrido().TotalSeconds >= 3)
                    {
                        estado = EstadoPartida.CuentaAtras;
                        cuentaAtras = new Cronometro();
                    }
                }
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

                    if (EntradaMando.RecienPresionado(Keys.Escape) || EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Back))
                    {
                        Resultado = 0;
                        juegoActual.Estado = EstadosPrincipales.SalirCorrer;
                    }
                    if (estado == EstadoPartida.Final && (EntradaMando.RecienPresionado(Keys.Enter) || EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.A) || EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Y)))
                    {
                        Resultado = EntradaMando.RecienPresionado(Jugador.IlIl1, Buttons.Y) ? 1 : 2;
                        juegoActual.Estado = EstadosPrincipales.SalirCorrer;
                    }
                    if(EntradaMando.Pulsado(Keys.T) || EntradaMando.Pulsado(Jugador.IlIl1, Buttons.DPadUp))
                    {
                        camara.lI1l1(gameTime);
                        camaraJug1.lI1l1(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.G) || EntradaMando.Pulsado(Jugador.IlIl1, Buttons.DPadDown))
                    {
                        camara.lI1II(gameTime);
                        camaraJug1.lI1II(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.T) || EntradaMando.Pulsado(Jugador.IlIIl, Buttons.DPadUp))
                    {
                        camaraJug2.lI1l1(gameTime);
                    }
                    if (EntradaMando.Pulsado(Keys.G) || EntradaMando.Pulsado(Jugador.IlIIl, Buttons.DPadDown))
                    {
                        camaraJug2.lI1II(gameTime);
                    }

                    if (EntradaMando.Pulsado(Keys.Y))
                        camara.lI11l(gameTime);
                    if (EntradaMando.Pulsado(Keys.H) && coche2.lIlII>2)
                        camara.lI111(gameTime);

                    camara.l1llI(EntradaMando.StickIzquierdo(Jugador.IlIl1), gameTime);
                    camara.l1lII(EntradaMando.StickDerecho(Jugador.IlIl1), gameTime);

                    coche1.l1II1(EntradaMando.GatilloIzquierdo(Jugador.IlIl1));
                    coche2.l1II1(EntradaMando.GatilloIzquierdo(Jugador.IlIIl));
                    if (FisicaCoche.Actualizar(coche1, circuito, gameTime.ElapsedGameTime.TotalSeconds, EntradaMando.GatilloDerecho(Jugador.IlIl1)) == true)
                        this.numeroVueltasJ1++;
                    if (pantallaDividida ? FisicaCoche.Actualizar(coche2, circuito, gameTime.ElapsedGameTime.TotalSeconds, EntradaMando.GatilloDerecho(Jugador.IlIIl)) : ia_coche.ScoreBajar(coche2, circuito, gameTime.ElapsedGameTime.TotalSeconds))
                        this.numeroVueltasJ2++;
                    if (Poligono.SeSolapan(Colisiones.l1lII(coche1), Colisiones.l1lII(coche2)))
                        Colisiones.ColisionDeCoches(coche1, coche2, circuito);
                    Colisiones.lII1l(coche1, coche2);
                    foreach (DatosCircuito.Elementos elemento in elementos)
                    {
                        Colisiones.lI1l1(coche1, elemento);
                        Colisiones.lI1l1(coche2, elemento);
                    }
                    if(coche1.lIllI>0 && coche1.lIlII>1.5 )
                        coche1.l1l11();
                    if (coche2.lIllI > 0 && coche2.lIlII>1.5)
                       coche2.l1l11();

                    camara.l1I1l(coche1.l1III());
                    camaraJug1.l1I1l(coche1.l1III());
                    camaraJug2.l1I1l(coche2.l1III());
                    if (estado != EstadoPartida.Final)
                    {
                        if (numeroVueltasJ1 > numeroVueltasJ2)
                            primera_posicion = 1;
                        else if (numeroVueltasJ1 < numeroVueltasJ2)
                            primera_posicion = 2;
                        else
                        {
                            if (circuito.IndexOf(coche1.ll1ll) == circuito.IndexOf(coche2.ll1ll))
                            {
                                float dist1 = coche1.ll1ll.lI1l1(coche1.ll1II, coche1.lIlI1) - coche1.ll1l1;
                                float dist2 = coche2.ll1ll.lI1l1(coche2.ll1II, coche2.lIlI1) - coche2.ll1l1;
                                if (dist1 > dist2)
                                    primera_posicion = 2;
                                else if (dist1 < dist2)
                                    primera_posicion = 1;
                                else
                                    primera_posicion = 0;
                            }
                            else
                            {
                                int indice1 = circuito.IndexOf(coche1.ll1ll);
                                int indice2 = circuito.IndexOf(coche2.ll1ll);
                                if (indice1 > indice_meta) indice1 -= indice_meta;
                                else indice1 = (indice1 + circuito.Count - indice_meta);
                                if (indice2 > indice_meta) indice2 -= indice_meta;
                                else indice2 = (indice2 + circuito.Count - indice_meta);
                                if (indice1 > indice2)
                                    primera_posicion = 1;
                                else
                                    primera_posicion = 2;

                            }
                        }
                    }

                    if(numeroVueltas>0 && ((numeroVueltasJ1>numeroVueltas) || (numeroVueltasJ2 > numeroVueltas))) 
                    {
                        if (estado != EstadoPartida.Final)
                        {
                            tiempoCarrera.Detener();
                            if (!juegoActual.Args.l1Il1 && juegoActual.Args.l1Ill >= 0 && primera_posicion == 1)
                                GuardarReto(juegoActual.ParConfig.circ, juegoActual.Args.l1Ill, juegoActual.Args.l1IlI);
                        }
                        estado = EstadoPartida.Final;
                    }
                }
            }
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
          
            Viewport viewDefecto = GraphicsDevice.Viewport;
            Viewport viewJugador1 = GraphicsDevice.Viewport;
            Viewport viewJugador2 = GraphicsDevice.Viewport;

            viewJugador1.Height = viewJugador1.Height / 2-1;
            viewJugador2.Height = viewJugador2.Height / 2-1;
            viewJugador2.Y = viewJugador1.Height + 1;

            camaraJug1.ll11l = viewJugador1.AspectRatio;
            camaraJug2.ll11l = viewJugador2.AspectRatio;
            GraphicsDevice.Clear(Color.Black);
            
            int indice = 0;
            Camara camaraActual;
            Model modeloActual;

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
                    if (pist.ll1ll == TipoPista.l1I11)
                        modeloActual = model_figura01;
                    else if (pist.ll1ll == TipoPista.l11l1)
                        modeloActual = model_figura08;
                    else if (pist.ll1ll == TipoPista.l11ll)
                    {
                         if (pist.ll1Il == 90)
                            modeloActual = model_figura02;
                        else if (pist.ll1Il == 45)
                            modeloActual = model_figura04;
                        else if (pist.ll1Il == -90)
                            modeloActual = model_figura05;
                        else
                            modeloActual = model_figura06;

                    }
                    else
                        modeloActual = model_figura03;
               
                    DibujarModelo_Basico(modeloActual, pist.lI11l(),camaraActual);
                    
                }

                coche01model.AplicarTransformaciones(Matrix.CreateRotationX(-MathHelper.PiOver2) * coche1.l1lII() * coche1.l1lI1(), Matrix.CreateRotationX(coche1.lI1II));
                DibujarModelo_Basico2(model_coche01, camaraActual);
                DibujarModelo_Basico(model_coche02,  Matrix.CreateRotationX(-MathHelper.PiOver2) * coche2.l1lII() * coche2.l1lI1(), camaraActual);


                DibujarModelo_Propio3(model_SalaSuelo2, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPared2, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPersiana, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaPoste, camaraActual, luces1);
                DibujarModelo_Propio3(model_SalaTecho, camaraActual, luces2);


                indice++;
           } while (pantallaDividida && indice<2);


            GraphicsDevice.Viewport = viewDefecto;
            coleccionSprite.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);

            int primero = 2;
            int segundo = 2;

            if (primera_posicion <= 1) primero = 1;
            if (primera_posicion != 1) segundo = 1;
            coleccionSprite.DrawString(fuente, primero + "º", new Vector2(66f, 86f), Color.Black);
            coleccionSprite.DrawString(fuente, primero + "º", new Vector2(65f, 85f), Color.Yellow);
            coleccionSprite.DrawString(fuente, "Jugador 1", new Vector2(101f, 71f), Color.Black);
            coleccionSprite.DrawString(fuente, "Jugador 1", new Vector2(100f, 70f), Color.Yellow);

            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ1, numeroVueltas) + "/" + numeroVueltas, new Vector2(101f, 101f), Color.Black);
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ1, numeroVueltas) + "/" + numeroVueltas, new Vector2(100f, 100f), Color.Yellow);

            Vector2 posicion2_1;
            Vector2 posicion2_2;
            Vector2 posicion2_3;
            if (!pantallaDividida)
            {
                posicion2_1 = new Vector2(965f, 85f);
		        posicion2_2 = new Vector2(1000f, 70f);
                posicion2_3 = new Vector2(1000f, 100f);
            }
            else
            {
                posicion2_1 = new Vector2(65f, 386f);
		        posicion2_2 = new Vector2(100f, 370f);
                posicion2_3 = new Vector2(100f, 400f);
            }
            coleccionSprite.DrawString(fuente, segundo + "º", posicion2_1 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, segundo + "º", posicion2_1, Color.Yellow);
            coleccionSprite.DrawString(fuente, "Jugador 2", posicion2_2 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, "Jugador 2", posicion2_2, Color.Yellow);
            
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ2, numeroVueltas) + "/" + numeroVueltas, posicion2_3 + Vector2.One, Color.Black);
            coleccionSprite.DrawString(fuente, "Vuelta: " + Math.Min(numeroVueltasJ2, numeroVueltas) + "/" + numeroVueltas, posicion2_3, Color.Yellow);


            if (fla_pausa)
            {
                coleccionSprite.DrawString(fuente, "PAUSA", new Vector2(600, 300), Color.Red);
                string ayudaPausa = "Start: " + Traductor.lIlll(Cadena.l1111) + "   Y: " + Traductor.lIlll(Cadena.Illll) + "   Back: " + Traductor.lIlll(Cadena.IlllI);
                coleccionSprite.DrawString(fuente, ayudaPausa, new Vector2(640 - fuente.MeasureString(ayudaPausa).X / 2, 340), Color.Yellow);
            }
            if (tiempoCarrera != null)
                coleccionSprite.DrawString(fuente, tiempoCarrera.Texto(), new Vector2(580, 20), Color.Yellow);
            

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

            if (estado == EstadoPartida.Final)
            {
                if (!pantallaDividida)
                {
                    if (primero == 1)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 200), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 200), Color.Red);
                }
                else
                {

                    if (primero == 1)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 150), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 150), Color.Red);

                    if (primero == 2)
                        coleccionSprite.DrawString(fuente, "Victoria", new Vector2(600, 400), Color.Red);
                    else
                        coleccionSprite.DrawString(fuente, "Derrota", new Vector2(600, 400), Color.Red);
                }
                coleccionSprite.DrawString(fuente, "A: " + Traductor.lIlll(Cadena.Ill1l) + "   Y: " + Traductor.lIlll(Cadena.IllI1), new Vector2(420, 650), Color.Yellow);
            }
            coleccionSprite.End();
            
        }
        // El reto ganado da la medalla de la dificultad elegida y lo que ésta desbloquea (X 1: circuito Y)
        void GuardarReto(int[] resultados, int circuito, int medalla)
        {
            foreach (Point desbloqueo in UnlockTable.GetNewUnlocks(circuito, medalla, resultados[circuito]))
                if (desbloqueo.X == 1 && resultados[desbloqueo.Y - 1] < 0) resultados[desbloqueo.Y - 1] = 0;
            resultados[circuito] = Math.Max(resultados[circuito], medalla);
            guardarResultado = new GuardadoConfiguracion();
        }
        public void DibujarModelo_Basico(Model modelo, Matrix posicion)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach(ModelMesh mesh in modelo.Meshes)
            {
                foreach(BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.l1III();
                    efecto.Projection = camara.l1II1();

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

        public void DibujarModelo_Basico(Model modelo, Matrix posicion, Camara camara)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.l1III();
                    efecto.Projection = camara.l1II1();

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
        public void DibujarModelo_Basico2(Model modelo, Matrix posicion, Camara camara)
        {
            Matrix[] listaTransformaciones = new Matrix[modelo.Bones.Count];
            modelo.CopyAbsoluteBoneTransformsTo(listaTransformaciones);
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = posicion;
                    efecto.View = camara.l1III();
                    efecto.Projection = camara.l1II1();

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

        public void DibujarModelo_Basico2(Model modelo, Camara camara)
        {
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                foreach (BasicEffect efecto in mesh.Effects)
                {
                    efecto.World = modelo.Bones[mesh.Name].Transform;
                    efecto.View = camara.l1III();
                    efecto.Projection = camara.l1II1();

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

        public void DibujarModelo_Basico2(ModelMesh modelo, Matrix posicion, Camara camara)
        {
            foreach (BasicEffect efecto in modelo.Effects)
            {
                efecto.World = posicion;
                efecto.View = camara.l1III();
                efecto.Projection = camara.l1II1();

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
        public void DibujarModelo_Avanzado(Model modelo, Matrix posicion)
        {
            Effect efectoActual = contenedor.Load<Effect>("Efectos/Effect1");
            EffectParameter param_Mundo = efectoActual.Parameters["World"];
            EffectParameter param_Vista = efectoActual.Parameters["View"];
            EffectParameter param_Proyec = efectoActual.Parameters["Projection"];
            EffectParameter param_Position = efectoActual.Parameters["cameraPosition"];

            param_Mundo.SetValue(posicion);
            param_Vista.SetValue(camara.l1III());
            param_Proyec.SetValue(camara.l1II1());
            param_Position.SetValue(camara.ll1ll);

            ModelMesh mesh = modelo.Meshes[0];

            ModelMeshPart parteModelo = mesh.MeshParts[0];
            juegoActual.Graphic.GraphicsDevice.SetVertexBuffer(parteModelo.VertexBuffer, parteModelo.VertexOffset);
            juegoActual.Graphic.GraphicsDevice.Indices = parteModelo.IndexBuffer;

            Effect efecto = efectoActual;
            for(int i = 0; i < efecto.CurrentTechnique.Passes.Count; i++)
            {
                efecto.CurrentTechnique.Passes[i].Apply();
                juegoActual.Graphic.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, parteModelo.NumVertices, parteModelo.StartIndex, parteModelo.PrimitiveCount);

            }
        }
        public void DibujarModelo_Avanzado2(Model modelo, Matrix posicion)
        {
            parametroWorld.SetValue(posicion);
            parametroVista.SetValue(camara.l1III());
            parametroProje.SetValue(camara.l1II1());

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

        public void DibujarModelo_Propio(Model modelo, Matrix posicion, Texture2D textura)
        {
            Effect efecto2 = contenedor.Load<Effect>("Efectos/Propio");
            EffectParameter param_Mundo = efecto2.Parameters["World"];
            EffectParameter param_Vistas = efecto2.Parameters["Vista"];
            EffectParameter param_Proyec = efecto2.Parameters["Proje"];
            EffectParameter param_Textura = efecto2.Parameters["modelTextura"];
            EffectParameter param_LuzDir = efecto2.Parameters["LuzDireccion"];
            param_Mundo.SetValue(posicion);
            param_Vistas.SetValue(camara.l1III());
            param_Proyec.SetValue(camara.l1II1());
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

        public void DibujarModelo_Propio3(ModelEjem mod3D, Camara camara, List<OpcionEfecto> luces)
        {
            Effect efecto3 = contenedor.Load<Effect>("Efectos/STor02");
            EffectParameter param_World = efecto3.Parameters["World"];
            EffectParameter param_Vistas = efecto3.Parameters["View"];
            EffectParameter param_Proyec = efecto3.Parameters["Projection"];
            EffectParameter param_Camara = efecto3.Parameters["Camara_Direccion"];
            EffectParameter param_Camara2 = efecto3.Parameters["Camara_Posicion"];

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
                luDir[i] = luces[i].posicionLuzDefault;
                luDiff[i] = luces[i].ColorLuz;
                luSpec[i] = luces[i].ColorSombra;
                luSpecPo[i] = luces[i].IntensidadSombra;
                luPix[i] = luces[i].ModificaLuz;
                luTipo[i] = luces[i].Subdivision;
                luPos[i] = luces[i].PosicionCamara;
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
            for (int i = 0; i < luces.Count; i++) param_LuzPixelShader.Elements[i].SetValue(luPix[i]);
            param_LuzTipo.SetValue(luTipo);
            param_LuzPosicion.SetValue(luPos);
            param_LuzDegradado.SetValue(luDeg);

            param_World.SetValue(mod3D.transform);
            param_Vistas.SetValue(camara.l1III());
            param_Proyec.SetValue(camara.l1II1());
            param_Camara.SetValue(camara.ll1lI-camara.ll1ll);
            param_Camara2.SetValue(camara.ll1ll);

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


        protected override void UnloadContent()
        {
            contenedor.Unload();
            base.UnloadContent();
        }
        public void Terminar()
        {
            UnloadContent();
        }
        public void Finalizar() { Terminar(); }
    }
}
