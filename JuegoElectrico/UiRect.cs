/*
 * Maps UI element identifiers and numeric indices to source rectangles, in pixels, for cutting
 * sprites out of textures. RectSimple is a fixed lookup table, RectMiniaturaCoche maps car types
 * onto its car entries, and the three index methods compute cells of regular grids whose cells are
 * separated by a 1-pixel gap. Coordinates of different groups overlap, with several starting at
 * (0, 0), so a rectangle is only meaningful together with the texture the caller draws it from.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class UiRect
    {
        /// <summary>
        /// Values without a case fall through to Rectangle.Empty, a rectangle of zero size at the
        /// origin.
        /// </summary>
        public static Rectangle RectSimple( Recorte recorte )
        {
            switch ( recorte )
            {
                // A, B, X and Y form a 2x2 grid of 30-pixel cells with a 1-pixel gap, hence the 31
                // offsets.
                case Recorte.BotonA:
                    return new Rectangle( 0, 0, 30, 30 );

                case Recorte.BotonB:
                    return new Rectangle( 31, 0, 30, 30 );

                case Recorte.BotonX:
                    return new Rectangle( 0, 31, 30, 30 );

                case Recorte.BotonY:
                    return new Rectangle( 31, 31, 30, 30 );

                case Recorte.BotonLB:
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

                case Recorte.FichaCircuito:
                    return new Rectangle( 0, 0, 286, 199 );

                case Recorte.MarcoMiniaturaCircuito:
                    return new Rectangle( 674, 76, 224, 148 );

                case Recorte.MarcoSeleccionCircuito:
                    return new Rectangle( 287, 0, 294, 207 );

                case Recorte.Candado:
                    return new Rectangle( 582, 76, 91, 134 );

                // The three medals are 39-pixel squares placed at a 40-pixel step along the top
                // row.
                case Recorte.MedallaOro:
                    return new Rectangle( 880, 0, 39, 39 );

                case Recorte.MedallaPlata:
                    return new Rectangle( 920, 0, 39, 39 );

                case Recorte.MedallaBronce:
                    return new Rectangle( 960, 0, 39, 39 );

                case Recorte.PanelJugador:
                    return new Rectangle( 0, 475, 458, 220 );

                case Recorte.PanelLateral:
                    return new Rectangle( 459, 475, 254, 220 );

                case Recorte.BarraOpcion:
                    return new Rectangle( 582, 0, 274, 75 );

                case Recorte.FlechaPagina:
                    return new Rectangle( 857, 0, 22, 36 );

                // The Recuadro entries are small pieces: a 1x1 fill, 1x6 and 6x1 edges and 6x6
                // corners. The rectangle only fixes the source pixels; any scaling is left to the
                // caller.
                case Recorte.RecuadroRelleno:
                    return new Rectangle( 857, 37, 1, 1 );

                case Recorte.RecuadroBordeHorizontal:
                    return new Rectangle( 859, 37, 1, 6 );

                case Recorte.RecuadroBordeVertical:
                    return new Rectangle( 857, 44, 6, 1 );

                case Recorte.RecuadroEsquinaSuperior:
                    return new Rectangle( 861, 37, 6, 6 );

                case Recorte.RecuadroEsquinaInferior:
                    return new Rectangle( 868, 37, 6, 6 );

                case Recorte.CartelVersionPrueba:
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

                // The car entries form a 3x3 grid of 140x92 cells at a 141 by 93 step. Rows are
                // Estandar, Ligero and Deportivo; columns are variants 1 to 3.
                case Recorte.CocheEstandar1:
                    return new Rectangle( 0, 0, 140, 92 );

                case Recorte.CocheEstandar2:
                    return new Rectangle( 141, 0, 140, 92 );

                case Recorte.CocheEstandar3:
                    return new Rectangle( 282, 0, 140, 92 );

                case Recorte.CocheLigero1:
                    return new Rectangle( 0, 93, 140, 92 );

                case Recorte.CocheLigero2:
                    return new Rectangle( 141, 93, 140, 92 );

                case Recorte.CocheLigero3:
                    return new Rectangle( 282, 93, 140, 92 );

                case Recorte.CocheDeportivo1:
                    return new Rectangle( 0, 186, 140, 92 );

                case Recorte.CocheDeportivo2:
                    return new Rectangle( 141, 186, 140, 92 );

                case Recorte.CocheDeportivo3:
                    return new Rectangle( 282, 186, 140, 92 );

                case Recorte.Flecha:
                    return new Rectangle( 0, 465, 33, 16 );

                case Recorte.PixelBlanco:
                    return new Rectangle( 0, 482, 1, 1 );

                case Recorte.PixelNegro:
                    return new Rectangle( 2, 482, 1, 1 );

                case Recorte.Fondo:
                    return new Rectangle( 0, 0, 512, 512 );

                // The icons stack vertically at a 101-pixel step, and the Cuadro entries form a
                // grid at a 121-pixel step.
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
        /// <summary>
        /// Car types without a case fall back to Standard1's thumbnail rather than an empty
        /// rectangle.
        /// </summary>
        public static Rectangle RectMiniaturaCoche( CarType tipoCoche )
        {
            switch ( tipoCoche )
            {
                case CarType.Standard1:
                    return RectSimple( Recorte.CocheEstandar1 );

                case CarType.Standard2:
                    return RectSimple( Recorte.CocheEstandar2 );

                case CarType.Standard3:
                    return RectSimple( Recorte.CocheEstandar3 );

                case CarType.Light2:
                    return RectSimple( Recorte.CocheLigero2 );

                case CarType.Light1:
                    return RectSimple( Recorte.CocheLigero1 );

                case CarType.Light3:
                    return RectSimple( Recorte.CocheLigero3 );

                case CarType.Sport1:
                    return RectSimple( Recorte.CocheDeportivo1 );

                case CarType.Sport2:
                    return RectSimple( Recorte.CocheDeportivo2 );

                case CarType.Sport3:
                    return RectSimple( Recorte.CocheDeportivo3 );

                default:
                    return RectSimple( Recorte.CocheEstandar1 );
            }

        }
        /// <summary>
        /// Nine 100-pixel cells per row at a 101-pixel step, with the first column skipped by the
        /// +101. For example, index 0 gives (101, 0), and index 10 gives column 1, row 1, which is
        /// (202, 101).
        /// </summary>
        public static Rectangle RectObjetoDecorado( int indice )
        {
            return new Rectangle( (indice % 9) * 101 + 101, 101 * (indice / 9), 100, 100 );
        }
        /// <summary>
        /// Ten 100-pixel cells per row at a 101-pixel step, starting at y 404. For example, index
        /// 13 gives column 3, row 1, which is (303, 505).
        /// </summary>
        public static Rectangle RectMaterialSuelo( int indice )
        {
            if ( indice == 0 )
                return new Rectangle( 0, 404, 100, 100 );
            else
                return new Rectangle( ( indice % 10 ) * 101, 101 * (indice / 10) + 404, 100, 100 );
        }
        /// <summary>
        /// Four 214x131 thumbnails per row, with steps of 215 and 132. For example, index 5 gives
        /// column 1, row 1, which is (215, 132).
        /// </summary>
        public static Rectangle RectMiniaturaCircuito( int indiceCircuito )
        {
            if ( indiceCircuito == 0 )
                return new Rectangle( 0, 0, 214, 131 );
            else
                return new Rectangle( indiceCircuito % 4 * 215, 132 * (indiceCircuito / 4), 214, 131 );
        }
    }
}
