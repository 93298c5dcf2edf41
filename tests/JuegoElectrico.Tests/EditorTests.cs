using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using JuegoElectrico;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

// El editor tal como lo une el programa: se entra desde las opciones y se maneja con el mando del jugador 1
public class EditorTests : IDisposable
{
    readonly string raiz = Path.Combine(Path.GetTempPath(), "ERC-" + Guid.NewGuid().ToString("N"));
    readonly Principal juego;
    lllII editor;

    public EditorTests()
    {
        Environment.SetEnvironmentVariable("JUEGOELECTRICO_SAVE_ROOT", raiz);
        juego = PrincipalTests.Juego();
        if (juego.Estado == EstadosPrincipales.Opciones) SalirDeOpciones(-1);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        juego.device = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
        EntradaMando.DefinirJugador(lll1ll.IlIl1, PlayerIndex.One);
        juego.Estado = EstadosPrincipales.SalirMenu;
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        juego.Args.Modo = -1;
        SalirDeOpciones(4);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Editando);
        editor = juego.Components.OfType<lllII>().Single();
    }

    public void Dispose()
    {
        if (juego.Estado == EstadosPrincipales.Editando) juego.Estado = EstadosPrincipales.SalirEditor;
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        SalirDeOpciones(-1);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        if (Directory.Exists(raiz)) Directory.Delete(raiz, true);
    }

    void SalirDeOpciones(int boton)
    {
        juego.Components.OfType<lll11>().Single().ll1Il = boton;
        juego.Estado = EstadosPrincipales.SalirOpciones;
    }

    // Un cuadro del editor con estos botones recién pulsados (y el stick izquierdo durante esos segundos), y otro con todo suelto
    void Pulsar(float segundos, Vector2 stick, params Buttons[] botones)
    {
        EntradaMando.EstadosJug[0].Viejo = new GamePadState();
        EntradaMando.EstadosJug[0].Actual = new GamePadState(stick, Vector2.Zero, 0, 0, botones);
        editor.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(segundos)));
        EntradaMando.EstadosJug[0].Viejo = EntradaMando.EstadosJug[0].Actual = new GamePadState();
        editor.Update(new GameTime());
        juego.RunOneFrame();
    }
    void Pulsar(params Buttons[] botones) { Pulsar(0, Vector2.Zero, botones); }

    static void Escribir(string texto)
    {
        MethodInfo escrito = typeof(Guide).GetMethod("TextoEscrito", BindingFlags.NonPublic | BindingFlags.Static);
        foreach (char c in texto) escrito.Invoke(null, new object[] { null, new TextInputEventArgs(c) });
    }

    void Guardar(string nombre)
    {
        Pulsar(Buttons.Start);
        Pulsar(Buttons.DPadDown);
        Pulsar(Buttons.A);
        PrincipalTests.HastaQue(juego, () => Guide.IsVisible, 50);
        Escribir(new string('\b', 20) + nombre + "\r");
    }

    [Fact]
    public void UnCircuitoCerradoPiezaAPiezaSeGuardaYSeVuelveACargarIgual()
    {
        Pulsar(Buttons.X); Pulsar(Buttons.A);                                   // cruce
        Pulsar(Buttons.X); Pulsar(Buttons.X); Pulsar(Buttons.A);                // meta
        for (int i = 0; i < 2; i++) { Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A); }
        Pulsar(Buttons.A); Pulsar(Buttons.A);                                   // dos rectas
        Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A);
        Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A);  // cierra: "¿cerrar el circuito?"
        Pulsar(Buttons.A);

        Pulsar(Buttons.Y);                                                      // decorado
        Pulsar(Buttons.X); Pulsar(Buttons.A);                                   // catálogo: elemento 0
        Pulsar(4, Vector2.UnitX); Pulsar(Buttons.A);
        Pulsar(3, Vector2.UnitX); Pulsar(Buttons.A);
        Pulsar(Buttons.Y);                                                      // suelo
        Pulsar(Buttons.A);
        Guardar("Ovalo1");
        PrincipalTests.HastaQue(juego, () => File.Exists(Path.Combine(raiz, juego.ContainerName1, "Ovalo1")), 100);

        StorageDevice dispositivo = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
        StorageContainer circuitos = dispositivo.EndOpenContainer(dispositivo.BeginOpenContainer(juego.ContainerName1, null, null));
        CargadorHilos leido = new CargadorHilos(new ContentManager(juego.Services, "Content"), new string[0], 0, CargadorHilos.Lista.EditorCircuito, circuitos, "Ovalo1", juego.GraphicsDevice);
        new Thread(leido.Procesar).Start();
        PrincipalTests.HastaQue(juego, () => leido.Completo);
        circuitos.Dispose();
        Assert.False(leido.Procesado);
        Assert.Equal(new[] { lllllI.l11lI, lllllI.l11l1, lllllI.l11ll, lllllI.l11ll, lllllI.l1I11, lllllI.l1I11, lllllI.l11ll, lllllI.l11ll }, leido.ll1II.Select(p => p.ll1ll));
        Assert.Equal(new[] { 40f, 70f }, leido.ll1I1.Select(e => (float)Math.Round(e.posicion.X)).OrderBy(x => x));
        Assert.Equal(1, leido.ll11l[12 * 40 + 34]);
    }
}
