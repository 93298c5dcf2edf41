using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class UiRect
    {
        public static Rectangle RectSimple( Recorte recorte )
        {
            switch ( recorte )
            {
                case Recorte.BotonA:
                    return new Rectangle( 0, 0, 30, 30 );

                case Recorte.BotonB:
                    return new Rectangle( 31, 0, 30, 30 );

                case Recorte.BotonModoApagado:
                    return new Rectangle( 0, 31, 30, 30 );

                case Recorte.BotonModoEncendido:
                    return new Rectangle( 31, 31, 30, 30 );

                case Recorte.BotonImprimir:
                    return new Rectangle( 62, 0, 52, 20 );

                case Recorte.BotonImprimirModo:
                    return new Rectangle( 62, 21, 52, 20 );

                case Recorte.BotonRueda:
                    return new Rectangle( 0, 62, 25, 56 );

                case Recorte.BotonRuedaModo:
                    return new Rectangle( 26, 62, 25, 56 );

                case Recorte.BotonReproducir:
                    return new Rectangle( 62, 42, 35, 35 );

                case Recorte.BotonReproducirModo:
                    return new Rectangle( 115, 0, 35, 35 );

                case Recorte.BotonCanvas:
                    return new Rectangle( 0, 119, 36, 29 );

                case Recorte.BotonCanvasModo:
                    return new Rectangle( 52, 78, 35, 35 );

                case Recorte.BotonDispara:
                    return new Rectangle( 88, 78, 35, 35 );

                case Recorte.CubitoPuertaDerecha:
                    return new Rectangle( 98, 60, 15, 10 );

                case Recorte.PuntoRojo:
                    return new Rectangle( 98, 42, 19, 17 );

                case Recorte.PuntoVerde:
                    return new Rectangle( 118, 36, 15, 19 );

                case Recorte.Laboratorio:
                    return new Rectangle( 0, 0, 286, 199 );

                case Recorte.Lab:
                    return new Rectangle( 674, 76, 224, 148 );

                case Recorte.Circuito:
                    return new Rectangle( 287, 0, 294, 207 );

                case Recorte.Mod:
                    return new Rectangle( 582, 76, 91, 134 );

                case Recorte.BotonAyuda:
                    return new Rectangle( 880, 0, 39, 39 );

                case Recorte.BotonAyudaMod:
                    return new Rectangle( 920, 0, 39, 39 );

                case Recorte.BotonAyudaOff:
                    return new Rectangle( 960, 0, 39, 39 );

                case Recorte.Black:
                    return new Rectangle( 0, 475, 458, 220 );

                case Recorte.SleepingPanda:
                    return new Rectangle( 459, 475, 254, 220 );

                case Recorte.Panda:
                    return new Rectangle( 582, 0, 274, 75 );

                case Recorte.Square:
                    return new Rectangle( 857, 0, 22, 36 );

                case Recorte.Square1x1:
                    return new Rectangle( 857, 37, 1, 1 );

                case Recorte.Square1x6:
                    return new Rectangle( 859, 37, 1, 6 );

                case Recorte.Square6x1:
                    return new Rectangle( 857, 44, 6, 1 );

                case Recorte.Square6x6:
                    return new Rectangle( 861, 37, 6, 6 );

                case Recorte.Square7x6:
                    return new Rectangle( 868, 37, 6, 6 );

                case Recorte.valvulaMod:
                    return new Rectangle( 717, 225, 134, 378 );

                case Recorte.Portada:
                    return new Rectangle( 0, 0, 200, 170 );

                case Recorte.Titulo:
                    return new Rectangle( 201, 0, 280, 92 );

                case Recorte.BotonMenu1:
                    return new Rectangle( 201, 93, 93, 92 );

                case Recorte.BotonMenu2:
                    return new Rectangle( 295, 93, 93, 92 );

                case Recorte.Marco:
                    return new Rectangle( 0, 0, 200, 120 );

                case Recorte.ElementoPila:
                    return new Rectangle( 0, 0, 140, 92 );

                case Recorte.ElementoPruebaRuido:
                    return new Rectangle( 141, 0, 140, 92 );

                case Recorte.ElementoPruebaVoltaje:
                    return new Rectangle( 282, 0, 140, 92 );

                case Recorte.ElementoCondensador:
                    return new Rectangle( 0, 93, 140, 92 );

                case Recorte.ElementoResistencia:
                    return new Rectangle( 141, 93, 140, 92 );

                case Recorte.ElementoBobina:
                    return new Rectangle( 282, 93, 140, 92 );

                case Recorte.ElementoCable:
                    return new Rectangle( 0, 186, 140, 92 );

                case Recorte.ElementoInterruptor:
                    return new Rectangle( 141, 186, 140, 92 );

                case Recorte.ElementoVacio:
                    return new Rectangle( 282, 186, 140, 92 );

                case Recorte.Flecha:
                    return new Rectangle( 0, 465, 33, 16 );

                case Recorte.PixelBlanco:
                    return new Rectangle( 0, 482, 1, 1 );

                case Recorte.PixelNegro:
                    return new Rectangle( 2, 482, 1, 1 );

                case Recorte.Fondo:
                    return new Rectangle( 0, 0, 512, 512 );

                case Recorte.Icono1:
                    return new Rectangle( 0, 0, 100, 100 );

                case Recorte.Icono2:
                    return new Rectangle( 0, 101, 100, 100 );

                case Recorte.Icono3:
                    return new Rectangle( 0, 202, 100, 100 );

                case Recorte.Icono4:
                    return new Rectangle( 0, 303, 100, 100 );

                case Recorte.Cuadro1:
                    return new Rectangle( 0, 0, 120, 120 );

                case Recorte.Cuadro2:
                    return new Rectangle( 121, 0, 120, 120 );

                case Recorte.Cuadro3:
                    return new Rectangle( 0, 121, 120, 120 );

                default: 
                    return Rectangle.Empty;
            }
        }
        public static Rectangle RectElem( CarType tipoCoche )
        {
            switch ( tipoCoche )
            {
                case CarType.Standard1:
                    return RectSimple( Recorte.ElementoPila );

                case CarType.Standard2:
                    return RectSimple( Recorte.ElementoPruebaRuido );

                case CarType.Standard3:
                    return RectSimple( Recorte.ElementoPruebaVoltaje );

                case CarType.Light2:
                    return RectSimple( Recorte.ElementoResistencia );

                case CarType.Light1:
                    return RectSimple( Recorte.ElementoCondensador );

                case CarType.Light3:
                    return RectSimple( Recorte.ElementoBobina );

                case CarType.Sport1:
                    return RectSimple( Recorte.ElementoCable );

                case CarType.Sport2:
                    return RectSimple( Recorte.ElementoInterruptor );

                case CarType.Sport3:
                    return RectSimple( Recorte.ElementoVacio );

                default:
                    return RectSimple( Recorte.ElementoPila );
            }

        }
        public static Rectangle RectObjetoDecorado( int indice )
        {
            return new Rectangle( (indice % 9) * 101 + 101, 101 * (indice / 9), 100, 100 );
        }
        public static Rectangle RectMaterialSuelo( int indice )
        {
            if ( indice == 0 )
                return new Rectangle( 0, 404, 100, 100 );
            else
                return new Rectangle( ( indice % 10 ) * 101, 101 * (indice / 10) + 404, 100, 100 );
        }
        public static Rectangle UCilindro( int indiceCircuito )
        {
            if ( indiceCircuito == 0 )
                return new Rectangle( 0, 0, 214, 131 );
            else
                return new Rectangle( indiceCircuito % 4 * 215, 132 * (indiceCircuito / 4), 214, 131 );
        }
    }
}
