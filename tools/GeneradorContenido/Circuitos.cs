// Placeholder built-in circuits for the content generator: Content/Circuitos/cir01..cir24.xnb, loadable by
// Content.Load<DatosCircuito.CircuitoDatos>() (DatosCircuito/Databasis.cs, assembly JuegoElectrico) through
// MonoGame's ReflectiveReader. Each is a closed loop laid piece by piece the way the editor chains pieces
// (JuegoElectrico/EditorCircuito.Update.cs). A piece at p with heading h (degrees) runs towards -(sin h, cos h) in X,Z:
//   straight, crossing or finish of length L: the next piece is at p - L*(sin h, cos h), same heading;
//   curve +-90: h' = h +- 90, next at p - 10*(sin h', cos h');
//   curve +-45: h' = h +- 45, next at p - 5*(sin h', cos h') - 2.0711*(sin(h' +- 90), cos(h' +- 90)).
// Route letters: M finish, S straight, X crossing (lane change, laid like a straight), L/R curve +90/-90,
// l/r curve +45/-45; a number repeats the letter. The route must end where it starts, with the start heading.
static partial class Generador
{
    record Tramo(int Tipo, int Angulo, double X, double Z, int Curva);

    static readonly (int Rumbo, string Ruta)[] ListaCircuitos = {
        (90, "M S3 L S L S4 L S L"),
        (90, "M S5 L S2 L S6 L S2 L"),
        (0, "M S3 L S3 L S4 L S3 L"),
        (90, "M S7 l l S3 l l S8 l l S3 l l"),
        (90, "M S4 X S4 L S3 L S10 L S3 L"),
        (90, "M S5 l S l S3 l S l S6 l S l S3 l S l"),
        (90, "M S3 L S3 L S7 L S L S2 R S L"),
        (90, "M S11 L S4 L S6 X S5 L S4 L"),
        (0, "M S5 L S4 L S6 L S4 L"),
        (90, "M S9 l l S5 l l S4 X S5 l l S5 l l"),
        (90, "M S3 L S5 L S9 L S2 L S4 R S2 L"),
        (90, "M S7 l S l S4 l S l S8 l S l S4 l S l"),
        (90, "M S13 L S6 L S6 X S7 L S6 L"),
        (90, "M S2 L S2 R S1 R S2 L S2 L S3 L S8 L S3 L"),
        (90, "M S10 L S4 L S5 R S L S5 L S6 L"),
        (90, "M S14 l l S7 l l S15 l l S7 l l"),
        (90, "M S9 L S4 L S3 L S2 R S2 R S2 L S3 L S4 L"),
        (90, "M S8 l S l S3 l S l S4 X S4 l S l S3 l S l"),
        (90, "M S5 L S6 L S10 L S2 L S3 R S3 L"),
        (90, "M S14 L S7 L S15 L S7 L"),
        (90, "M S4 L S3 R S2 R S3 L S4 L S4 L S13 L S4 L"),
        (90, "M S6 X S6 l l S6 l l S14 l l S6 l l"),
        (90, "M S3 L S2 L S2 R S2 R S2 L S2 L S7 L S6 L S2 R S L"),
        (90, "M S14 L S7 L S2 X S2 L S3 R S3 R S3 L S5 L S7 L"),
    };

