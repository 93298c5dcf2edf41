using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Microsoft.Xna.Framework.Content;
using System.Reflection;
using System.Xml.Serialization;
using JuegoElectrico;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// El juego tal como lo une el programa, cuadro a cuadro en la pantalla que da Xvfb. Hay un solo juego
// para todas las pruebas: MonoGame no vuelve a abrir OpenAL ni SDL en el mismo proceso tras cerrarlos.
public partial class PrincipalTests : IDisposable
{
    static Principal unico;
    readonly string raiz = Path.Combine(Path.GetTempPath(), "ERC-" + Guid.NewGuid().ToString("N"));
    readonly Principal juego;

    public PrincipalTests()
    {
        Environment.SetEnvironmentVariable("JUEGOELECTRICO_SAVE_ROOT", raiz);
        juego = Juego();
        if (juego.Estado == EstadosPrincipales.Opciones) SalirDeOpciones(-1);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
    }

    internal static Principal Juego()
    {
        EnElHilo(() =>
        {
            if (unico != null) return;
            unico = new Principal();
            Program.Preparar(unico);
            // El multimuestreo x4 de llvmpipe (Mesa 22) hacía caer el proceso de pruebas de vez en cuando, dentro del
            // código de sombreado que Mesa compila; las pruebas dibujan sin él
            unico.Graphic.PreparingDeviceSettings += (o, e) => e.GraphicsDeviceInformation.PresentationParameters.MultiSampleCount = 0;
        });
        return unico;
    }

    // La ventana, la tarjeta y SDL se usan desde un solo hilo, como en el juego; xUnit puede pasar de un hilo a
    // otro entre pruebas, así que todo lo que las toca va a este hilo, que es además el de la interfaz para MonoGame.
    static readonly BlockingCollection<Action> pendientes = new BlockingCollection<Action>();
    static readonly Thread hiloJuego = Arrancar();

