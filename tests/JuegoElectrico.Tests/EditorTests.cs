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
    EditorCircuito editor;

    public EditorTests()
    {
        Environment.SetEnvironmentVariable("JUEGOELECTRICO_SAVE_ROOT", raiz);
        juego = PrincipalTests.Juego();
        if (juego.Estado == EstadosPrincipales.Opciones) SalirDeOpciones(-1);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        PrincipalTests.ElegirDispositivo(juego);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        juego.Args.modo = -1;
        SalirDeOpciones(4);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Editando);
        editor = juego.Components.OfType<EditorCircuito>().Single();
    }

    public void Dispose()
    {
        if (juego.Estado == EstadosPrincipales.Editando) juego.Estado = EstadosPrincipales.SalirEditor;
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        SalirDeOpciones(-1);
        PrincipalTests.HastaQue(juego, () => juego.Estado == EstadosPrincipales.EnMenu);
        if (Directory.Exists(raiz)) Directory.Delete(raiz, true);
    }

    void SalirDeOpciones(int boton) { PrincipalTests.SalirDeOpciones(juego, boton); }

    void Pulsar(float segundos, Vector2 stick, params Buttons[] botones) { PrincipalTests.Pulsar(juego, editor, segundos, stick, botones); }
    void Pulsar(params Buttons[] botones) { Pulsar(0, Vector2.Zero, botones); }

    static void Escribir(string texto)
    {
        MethodInfo escrito = typeof(Guide).GetMethod("TextoEscrito", BindingFlags.NonPublic | BindingFlags.Static);
        foreach (char c in texto) escrito.Invoke(null, new object[] { null, new TextInputEventArgs(c) });
    }

    // Menú de pausa: "Guardar circuito"; con un nombre, lo escribe en el teclado de la Guía cuando se abre
    void Guardar(string nombre = null)
    {
        if (Campo<bool>("enPausa")) Pulsar(Buttons.Start);
        Pulsar(Buttons.Start);
        Pulsar(Buttons.DPadDown);
        Pulsar(Buttons.A);
        if (nombre == null) return;
        PrincipalTests.HastaQue(juego, () => Guide.IsVisible, 50);
        Escribir(new string('\b', 30) + nombre + "\r");
        PrincipalTests.HastaQue(juego, () => Mensaje() != null, 50);
    }

    T Campo<T>(string nombre) { return PrincipalTests.Campo<T>(editor, nombre); }

    // El texto de la ventana de mensaje que muestra el editor (o null si no hay ninguna)
    string Mensaje()
    {
        object ventana = Campo<object>("ventanaMensaje");
        return ventana == null ? null : string.Concat(PrincipalTests.Campo<string[]>(ventana, "lineas")).Replace(" ", "");
    }
    static string Texto(int id) { return Traductor.ObtenerTexto((Cadena)id).Replace(" ", ""); }

    // Un óvalo cerrado de ocho piezas: la primera y la segunda como las dejen las pulsaciones de X dadas
    void Ovalo(int xPrimera, int xSegunda)
    {
        for (int i = 0; i < xPrimera; i++) Pulsar(Buttons.X);
        Pulsar(Buttons.A);
        for (int i = 0; i < xSegunda; i++) Pulsar(Buttons.X);
        Pulsar(Buttons.A);
        for (int i = 0; i < 2; i++) { Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A); }
        Pulsar(Buttons.A); Pulsar(Buttons.A);
        for (int i = 0; i < 2; i++) { Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A); }
        Pulsar(Buttons.A);                                                      // "¿cerrar el circuito?": sí
    }

    [Fact]
    public void UnCircuitoCerradoPiezaAPiezaSeGuardaYSeVuelveACargarIgual()
    {
        Ovalo(1, 2);                                                            // cruce, meta, curvas y rectas

        Pulsar(Buttons.Y);                                                      // decorado
        Pulsar(Buttons.X); Pulsar(Buttons.A);                                   // catálogo: elemento 0
        Pulsar(4, Vector2.UnitX); Pulsar(Buttons.A);
        Pulsar(3, Vector2.UnitX); Pulsar(Buttons.A);
        Pulsar(Buttons.Y);                                                      // suelo
        Pulsar(Buttons.A);
        Guardar("Ovalo1");

        StorageDevice dispositivo = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
        StorageContainer circuitos = dispositivo.EndOpenContainer(dispositivo.BeginOpenContainer(juego.NombreContenedorCircuitos, null, null));
        CargadorHilos leido = new CargadorHilos(new ContentManager(juego.Services, "Content"), new string[0], 0, CargadorHilos.Lista.EditorCircuito, circuitos, "Ovalo1", juego.GraphicsDevice);
        new Thread(leido.Procesar).Start();
        PrincipalTests.HastaQue(juego, () => leido.Completo);
        circuitos.Dispose();
        Assert.False(leido.Procesado);
        Assert.Equal(new[] { TipoPista.Cruce, TipoPista.Meta, TipoPista.Curva, TipoPista.Curva, TipoPista.Recta, TipoPista.Recta, TipoPista.Curva, TipoPista.Curva }, leido.Piezas.Select(p => p.Tipo));
        Assert.Equal(new[] { 40f, 70f }, leido.Elementos.Select(e => (float)Math.Round(e.posicion.X)).OrderBy(x => x));
        Assert.Equal(1, leido.Suelo[12 * 40 + 34]);
    }

    [Fact]
    public void UnaPiezaFueraDelTableroSeRechazaYUnCierreSinDosRectasCompletasSeDeshace()
    {
        Pulsar(Buttons.LeftShoulder);                                           // la primera mira hacia la izquierda
        for (int i = 0; i < 11; i++) Pulsar(Buttons.A);
        Assert.Equal(10, Campo<System.Collections.Generic.List<PiezaPista>>("circuito").Count);
        Assert.True(Campo<bool>("piezaChoca"));

        for (int i = 0; i < 10; i++) Pulsar(Buttons.B);
        for (int i = 0; i < 4; i++) { Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.LeftTrigger); Pulsar(Buttons.A); }
        Assert.Equal(Texto(78), Mensaje());
        Assert.Equal(3, Campo<System.Collections.Generic.List<PiezaPista>>("circuito").Count);
        Pulsar(Buttons.A);
        Assert.Null(Mensaje());
    }

    [Fact]
    public void GuardarPideCircuitoCerradoMetaCrucesImparesYUnNombreValido()
    {
        Guardar();
        Assert.Equal(Texto(74), Mensaje());
        Pulsar(Buttons.A); Pulsar(Buttons.Start);
        Ovalo(1, 0);                                                            // un cruce y ninguna meta
        Guardar();
        Assert.Equal(Texto(75), Mensaje());
        Pulsar(Buttons.A); Pulsar(Buttons.Start);
        Pulsar(Buttons.X);                                                      // revisar: el cruce pasa a meta, sin cruces
        Guardar();
        Assert.Equal(Texto(76), Mensaje());
        Pulsar(Buttons.A); Pulsar(Buttons.Start);
        Pulsar(Buttons.A); Pulsar(Buttons.X);                                   // la segunda pieza, recta completa, pasa a cruce
        foreach ((string nombre, int texto) in new[] { ("", 69), ("Con espacios", 69), (new string('a', 21), 70) })
        {
            Guardar(nombre);
            Assert.Equal(Texto(texto), Mensaje());
            Pulsar(Buttons.A);
            PrincipalTests.HastaQue(juego, () => Guide.IsVisible, 50);     // vuelve a pedir el nombre
            Escribir("\u001b");
            PrincipalTests.HastaQue(juego, () => Campo<int>("pasoGuardado") == -1, 50);
        }
        Guardar("Bueno1");
        Assert.Equal(Texto(73), Mensaje());
        Assert.True(File.Exists(Path.Combine(raiz, juego.NombreContenedorCircuitos, "Bueno1")));
        Pulsar(Buttons.A);
        Guardar("Bueno1");
        Assert.Equal(Texto(72), Mensaje());
    }

    [Fact]
    public void ElDecoradoRechazaLosBloqueadosLosSolapesYPasarDeTrescientos()
    {
        Ovalo(1, 2);
        Pulsar(Buttons.Y);
        Pulsar(Buttons.X); Pulsar(Buttons.DPadRight); Pulsar(Buttons.A);       // el elemento 1 está bloqueado
        Assert.Equal(ModoEditor.CatalogoDecorado, Campo<ModoEditor>("modo"));
        Pulsar(Buttons.DPadLeft); Pulsar(Buttons.A);
        Assert.Equal(ModoEditor.Decorado, Campo<ModoEditor>("modo"));
        System.Collections.Generic.List<DatosCircuito.Elementos> elementos = Campo<System.Collections.Generic.List<DatosCircuito.Elementos>>("elementos");
        Pulsar(Buttons.A);                                                      // encima de la pista
        Assert.Empty(elementos);
        Pulsar(4, Vector2.UnitX); Pulsar(Buttons.A);
        Pulsar(Buttons.A);                                                      // encima del que acaba de poner
        Assert.Single(elementos);
        for (int i = 0; i < 298; i++) elementos.Add(new DatosCircuito.Elementos { posicion = new Vector3(-90, 0, 55) });
        Pulsar(2, Vector2.UnitX); Pulsar(Buttons.A);
        Assert.Equal(300, elementos.Count);
        Pulsar(2, Vector2.UnitX); Pulsar(Buttons.A);
        Assert.Equal(300, elementos.Count);
    }
}
