/*
 * Declares the enumerations the game shares: sprite regions, interface phrases and languages,
 * player slots, sides, eight directions, top-level game states, curve kinds, track piece types,
 * editor modes and unlockable decoration items. Every member takes an implicit value counting from
 * zero in declaration order, so inserting, removing or reordering members shifts the number of
 * every later member in that enum. TipoPista alone carries XML serialization names, which decide
 * how its values are written and read apart from the member names.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    /// <summary>
    /// Members are passed to UiRect.RectSimple to pick the source rectangle drawn from a sprite
    /// sheet, as VentanaMensaje does with BotonA and BotonB.
    /// </summary>
    public enum Recorte : int
    {
        BotonA, BotonB, BotonX, BotonY, BotonLB, BotonImprimirModo, BotonRueda, BotonRuedaModo,
        BotonReproducir, BotonReproducirModo, BotonCanvas, BotonCanvasModo, BotonDispara, CubitoPuertaDerecha, PuntoRojo, PuntoVerde,
        FichaCircuito, MarcoMiniaturaCircuito, MarcoSeleccionCircuito, Candado, MedallaOro, MedallaPlata, MedallaBronce, PanelJugador,
        PanelLateral, BarraOpcion, FlechaPagina, RecuadroRelleno, RecuadroBordeHorizontal, RecuadroBordeVertical, RecuadroEsquinaSuperior, RecuadroEsquinaInferior,
        CartelVersionPrueba, Portada, Titulo, BotonMenu1, BotonMenu2, Marco, CocheEstandar1, CocheEstandar2,
        CocheEstandar3, CocheLigero1, CocheLigero2, CocheLigero3, CocheDeportivo1, CocheDeportivo2, CocheDeportivo3, Flecha,
        PixelBlanco, PixelNegro, Fondo, Icono1, Icono2, Icono3, Icono4, Cuadro1,
        Cuadro2, Cuadro3
    }
    /// <summary>
    /// Members name interface phrases and also the two languages, Español at 0 and Ingles at 1.
    /// </summary>
    public enum Cadena : int
    {
        Español, Ingles, Guardando, PulsaStart, Correr, Editor, Opciones, NotaVersionPrueba, Salir, Creditos,
        UnJugador, DosJugadores, Seleccionar, Volver, MisCircuitos, Jugador, Unirse, Empezar, Retirarse, Dificultad,
        Facil, Normal, Dificil, NoHayCircuitosGuardados, CambiarDispositivo, Borrar, PreguntaBorrarCircuito, NuevoCircuito, Reto, CarreraLibre,
        Circuito, Coche, Jugador1, Jugador2, Rival, CambiarCoche, Potencia, Peso, Velocidad, Musica,
        Efectos, Idioma, Vuelta, Posicion, Tiempo, Vueltas, MejorVuelta, Ya, Pausa, Aceptar,
        Continuar, ReiniciarCarrera, AbandonarCarrera, Victoria, Derrota, Ganador, RepetirCarrera, VolverAlMenu, FueraDePista, Cargando,
        MedallaBronce, MedallaPlata, MedallaOro, CircuitoDesbloqueado, DecoradoDesbloqueado, MaterialSueloDesbloqueado, Bloqueado, GuardarCircuito, EscribeNombreCircuito, NombreNoValido,
        NombreDemasiadoLargo, ErrorAlGuardarCircuito, CircuitoYaExiste, CircuitoGuardadoAviso, CircuitoNoCerrado, CircuitoSinMeta, CrucesDebenSerImpares, PreguntaSalirEditor, FaltanRectasParaCerrar, PreguntaCerrarCircuito,
        Si, No, SeguirEditando, MenuGuardarCircuito, SalirDelEditor, Ayuda, TrazarPista, RevisarPista, Decorado, CatalogoDecorado,
        Suelo, MaterialesSuelo, Colocar, Deshacer, Rotar, TipoDePieza, Longitud, Siguiente, Anterior, CogerSoltar,
        Quitar, Pintar, Camara, SinDispositivoAlmacenamiento, SoloVersionCompleta, ComprarJuego, PerfilSinPermisoCompra,
        Acelerar, Frenar, Girar, Turbo, PulsaContinuar
    }
    /// <summary>
    /// Passed with a button to EntradaMando.Pulsado to test one player's gamepad; VentanaMensaje
    /// only asks about Uno.
    /// </summary>
    public enum Jugador : int
    {
        Uno, Dos, Tres, Cuatro
    }
    public enum Lado : int
    {
        Izquierdo, Derecho
    }
    /// <summary>
    /// Ordered clockwise from Arriba with values 0 to 7, so Derecha is 2, Abajo is 4 and Izquierda
    /// is 6.
    /// </summary>
    public enum Direccion : int
    {
        Arriba, ArribaDerecha, Derecha, AbajoDerecha, Abajo, AbajoIzquierda, Izquierda, ArribaIzquierda
    }
    /// <summary>
    /// Backed by a 16-bit short rather than int.
    /// </summary>
    public enum EstadosPrincipales : short
    {
        Cargando, Inicio, Presentando, SalirPresentacion, Menu, EnMenu, SalirMenu, CargandoOpciones, TerminandoCargaOpciones, Opciones,
        SalirOpciones, Correr, CargandoCorrer, Corriendo, SalirCorrer, ReiniciarCorrer, Editor, TerminarEditor, Editando, SalirEditor,
        Componente20
    }
    public enum ClaseCurva : int
    {
        Exterior45, Exterior90, Exterior135, Exterior180, ExteriorMasDe180, Interior45, Interior90, Interior135, Interior180, InteriorMasDe180
    }
    /// <summary>
    /// XmlSerializer writes and reads the XmlEnum strings instead of the member names, so a member
    /// can be renamed without affecting stored data, but changing a string leaves values written
    /// earlier unrecognized.
    /// </summary>
    public enum TipoPista : int
    {
        // Los circuitos guardados llevan estos nombres
        [XmlEnum("l1I11")] Recta, [XmlEnum("l11ll")] Curva, [XmlEnum("l11lI")] Cruce, [XmlEnum("l11l1")] Meta
    }
    /// <summary>
    /// SinUsar holds value 2 between RevisarPista and Decorado; taking it out would move Decorado
    /// and every later mode down by one.
    /// </summary>
    public enum ModoEditor : int
    {
        TrazarPista, RevisarPista, SinUsar, Decorado, CatalogoDecorado, Suelo, CatalogoSuelo
    }
    /// <summary>
    /// Thirty-two items with values 0 to 31.
    /// </summary>
    public enum UnlockableItem : int
    {
        Neumaticos1, Neumaticos2, Neumaticos3, Neumaticos4, Neumaticos5, Neumaticos6, Grada1, Grada2, Grada3, Grada4,
        Grada5, Grada6, Valla1, Valla2, Valla3, Valla4, Bandera1, Bandera2, Bandera3, Bandera4,
        Bandera5, Bandera6, Bandera7, Bandera8, Bandera9, Bandera10, Bandera11, Arbol, Letrero1, Letrero2,
        Letrero3, Piedra
    }
}
