// Placeholder content generator for Electric Racing Car: the real art is not in the repository.
// tools/Contenido.targets runs it as: dotnet GeneradorContenido.dll <Content folder> <Textos.tsv>
// It writes plain textures (PNG; XNB with mipmaps for model textures), models, effects, the Textos string table,
// the XACT audio files and the built-in circuits (Modelos.cs, Efectos.cs, Audio.cs, Circuitos.cs). mgcb makes the fonts.
using System.IO.Compression;
using System.Text;

static partial class Generador
{
    static string Salida;

    static void Main(string[] args)
    {
        Salida = Path.GetFullPath(args[0]);
        Texturas();
        Modelos();
        Efectos();
        Audio();
        Circuitos();
        Textos(args[1]); // last: the build uses Textos.xnb as its up-to-date marker
        Console.WriteLine("GeneradorContenido: contenido en " + Salida);
    }

    // ---------- Textures: plain colours; Graficos/ as PNG (MonoGame loads X.png when X.xnb is missing) ----------

    static readonly string[] Pantallas = { "LogoTS", "Mando", "PantStart", "MenuPrincipal", "MenuCorrer", "MenuCreditos", "MenuOpciones", "MenuCrear" };
    static readonly string[] Hojas = { "Botones", "Menu", "ImagCoches", "ImgCircuitos", "Partida", "EditorObjetos", "Elementos", "IconoCarga01" };
    static readonly string TexturasModelo = @"
        Tex_Arbol01 Tex_Bandera01 Tex_Bandera02 Tex_Bandera03 Tex_Bandera04 Tex_Bandera05 Tex_Bandera06 Tex_Bandera07
        Tex_Bandera08 Tex_Bandera09 Tex_Bandera10 Tex_Bandera11 Tex_BaseArena Tex_BaseArena2 Tex_BaseArena3 Tex_BaseArena4
        Tex_BaseArena5 Tex_BaseArena6 Tex_BaseArena7 Tex_BaseArena8 Tex_BaseCem1 Tex_BaseCem2 Tex_BaseCem3 Tex_BaseCem4
        Tex_BaseCem5 Tex_BaseHierba Tex_BaseHierba2 Tex_BaseHierba3 Tex_BaseHierba4 Tex_BaseHierba5 Tex_BaseHierba6
        Tex_BaseHierba7 Tex_BaseHierba8 Tex_BaseHierba9 Tex_BaseHierba10 Tex_BaseHierba11 Tex_BaseHierba_Tierra
        Tex_BaseHierba_Tierra2 Tex_BaseHierba_Tierra3 Tex_BaseHierba_Tierra4 Tex_BaseHierba_Tierra5 Tex_BaseTierra
        Tex_BaseTierra3 Tex_BaseTierra4 Tex_Baul Tex_CajaCarton Tex_EquipoMusica Tex_Estanteria Tex_Grada Tex_Grada02
        Tex_InteriorBaul Tex_Letrero01 Tex_Letrero02 Tex_Letrero03 Tex_Meta Tex_Neumaticos01 Tex_Neumaticos02
        Tex_Neumaticos03 Tex_Neumaticos04 Tex_Neumaticos05 Tex_Neumaticos06 Tex_Pared Tex_Persiana Tex_Piedra01
        Tex_PistaCruzada01 Tex_PistaCurva01 Tex_PistaMeta01 Tex_PistaRecta01 Tex_Valla Tex_Valla02 Tex_Normales Tex_Suelo
        Tex_Coche01-1 Tex_Coche01-2 Tex_Coche01-3 Tex_Coche01Brillo Tex_Coche02-1 Tex_Coche02-2 Tex_Coche02-3
        Tex_Coche02Brillo Tex_Coche03-1 Tex_Coche03-2 Tex_Coche03-3 Tex_Coche03Brillo
        untitled-coche Tex_Pared1 Tex_Pers Tex_Poste Tex_Techo";

    static void Texturas()
    {
        foreach (var n in Pantallas) Png("Graficos/" + n, 1280, 720);   // drawn full screen at (0,0)
        foreach (var n in Hojas) Png("Graficos/" + n, 1024, 1024);      // sprite sheets read by source rectangles
        Png("Graficos/VentanaAd", 640, 360);                            // message box, drawn centred
        foreach (var n in new[] { "IconoCarga1", "IconoCarga2", "IconoCarga3" }) Png("Graficos/" + n, 64, 64);
        foreach (var n in Nombres(TexturasModelo)) TexturaConMipmaps("Model/" + n, 64);
    }

