using Microsoft.Xna.Framework.Storage;


namespace JuegoElectrico
{
    /// <summary>
    /// Esta clase contiene los parametros de la carrera y del editor: pantalla dividida, vueltas,
    /// circuito, dificultad, coches, etc.
    /// </summary>
    public class Argumentos
    {
        //Inicio propiedades principales
        /// <summary>
        /// Esta variable nos indica si juegan dos jugadores con la pantalla dividida.
        /// </summary>
        public bool pantallaDividida;

        //Inicio Propiedades Adicionales
        /// <summary>
        /// Esta variable booleana nos indica si la carrera es libre (no un reto).
        /// </summary>
        public bool carreraLibre;

        /// <summary>
        /// Numero de vueltas de la carrera.
        /// </summary>
        public int numeroVueltas;

        /// <summary>
        /// Circuito de contenido ("Circuitos/cirNN") o nombre del archivo del circuito guardado.
        /// </summary>
        public string circuito;

        /// <summary>
        /// Contenedor de los circuitos guardados.
        /// </summary>
        public StorageContainer circuitos;

        /// <summary>
        /// Indice del circuito de contenido; -1 circuito guardado o nuevo, -9009 editar un circuito guardado.
        /// </summary>
        public int modo;

        /// <summary>
        /// Dificultad de la carrera.
        /// </summary>
        public int dificultad;

        public int cocheJugador1;
        public int cocheJugador2;


        /// <summary>
        /// Constructor de los parametros de una partida.
        /// </summary>
        /// <param name="esPantallaDividida">Esta variable nos indica si juegan dos jugadores con la pantalla dividida.</param>
        public Argumentos(bool esPantallaDividida)
        {
            //Propiedades Principales
            pantallaDividida = esPantallaDividida;

            //Propiedades Adicionales
            numeroVueltas = 0;
            circuito = "circuito";
            modo = 1;
            dificultad = 1;
            cocheJugador1 = -1;
            cocheJugador2 = -1;
        }

        /// <summary>
        /// Constructor de los parametros de una partida con las vueltas indicadas.
        /// </summary>
        /// <param name="esPantallaDividida">Esta variable nos indica si juegan dos jugadores con la pantalla dividida.</param>
        /// <param name="vueltas">numero de vueltas</param>
        public Argumentos(bool esPantallaDividida, int vueltas)
        {
            //Propiedades Principales
            pantallaDividida = esPantallaDividida;

            //Propiedades Adicionales
            numeroVueltas = vueltas;
            circuito = "circuito";
            modo = 1;
            dificultad = 1;
            carreraLibre = false;
            cocheJugador1 = -1;
            cocheJugador2 = -1;
        }
        
    }
}
