using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class UiRect
    {
        public static Rectangle ll1ll( lll1I1 recorte ) { return RectSimple( recorte ); }
        public static Rectangle Obtener( lll1I1 recorte ) { return RectSimple( recorte ); }
        public static Rectangle ObtRectangBoton( lll1I1 recorte ) { return RectSimple( recorte ); }
        public static Rectangle RectSimple( TiposGraficosSimple tiposgraficos )
        {
            switch ( tiposgraficos )
            {
                case TiposGraficosSimple.BotonEncendido:
                    return new Rectangle( 0, 0, 30, 30 );

                case TiposGraficosSimple.BotonApagado:
                    return new Rectangle( 31, 0, 30, 30 );

                case TiposGraficosSimple.BotonModoApagado:
                    return new Rectangle( 0, 31, 30, 30 );

                case TiposGraficosSimple.BotonModoEncendido:
                    return new Rectangle( 31, 31, 30, 30 );

                case TiposGraficosSimple.BotonImprimir:
                    return new Rectangle( 62, 0, 52, 20 );

                case TiposGraficosSimple.BotonImprimirModo:
                    return new Rectangle( 62, 21, 52, 20 );

                case TiposGraficosSimple.BotonRueda:
                    return new Rectangle( 0, 62, 25, 56 );

                case TiposGraficosSimple.BotonRuedaModo:
                    return new Rectangle( 26, 62, 25, 56 );

                case TiposGraficosSimple.BotonReproducir:
                    return new Rectangle( 62, 42, 35, 35 );

                case TiposGraficosSimple.BotonReproducirModo:
                    return new Rectangle( 115, 0, 35, 35 );

                case TiposGraficosSimple.BotonCanvas:
                    return new Rectangle( 0, 119, 36, 29 );

                case TiposGraficosSimple.BotonCanvasModo:
                    return new Rectangle( 52, 78, 35, 35 );

                case TiposGraficosSimple.BotonDispara:
                    return new Rectangle( 88, 78, 35, 35 );

                case TiposGraficosSimple.CubitoPuertaDerecha:
                    return new Rectangle( 98, 60, 15, 10 );

                case TiposGraficosSimple.PuntoRojo:
                    return new Rectangle( 98, 42, 19, 17 );

                case TiposGraficosSimple.PuntoVerde:
                    return new Rectangle( 118, 36, 15, 19 );

                case TiposGraficosSimple.Laboratorio:
                    return new Rectangle( 0, 0, 286, 199 );

                case TiposGraficosSimple.Lab:
                    return new Rectangle( 674, 76, 224, 148 );

                case TiposGraficosSimple.Circuito:
                    return new Rectangle( 287, 0, 294, 207 );

                case TiposGraficosSimple.Mod:
                    return new Rectangle( 582, 76, 91, 134 );

                case TiposGraficosSimple.BotonAyuda:
                    return new Rectangle( 880, 0, 39, 39 );

                case TiposGraficosSimple.BotonAyudaMod:
                    return new Rectangle( 920, 0, 39, 39 );

                case TiposGraficosSimple.BotonAyudaOff:
                    return new Rectangle( 960, 0, 39, 39 );

                case TiposGraficosSimple.Black:
                    return new Rectangle( 0, 475, 458, 220 );

                case TiposGraficosSimple.SleepingPanda:
                    return new Rectangle( 459, 475, 254, 220 );

                case TiposGraficosSimple.Panda:
                    return new Rectangle( 582, 0, 274, 75 );

                case TiposGraficosSimple.Square:
                    return new Rectangle( 857, 0, 22, 36 );

                case TiposGraficosSimple.Square1x1:
                    return new Rectangle( 857, 37, 1, 1 );

                case TiposGraficosSimple.Square1x6:
                    return new Rectangle( 859, 37, 1, 6 );

                case TiposGraficosSimple.Square6x1:
                    return new Rectangle( 857, 44, 6, 1 );

                case TiposGraficosSimple.Square6x6:
                    return new Rectangle( 861, 37, 6, 6 );

                case TiposGraficosSimple.Square7x6:
                    return new Rectangle( 868, 37, 6, 6 );

                case TiposGraficosSimple.valvulaMod:
                    return new Rectangle( 717, 225, 134, 378 );

                case TiposGraficosSimple.Portada:
                    return new Rectangle( 0, 0, 200, 170 );

                case TiposGraficosSimple.Titulo:
                    return new Rectangle( 201, 0, 280, 92 );

                case TiposGraficosSimple.BotonMenu1:
                    return new Rectangle( 201, 93, 93, 92 );

                case TiposGraficosSimple.BotonMenu2:
                    return new Rectangle( 295, 93, 93, 92 );

                case TiposGraficosSimple.Marco:
                    return new Rectangle( 0, 0, 200, 120 );

                case TiposGraficosSimple.ElementoPila:
                    return new Rectangle( 0, 0, 140, 92 );

                case TiposGraficosSimple.ElementoPruebaRuido:
                    return new Rectangle( 141, 0, 140, 92 );

                case TiposGraficosSimple.ElementoPruebaVoltaje:
                    return new Rectangle( 282, 0, 140, 92 );

                case TiposGraficosSimple.ElementoCondensador:
                    return new Rectangle( 0, 93, 140, 92 );

                case TiposGraficosSimple.ElementoResistencia:
                    return new Rectangle( 141, 93, 140, 92 );

                case TiposGraficosSimple.ElementoBobina:
                    return new Rectangle( 282, 93, 140, 92 );

                case TiposGraficosSimple.ElementoCable:
                    return new Rectangle( 0, 186, 140, 92 );

                case TiposGraficosSimple.ElementoInterruptor:
                    return new Rectangle( 141, 186, 140, 92 );

                case TiposGraficosSimple.ElementoVacio:
                    return new Rectangle( 282, 186, 140, 92 );

                case TiposGraficosSimple.Flecha:
                    return new Rectangle( 0, 465, 33, 16 );

                case TiposGraficosSimple.PixelBlanco:
                    return new Rectangle( 0, 482, 1, 1 );

                case TiposGraficosSimple.PixelNegro:
                    return new Rectangle( 2, 482, 1, 1 );

                case TiposGraficosSimple.Fondo:
                    return new Rectangle( 0, 0, 512, 512 );

                case TiposGraficosSimple.Icono1:
                    return new Rectangle( 0, 0, 100, 100 );

                case TiposGraficosSimple.Icono2:
                    return new Rectangle( 0, 101, 100, 100 );

                case TiposGraficosSimple.Icono3:
                    return new Rectangle( 0, 202, 100, 100 );

                case TiposGraficosSimple.Icono4:
                    return new Rectangle( 0, 303, 100, 100 );

                case TiposGraficosSimple.Cuadro1:
                    return new Rectangle( 0, 0, 120, 120 );

                case TiposGraficosSimple.Cuadro2:
                    return new Rectangle( 121, 0, 120, 120 );

                case TiposGraficosSimple.Cuadro3:
                    return new Rectangle( 0, 121, 120, 120 );

                default: 
                    return Rectangle.Empty;
            }
        }
        public static Rectangle ll1l1( llIlIl elem ) { return RectElem( elem ); }
        public static Rectangle ll111( int pos ) { return UCilindro( pos ); }
        public static Rectangle RectElem( llIlIl elem )
        {
            switch ( elem )
            {
                case llIlIl.lIIlI:
                    return RectSimple( TiposGraficosSimple.ElementoPila );

                case llIlIl.lIIl1:
                    return RectSimple( TiposGraficosSimple.ElementoPruebaRuido );

                case llIlIl.lIIIl:
                    return RectSimple( TiposGraficosSimple.ElementoPruebaVoltaje );

                case llIlIl.lIII1:
                    return RectSimple( TiposGraficosSimple.ElementoResistencia );

                case llIlIl.lIIII:
                    return RectSimple( TiposGraficosSimple.ElementoCondensador );

                case llIlIl.lII1l:
                    return RectSimple( TiposGraficosSimple.ElementoBobina );

                case llIlIl.lII1I:
                    return RectSimple( TiposGraficosSimple.ElementoCable );

                case llIlIl.lII11:
                    return RectSimple( TiposGraficosSimple.ElementoInterruptor );

                case llIlIl.lI1ll:
                    return RectSimple( TiposGraficosSimple.ElementoVacio );

                default:
                    return RectSimple( TiposGraficosSimple.ElementoPila );
            }

        }
        public static Rectangle UMapaID( int ValvulaInt )
        {
            return new Rectangle( (ValvulaInt % 9) * 101 + 101, (101) * (ValvulaInt / 9), 100, 100 );
        }
        public static Rectangle UColorValv( int SwitchInt )
        {
            if ( SwitchInt == 0 )
                return new Rectangle( 0, 404, 100, 100 );
            else
                return new Rectangle( ( SwitchInt % 10 ) * 101, (101) * (SwitchInt / 10) + 404, 100, 100 );
        }
        public static Rectangle UCilindro( int pos )
        {
            if ( pos == 0 )
                return new Rectangle( 0, 0, 214, 131 );
            else
                return new Rectangle( pos % 4 * 215, 132 * (pos / 4), 214, 131 );
        }
    }
}
