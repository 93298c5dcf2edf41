using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace JuegoElectrico
{
    // Carga en un hilo aparte los archivos de una pantalla y el circuito que se va a usar
    public class CargadorHilos
    {
        public enum Lista { Opciones, Correr, CorrerCircuito, Editor, EditorCircuito }

        public Dictionary<string, Texture2D> Texturas = new Dictionary<string, Texture2D>();
        public Dictionary<string, Model> Modelos = new Dictionary<string, Model>();
        public List<PiezaPista> Piezas;
        public List<DatosCircuito.Elementos> Elementos;
        public short[] Suelo;
        public Texture2D[] MaterialesSuelo;
        public bool Completo;
        public bool Procesado;

        // Superficies del suelo en el orden de sus celdas (como en el catálogo de materiales del editor)
        static readonly string[] Superficies = {
            "Hierba", "Hierba2", "Hierba3", "Hierba4", "Hierba5", "Hierba6", "Hierba7", "Hierba8", "Hierba9", "Hierba10", "Hierba11",
            "Tierra", "Tierra3", "Tierra4", "Hierba_Tierra", "Hierba_Tierra2", "Hierba_Tierra3", "Hierba_Tierra4", "Hierba_Tierra5",
            "Arena", "Arena2", "Arena3", "Arena4", "Arena5", "Arena6", "Arena7", "Arena8", "Cem1", "Cem2", "Cem3", "Cem4", "Cem5" };

        ContentManager Contenido;
        string[] Archivos;
        int NumTexturas;
        Lista Tipo;
        StorageContainer Circuitos;
        string Circuito;
        GraphicsDevice Dispositivo;

        public CargadorHilos(ContentManager contenido, string[] archivos, int numTexturas, Lista lista, StorageContainer circuitos, string circuito, GraphicsDevice gd)
        {
            Contenido = contenido;
            Archivos = archivos;
            NumTexturas = numTexturas;
            Tipo = lista;
            Circuitos = circuitos;
            Circuito = circuito;
            Dispositivo = gd;
        }

        public void Procesar()
        {
            try
            {
                for (int n = 0; n < Archivos.Length; n++)
                {
                    if (n < NumTexturas) Texturas[Archivos[n]] = Contenido.Load<Texture2D>(Archivos[n]);
                    else Modelos[Archivos[n]] = Contenido.Load<Model>(Archivos[n]);
                }
                if (Tipo == Lista.CorrerCircuito || Tipo == Lista.EditorCircuito)
                {
                    CircuitoGuardado guardado;
                    using (System.IO.Stream datos = Circuitos.OpenFile(Circuito, System.IO.FileMode.Open))
                        guardado = (CircuitoGuardado)new XmlSerializer(typeof(CircuitoGuardado)).Deserialize(datos);
                    Piezas = guardado.Cables;
                    Elementos = guardado.E;
                    Suelo = guardado.Ma;
                }
                else if (Tipo == Lista.Correr)
                {
                    DatosCircuito.CircuitoDatos datos = Contenido.Load<DatosCircuito.CircuitoDatos>(Circuito);
                    Piezas = new List<PiezaPista>();
                    foreach (DatosCircuito.PistasDatos pista in datos.pistas)
                        Piezas.Add(new PiezaPista((TipoPista)pista.tipo, pista.angulo, pista.posicion, pista.anguloCurva, pista.longitud));
                    Elementos = new List<DatosCircuito.Elementos>(datos.elementos);
                    Suelo = datos.suelo;
                }
                if (Piezas != null && (Piezas.Count == 0 || Elementos == null || Suelo == null || Suelo.Length != 960))
                    throw new InvalidOperationException("Circuito incompleto: " + Circuito);
                if (Tipo == Lista.Correr || Tipo == Lista.CorrerCircuito)
                {
                    ModelEjem[] superficies = new ModelEjem[Superficies.Length];
                    for (int n = 0; n < Superficies.Length; n++)
                        superficies[n] = new ModelEjem(Modelos["Model/Mod_Base"], Texturas["Model/Tex_Base" + Superficies[n]], Matrix.Identity);
                    MaterialesSuelo = GeneradorMateriales.GenerarMateriales(Suelo, Dispositivo, superficies);
                }
            }
            catch (Exception error)
            {
                Console.Error.WriteLine("CargadorHilos: " + error.Message);
                Procesado = true;
            }
            Completo = true;
        }
    }
}
