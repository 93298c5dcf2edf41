using System;
using Microsoft.Xna.Framework.Storage;


namespace JuegoElectrico
{
    public static class test
    {
        /// <summary>
        /// variable random para uso global.
        /// </summary>
        public static Random random = new Random(DateTime.Now.Millisecond);

    }

    /// <summary>
    /// Esta clase contiene parametros de la simulacion como nombre de archivo para guardar datos, 
    /// cantidad de fuentes y resistencias, etc.
    /// </summary>
    public class Argumentos
    {
        //Inicio propiedades principales
        /// <summary>
        /// Esta variable nos indica si el usuario activo el modo "Avanzado".
        /// </summary>
        public bool modoAvanzado;

        //Inicio Propiedades Adicionales
        /// <summary>
        /// Esta variable booleana nos indica si el archivo actual fue cargado.
        /// </summary>
        public bool archivoCargado;

        /// <summary>
        /// Indentificador del jugador para guardar las partidas.
        /// </summary>
        public int jugadorID;

        /// <summary>
        /// Nombre de archivo con el que se guardara los datos del circuito.
        /// </summary>
        public string nombreArchivo;

        /// <summary>
        /// Contenedor de Caracteristicas de archivos.
        /// </summary>
        public StorageContainer contenedorCarcAcrhivos;

        /// <summary>
        /// Indicador de la cantidad de fuentes.
        /// </summary>
        public int cantFuentes;

        /// <summary>
        /// Indicador de la cantidad de resistencias.
        /// </summary>
        public int cantResistencias;

        public int DuplicacionDeElemeto;
        public int IDDuplicado;

        // Nombres con que lo leen el menú, el editor y la carrera (Argumentos)
        public ref bool l1lI1 => ref modoAvanzado;
        public ref int l1l1l => ref jugadorID;
        public ref string l1l1I => ref nombreArchivo;
        public ref string Circuito => ref nombreArchivo;
        public ref StorageContainer l1l11 => ref contenedorCarcAcrhivos;
        public ref StorageContainer Circuitos => ref contenedorCarcAcrhivos;
        public ref int l1Ill => ref cantFuentes;
        public ref int Modo => ref cantFuentes;
        public ref int l1IlI => ref cantResistencias;
        public ref bool l1Il1 => ref archivoCargado;
        public ref int l1IIl => ref DuplicacionDeElemeto;
        public ref int l1III => ref IDDuplicado;

        /// <summary>
        /// Constructor del circuito que carga un nuevo archivo.
        /// </summary>
        /// <param name="EsModoAvanzado">Esta variable nos indica si el usuario activo el modo "Avanzado".</param>
        public Argumentos(bool EsModoAvanzado)
        {
            //Propiedades Principales
            modoAvanzado = EsModoAvanzado;

            //Propiedades Adicionales
            jugadorID = 0;
            nombreArchivo = "circuito";
            cantFuentes = 1;
            cantResistencias = 1;
            DuplicacionDeElemeto = -1;
            IDDuplicado = -1;
        }

        /// <summary>
        /// Constructor del circuito que carga el archivo indicado.
        /// </summary>
        /// <param name="EsModoAvanzado">Esta variable nos indica si el usuario activo el modo "Avanzado".</param>
        /// <param name="id">id del archivo a cargar</param>
        public Argumentos(bool EsModoAvanzado, int id)
        {
            //Propiedades Principales
            modoAvanzado = EsModoAvanzado;

            //Propiedades Adicionales
            jugadorID = id;
            nombreArchivo = "circuito";
            cantFuentes = 1;
            cantResistencias = 1;
            archivoCargado = false;
            DuplicacionDeElemeto = -1;
            IDDuplicado = -1;
        }
        
    }
}
