// Placeholder effects for the content generator: MGFX v10 for OpenGL holding simple GLSL that draws
// textured, shaded geometry (position, normal, texture coordinate). Each effect has every parameter name
// the game sets on it, with a type its SetValue call accepts; arrays have 8 elements (the game uses up to 3 lights).
// Types: m Matrix, t Texture2D, v3/v4 vector, f float, i int, b bool; "*8" = array. The first three m are
// world, view and projection; the first t is sampled.
static partial class Generador
{
    const string Pista = "World:m View:m Projection:m TexturaColor:t LuzAmbiental:v4";
    const string Luces = "NumeroLuces:i LuzDireccion:v3*8 LuzColorDiffuse:v4*8 LuzColorSpecular:v4*8 LuzSpecularPotencia:f*8";

    static readonly (string Nombre, string Parametros)[] ListaEfectos = {
        ("Ef_Pista", Pista), ("Ef_Pista2", Pista), ("Ef_Pista3", Pista), ("Ef_Pista4", Pista), ("Ef_SalaSuelo", Pista),
        ("Ef_SalaPared", "World:m View:m Projection:m Camara_Direccion:v3 TexturaColor:t LuzAmbiental:v4 " + Luces),
        ("Ef_PS_TextCB", "World:m View:m Projection:m Camara_Direccion:v3 TexturaColor:t TexturaBrillo:t " + Luces),
        ("Effect1", "World:m View:m Projection:m cameraPosition:v3"),
        ("Effect2", "world:m view:m projection:m lightColor:v4 lightDirection:v3 ambientColor:v4"),
        ("Propio", "World:m Vista:m Proje:m modelTextura:t LuzDireccion:v3"),
        ("STor02", "World:m View:m Projection:m Camara_Direccion:v3 Camara_Posicion:v3 ModelTextura:t " + Luces +
            " LuzPixelShader:b*8 LuzTipo:i*8 LuzPosicion:v3*8 LuzDegradado:f*8 Luz01Direccion:v3"),
    };

    const string Vertices = @"uniform vec4 vs_uniforms_vec4[12];
uniform vec4 posFixup;
attribute vec4 vs_v0;
attribute vec4 vs_v1;
attribute vec4 vs_v2;
varying vec4 vTextura;
varying vec3 vNormal;
void main()
{
    vec4 m = vec4(dot(vs_v0, vs_uniforms_vec4[0]), dot(vs_v0, vs_uniforms_vec4[1]), dot(vs_v0, vs_uniforms_vec4[2]), dot(vs_v0, vs_uniforms_vec4[3]));
    vec4 v = vec4(dot(m, vs_uniforms_vec4[4]), dot(m, vs_uniforms_vec4[5]), dot(m, vs_uniforms_vec4[6]), dot(m, vs_uniforms_vec4[7]));
    gl_Position = vec4(dot(v, vs_uniforms_vec4[8]), dot(v, vs_uniforms_vec4[9]), dot(v, vs_uniforms_vec4[10]), dot(v, vs_uniforms_vec4[11]));
    vNormal = vec3(dot(vs_v1.xyz, vs_uniforms_vec4[0].xyz), dot(vs_v1.xyz, vs_uniforms_vec4[1].xyz), dot(vs_v1.xyz, vs_uniforms_vec4[2].xyz));
    vTextura = vs_v2;
    gl_Position.y = gl_Position.y * posFixup.y;
    gl_Position.xy += posFixup.zw * gl_Position.ww;
    gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
}
";

    const string Pixeles = @"uniform sampler2D ps_s0;
varying vec4 vTextura;
varying vec3 vNormal;
void main()
{
    float luz = 0.55 + 0.45 * max(dot(normalize(vNormal), normalize(vec3(0.3, 1.0, 0.5))), 0.0);
    gl_FragColor = vec4(COLOR * luz, 1.0);
}
";