    static Thread Arrancar()
    {
        Thread hilo = new Thread(() =>
        {
            RuntimeHelpers.RunClassConstructor(typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").TypeHandle);
            foreach (Action accion in pendientes.GetConsumingEnumerable()) accion();
        }, 16 << 20) { IsBackground = true };
        hilo.Start();
        return hilo;
    }

    internal static void EnElHilo(Action accion)
    {
        if (Thread.CurrentThread == hiloJuego) { accion(); return; }
        ExceptionDispatchInfo error = null;
        using (ManualResetEventSlim hecho = new ManualResetEventSlim())
        {
            pendientes.Add(() => { try { accion(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } hecho.Set(); });
            hecho.Wait();
        }
        error?.Throw();
    }

    public void Dispose()
    {
        if (Directory.Exists(raiz)) Directory.Delete(raiz, true);
    }

    // Un cuadro como los del bucle de MonoGame, que además atiende lo que los hilos de carga piden a la tarjeta
    static readonly Action AtenderHilos = (Action)Delegate.CreateDelegate(typeof(Action),
        typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));

    internal static void HastaQue(Game juego, Func<bool> condicion, int cuadros = 3000)
    {
        bool cumplida = false;
        EnElHilo(() =>
        {
            for (int n = 0; n < cuadros && !condicion(); n++)
            {
                juego.RunOneFrame();
                AtenderHilos();
            }
            cumplida = condicion();
        });
        Assert.True(cumplida);
    }

    // Un cuadro de la pantalla con estos botones del jugador 1 recién pulsados (y el stick izquierdo durante esos
    // segundos), y otro con todo suelto
    internal static void Pulsar(Game juego, IUpdateable pantalla, float segundos, Vector2 stick, params Buttons[] botones)
    {
        EnElHilo(() =>
        {
            EntradaMando.EstadosJug[0].Viejo = new GamePadState();
            EntradaMando.EstadosJug[0].Actual = new GamePadState(stick, Vector2.Zero, 0, 0, botones);
            pantalla.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(segundos)));
            EntradaMando.EstadosJug[0].Viejo = EntradaMando.EstadosJug[0].Actual = new GamePadState();
            pantalla.Update(new GameTime());
            juego.RunOneFrame();
        });
    }

    // Lo que hace la pantalla de inicio al pulsar Start: elige el dispositivo y sale
    internal static void ElegirDispositivo(Principal juego)
    {
        juego.DispositivoConfig = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
        EntradaMando.DefinirJugador(Jugador.Uno, PlayerIndex.One);
        juego.Estado = EstadosPrincipales.SalirMenu;
    }
    void ElegirDispositivo() { ElegirDispositivo(juego); }

    internal static void SalirDeOpciones(Principal juego, int boton)
    {
        juego.Components.OfType<Configurar>().Single().Selection = boton;
        juego.Estado = EstadosPrincipales.SalirOpciones;
    }
    void SalirDeOpciones(int boton) { SalirDeOpciones(juego, boton); }

    [Fact]
    public void LaPresentacionAcabaYElMenuLlevaAlEditorAlInicioYFuera()
    {
        Assert.Single(juego.Components.OfType<PantallaInicio>());

        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        juego.Args.modo = -1; // nuevo circuito, como lo deja el menú
        SalirDeOpciones(4);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Editando);

        juego.Estado = EstadosPrincipales.SalirEditor;
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        SalirDeOpciones(-1);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);

        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        bool saliendo = false;
        EventHandler<ExitingEventArgs> alSalir = (o, e) => { saliendo = true; e.Cancel = true; };
        juego.Exiting += alSalir;
        SalirDeOpciones(3);
        HastaQue(juego, () => saliendo, 5);
        juego.Exiting -= alSalir;
        juego.Estado = EstadosPrincipales.Menu;
    }

    [Fact]
    public void LaConfiguracionSeLeeTrasElInicioYSinElla()
    {
        DatosCircuito.ParConfig guardada = new DatosCircuito.ParConfig { idi = 1, volm = 3, vole = 4, circ = new int[24] };
        Directory.CreateDirectory(Path.Combine(raiz, juego.NombreContenedorConfig));
        using (Stream datos = File.Create(Path.Combine(raiz, juego.NombreContenedorConfig, "config.sav")))
            new XmlSerializer(typeof(DatosCircuito.ParConfig)).Serialize(datos, guardada);
        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Assert.Equal(3, juego.ParConfig.volm);
        Assert.Equal(3, Audio.MusicVolume);
        Assert.Equal(4, Audio.EffectsVolume);

        File.WriteAllText(Path.Combine(raiz, juego.NombreContenedorConfig, "config.sav"), "<ParConfig><volm>");
        SalirDeOpciones(-1);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Assert.Equal(10, juego.ParConfig.volm);
        Assert.Equal(-1, juego.ParConfig.circ[3]);
    }

    CargadorHilos Cargar(CargadorHilos.Lista lista, string[] archivos, int texturas, StorageContainer circuitos, string circuito)
    {
        CargadorHilos cargador = new CargadorHilos(new ContentManager(juego.Services, "Content"), archivos, texturas, lista, circuitos, circuito, juego.GraphicsDevice);
        new Thread(cargador.Procesar).Start();
        HastaQue(juego, () => cargador.Completo);
        return cargador;
    }

    [Fact]
    public void ElCargadorDaLasPiezasElementosYSueloDeUnCircuitoPropioYDeUnoGuardado()
    {
        string[] superficies = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Content", "Model"), "Tex_Base*.xnb")
            .Select(f => "Model/" + Path.GetFileNameWithoutExtension(f)).Append("Model/Mod_Base").ToArray();
        CargadorHilos propio = Cargar(CargadorHilos.Lista.Correr, superficies, 32, null, "Circuitos/cir01");
        Assert.False(propio.Procesado);
        Assert.Single(propio.Piezas, p => p.Tipo == TipoPista.Meta);
        Assert.Equal(960, propio.Suelo.Length);
        Assert.Equal(2, propio.MaterialesSuelo.Length);
        // El suelo tiene todos sus mip maps: el de un píxel lleva algo del suelo
        Color[] ultimo = new Color[1];
        EnElHilo(() => propio.MaterialesSuelo[0].GetData(propio.MaterialesSuelo[0].LevelCount - 1, null, ultimo, 0, 1));
        Assert.NotEqual(0, ultimo[0].A);

        StorageDevice dispositivo = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
        StorageContainer circuitos = dispositivo.EndOpenContainer(dispositivo.BeginOpenContainer(juego.NombreContenedorCircuitos, null, null));
        CircuitoGuardado guardado = new CircuitoGuardado { Cables = propio.Piezas, E = new List<DatosCircuito.Elementos> { new DatosCircuito.Elementos { tipo = 27, posicion = new Vector3(30, 0, 20) } }, Ma = new short[960] };
        guardado.Ma[41] = 5;
        using (Stream datos = circuitos.CreateFile("Mio"))
            new XmlSerializer(typeof(CircuitoGuardado)).Serialize(datos, guardado);
        CargadorHilos leido = Cargar(CargadorHilos.Lista.EditorCircuito, new string[0], 0, circuitos, "Mio");
        Assert.False(leido.Procesado);
        Assert.Equal(guardado.Cables.Select(p => (p.Tipo, p.Angulo, p.Posicion, p.AnguloCurva, p.Longitud)), leido.Piezas.Select(p => (p.Tipo, p.Angulo, p.Posicion, p.AnguloCurva, p.Longitud)));
        Assert.Equal(27, leido.Elementos.Single().tipo);
        Assert.Equal(5, leido.Suelo[41]);

        Assert.True(Cargar(CargadorHilos.Lista.CorrerCircuito, new string[0], 0, circuitos, "NoExiste").Procesado);
        using (Stream datos = circuitos.CreateFile("Roto"))
            datos.Write(new byte[] { 60, 88, 62 });
        Assert.True(Cargar(CargadorHilos.Lista.EditorCircuito, new string[0], 0, circuitos, "Roto").Procesado);
        circuitos.Dispose();
    }
}
