/*
 * Holds the state of a track editor and prepares it before the first frame. The component keeps
 * the placed track pieces, the scenery elements, a grid of floor tiles, a camera and four sets of
 * lights. The constructor only links the component to the game and its own content manager.
 * Initialize then sets defaults for building a new track. When the launch arguments ask for an
 * existing circuit, it instead loads the pieces, elements and floor from the game's loader, sorts
 * the pieces, precomputes their world matrices and switches to review mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

using DatosCircuito;

namespace JuegoElectrico
{
    internal partial class EditorCircuito : DrawableGameComponent
    {
        public Principal JuegoActual;
        SpriteBatch spriteBatch;
        public ContentManager Contenedor;
        private SpriteFont fuenteTexto, fuenteMenuPausa, fuenteNormal, fuenteTituloModo;
        
        private ModoEditor modo;
        private Camara camara;
        private List<PiezaPista> circuito;
        /// <summary>
        /// A second list holding the same pieces as circuito, sorted, so that circuito keeps its
        /// original order.
        /// </summary>
        private List<PiezaPista> circuitoOrdenado;
        /// <summary>
        /// Kept index-aligned with circuitoOrdenado: entry i is the world matrix of
        /// circuitoOrdenado[i]. Initialize fills it only when it loads an existing circuit.
        /// </summary>
        private Matrix[] mundoPiezasOrdenadas;
        private PiezaPista piezaActual;

        private List<Elementos> elementos;
        private Elementos elementoSeleccionado;
        private List<Elementos> elementosOrdenados;
        private bool hayMeta;
        private bool crucesImpares;
        private bool circuitoCerrado;
        private bool piezaChoca;

        private ModelEjem modeloPared;
        private ModelEjem modeloSuelo;
        private ModelEjem modeloPersiana;
        private ModelEjem modeloBaul;
        private ModelEjem modeloInteriorBaul;
        private ModelEjem modeloEstanteria;
        private ModelEjem modeloEquipoMusica;
        private ModelEjem modeloRodapie;
        private ModelEjem modeloCajaCarton;
        private ModelEjem modeloPistaRecta;
        private ModelEjem modeloPistaRectaMedia;
        private ModelEjem modeloPistaMeta;
        private ModelEjem modeloPistaCurvaIzquierda;
        private ModelEjem modeloPistaSemicurvaIzquierda;
        private ModelEjem modeloPistaCurvaDerecha;
        private ModelEjem modeloPistaSemicurvaDerecha;
        private ModelEjem modeloPistaCruce;
        private ModelEjem modeloNeumaticos1;
        private ModelEjem modeloNeumaticos2;
        private ModelEjem modeloNeumaticos3;
        private ModelEjem modeloNeumaticos4;
        private ModelEjem modeloNeumaticos5;
        private ModelEjem modeloNeumaticos6;
        private ModelEjem modeloGrada1;
        private ModelEjem modeloGrada2;
        private ModelEjem modeloGrada3;
        private ModelEjem modeloGrada4;
        private ModelEjem modeloGrada5;
        private ModelEjem modeloGrada6;
        private ModelEjem modeloValla1;
        private ModelEjem modeloValla2;
        private ModelEjem modeloValla3;
        private ModelEjem modeloValla4;
        private ModelEjem modeloBandera1;
        private ModelEjem modeloBandera2;
        private ModelEjem modeloBandera3;
        private ModelEjem modeloBandera4;
        private ModelEjem modeloBandera5;
        private ModelEjem modeloBandera6;
        private ModelEjem modeloBandera7;
        private ModelEjem modeloBandera8;
        private ModelEjem modeloBandera9;
        private ModelEjem modeloBandera10;
        private ModelEjem modeloBandera11;
        private ModelEjem modeloArbol;
        private ModelEjem modeloLetrero1;
        private ModelEjem modeloLetrero2;
        private ModelEjem modeloLetrero3;
        private ModelEjem modeloPiedra;
        private ModelEjem modeloArcoMeta;
        private ModelEjem[] modelosMaterialSuelo;
        private ModelEjem modeloMarcoFondo;
        private ModelEjem modeloMarcoDelantero;
        private ModelEjem modeloMarcoDerecho;
        private ModelEjem modeloMarcoIzquierdo;
        private ModelEjem modeloCursor;
        System.IAsyncResult resultadoAsincrono = null;
        /// <summary>
        /// Default name for a new track; the load path replaces it with the circuit name from the
        /// launch arguments.
        /// </summary>
        private string nombreCircuito = "NewCircuit";
        private int pasoGuardado = -1;
        private int indiceCatalogo = 0;
        private bool camaraLibre = false;
        private bool mostrarAyuda = true;

        private List<OpcionEfecto> lucesEstancia;
        private List<OpcionEfecto> lucesSuaves;
        private List<OpcionEfecto> lucesDerecha;
        private List<OpcionEfecto> lucesIzquierda;
        private Cargador cargador;
        private Texture2D texturaBotones;
        private Texture2D texturaElementos;
        private Texture2D texturaCatalogo;

        private VentanaMensaje ventanaMensaje;

        /// <summary>
        /// Flat array of floor tile values; Initialize sizes it to 30 * 32 = 960 entries.
        /// </summary>
        private short[] baldosasSuelo;
        private Point celdaCursor;
        private short baldosaSeleccionada;

        private Cue musica;
        private const int MaximoElementos = 300;
        private int indicePiezaRevisada = 0;
        private bool enPausa = false;
        private int opcionPausa = 0;
        private Vector3 posicionCursor = Vector3.Zero;
        private UnlockTable tablaDesbloqueos;

        public EditorCircuito(Game juego)
            : base(juego)
        {
            // The cast throws InvalidCastException if the hosting game is not a Principal.
            JuegoActual = (Principal)juego;

            // Separate ContentManager rooted at "Content" that shares the game's services, so
            // assets loaded by the editor can be unloaded apart from the game's own.
            Contenedor = new ContentManager(JuegoActual.Services, "Content");
            texturaBotones = JuegoActual.Botones;
        }

        public override void Initialize()
        {
            modo = ModoEditor.TrazarPista;
            // One short per floor cell, 960 in total; the load path replaces this array with the
            // loaded floor.
            baldosasSuelo = new short[30 * 32];
            celdaCursor = Point.Zero;
            baldosaSeleccionada = 1;
            cargador = new Cargador(JuegoActual, Contenedor);

            // Starting camera sits 20 * 1.3 = 26 units up and 40 units along +Z from the origin,
            // then is pitched down by -0.5.
            camara = new Camara(new Vector3(0f, 20f * 1.3f, 40f), JuegoActual.Graphic.GraphicsDevice.Viewport.AspectRatio);
            camara.Inclinacion = -0.5f;

            circuito = new List<PiezaPista>();
            circuitoOrdenado = new List<PiezaPista>();
            // Placeholder current piece: a straight piece at the origin with rotation 0, used
            // until the player places track.
            piezaActual = new PiezaPista(TipoPista.Recta, 0, Microsoft.Xna.Framework.Vector3.Zero);
            hayMeta = false;
            crucesImpares = false;
            circuitoCerrado = false;
            piezaChoca = false;
            
            lucesEstancia = new List<OpcionEfecto>();
            // All three room lights point downward. The first leans toward -Z and uses 0.6 for
            // both colours; the other two lean toward +X and -X and use 0.3.
            lucesEstancia.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), 32f));
            lucesEstancia.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            lucesEstancia.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            
            lucesSuaves = new List<OpcionEfecto>();
            // Same three directions as the room lights, but the second colour is halved, for
            // example 0.6 becomes 0.3 on the first light.
            lucesSuaves.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.6f, 0.6f, 0.6f, 1.0f), new Vector4(0.3f, 0.3f, 0.3f, 1.0f), 32f));
            lucesSuaves.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));
            lucesSuaves.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.0f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.2f, 0.2f, 0.2f, 1.0f), 32f));

            lucesDerecha = new List<OpcionEfecto>();
            // Two-light set. The second light leans toward +X with a small -Z tilt, and both use a
            // dim 0.1 second colour.
            lucesDerecha.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            lucesDerecha.Add(new OpcionEfecto(new Vector3(0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

            lucesIzquierda = new List<OpcionEfecto>();
            // Mirror of the right-hand set, with the second light leaning toward -X.
            lucesIzquierda.Add(new OpcionEfecto(new Vector3(0.0f, -1, -0.5f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));
            lucesIzquierda.Add(new OpcionEfecto(new Vector3(-0.5f, -1, -0.2f), new Vector4(0.4f, 0.4f, 0.4f, 1.0f), new Vector4(0.1f, 0.1f, 0.1f, 1.0f), 32f));

            elementos = new List<Elementos>();
            elementoSeleccionado = new Elementos();
            // A launch mode of -2 or lower opens an existing circuit instead of starting a blank
            // one.
            if (JuegoActual.Args.modo <= -2)
            {
                circuito = JuegoActual.CargadorHilos.Piezas;
                elementos.AddRange(JuegoActual.CargadorHilos.Elementos);
                baldosasSuelo = JuegoActual.CargadorHilos.Suelo;

                // Indexing [0] throws if the loaded circuit has no pieces, so this path needs at
                // least one piece.
                piezaActual = circuito[0];

                // The three validity flags are set true directly and are not recomputed from the
                // loaded pieces.
                circuitoCerrado = true;
                hayMeta = true;
                crucesImpares = true;

                nombreCircuito = JuegoActual.Args.circuito;

                circuitoOrdenado = new List<PiezaPista>();
                circuitoOrdenado.AddRange(circuito);
                // The copy is sorted with CompararPiezas, and the matrices below are built from
                // this sorted order.
                circuitoOrdenado.Sort(CompararPiezas);

                // World matrices are computed once here, so they match circuitoOrdenado only while
                // that list stays unchanged.
                mundoPiezasOrdenadas = new Matrix[circuitoOrdenado.Count];
                for (int i = 0; i < circuitoOrdenado.Count; i++)
                {
                    mundoPiezasOrdenadas[i] = circuitoOrdenado[i].MatrizMundo();
                }

                // Assigning the list shares the same List instance, so changes to elementos also
                // show up in elementosOrdenados.
                elementosOrdenados = elementos;

                // A loaded circuit opens in review mode instead of track-tracing mode.
                modo = ModoEditor.RevisarPista;

                // The camera is re-centred on the first piece, with the same height and offset as
                // the default. For example, a piece at (10, 0, -5) gives a camera at (10, 26, 35).
                camara = new Camara(new Vector3(circuito[0].Posicion.X, 20f * 1.3f, circuito[0].Posicion.Z + 40f), JuegoActual.Graphic.GraphicsDevice.Viewport.AspectRatio);
                camara.Inclinacion = -0.5f;
            }

            // Music is created and played only when the music volume is above zero; otherwise
            // musica stays null.
            if (Audio.MusicVolume > 0)
            {
                musica = Audio.SoundBank.GetCue("Musica07-V2");
                musica.Play();
            }

            // The unlock table is built from the circ value in the game's configuration.
            tablaDesbloqueos = new UnlockTable(JuegoActual.ParConfig.circ);

            // In XNA, the base Initialize of a DrawableGameComponent calls LoadContent. Calling it
            // last means every field above is already set when content loading runs.
            base.Initialize();
        }
    }
}
