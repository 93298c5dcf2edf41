using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using JuegoElectrico;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

// Lo que el juego guarda (config.sav y circuitos) y su sonido, llevados con el teclado y el mando de
// teclado por los menús del juego único de PrincipalTests.
public class GuardadoTests : IDisposable
{
    readonly string raiz = Path.Combine(Path.GetTempPath(), "ERC-" + Guid.NewGuid().ToString("N"));
    readonly Principal juego;

    public GuardadoTests()
    {
        Environment.SetEnvironmentVariable("JUEGOELECTRICO_SAVE_ROOT", raiz);
        juego = PrincipalTests.Juego();
        if (juego.Estado == EstadosPrincipales.Opciones)
        {
            juego.Components.OfType<Configurar>().Single().Selection = -1;
            juego.Estado = EstadosPrincipales.SalirOpciones;
        }
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
    }

    public void Dispose()
    {
        Guide.SetTrialModeForTests(true);
        if (Directory.Exists(raiz)) Directory.Delete(raiz, true);
        File.Delete(raiz);
    }

    [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_GetKeyboardState(out int n);
    [DllImport("libSDL2-2.0.so.0")] static extern void SDL_JoystickUpdate();
    [DllImport("libSDL2-2.0.so.0")] static extern int SDL_GetScancodeFromKey(int tecla);
    static readonly List<Keys> teclas = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    // Una tecla pulsada un cuadro y suelta otro, como la lee el juego (Enter, Escape, flechas, espacio) y como la sigue
    // el mando de teclado (letras y números, en el estado de teclado de SDL); con cuadros, pulsada esos cuadros, como dura
    // una pulsación en un mando
    void Pulsar(params Keys[] lista) { Pulsar(1, lista); }
    void Pulsar(int cuadros, params Keys[] lista)
    {
        PrincipalTests.EnElHilo(() =>
        {
            foreach (Keys tecla in lista)
                foreach (bool abajo in new[] { true, false })
                {
                    if (abajo) teclas.Add(tecla); else teclas.Remove(tecla);
                    char letra = tecla >= Keys.A && tecla <= Keys.Z ? (char)('a' + (tecla - Keys.A)) : tecla >= Keys.D0 && tecla <= Keys.D9 ? (char)('0' + (tecla - Keys.D0)) : '\0';
                    if (letra != '\0') Marshal.WriteByte(SDL_GetKeyboardState(out _), SDL_GetScancodeFromKey(letra), abajo ? (byte)1 : (byte)0);
                    for (int n = 0; n < (abajo ? cuadros : 1); n++)
                    {
                        SDL_JoystickUpdate();
                        juego.RunOneFrame();
                    }
                }
        });
    }

    void AOpciones()
    {
        Pulsar(Keys.P);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
    }

    static float Volumen(string categoria)
    {
        return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Audio.AudioEngine.GetCategory(categoria)))[0];
    }

    static int Sonando(string categoria)
    {
        return (int)typeof(AudioCategory).GetMethod("GetPlayingInstanceCount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Audio.AudioEngine.GetCategory(categoria), null);
    }

    [Fact]
    public void SinDispositivoElInicioLoAvisaYSigueConLaConfiguracionPorDefecto()
    {
        File.WriteAllText(raiz, "");
        Pulsar(Keys.P);
        PantallaInicio inicio = juego.Components.OfType<PantallaInicio>().Single();
        PrincipalTests.HastaQue(juego, () => PrincipalTests.Campo<VentanaMensaje>(inicio, "mensaje") != null);
        Assert.Equal(EstadosPrincipales.EnMenu, juego.Estado);
        Pulsar(Keys.Space);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Assert.Equal((null, 10), (juego.DispositivoConfig, juego.ParConfig.volm));
    }

    [Fact]
    public void EnSonidoSuenaLaMusicaElVolumenBajaSeGuardaYVuelveAlEmpezarOtraVez()
    {
        AOpciones();
        Pulsar(Keys.Right, Keys.Right, Keys.Enter, Keys.D3);
        PrincipalTests.HastaQue(juego, () => juego.Cancion != null && juego.Cancion.IsPlaying);
        Pulsar(Keys.D1, Keys.D1, Keys.D1);
        Assert.Equal(7, Audio.MusicVolume);
        Assert.Equal((0.7f, 1f), (Volumen("Music"), Volumen("Fx")));
        Pulsar(Keys.Escape);
        Assert.Null(juego.Cancion);
        string config = Path.Combine(raiz, juego.NombreContenedorConfig, "config.sav");
        PrincipalTests.HastaQue(juego, () => File.Exists(config) && new FileInfo(config).Length > 0);

        Pulsar(Keys.Escape);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        Audio.SetVolumen(10, 10);
        AOpciones();
        Assert.Equal((7, 0.7f), (Audio.MusicVolume, Volumen("Music")));
    }

    [Fact]
    public void LosVolumenesQuedanEntre0Y10YCadaUnoVaASuCategoria()
    {
        Audio.SetVolumen(15, -3);
        Assert.Equal((10, 0, 1f, 0f), (Audio.EffectsVolume, Audio.MusicVolume, Volumen("Fx"), Volumen("Music")));
        Audio.EffectUp();
        Audio.MusicUp();
        Assert.Equal((10, 1, 1f, 0.1f), (Audio.EffectsVolume, Audio.MusicVolume, Volumen("Fx"), Volumen("Music")));
        Audio.SetVolumen(0, 10);
        Audio.EffectDown();
        Audio.MusicUp();
        Assert.Equal((0, 10, 0f, 1f), (Audio.EffectsVolume, Audio.MusicVolume, Volumen("Fx"), Volumen("Music")));
        Assert.Equal(0.7f, Volumen("Menu"));
        Audio.SetVolumen(10, 10);
    }

    void GuardarCircuitos()
    {
        DatosCircuito.CircuitoDatos cir01 = juego.Content.Load<DatosCircuito.CircuitoDatos>("Circuitos/cir01");
        CircuitoGuardado mio = new CircuitoGuardado { Cables = cir01.pistas.Select(p => new PiezaPista((TipoPista)p.tipo, p.angulo, p.posicion, p.anguloCurva, p.longitud)).ToList(), E = new List<DatosCircuito.Elementos>(), Ma = new short[960] };
        Directory.CreateDirectory(Path.Combine(raiz, juego.NombreContenedorCircuitos));
        using (Stream datos = File.Create(Path.Combine(raiz, juego.NombreContenedorCircuitos, "Mio")))
            new XmlSerializer(typeof(CircuitoGuardado)).Serialize(datos, mio);
        File.WriteAllText(Path.Combine(raiz, juego.NombreContenedorCircuitos, "Roto"), "<X>");
    }

    // Editor → Mis circuitos, hasta que la lista se lee del dispositivo (un paso por cuadro)
    void MisCircuitos()
    {
        Pulsar(Keys.Left, Keys.Left, Keys.Enter, Keys.Right, Keys.Enter);
        ListaLeida();
    }
    void ListaLeida()
    {
        Configurar menu = juego.Components.OfType<Configurar>().Single();
        PrincipalTests.HastaQue(juego, () => PrincipalTests.Campo<int>(menu, "storageStep") == -1);
    }

    [Fact]
    public void UnCircuitoGuardadoSeListaSeAbreEnElEditorYSeBorraTrasConfirmarlo()
    {
        Guide.SetTrialModeForTests(false);
        GuardarCircuitos();
        AOpciones();
        MisCircuitos();
        Pulsar(Keys.Enter);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Editando);
        Assert.Equal(("Mio", -9009, 1), (juego.Args.circuito, juego.Args.modo, Sonando("Music")));

        juego.Estado = EstadosPrincipales.SalirEditor;
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Assert.Equal(0, Sonando("Music"));
        MisCircuitos();
        Pulsar(Keys.Down, Keys.Enter);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Assert.Equal("Roto", juego.Args.circuito);

        MisCircuitos();
        Pulsar(Keys.C, Keys.Space);
        Assert.Equal(new[] { "Roto" }, Directory.GetFiles(Path.Combine(raiz, juego.NombreContenedorCircuitos)).Select(Path.GetFileName));

        // Carrera libre → Y: la lista; con el circuito que dejó el editor (-9009), al volver de ella o al fallar
        // un borrado, la elección queda en el primer circuito y se puede correr
        Configurar menu = juego.Components.OfType<Configurar>().Single();
        ListaLeida();
        Pulsar(Keys.Escape, Keys.Escape, Keys.Enter, Keys.Enter, Keys.Right, Keys.Enter, Keys.V);
        ListaLeida();
        Pulsar(Keys.Escape);
        Assert.Equal(1, menu.Selection);
        Pulsar(Keys.V);
        ListaLeida();
        Pulsar(Keys.C);
        File.Delete(Path.Combine(raiz, juego.NombreContenedorCircuitos, "Roto"));
        Pulsar(Keys.Space);
        Assert.Equal(("CircuitSelect", 1), (PrincipalTests.Campo<object>(menu, "screen").ToString(), menu.Selection));
        Pulsar(Keys.Enter);
        Assert.Equal("Circuitos/cir01", juego.Args.circuito);
    }

    [Fact]
    public void EnPruebaElCuartoCircuitoAunqueEsteAbiertoDaElAvisoDeCompraYElTerceroSeCorre()
    {
        Directory.CreateDirectory(Path.Combine(raiz, juego.NombreContenedorConfig));
        using (Stream datos = File.Create(Path.Combine(raiz, juego.NombreContenedorConfig, "config.sav")))
            new XmlSerializer(typeof(DatosCircuito.ParConfig)).Serialize(datos, new DatosCircuito.ParConfig { volm = 10, vole = 10, circ = new int[24] });
        AOpciones();
        juego.Args.circuito = null;
        Configurar menu = juego.Components.OfType<Configurar>().Single();
        Pulsar(Keys.Enter, Keys.Enter, Keys.Enter, Keys.Right, Keys.Right, Keys.Right);
        Pulsar(6, Keys.Z);                                                      // A en el mando: el aviso sigue al soltarla
        Assert.Equal(10, PrincipalTests.Campo<VentanaMensaje>(menu, "messageBox")?.Codigo);
        Assert.Null(juego.Args.circuito);

        Pulsar(6, Keys.Z);                                                      // "Comprar juego": nadie ha entrado
        Assert.Equal(12, PrincipalTests.Campo<VentanaMensaje>(menu, "messageBox")?.Codigo);
        Pulsar(Keys.Space, Keys.Left, Keys.Enter);
        Assert.Equal("Circuitos/cir03", juego.Args.circuito);
    }

    [Fact]
    public void EnPruebaLosCircuitosGuardadosDanElAvisoDeCompraYPagadoSeListan()
    {
        AOpciones();
        Pulsar(Keys.Enter, Keys.Enter, Keys.Right, Keys.Enter, Keys.V, Keys.Space, Keys.Space);
        Assert.False(Directory.Exists(Path.Combine(raiz, juego.NombreContenedorCircuitos)));

        Guide.SetTrialModeForTests(false);
        Pulsar(Keys.V);
        PrincipalTests.HastaQue(juego, () => Directory.Exists(Path.Combine(raiz, juego.NombreContenedorCircuitos)));
    }
}
