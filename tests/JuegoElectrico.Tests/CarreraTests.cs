using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using JuegoElectrico;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// La carrera tal como la arranca Principal tras el menú: un reto de una vuelta en el tercer circuito
public partial class PrincipalTests
{
    internal static T Campo<T>(object objeto, string nombre)
    {
        return (T)objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objeto);
    }

    static void Poner(object objeto, string nombre, object valor)
    {
        objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(objeto, valor);
    }

    // La pantalla de los controles tras la carga, y A en ella
    Partida EnCarrera()
    {
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.CargandoCorrer && !juego.Cargando.EstaActivo(), 6000);
        Poner(juego, "MostrandoControles", false);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Corriendo);
        return juego.Components.OfType<Partida>().Single();
    }

    [Fact]
    public void LaCpuGanaUnRetoDeUnaVueltaQueNoSeApuntaYOtraVezGanadoApuntaLaMedallaDesbloqueaYGuarda()
    {
        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        // Lo que deja el menú para un reto de una vuelta, un jugador y dificultad 1 en el tercer circuito
        juego.Args.pantallaDividida = false; juego.Args.carreraLibre = false; juego.Args.modo = 2; juego.Args.numeroVueltas = 1;
        juego.Args.cocheJugador1 = 0; juego.Args.cocheJugador2 = 1; juego.Args.dificultad = 1; juego.Args.circuito = "Circuitos/cir03";
        SalirDeOpciones(0);
        Partida carrera = EnCarrera();
        HastaQue(juego, () => Campo<EstadoPartida>(carrera, "estado") == EstadoPartida.Carrera, 600);

        // En pausa la CPU no avanza ni corre el tiempo de carrera; al seguir, sí
        Car cpu = Campo<Car>(carrera, "coche2");
        Pulsar(juego, carrera, 0, Vector2.Zero, Buttons.Start);
        float recorrido = cpu.Progress;
        TimeSpan tiempo = Campo<Cronometro>(carrera, "tiempoCarrera").Transcurrido();
        int cuadros = 0;
        HastaQue(juego, () => ++cuadros > 30);
        Assert.Equal((recorrido, tiempo), (cpu.Progress, Campo<Cronometro>(carrera, "tiempoCarrera").Transcurrido()));
        Pulsar(juego, carrera, 0, Vector2.Zero, Buttons.Start);
        HastaQue(juego, () => cpu.Progress != recorrido, 30);

        // El coche que se sale vuelve a la pista pasado segundo y medio
        Car jugador = Campo<Car>(carrera, "coche1");
        double fuera = 0;
        jugador.State = 2;
        HastaQue(juego, () => { fuera = Math.Max(fuera, jugador.StateTime); return jugador.State == 0; }, 600);
        Assert.True(fuera > 1);

        // Con las mismas vueltas, el coche en la meta va delante del que está en la pieza anterior
        List<PiezaPista> circuito = Campo<List<PiezaPista>>(carrera, "circuito");
        int meta = Campo<int>(carrera, "indice_meta");
        foreach ((Car coche, int pieza) in new[] { (jugador, meta), (cpu, (meta + circuito.Count - 1) % circuito.Count) })
        {
            coche.Piece = circuito[pieza];
            coche.Progress = 1;
            coche.Reset();
        }
        Poner(carrera, "numeroVueltasJ1", 1);
        Poner(carrera, "numeroVueltasJ2", 1);
        cuadros = 0;
        HastaQue(juego, () => ++cuadros > 1);
        Assert.Equal(1, Campo<int>(carrera, "primera_posicion"));

        HastaQue(juego, () => Campo<EstadoPartida>(carrera, "estado") == EstadoPartida.Final, 20000);
        Assert.Equal(2, Campo<int>(carrera, "primera_posicion"));
        Assert.Equal(new[] { 0, -1 }, juego.ParConfig.circ.Skip(2).Take(2));

        // Y en los resultados: la misma carrera otra vez, que el jugador gana por vueltas
        Pulsar(juego, carrera, 0, Vector2.Zero, Buttons.Y);
        Assert.Equal(1, carrera.Resultado);
        carrera = EnCarrera();
        HastaQue(juego, () => Campo<EstadoPartida>(carrera, "estado") == EstadoPartida.Carrera, 600);
        Poner(carrera, "numeroVueltasJ1", 2);
        HastaQue(juego, () => Campo<EstadoPartida>(carrera, "estado") == EstadoPartida.Final, 5);
        Assert.Equal(1, Campo<int>(carrera, "primera_posicion"));
        Assert.Equal(new[] { 1, 0 }, juego.ParConfig.circ.Skip(2).Take(2));
        string config = Path.Combine(raiz, juego.NombreContenedorConfig, "config.sav");
        HastaQue(juego, () => File.Exists(config) && new FileInfo(config).Length > 0);
        using (Stream datos = File.OpenRead(config))
            Assert.Equal(new[] { 1, 0 }, ((DatosCircuito.ParConfig)new XmlSerializer(typeof(DatosCircuito.ParConfig)).Deserialize(datos)).circ.Skip(2).Take(2));

        // A en los resultados: el menú vuelve a la elección de circuito, en el tercero
        Pulsar(juego, carrera, 0, Vector2.Zero, Buttons.A);
        Assert.Equal(2, carrera.Resultado);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        Configurar menu = juego.Components.OfType<Configurar>().Single();
        Assert.Equal(("CircuitSelect", 3), (Campo<object>(menu, "screen").ToString(), menu.Selection));
    }
}
