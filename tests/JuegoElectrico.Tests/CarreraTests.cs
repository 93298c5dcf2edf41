using System.IO;
using System.Linq;
using System.Reflection;
using JuegoElectrico;
using Xunit;

// La carrera tal como la arranca Principal tras el menú
public partial class PrincipalTests
{
    static object Campo(object objeto, string nombre)
    {
        return objeto.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objeto);
    }

    [Fact]
    public void LaCpuAcabaUnaCarreraDeUnaVueltaYElRetoPerdidoNoSeApunta()
    {
        ElegirDispositivo();
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
        // Lo que deja el menú para un reto de una vuelta en el primer circuito
        juego.Args.l1lI1 = false; juego.Args.l1Il1 = false; juego.Args.l1Ill = 0; juego.Args.l1l1l = 1;
        juego.Args.l1IIl = 0; juego.Args.l1III = 1; juego.Args.l1IlI = 1; juego.Args.l1l1I = "Circuitos/cir01";
        SalirDeOpciones(0);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.CargandoCorrer && !juego.Cargando.EnProceso(), 6000);
        // Pulsar A en la pantalla de los controles
        typeof(Principal).GetField("TodosArchivos", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(juego, false);
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Corriendo);
        Partida carrera = juego.Components.OfType<Partida>().Single();
        HastaQue(juego, () => (EstadoPartida)Campo(carrera, "estado") == EstadoPartida.Final, 20000);
        Assert.Equal(2, Campo(carrera, "primera_posicion"));
        Assert.Equal(0, juego.ParConfig.circ[0]);

        carrera.Resultado = 0;
        juego.Estado = EstadosPrincipales.SalirCorrer;
        HastaQue(juego, () => juego.Estado == EstadosPrincipales.Opciones);
    }
}