    static void Efectos()
    {
        foreach (var (nombre, parametros) in ListaEfectos)
        {
            var lista = parametros.Split(' ').Select(p => p.Split(':')).ToList();
            var matrices = lista.Select((p, k) => (p, k)).Where(x => x.p[1] == "m").Select(x => x.k).ToList();
            int textura = lista.FindIndex(p => p[1] == "t");

            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write("MGFX"u8);
            w.Write((byte)10);
            w.Write((byte)0);                              // OpenGL profile
            w.Write((int)Hash("Efectos/" + nombre));       // effect key: must differ between effects
            w.Write(1);                                    // constant buffer: the three matrices
            w.Write("vs_uniforms_vec4");
            w.Write((short)192);
            w.Write(3);
            for (int k = 0; k < 3; k++) { w.Write(matrices[k]); w.Write((ushort)(64 * k)); }
            w.Write(2);                                    // shader 0 = pixel, shader 1 = vertex
            Shader(w, false, Pixeles.Replace("COLOR", textura >= 0 ? "texture2D(ps_s0, vTextura.xy).rgb" : "vec3(0.8)"), textura);
            Shader(w, true, Vertices, -1);
            w.Write(lista.Count);
            foreach (var p in lista)
            {
                var tipo = p[1].Split('*');
                Parametro(w, p[0], tipo[0], tipo.Length > 1 ? int.Parse(tipo[1]) : 0);
            }
            w.Write(1);                                    // one technique with one pass
            w.Write("Tecnica1"); w.Write(0); w.Write(1);
            w.Write("Pase1"); w.Write(0); w.Write(1); w.Write(0);
            w.Write(false); w.Write(false); w.Write(false); // no blend, depth or rasterizer state
            w.Write("MGFX"u8);
            w.Flush();
            var mgfx = ms.ToArray();
            Xnb("Efectos/" + nombre, new[] { "Microsoft.Xna.Framework.Content.EffectReader" }, 0, x =>
            {
                x.Write7BitEncodedInt(1);
                x.Write(mgfx.Length);
                x.Write(mgfx);
            });
        }
    }

    // Shader: stage, GLSL, samplers (2D, texture and sampler slot 0, no state, reading a texture parameter),
    // constant buffers (the vertex shader reads buffer 0), vertex attributes (usage Position 0, Normal 3, TextureCoordinate 2).
    static void Shader(BinaryWriter w, bool vertices, string glsl, int textura)
    {
        w.Write(vertices);
        w.Write(glsl.Length);
        w.Write(System.Text.Encoding.ASCII.GetBytes(glsl));
        w.Write((byte)(textura >= 0 ? 1 : 0));
        if (textura >= 0) { w.Write((byte)0); w.Write((byte)0); w.Write((byte)0); w.Write(false); w.Write("ps_s0"); w.Write((byte)textura); }
        w.Write((byte)(vertices ? 1 : 0));
        if (vertices) w.Write((byte)0);
        var atributos = vertices ? new[] { ("vs_v0", 0), ("vs_v1", 3), ("vs_v2", 2) } : new (string, int)[0];
        w.Write((byte)atributos.Length);
        foreach (var (nombre, uso) in atributos) { w.Write(nombre); w.Write((byte)uso); w.Write((byte)0); w.Write((short)0); }
    }

    // Class (Scalar 0, Vector 1, Matrix 2, Object 3), type (Bool 1, Int32 2, Single 3, Texture2D 7), rows, columns.
    static void Parametro(BinaryWriter w, string nombre, string tipo, int elementos)
    {
        var (clase, t, filas, columnas) = tipo switch
        {
            "m" => (2, 3, 4, 4), "t" => (3, 7, 0, 0), "v4" => (1, 3, 1, 4), "v3" => (1, 3, 1, 3),
            "f" => (0, 3, 1, 1), "i" => (0, 2, 1, 1), "b" => (0, 1, 1, 1), _ => throw new Exception("tipo " + tipo)
        };
        w.Write((byte)clase); w.Write((byte)t);
        w.Write(nombre); w.Write("");
        w.Write(0);                                        // annotations
        w.Write((byte)filas); w.Write((byte)columnas);
        w.Write(elementos);
        for (int e = 0; e < elementos; e++) Parametro(w, "", tipo, 0);
        w.Write(0);                                        // struct members
        if (elementos == 0 && t != 7)
            for (int k = 0; k < filas * columnas; k++) w.Write(tipo == "m" && k % 5 == 0 ? 1f : 0f);
    }
}
