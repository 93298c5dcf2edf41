// Placeholder models for the content generator: every model is a few boxes drawn with a BasicEffect.
// Bone 0 is the root "Raiz"; every other bone carries one box mesh with the bone's own name, because the
// game reads Bones[mesh.Name]. Car models carry the wheel bones Rueda-DD/DI/TD/TI and Interior.
// Models were authored Z-up (the game rotates them with CreateRotationX(-PI/2)), so boxes stand on Z = 0.
static partial class Generador
{
    // A bone at (X, Y, Z) from the root, with a box (min x, y, z, max x, y, z) in the bone's own space.
    record Pieza(string Nombre, float X, float Y, float Z, float[] Caja);

    static Pieza Cuerpo(params float[] caja) => new("Cuerpo", 0, 0, 0, caja);
    static Pieza Rueda(string nombre, float x, float y) => new(nombre, x, y, 0.35f, new[] { -0.2f, -0.35f, -0.35f, 0.2f, 0.35f, 0.35f });

    static void Modelos()
    {
        var coche = new[] {
            Cuerpo(-1, -2.2f, 0.3f, 1, 2.2f, 1.1f), new Pieza("Interior", 0, 0, 0, new[] { -0.7f, -1, 1.1f, 0.7f, 0.8f, 1.6f }),
            Rueda("Rueda-DD", 1.1f, 1.4f), Rueda("Rueda-DI", -1.1f, 1.4f), Rueda("Rueda-TD", 1.1f, -1.4f), Rueda("Rueda-TI", -1.1f, -1.4f) };
        foreach (var n in Nombres("Mod_Coche01 Mod_Coche02 Mod_Coche03 CochesN01 Coche03")) Modelo(n, coche);

        // Track pieces: a straight is 10 long and 6 wide, centred on the piece position; curves fill their 10x10 cell.
        foreach (var n in Nombres("Mod_PistaRecta Pista01")) Modelo(n, Cuerpo(-3, -5, 0, 3, 5, 0.3f));
        Modelo("Mod_PistaRectaMedia", Cuerpo(-3, -2.5f, 0, 3, 2.5f, 0.3f));
        foreach (var n in Nombres("Mod_PistaCurvaDe Mod_PistaCurvaIz Pista02 Pista03 Pista04 Pista05 Pista06 Pista07 Pista08"))
            Modelo(n, Cuerpo(-5, -5, 0, 5, 5, 0.3f));
        foreach (var n in Nombres("Mod_PistaSemiCurvaDe Mod_PistaSemiCurvaIz")) Modelo(n, Cuerpo(-4, -4, 0, 4, 4, 0.3f));

        // The room: floors below the track, walls and blinds behind the 200x120 board.
        Modelo("Mod_Base", Cuerpo(-2.5f, -2.5f, -0.05f, 2.5f, 2.5f, 0));   // one 5x5 floor cell
        foreach (var n in Nombres("Mod_Suelo Mod_SueloM Sala-Suelo")) Modelo(n, Cuerpo(-150, -100, -0.2f, 150, 100, -0.1f));
        foreach (var n in Nombres("Mod_Pared Sala-Pared")) Modelo(n, Cuerpo(-150, 100, 0, 150, 101, 60));
        foreach (var n in Nombres("Mod_Persiana Sala-Persiana")) Modelo(n, Cuerpo(-20, 99, 10, 20, 99.5f, 40));
        Modelo("Mod_Rodapie", Cuerpo(-150, 99.5f, 0, 150, 100, 2));
        Modelo("Sala-Poste", Cuerpo(-1, -1, 0, 1, 1, 60));
        // The editor's furniture (drawn where its model puts it): against the back wall, behind the board.
        Modelo("Mod_Baul", Cuerpo(-122, 90, 0, -114, 95, 4));
        Modelo("Mod_IntBaul", Cuerpo(-121.5f, 90.5f, 0, -114.5f, 94.5f, 3.8f));
        Modelo("Mod_CajaCarton2", Cuerpo(110, 91, 0, 116, 97, 4));
        Modelo("Mod_EquipoMusica", Cuerpo(60, 94, 0, 72, 99, 6));
        Modelo("Mod_Estanteria", Cuerpo(-60, 96, 0, -40, 99, 20));
        Modelo("Sala-Techo", Cuerpo(-150, -100, 60, 150, 100, 61));
        foreach (var n in Nombres("Mod_Cubo Mod_Esfera cube")) Modelo(n, Cuerpo(-0.5f, -0.5f, -0.5f, 0.5f, 0.5f, 0.5f));

        // Scenery (editor elements).
        Modelo("Mod_Arbol", Cuerpo(-1.5f, -1.5f, 0, 1.5f, 1.5f, 6));
        Modelo("Mod_Bandera", Cuerpo(-0.2f, -0.2f, 0, 0.2f, 0.2f, 5));
        foreach (var n in Nombres("Mod_Grada Mod_Grada02 Mod_Grada03")) Modelo(n, Cuerpo(-5, -2.5f, 0, 5, 2.5f, 4));
        Modelo("Mod_Letrero", Cuerpo(-3, -0.2f, 0, 3, 0.2f, 3));
        Modelo("Mod_Meta", Cuerpo(-6, -0.5f, 0, 6, 0.5f, 6));
        Modelo("Mod_Neumaticos", Cuerpo(-1, -1, 0, 1, 1, 1));
        Modelo("Mod_Piedra", Cuerpo(-1.5f, -1.5f, 0, 1.5f, 1.5f, 1.5f));
        foreach (var n in Nombres("Mod_Valla Mod_Valla2")) Modelo(n, Cuerpo(-3, -0.2f, 0, 3, 0.2f, 1.5f));
    }