    static void Circuitos()
    {
        string[] lectores = {
            Reflectivo("CircuitoDatos"), Lista("[DatosCircuito.PistasDatos, JuegoElectrico]"), Reflectivo("PistasDatos"),
            Lista("[DatosCircuito.Elementos, JuegoElectrico]"), Reflectivo("Elementos"), Lista("[System.Int16, mscorlib]"),
            "Microsoft.Xna.Framework.Content.Int32Reader", "Microsoft.Xna.Framework.Content.SingleReader",
            "Microsoft.Xna.Framework.Content.Vector3Reader", "Microsoft.Xna.Framework.Content.Int16Reader" };
        for (int c = 1; c <= ListaCircuitos.Length; c++)
        {
            var (rumbo, ruta) = ListaCircuitos[c - 1];
            var tramos = Trazar(rumbo, ruta, "cir" + c.ToString("00"));
            var elementos = new[] { (-85.0, -48.0), (85.0, -48.0), (-85.0, 48.0), (85.0, 48.0), (0.0, 0.0) }
                .Where(e => tramos.All(t => Math.Abs(t.X - e.Item1) > 15 || Math.Abs(t.Z - e.Item2) > 15)).ToList();
            short suelo = (short)(1 + 4 * ((c * 7) % 32));   // one floor material (rotation 0) over the 40x24 cells
            Xnb("Circuitos/cir" + c.ToString("00"), lectores, 0, w =>
            {
                w.Write7BitEncodedInt(1);
                w.Write7BitEncodedInt(2);
                w.Write((uint)tramos.Count);
                foreach (var t in tramos)    // PistasDatos: tipo, angulo, posicion, anguloCurva, longitud
                {
                    w.Write7BitEncodedInt(3);
                    w.Write(t.Tipo); w.Write(t.Angulo);
                    w.Write((float)t.X); w.Write(0f); w.Write((float)t.Z);
                    w.Write(t.Curva); w.Write(10f);
                }
                w.Write7BitEncodedInt(4);
                w.Write((uint)elementos.Count);
                for (int i = 0; i < elementos.Count; i++)    // Elementos: tipo, posicion, angulo
                {
                    w.Write7BitEncodedInt(5);
                    w.Write((c + 5 * i) % 32);
                    w.Write((float)elementos[i].Item1); w.Write(0f); w.Write((float)elementos[i].Item2);
                    w.Write(0f);
                }
                w.Write7BitEncodedInt(6);
                w.Write(960u);
                for (int i = 0; i < 960; i++) w.Write(suelo);
            });
        }
    }

    static string Reflectivo(string clase) => "Microsoft.Xna.Framework.Content.ReflectiveReader`1[[DatosCircuito." + clase + ", JuegoElectrico]]";
    static string Lista(string tipo) => "Microsoft.Xna.Framework.Content.ArrayReader`1[" + tipo + "]";

    static List<Tramo> Trazar(int rumbo, string ruta, string nombre)
    {
        var tramos = new List<Tramo>();
        double x = 0, z = 0;
        int h = rumbo;
        foreach (var paso in Nombres(ruta))
        {
            int veces = paso.Length > 1 ? int.Parse(paso[1..]) : 1;
            for (int k = 0; k < veces; k++)
            {
                char letra = paso[0];
                int curva = "LRlr".Contains(letra) ? new[] { 90, -90, 45, -45 }["LRlr".IndexOf(letra)] : 0;
                tramos.Add(new Tramo(letra switch { 'M' => 3, 'X' => 2, 'S' => 0, _ => 1 }, h, x, z, curva));
                h += curva;
                double avance = Math.Abs(curva) == 45 ? 5 : 10;
                x -= Math.Sin(h * Math.PI / 180) * avance;
                z -= Math.Cos(h * Math.PI / 180) * avance;
                if (Math.Abs(curva) == 45)
                {
                    double lado = (h + Math.Sign(curva) * 90) * Math.PI / 180;
                    x -= Math.Sin(lado) * 2.0711;
                    z -= Math.Cos(lado) * 2.0711;
                }
                h = (h + 360) % 360;
            }
        }
        if (Math.Abs(x) > 0.01 || Math.Abs(z) > 0.01 || h != rumbo)
            throw new Exception($"{nombre}: el circuito no se cierra (queda en {x:0.##},{z:0.##} rumbo {h})");
        // Centre on the board, keeping the 10-unit grid, and stay inside it (|x| <= 90, |z| <= 50 for piece centres).
        double cx = Math.Round((tramos.Min(t => t.X) + tramos.Max(t => t.X)) / 20) * 10;
        double cz = Math.Round((tramos.Min(t => t.Z) + tramos.Max(t => t.Z)) / 20) * 10;
        tramos = tramos.Select(t => t with { X = t.X - cx, Z = t.Z - cz }).ToList();
        if (tramos.Any(t => Math.Abs(t.X) > 90.5 || Math.Abs(t.Z) > 50.5))
            throw new Exception(nombre + ": el circuito no cabe en el tablero");
        if (tramos.Count(t => t.Tipo == 3) != 1 || tramos.Count(t => t.Tipo != 1) < 3)
            throw new Exception(nombre + ": hace falta una meta y al menos dos rectas");
        var celdas = tramos.Select(t => (Math.Round(t.X, 1), Math.Round(t.Z, 1))).ToList();
        if (celdas.Distinct().Count() != celdas.Count)
            throw new Exception(nombre + ": dos piezas en el mismo sitio");
        return tramos;
    }
}
