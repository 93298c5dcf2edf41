using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    public enum Recorte : int
    {
        lIlll, lIllI, lIll1, lIlIl, lIlII, lIlI1, lIl1l, lIl1I, lIl11, lIIll,
        lIIlI, lIIl1, lIIIl, lIIII, lIII1, lII1l, lII1I, lII11, lI1ll, lI1lI,
        lI1l1, lI1Il, lI1II, lI1I1, lI11l, lI11I, lI111, l1lll, l1llI, l1ll1,
        l1lIl, l1lII, l1lI1, l1l1l, l1l1I, l1l11, l1Ill, l1IlI, l1Il1, l1IIl,
        l1III, l1II1, l1I1l, l1I1I, l1I11, l11ll, l11lI, l11l1, l11Il, l11II,
        l11I1, l111l, l111I, l1111, Illll, IlllI, Illl1, IllIl,
        // Nombres de UiRect.RectSimple (mismo orden) y de Principal
        BotonEncendido = lIlll, BotonApagado = lIllI, BotonModoApagado = lIll1, BotonModoEncendido = lIlIl, BotonImprimir = lIlII, BotonImprimirModo = lIlI1,
        BotonRueda = lIl1l, BotonRuedaModo = lIl1I, BotonReproducir = lIl11, BotonReproducirModo = lIIll, BotonCanvas = lIIlI, BotonCanvasModo = lIIl1,
        BotonDispara = lIIIl, CubitoPuertaDerecha = lIIII, PuntoRojo = lIII1, PuntoVerde = lII1l, Laboratorio = lII1I, Lab = lII11,
        Circuito = lI1ll, Mod = lI1lI, BotonAyuda = lI1l1, BotonAyudaMod = lI1Il, BotonAyudaOff = lI1II, Black = lI1I1,
        SleepingPanda = lI11l, Panda = lI11I, Square = lI111, Square1x1 = l1lll, Square1x6 = l1llI, Square6x1 = l1ll1,
        Square6x6 = l1lIl, Square7x6 = l1lII, valvulaMod = l1lI1, Portada = l1l1l, Titulo = l1l1I, BotonMenu1 = l1l11,
        BotonMenu2 = l1Ill, Marco = l1IlI, ElementoPila = l1Il1, ElementoPruebaRuido = l1IIl, ElementoPruebaVoltaje = l1III, ElementoCondensador = l1II1,
        ElementoResistencia = l1I1l, ElementoBobina = l1I1I, ElementoCable = l1I11, ElementoInterruptor = l11ll, ElementoVacio = l11lI, Flecha = l11l1,
        PixelBlanco = l11Il, PixelNegro = l11II, Fondo = l11I1, Icono1 = l111l, Icono2 = l111I, Icono3 = l1111,
        Icono4 = Illll, Cuadro1 = IlllI, Cuadro2 = Illl1, Cuadro3 = IllIl,
        A = lIlll, BotonA = lIlll, BotonB = lIllI
    }
    public enum Cadena : int
    {
        lIlIl, lIlII, lIlI1, lIl1l, lIl1I, lIl11, lIIll, lIIlI, lIIl1, lIIIl,
        lIIII, lIII1, lII1l, lII1I, lII11, lI1ll, lI1lI, lI1l1, lI1Il, lI1II,
        lI1I1, lI11l, lI11I, lI111, l1lll, l1llI, l1ll1, l1lIl, l1lII, l1lI1,
        l1l1l, l1l1I, l1l11, l1Ill, l1IlI, l1Il1, l1IIl, l1III, l1II1, l1I1l,
        l1I1I, l1I11, l11ll, l11lI, l11l1, l11Il, l11II, l11I1, l111l, l111I,
        l1111, Illll, IlllI, Illl1, IllIl, IllII, IllI1, Ill1l, Ill1I, Ill11,
        IlIll, IlIlI, IlIl1, IlIIl, IlIII, IlII1, IlI1l, IlI1I, IlI11, Il1ll,
        Il1lI, Il1l1, Il1Il, Il1II, Il1I1, Il11l, Il11I, Il111, IIlll, IIllI,
        IIll1, IIlIl, IIlII, IIlI1, IIl1l, IIl1I, IIl11, IIIll, IIIlI, IIIl1,
        IIIIl, IIIII, IIII1, III1l, III1I, III11, II1ll, II1lI, II1l1, II1Il,
        II1II, II1I1, II11l, II11I, II111, I1lll, I1llI,
        Acelerar, Frenar, Girar, Turbo, PulsaContinuar,
        Español = lIlIl, Ingles = lIlII, Cargando = Ill11
    }
    public enum Jugador : int
    {
        IlIl1, IlIIl, IlIII, IlII1,
        Uno = IlIl1, Dos = IlIIl, Tres = IlIII, Cuatro = IlII1, Jugador1 = IlIl1, Jugador2 = IlIIl
    }
    public enum Lado : int
    {
        IlIll, IlIlI,
        Izquierdo = IlIll, Derecho = IlIlI
    }
    public enum Direccion : int
    {
        IlllI, Illl1, IllIl, IllII, IllI1, Ill1l, Ill1I, Ill11,
        Arriba = IlllI, ArribaDerecha = Illl1, Derecha = IllIl, AbajoDerecha = IllII, Abajo = IllI1, AbajoIzquierda = Ill1l, Izquierda = Ill1I, ArribaIzquierda = Ill11
    }
    public enum EstadosPrincipales : short
    {
        Cargando, Inicio, Presentando, SalirPresentacion, Menu, EnMenu, SalirMenu, CargandoOpciones, TerminandoCargaOpciones, Opciones,
        SalirOpciones, Correr, CargandoCorrer, Corriendo, SalirCorrer, ReiniciarCorrer, Editor, TerminarEditor, Editando, SalirEditor,
        Componente20, l1IlI = SalirMenu, l1II1 = SalirOpciones, l11I1 = SalirEditor
    }
    public enum ClaseCurva : int
    {
        l11Il, l11II, l11I1, l111l, l111I, l1111, Illll, IlllI, Illl1, IllIl,
        todofalla = l11Il, sobrecarga = l11II, Seguro = l11I1, normal = l111l, brillante = l111I, tenue = l1111, estable = Illll, apagado = IlllI, parpadeo = Illl1, minimo = IllIl
    }
    public enum TipoPista : int
    {
        l1I11, l11ll, l11lI, l11l1,
        Recta = l1I11, Curva = l11ll, Cruce = l11lI, Meta = l11l1
    }
    public enum ModoEditor : int
    {
        IIlI1I, IIlI11, IIl1ll, IIl1lI, IIl1l1, IIl1Il, IIl1II,
    }
    public enum UnlockableItem : int
    {
        ll1ll, ll1lI, ll1l1, ll1Il, ll1II, ll1I1, ll11l, ll11I, ll111, lIlll,
        lIllI, lIll1, lIlIl, lIlII, lIlI1, lIl1l, lIl1I, lIl11, lIIll, lIIlI,
        lIIl1, lIIIl, lIIII, lIII1, lII1l, lII1I, lII11, lI1ll, lI1lI, lI1l1,
        lI1Il, lI1II,
        Item00 = ll1ll, Item01 = ll1lI, Item02 = ll1l1, Item03 = ll1Il, Item04 = ll1II, Item05 = ll1I1, Item06 = ll11l, Item07 = ll11I, Item08 = ll111, Item09 = lIlll, Item10 = lIllI,
        Item11 = lIll1, Item12 = lIlIl, Item13 = lIlII, Item14 = lIlI1, Item15 = lIl1l, Item16 = lIl1I, Item17 = lIl11, Item18 = lIIll, Item19 = lIIlI, Item20 = lIIl1, Item21 = lIIIl,
        Item22 = lIIII, Item23 = lIII1, Item24 = lII1l, Item25 = lII1I, Item26 = lII11, Item27 = lI1ll, Item28 = lI1lI, Item29 = lI1l1, Item30 = lI1Il, Item31 = lI1II
    }
}
