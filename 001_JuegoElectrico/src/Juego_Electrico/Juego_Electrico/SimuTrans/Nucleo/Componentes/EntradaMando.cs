using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    class EntradaMando
    {
        public class EstadoMando
        {
            public Microsoft.Xna.Framework.PlayerIndex Mando = PlayerIndex.One;
            public ref PlayerIndex Illll => ref Mando;
            public ref PlayerIndex PlayerIndex => ref Mando;
            public GamePadState Viejo;
            public GamePadState Actual;
            public Buttons botonPulsado;
            public Direccion direccion;
            public Lado stick;
            public Cronometro Cronometro;
            public bool frenodeseguridad;
        }
        static KeyboardState teclasViejas;
        static KeyboardState teclasActuales;
        static Keys teclaBuscada;
        static Cronometro Cronto;
        static bool repiteTecla;
        static Buttons botonBuscado;
        static Jugador jugadorBuscado;

        public static EstadoMando[] EstadosJug = new EstadoMando[ 4 ];
        // Nombres con que llaman a la entrada las demás clases (lllII1, UserInput, TecladoyMando)
        public static ref EstadoMando[] ll1I1 => ref EstadosJug;
        public static ref EstadoMando[] Jugadores => ref EstadosJug;
        public static void lIlll(Jugador jugador, PlayerIndex indice) { DefinirJugador(jugador, indice); }
        public static int lIlIl() { return BuscaMandoInicio(); }
        public static void Update() { Actualiza(); }
        public static bool lIIII(Keys tecla) { return RecienPresionado(tecla); }
        public static bool lIIII(Jugador jugador, Buttons boton) { return RecienPresionado(jugador, boton); }
        public static bool lIIII(Jugador jugador, Lado stick, Direccion direccion, float senc) { return RecienPresionado(jugador, stick, direccion, senc); }
        public static bool lI1Il(Keys tecla) { return Pulsado(tecla); }
        public static bool lI1Il(Jugador jugador, Buttons boton) { return Pulsado(jugador, boton); }
        public static bool lI1Il(Jugador jugador, Lado stick, Direccion direccion, float senc) { return Pulsado(jugador, stick, direccion, senc); }
        public static void l1ll1(Jugador jugador, Buttons boton) { IgnoraHastaSoltar(jugador, boton); }
        public static bool l1lI1(Keys tecla) { return PresionadoRepetido(tecla); }
        public static bool l1lI1(Jugador jugador, Buttons boton) { return PresionadoRepetido(jugador, boton); }
        public static bool l1lI1(Jugador jugador, Lado stick, Direccion direccion, double veloc) { return PresionadoRepetido(jugador, stick, direccion, veloc); }
        public static bool l1lI1(Jugador jugador, Lado stick, Direccion direccion) { return PresionadoRepetido(jugador, stick, direccion); }
        public static bool Il1lI1(Jugador jugador, Lado stick, Direccion direccion, double veloc) { return PresionadoRepetidoHorizontal(jugador, stick, direccion, veloc); }
        public static Vector2 l1IIl(Jugador jugador) { return StickDerecho(jugador); }
        public static Vector2 l1II1(Jugador jugador) { return StickIzquierdo(jugador); }
        public static float l1I1I(Jugador jugador) { return GatilloDerecho(jugador); }
        public static float l11ll(Jugador jugador) { return GatilloIzquierdo(jugador); }
        public static void IniciarMando(Jugador jugador, PlayerIndex indice) { DefinirJugador(jugador, indice); }
        public static void Actualizar() { Actualiza(); }
        public static bool PulsadoEnCualquierMando(Buttons boton) { return AlgunMandoPulsa(boton); }
        public static bool Pulsada(Keys tecla) { return RecienPresionado(tecla); }
        public static bool Pulsada(Jugador jugador, Buttons boton) { return RecienPresionado(jugador, boton); }
        public static bool Precionada(Keys tecla) { return Pulsado(tecla); }
        public static bool Precionada(Jugador jugador, Buttons boton) { return Pulsado(jugador, boton); }
        public static Vector2 PadDerecho(Jugador jugador) { return StickDerecho(jugador); }
        public static Vector2 PadIzquierdo(Jugador jugador) { return StickIzquierdo(jugador); }

        static bool buscarbotonnuevo = false;

        public static void DefinirJugador( Jugador jugador, PlayerIndex indice )
        {
            EstadosJug[(int)jugador] = new EstadoMando();
            EstadosJug[(int)jugador].Mando = indice;
        }

        public static int BuscaMandoInicio()
        {
            for ( PlayerIndex player = PlayerIndex.One; (int)player < 4; player++ )
            {
                if ( GamePad.GetState( player ).IsButtonDown( Buttons.Start ) || GamePad.GetState( player ).IsButtonDown( Buttons.A ) )
                {
                    return (int)player;
                }
            }
            return -1;
        }
        public static int BuscaMandoA()
        {
            for (PlayerIndex player = PlayerIndex.One; (int)player < 4; player++)
            {
                if (GamePad.GetState(player).IsButtonDown(Buttons.A))
                {
                    return (int)player;
                }
            }
            return -1;
        }
        public static bool AlgunMandoPulsa(Buttons boton)
        {
            bool pulsado = false;
            PlayerIndex player = PlayerIndex.One;
            while ( (int)player <= 3 && !pulsado )
            {
                if ( GamePad.GetState( player ).IsButtonDown( boton ) )
                {
                    pulsado = true;
                }
                else player++;
            }
            return pulsado;
        }
    
        public static void Actualiza()
        {
            for ( int i = 0; i < 4; i++ )
            {
                if ( EstadosJug[i] != null )
                {
                    EstadosJug[i].Viejo = EstadosJug[i].Actual;
                    EstadosJug[i].Actual = GamePad.GetState( EstadosJug[i].Mando );
                }
            }
            teclasViejas = teclasActuales;
            teclasActuales = Keyboard.GetState();

            if ( buscarbotonnuevo && !EstadosJug[(int)jugadorBuscado].Actual.IsButtonDown( botonBuscado ) )
            {
                buscarbotonnuevo = false;
            }


        }
        public static bool RecienPresionado(Keys tecla)
        {
            return teclasActuales.IsKeyDown( tecla ) && !teclasViejas.IsKeyDown( tecla );
        }
        public static bool RecienPresionado(Jugador jugador, Buttons boton)
        {
            return EstadosJug[(int)jugador].Actual.IsButtonDown(boton) && !EstadosJug[(int)jugador].Viejo.IsButtonDown(boton);
        }
        public static bool RecienPresionado(Jugador jugador, Lado stick, Direccion direccion, float senc)
        {
            Vector2 d;
            if (stick == Lado.Izquierdo)
            {
                if (Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Left.X) > senc || Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Left.Y) > senc
                    || Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Left.X) + Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Left.Y) > senc)
                    return false;
                d = EstadosJug[(int)jugador].Actual.ThumbSticks.Left;
            }
            else
            {
                if (Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Right.X) >= senc || Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Right.Y) >= senc
                    || Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Right.X) + Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Right.Y) >= senc)
                    return false;
                d = EstadosJug[(int)jugador].Actual.ThumbSticks.Right;
            }
            if (d == Vector2.Zero)
                return false;
            else
                if (direccion == Direccion.Arriba)
                {
                    if (Math.Abs(d.X) <= 0 && d.Y > senc)
                        return true;
                    return false;
                }
                else
                    if (direccion == Direccion.ArribaDerecha)
                    {
                        if (d.X > 0 && d.Y > 0 && d.X + d.Y > senc)
                            return true;
                        return false;
                    }
                    else
                        if (direccion == Direccion.Derecha)
                        {
                            if (Math.Abs(d.Y) <= 0 && d.X > senc)
                                return true;
                            return false;
                        }
                        else
                            if (direccion == Direccion.AbajoDerecha)
                            {
                                if (d.X > 0 && d.Y < 0 && d.X + -d.Y > senc)
                                    return true;
                                return false;
                            }
                            else
                                if (direccion == Direccion.Abajo)
                                {
                                    if (Math.Abs(d.X) <= 0 && d.Y < -senc)
                                        return true;
                                    return false;
                                }
                                else
                                    if (direccion == Direccion.AbajoIzquierda)
                                    {
                                        if (d.X < 0 && d.Y < 0 && -d.X + -d.Y > senc)
                                            return true;
                                        return false;
                                    }
                                    else
                                        if (direccion == Direccion.Izquierda)
                                        {
                                            if (Math.Abs(d.Y) <= 0 && d.X < -senc)
                                                return true;
                                            return false;
                                        }
                                        else
                                            if (direccion == Direccion.ArribaIzquierda)
                                            {
                                                if (d.X < 0 && d.Y > 0 && -d.X + d.Y > senc)
                                                    return true;
                                                return false;
                                            }
                                            else return false;
        }
        public static bool RecienPresionadoHorizontal(Jugador jugador, Lado stick, Direccion direccion, float senc)
        {
            Vector2 d;
            if (stick == Lado.Izquierdo)
            {
                if (Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Left.X) > senc)
                    return false;
                d = EstadosJug[(int)jugador].Actual.ThumbSticks.Left;
            }
            else
            {
                if (Math.Abs(EstadosJug[(int)jugador].Viejo.ThumbSticks.Right.X) > senc)
                    return false;
                d = EstadosJug[(int)jugador].Actual.ThumbSticks.Right;
            }
            if (d == Vector2.Zero)
                return false;
            else
                if (direccion == Direccion.Izquierda)
                {
                    if (d.X < -senc)
                        return true;
                    return false;
                }
                else
                    if (direccion == Direccion.Derecha)
                    {
                        if (d.X > senc)
                            return true;
                        return false;
                    }
                    else return false;
        }
        public static bool Pulsado(Keys tecla)
        {
            return teclasActuales.IsKeyDown(tecla);
        }
        public static bool Pulsado(Jugador jugador, Buttons boton)
        {
            if (EstadosJug[(int)jugador] == null || ( buscarbotonnuevo && jugadorBuscado == jugador && botonBuscado == boton ) )
                return false;
            else
                return EstadosJug[(int)jugador].Actual.IsButtonDown(boton);
        }
        public static bool Pulsado(Jugador jugador, Lado stick, Direccion direccion, float senc)
        {
            if (EstadosJug[(int)jugador] == null)
                return false;
            else
            {
                Vector2 d;
                if (stick == Lado.Izquierdo)
                    d = EstadosJug[(int)jugador].Actual.ThumbSticks.Left;
                else
                    d = EstadosJug[(int)jugador].Actual.ThumbSticks.Right;
                if (d == Vector2.Zero)
                    return false;
                else
                    if (direccion == Direccion.Arriba)
                    {
                        if (Math.Abs(d.X) <= 0 && d.Y > senc)
                            return true;
                        return false;
                    }
                    else
                        if (direccion == Direccion.ArribaDerecha)
                        {
                            if (d.X > 0 && d.Y > 0 && d.X + d.Y > senc)
                                return true;
                            return false;
                        }
                        else
                            if (direccion == Direccion.Derecha)
                            {
                                if (Math.Abs(d.Y) <= 0 && d.X > senc)
                                    return true;
                                return false;
                            }
                            else
                                if (direccion == Direccion.AbajoDerecha)
                                {
                                    if (d.X > 0 && d.Y < 0 && d.X + -d.Y > senc)
                                        return true;
                                    return false;
                                }
                                else
                                    if (direccion == Direccion.Abajo)
                                    {
                                        if (Math.Abs(d.X) <= 0 && d.Y < -senc)
                                            return true;
                                        return false;
                                    }
                                    else
                                        if (direccion == Direccion.AbajoIzquierda)
                                        {
                                            if (d.X < 0 && d.Y < 0 && -d.X + -d.Y > senc)
                                                return true;
                                            return false;
                                        }
                                        else
                                            if (direccion == Direccion.Izquierda)
                                            {
                                                if (Math.Abs(d.Y) <= 0 && d.X < -senc)
                                                    return true;
                                                return false;
                                            }
                                            else
                                                if (direccion == Direccion.ArribaIzquierda)
                                                {
                                                    if (d.X < 0 && d.Y > 0 && -d.X + d.Y > senc)
                                                        return true;
                                                    return false;
                                                }
                                                else return false;
            }
        }
        public static bool PulsadoHorizontal(Jugador jugador, Lado stick, Direccion direccion, float senc)
        {
            if (EstadosJug[(int)jugador] == null)
                return false;
            else
            {
                Vector2 d;
                if (stick == Lado.Izquierdo)
                    d = EstadosJug[(int)jugador].Actual.ThumbSticks.Left;
                else
                    d = EstadosJug[(int)jugador].Actual.ThumbSticks.Right;
                if (d == Vector2.Zero)
                    return false;
                else
                    if (direccion == Direccion.Izquierda)
                    {
                        if (d.X < -senc)
                            return true;
                        return false;
                    }
                    else
                        if (direccion == Direccion.Derecha)
                        {
                            if (d.X > senc)
                                return true;
                            return false;
                        }
                        else return false;
            }
        }

        public static void IgnoraHastaSoltar(Jugador jugador, Buttons boton)
        {
            buscarbotonnuevo = true;
            jugadorBuscado = jugador;
            botonBuscado = boton;
        }
        public static bool PresionadoRepetido( Keys tecla )
        {
            if ( RecienPresionado( tecla ) )
            {
                teclaBuscada = tecla;
                Cronto = new Cronometro();
                repiteTecla = false;
                return true;
            }
            else
                if ( !Pulsado( tecla ) )
                    return false;
                else
                {
                    if ( !repiteTecla && teclaBuscada == tecla && Cronto.tiempotranscurrido().TotalSeconds >= 0.6 )
                    {
                        repiteTecla = true;
                    }
                    else
                        if ( repiteTecla && teclaBuscada == tecla && Cronto.tiempotranscurrido().TotalSeconds >= 0.3 )
                        {
                            Cronto = new Cronometro();
                            return true;
                        }
                    return false;
                }

        }
        public static bool PresionadoRepetido( Jugador jugador, Buttons boton )
        {
            if ( EstadosJug[(int)jugador] == null )
                return false;

            if ( RecienPresionado( jugador, boton ) )
            {
                EstadosJug[(int)jugador].botonPulsado = boton;
                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                EstadosJug[(int)jugador].frenodeseguridad = false;
                return true;
            }
            else
                if ( !Pulsado( jugador, boton ) )
                    return false;
                else
                {
                    if ( !EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].botonPulsado == boton
                        && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= 0.6 )
                    {
                        EstadosJug[(int)jugador].frenodeseguridad = true;
                    }
                    else
                        if ( EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].botonPulsado == boton
                        && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= 0.3 )
                        {
                            EstadosJug[(int)jugador].Cronometro = new Cronometro();
                            return true;
                        }
                    return false;
                }
        }
        public static bool PresionadoRepetido(Jugador jugador, Lado stick, Direccion direccion, double veloc)
        {
            if (EstadosJug[(int)jugador] == null)
                return false;
            else
                if (RecienPresionado(jugador, stick, direccion, 0.3f)
                    || (EstadosJug[(int)jugador].direccion != direccion && Pulsado(jugador, stick, direccion, 0.3f)))
                {
                    EstadosJug[(int)jugador].direccion = direccion;
                    EstadosJug[(int)jugador].stick = stick;
                    EstadosJug[(int)jugador].Cronometro = new Cronometro();
                    EstadosJug[(int)jugador].frenodeseguridad = false;
                    return true;
                }
                else
                    if (!Pulsado(jugador, stick, direccion, 0.3f))
                        return false;
                    else
                    {
                        if (!EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= 0.5)
                        {
                            EstadosJug[(int)jugador].frenodeseguridad = true;
                        }
                        else
                            if (EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= veloc)
                            {
                                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                                return true;
                            }
                        return false;
                    }
        }
        public static bool PresionadoRepetido(Jugador jugador, Lado stick, Direccion direccion)
        {
            return PresionadoRepetido(jugador, stick, direccion, 0.1);
        }

        public static bool PresionadoRepetidoHorizontal(Jugador jugador, Lado stick, Direccion direccion, double veloc)
        {
            if (EstadosJug[(int)jugador] == null)
                return false;
            else
                if (RecienPresionadoHorizontal(jugador, stick, direccion, 0.3f)
                    || (EstadosJug[(int)jugador].direccion != direccion && PulsadoHorizontal(jugador, stick, direccion, 0.3f)))
                {
                    EstadosJug[(int)jugador].direccion = direccion;
                    EstadosJug[(int)jugador].stick = stick;
                    EstadosJug[(int)jugador].Cronometro = new Cronometro();
                    EstadosJug[(int)jugador].frenodeseguridad = false;
                    return true;
                }
                else
                    if (!PulsadoHorizontal(jugador, stick, direccion, 0.3f))
                        return false;
                    else
                    {
                        if (!EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= 0.5)
                        {
                            EstadosJug[(int)jugador].frenodeseguridad = true;
                        }
                        else
                            if (EstadosJug[(int)jugador].frenodeseguridad && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.tiempotranscurrido().TotalSeconds >= veloc)
                            {
                                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                                return true;
                            }
                        return false;
                    }
        }

        public static Vector2 StickDerecho(Jugador jugador)
        {
            if (EstadosJug[(int)jugador] == null)
                return Vector2.Zero;
            else
                return EstadosJug[(int)jugador].Actual.ThumbSticks.Right;
        }
        public static Vector2 StickIzquierdo(Jugador jugador)
        {
            if (EstadosJug[(int)jugador] == null)
                return Vector2.Zero;
            else
                return EstadosJug[(int)jugador].Actual.ThumbSticks.Left;
        }
        public static float GatilloDerecho(Jugador jugador)
        {
            if (EstadosJug[(int)jugador] == null)
                return 0;
            else
                return EstadosJug[(int)jugador].Actual.Triggers.Right;
        }
        public static float GatilloIzquierdo(Jugador jugador)
        {
            if (EstadosJug[(int)jugador] == null)
                return 0;
            else
                return EstadosJug[(int)jugador].Actual.Triggers.Left;
        }
    }
}