    // Model textures as XNB with a full mipmap chain: GeneradorMateriales reads levels 0-2 of the 64x64 floor textures.
    static void TexturaConMipmaps(string nombre, int lado)
    {
        byte[] c = Color(nombre);
        int niveles = (int)Math.Log2(lado) + 1;
        Xnb(nombre, new[] { "Microsoft.Xna.Framework.Content.Texture2DReader" }, 0, w =>
        {
            w.Write7BitEncodedInt(1);
            w.Write(0); w.Write(lado); w.Write(lado); w.Write(niveles);   // SurfaceFormat.Color (R, G, B, A bytes)
            for (int l = lado; l >= 1; l /= 2)
            {
                w.Write(l * l * 4);
                for (int i = 0; i < l * l; i++) { w.Write(c); w.Write((byte)255); }
            }
        });
    }

    static string[] Nombres(string lista) => lista.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

    // A plain colour from the name, so that screens and objects can be told apart.
    static byte[] Color(string nombre)
    {
        uint h = Hash(nombre);
        return new[] { (byte)(90 + (h & 0x7F)), (byte)(90 + ((h >> 8) & 0x7F)), (byte)(90 + ((h >> 16) & 0x7F)) };
    }

    static uint Hash(string s)
    {
        uint h = 2166136261;
        foreach (char c in s) h = (h ^ c) * 16777619;
        return h;
    }

    static void Png(string nombre, int ancho, int alto)
    {
        byte[] c = Color(nombre);
        var filas = new byte[(ancho * 3 + 1) * alto]; // each row: filter byte 0, then RGB pixels
        for (int y = 0; y < alto; y++)
            for (int x = 0; x < ancho; x++)
                Array.Copy(c, 0, filas, y * (ancho * 3 + 1) + 1 + x * 3, 3);
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(filas);
        var png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        var ihdr = new byte[13];
        Grande(ihdr, 0, (uint)ancho);
        Grande(ihdr, 4, (uint)alto);
        ihdr[8] = 8; ihdr[9] = 2; // 8 bits, RGB
        Trozo(png, "IHDR", ihdr);
        Trozo(png, "IDAT", z.ToArray());
        Trozo(png, "IEND", Array.Empty<byte>());
        Escribir(nombre + ".png", png.ToArray());
    }

    static void Trozo(Stream s, string tipo, byte[] datos)
    {
        var b = new byte[12 + datos.Length];
        Grande(b, 0, (uint)datos.Length);
        Encoding.ASCII.GetBytes(tipo, 0, 4, b, 4);
        datos.CopyTo(b, 8);
        uint crc = 0xFFFFFFFF;
        for (int i = 4; i < 8 + datos.Length; i++)
        {
            crc ^= b[i];
            for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0u - (crc & 1)));
        }
        Grande(b, 8 + datos.Length, ~crc);
        s.Write(b);
    }

    static void Grande(byte[] b, int i, uint v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

    // ---------- Textos: string[2N], [2k] Spanish and [2k+1] English, from Textos.tsv (index TAB spanish TAB english) ----------

    static void Textos(string tsv)
    {
        var filas = new Dictionary<int, string[]>();
        foreach (var linea in File.ReadAllLines(tsv))
        {
            var c = linea.TrimEnd('\r').Split('\t');
            if (c.Length >= 3 && int.TryParse(c[0], out int i)) filas[i] = c;
        }
        int n = filas.Count == 0 ? 0 : filas.Keys.Max() + 1;
        var textos = new string[2 * n];
        for (int i = 0; i < n; i++)
        {
            var c = filas.GetValueOrDefault(i, new[] { "", "", "" });
            textos[2 * i] = c[1].Replace("\\n", "\n");
            textos[2 * i + 1] = c[2].Replace("\\n", "\n");
        }
        Xnb("Textos", new[] { "Microsoft.Xna.Framework.Content.ArrayReader`1[[System.String, mscorlib]]", "Microsoft.Xna.Framework.Content.StringReader" }, 0, w =>
        {
            w.Write7BitEncodedInt(1);
            w.Write((uint)textos.Length);
            foreach (var t in textos) { w.Write7BitEncodedInt(2); w.Write(t); }
        });
    }

    // ---------- XNB container (uncompressed, DesktopGL) ----------

    static void Xnb(string nombre, string[] lectores, int compartidos, Action<BinaryWriter> cuerpo)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write("XNBd"u8);
        w.Write((byte)5);
        w.Write((byte)0);
        w.Write(0); // file size, patched below
        w.Write7BitEncodedInt(lectores.Length);
        foreach (var l in lectores) { w.Write(l); w.Write(0); }
        w.Write7BitEncodedInt(compartidos);
        cuerpo(w);
        w.Flush();
        var b = ms.ToArray();
        BitConverter.GetBytes(b.Length).CopyTo(b, 6);
        Escribir(nombre + ".xnb", b);
    }

    static void Escribir(string relativo, byte[] datos)
    {
        string ruta = Path.Combine(Salida, relativo);
        Directory.CreateDirectory(Path.GetDirectoryName(ruta));
        File.WriteAllBytes(ruta, datos);
    }
}
