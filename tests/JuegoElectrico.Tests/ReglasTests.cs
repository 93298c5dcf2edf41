using System.Collections.Generic;
using System.Threading.Tasks;
using JuegoElectrico;
using Microsoft.Xna.Framework;
using Xunit;

// Reglas de las piezas que no necesitan la ventana del juego: coche y pista, choques, conductor
// de la CPU, desbloqueos y geometría.
public class ReglasTests
{
    // La pieza n-ésima de una fila de piezas de 10 hacia -Z
    static PiezaPista EnFila(TipoPista tipo, int n)
    {
        return new PiezaPista(tipo, 0, new Vector3(0, 0, -10 * n), 0, 10);
    }

    // Una recta completa hacia -Z seguida de una curva de 90º a la izquierda y otra recta
    static List<PiezaPista> Tramo()
    {
        return new List<PiezaPista>
        {
            EnFila(TipoPista.Recta, 0),
            new PiezaPista(TipoPista.Curva, 0, new Vector3(0, 0, -10), 90, 10),
            new PiezaPista(TipoPista.Recta, 90, new Vector3(-10, 0, -10), 0, 10),
        };
    }

    static Car CocheEn(List<PiezaPista> piezas, int pieza, float recorrido, int carril)
    {
        Car coche = new Car(piezas[pieza], recorrido, carril, false, CarType.Standard1);
        coche.Reset();
        return coche;
    }

    // Avanza el coche con el acelerador dado hasta que sale de la pista o llega a la última pieza
    static void Conducir(Car coche, List<PiezaPista> piezas, float acelerador)
    {
        for (int paso = 0; paso < 600 && coche.State == 0 && coche.Piece != piezas[2]; paso++)
            FisicaCoche.Actualizar(coche, piezas, 1 / 60.0, acelerador);
    }

    [Fact]
    public void ElCocheAceleraPasaALaSiguientePiezaYSeSaleEnUnaCurvaDemasiadoRapida()
    {
        List<PiezaPista> piezas = Tramo();
        Car rapido = CocheEn(piezas, 0, 0, 1);
        FisicaCoche.Actualizar(rapido, piezas, 1 / 60.0, 1);
        float velocidad = rapido.CurrentSpeed;
        FisicaCoche.Actualizar(rapido, piezas, 1 / 60.0, 1);
        Assert.True(rapido.CurrentSpeed > velocidad && velocidad > 0);

        rapido.CurrentSpeed = 120;
        Conducir(rapido, piezas, 1);
        Assert.NotEqual(0, rapido.State);
        Assert.Same(piezas[1], rapido.Piece);

        Car lento = CocheEn(piezas, 0, 0, 1);
        Conducir(lento, piezas, 0.2f);
        Assert.Equal(0, lento.State);
        Assert.Same(piezas[2], lento.Piece);
    }

    // La vuelta se cuenta al dejar la meta, no al pasar el cruce, que lleva al coche al otro carril
    [Fact]
    public void LaVueltaSeCuentaAlDejarLaMetaYElCruceCambiaDeCarril()
    {
        List<PiezaPista> piezas = new List<PiezaPista>
        {
            EnFila(TipoPista.Meta, 0), EnFila(TipoPista.Recta, 1), EnFila(TipoPista.Cruce, 2), EnFila(TipoPista.Recta, 3),
        };
        Car coche = CocheEn(piezas, 1, 0, 1);
        List<(int, int, bool)> recorrido = new List<(int, int, bool)>();
        for (int paso = 0; paso < 6000 && recorrido.Count < 8; paso++)
        {
            PiezaPista antes = coche.Piece;
            bool vuelta = FisicaCoche.Actualizar(coche, piezas, 1 / 60.0, 0.3f);
            if (coche.Piece != antes || vuelta) recorrido.Add((piezas.IndexOf(coche.Piece), coche.Lane, vuelta));
        }
        Assert.Equal(0, coche.State);
        Assert.Equal(new[] { (2, 1, false), (3, 2, false), (0, 2, false), (1, 2, true), (2, 2, false), (3, 1, false), (0, 1, false), (1, 1, true) }, recorrido);
    }

    [Fact]
    public void DosCochesQueSeTocanChocan()
    {
        List<PiezaPista> piezas = Tramo();
        Car delante = CocheEn(piezas, 0, 3, 1);
        Car detras = CocheEn(piezas, 0, 1, 1);
        detras.CurrentSpeed = 40;
        Assert.True(Colisiones.ColisionDeCoches(detras, delante, piezas) > 0);

        Car otroCarril = CocheEn(piezas, 0, 3, 2);
        Assert.Equal(0, Colisiones.ColisionDeCoches(detras, otroCarril, piezas));
    }

