// Placeholder XACT audio for the content generator: Content/Audio/MotorAudio.xgs (categories),
// "Banco Wave.xwb" (one short silent PCM wave) and "Banco Sonido.xsb" (every cue the game plays).
// Music cues play the silence looped forever (a complex sound whose PlayWave event has loop count 255).
static partial class Generador
{
    static readonly string[] Categorias = { "Global", "Default", "Music", "Fx", "Menu" };
    static readonly (string Categoria, string Cues)[] ListaCues = {
        ("Music", "Musica04-V1 Musica07-V2"),
        ("Menu", "MenuMover MenuMover5 MenuMover6 Seleccionar05"),
        ("Fx", "ColocarPista3 ColocarElemento2 ErrorColocar01 QuitarPista Suelo01 Suelo02"),
    };
    const string Banco = "Banco Wave";

    static void Audio()
    {
        // Engine settings: 77-byte header, 10-byte category records, then the NUL-terminated names.
        var w = Nuevo(out var ms);
        w.Write("XGSF"u8); w.Write((ushort)46); w.Write((ushort)42); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
        w.Write((ushort)Categorias.Length);
        w.Write(new byte[12]);                            // variables, 2 skipped, RPC curves, DSP presets, DSP parameters
        w.Write(77);                                      // categories
        w.Write(new byte[20]);                            // variables + 4 skipped
        w.Write(77 + 10 * Categorias.Length);             // category names
        w.Write(new byte[16]);                            // variable names, RPC, skipped, DSP
        foreach (var c in Categorias)                     // unlimited instances, no fades, parent (skipped), 0 dB, public
        {
            w.Write((byte)255); w.Write(0); w.Write((byte)0); w.Write((ushort)0xFFFF); w.Write((byte)180); w.Write((byte)2);
        }
        foreach (var c in Categorias) { w.Write(System.Text.Encoding.UTF8.GetBytes(c)); w.Write((byte)0); }
        EscribirAudio("MotorAudio.xgs", w, ms);

        // Wave bank: 52-byte header, bank data (96), one 24-byte entry, then 0.2 s of mono 22050 Hz silence.
        const int datos = 8820;
        w = Nuevo(out ms);
        w.Write("WBND"u8); w.Write(46); w.Write(44);
        foreach (var (desde, largo) in new[] { (52, 96), (148, 24), (0, 0), (0, 0), (172, datos) }) { w.Write(desde); w.Write(largo); }
        w.Write(0); w.Write(1); w.Write(Relleno(Banco, 64)); w.Write(24); w.Write(0); w.Write(4); w.Write(new byte[12]);
        w.Write(0); w.Write((1 << 2) | (22050 << 5) | (2 << 23) | (1 << 31)); w.Write(0); w.Write(datos); w.Write(0); w.Write(0);
        w.Write(new byte[datos]);
        EscribirAudio("Banco Wave.xwb", w, ms);

        // Sound bank: 74-byte header, bank name, cue names, 5-byte simple cues, then the sounds.
        var cues = ListaCues.SelectMany(l => Nombres(l.Cues).Select(n => (Nombre: n, l.Categoria))).ToList();
        byte[] nombres = System.Text.Encoding.UTF8.GetBytes(string.Concat(cues.Select(c => c.Nombre + "\0")));
        int cuesEn = 74 + 64 + nombres.Length, sonidosEn = cuesEn + 5 * cues.Count;
        var sonido = new Dictionary<string, int> { ["Fx"] = sonidosEn, ["Menu"] = sonidosEn + 12, ["Music"] = sonidosEn + 24 };
        w = Nuevo(out ms);
        w.Write("SDBK"u8); w.Write((ushort)46); w.Write((ushort)43); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
        w.Write((ushort)cues.Count); w.Write((ushort)0); w.Write(0); w.Write((byte)1); w.Write((ushort)3);
        w.Write((ushort)nombres.Length); w.Write((ushort)0);
        w.Write(cuesEn); w.Write(0); w.Write(74 + 64); w.Write(new byte[12]); w.Write(74); w.Write(new byte[12]);
        w.Write(Relleno(Banco, 64));
        w.Write(nombres);
        foreach (var c in cues) { w.Write((byte)0); w.Write(sonido[c.Categoria]); }
        foreach (var c in new[] { "Fx", "Menu" }) // simple sound: category, 0 dB, pitch, priority, size, track 0 of bank 0
        {
            w.Write((byte)0); w.Write((ushort)Array.IndexOf(Categorias, c)); w.Write((byte)180); w.Write((short)0); w.Write((byte)0);
            w.Write((ushort)12); w.Write((ushort)0); w.Write((byte)0);
        }
        // Complex sound with one clip whose single event plays track 0 looped (loop count 255).
        w.Write((byte)1); w.Write((ushort)Array.IndexOf(Categorias, "Music")); w.Write((byte)180); w.Write((short)0); w.Write((byte)0);
        w.Write((ushort)19); w.Write((byte)1);
        w.Write((byte)180); w.Write(sonidosEn + 24 + 19); w.Write((ushort)0); w.Write((ushort)0);
        w.Write((byte)1); w.Write(1); w.Write((ushort)0); w.Write((byte)0); w.Write((byte)0);
        w.Write((ushort)0); w.Write((byte)0); w.Write((byte)255); w.Write((ushort)0); w.Write((ushort)0);
        EscribirAudio("Banco Sonido.xsb", w, ms);
    }

    static BinaryWriter Nuevo(out MemoryStream ms) => new BinaryWriter(ms = new MemoryStream());

    static void EscribirAudio(string nombre, BinaryWriter w, MemoryStream ms) { w.Flush(); Escribir("Audio/" + nombre, ms.ToArray()); }

    static byte[] Relleno(string texto, int largo)
    {
        var b = new byte[largo];
        System.Text.Encoding.UTF8.GetBytes(texto).CopyTo(b, 0);
        return b;
    }
}