    static void Modelo(string nombre, params Pieza[] piezas)
    {
        int n = piezas.Length;
        string[] lectores = { "Microsoft.Xna.Framework.Content.ModelReader", "Microsoft.Xna.Framework.Content.StringReader",
            "Microsoft.Xna.Framework.Content.VertexBufferReader", "Microsoft.Xna.Framework.Content.VertexDeclarationReader",
            "Microsoft.Xna.Framework.Content.IndexBufferReader", "Microsoft.Xna.Framework.Content.BasicEffectReader" };
        Xnb("Model/" + nombre, lectores, 3, w =>
        {
            w.Write7BitEncodedInt(1);
            w.Write((uint)(n + 1));
            Hueso(w, "Raiz", 0, 0, 0);
            foreach (var p in piezas) Hueso(w, p.Nombre, p.X, p.Y, p.Z);
            // Hierarchy (bone references are bytes: index + 1, 0 = none): every bone hangs from the root.
            w.Write((byte)0);
            w.Write((uint)n);
            for (int i = 1; i <= n; i++) w.Write((byte)(i + 1));
            for (int i = 1; i <= n; i++) { w.Write((byte)1); w.Write(0u); }
            w.Write(n);
            for (int i = 0; i < n; i++)
            {
                float[] c = piezas[i].Caja;
                w.Write7BitEncodedInt(2); w.Write(piezas[i].Nombre);
                w.Write((byte)(i + 2));
                w.Write((c[0] + c[3]) / 2); w.Write((c[1] + c[4]) / 2); w.Write((c[2] + c[5]) / 2);
                w.Write(MathF.Sqrt((c[3] - c[0]) * (c[3] - c[0]) + (c[4] - c[1]) * (c[4] - c[1]) + (c[5] - c[2]) * (c[5] - c[2])) / 2);
                w.Write7BitEncodedInt(0);                 // mesh tag
                w.Write(1);                               // one part: its box in the shared vertex buffer
                w.Write(24 * i); w.Write(24); w.Write(0); w.Write(12);
                w.Write7BitEncodedInt(0);                 // part tag
                w.Write7BitEncodedInt(1); w.Write7BitEncodedInt(2); w.Write7BitEncodedInt(3); // shared VB, IB, effect
            }
            w.Write((byte)1);                             // root bone
            w.Write7BitEncodedInt(0);                     // model tag

            // Shared 1: vertex buffer (position, normal, texture coordinate).
            w.Write7BitEncodedInt(3);
            w.Write(32); w.Write(3);
            w.Write(0); w.Write(2); w.Write(0); w.Write(0);
            w.Write(12); w.Write(2); w.Write(3); w.Write(0);
            w.Write(24); w.Write(1); w.Write(2); w.Write(0);
            w.Write((uint)(24 * n));
            foreach (var p in piezas) Caja(w, p.Caja);
            // Shared 2: 16-bit index buffer, two clockwise triangles per face.
            w.Write7BitEncodedInt(5);
            w.Write(true);
            w.Write(36 * 2);
            for (int f = 0; f < 6; f++) foreach (int k in new[] { 0, 2, 1, 0, 3, 2 }) w.Write((ushort)(f * 4 + k));
            // Shared 3: BasicEffect with no texture and a colour from the model name.
            w.Write7BitEncodedInt(6);
            w.Write("");
            foreach (byte b in Color(nombre)) w.Write(b / 255f);
            w.Write(0f); w.Write(0f); w.Write(0f);
            w.Write(0.2f); w.Write(0.2f); w.Write(0.2f);
            w.Write(16f); w.Write(1f); w.Write(false);
        });
    }

    static void Hueso(BinaryWriter w, string nombre, float x, float y, float z)
    {
        w.Write7BitEncodedInt(2); w.Write(nombre);
        foreach (float v in new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1 }) w.Write(v);
    }

    // 24 vertices: for each face (normal n, axes u and v with u x v = n), 4 corners with texture coordinates.
    static void Caja(BinaryWriter w, float[] c)
    {
        int[][] caras = { new[] { 0, 1, 2 }, new[] { 0, 2, 1 }, new[] { 1, 2, 0 }, new[] { 1, 0, 2 }, new[] { 2, 0, 1 }, new[] { 2, 1, 0 } };
        for (int f = 0; f < 6; f++)
        {
            int eje = caras[f][0], u = caras[f][1], v = caras[f][2];
            int signo = f % 2 == 0 ? 1 : -1;
            foreach (var (su, sv) in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
            {
                var pos = new float[3];
                var normal = new float[3];
                normal[eje] = signo;
                pos[eje] = c[signo > 0 ? eje + 3 : eje];
                pos[u] = c[su > 0 ? u + 3 : u];
                pos[v] = c[sv > 0 ? v + 3 : v];
                foreach (float x in pos) w.Write(x);
                foreach (float x in normal) w.Write(x);
                w.Write((su + 1) / 2f); w.Write((1 - sv) / 2f);
            }
        }
    }
}