    [Fact]
    public void LaCpuLevantaElPieAnteUnaCurvaCerrada()
    {
        List<PiezaPista> piezas = new List<PiezaPista>
        {
            EnFila(TipoPista.Recta, 0), EnFila(TipoPista.Recta, 1), EnFila(TipoPista.Recta, 2), EnFila(TipoPista.Recta, 3),
            new PiezaPista(TipoPista.Curva, 0, new Vector3(0, 0, -40), 90, 10),
            new PiezaPista(TipoPista.Recta, 90, new Vector3(-10, 0, -40), 0, 10),
        };
        Assert.True(Acelerador(piezas, 0) > Acelerador(piezas, 3));

        // En un anillo de curvas en el mismo sentido la CPU también mira adelante y acaba
        List<PiezaPista> anillo = new List<PiezaPista>();
        for (int n = 0; n < 8; n++) anillo.Add(new PiezaPista(TipoPista.Curva, 45 * n, Vector3.Zero, 45, 10));
        Assert.True(Task.Run(() => Acelerador(anillo, 0)).Wait(10000));
    }

    // Lo que pide la CPU tras unos instantes a 60 por hora desde el principio de la pieza dada
    static float Acelerador(List<PiezaPista> piezas, int pieza)
    {
        Car coche = CocheEn(piezas, pieza, 8, 1);
        coche.CurrentSpeed = 60;
        Score cpu = new Score(2);
        for (int paso = 0; paso < 5; paso++)
            cpu.Avanzar(coche, piezas, 1 / 60.0);
        return cpu.Acelerador;
    }

    [Fact]
    public void UnElementoSoloSeDesbloqueaConElResultadoQuePideSuRegla()
    {
        int[] resultados = { 0, 0, 0, 1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
        UnlockTable tabla = new UnlockTable(resultados);
        Assert.True(tabla.IsItemUnlocked(UnlockableItem.Neumaticos1));
        Assert.False(tabla.IsItemUnlocked(UnlockableItem.Neumaticos2));
        resultados[3] = 2;
        Assert.True(tabla.IsItemUnlocked(UnlockableItem.Neumaticos2));
        Assert.True(tabla.IsPieceUnlocked(0));
        Assert.False(tabla.IsPieceUnlocked(3));

        // Lo que una carrera anuncia como desbloqueado lo está con ese resultado (X 2: elemento Y, X 3: pieza Y)
        for (int circuito = 0; circuito < 24; circuito++)
            for (int resultado = 1; resultado <= 3; resultado++)
            {
                int[] tras = new int[24];
                tras[circuito] = resultado;
                foreach (Point nuevo in UnlockTable.GetNewUnlocks(circuito, resultado, resultado - 1))
                    Assert.True(nuevo.X == 1 || (nuevo.X == 2 ? new UnlockTable(tras).IsItemUnlocked((UnlockableItem)nuevo.Y) : new UnlockTable(tras).IsPieceUnlocked(nuevo.Y)), circuito + ": " + nuevo);
            }
    }

    [Fact]
    public void PoligonosQueSeSolapanYSegmentosQueSeCruzan()
    {
        Poligono a = new Poligono(new List<Vector2> { new Vector2(0, 0), new Vector2(0, 2), new Vector2(2, 2), new Vector2(2, 0) });
        Poligono b = new Poligono(new List<Vector2> { new Vector2(1, 1), new Vector2(1, 3), new Vector2(3, 3), new Vector2(3, 1) });
        Poligono c = new Poligono(new List<Vector2> { new Vector2(5, 5), new Vector2(5, 6), new Vector2(6, 6), new Vector2(6, 5) });
        Assert.True(Poligono.SeSolapan(a, b));
        Assert.False(Poligono.SeSolapan(a, c));
        Assert.True(Poligono.ContienePunto(a, new Vector2(1, 1)));
        Assert.True(Segmento.SeIntersectan(new Segmento(new Vector2(0, 0), new Vector2(2, 2)), new Segmento(new Vector2(0, 2), new Vector2(2, 0))));
        Assert.False(Segmento.SeIntersectan(new Segmento(new Vector2(0, 0), new Vector2(1, 0)), new Segmento(new Vector2(0, 1), new Vector2(1, 1))));
        // La casilla del suelo que pinta el editor: el borde de una casilla negativa es de esa casilla
        Assert.Equal(new Point(19, 11), GridMath.WorldToCell(GridMath.CellToWorld(new Point(19, 11))));
    }
}
