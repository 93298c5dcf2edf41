/*
 * Collects gamepad and keyboard input once per frame and answers queries about it: whether a
 * button, key or stick direction is held, was just pressed, or should fire as an auto-repeat.
 * Actualiza must run each frame before any query, because it shifts each registered player's
 * snapshot and the keyboard snapshot from current to previous and then reads fresh state; every
 * "just pressed" test compares those two snapshots. Players live in the EstadosJug slots, filled
 * by DefinirJugador, and each slot carries its own pad index, snapshots and repeat timer. Keyboard
 * repeat uses static fields instead. IgnoraHastaSoltar masks one player's button in Pulsado until
 * Actualiza sees it released.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    class EntradaMando
    {
        /// <summary>
        /// Per-player slot holding the pad that feeds it, the last two snapshots, and the repeat
        /// state shared by this player's PresionadoRepetido overloads. Button and stick repeats
        /// share the same Cronometro and repitiendo flag.
        /// </summary>
        public class EstadoMando
        {
            public Microsoft.Xna.Framework.PlayerIndex Mando = PlayerIndex.One;
            public GamePadState Viejo;
            public GamePadState Actual;
            public Buttons botonPulsado;
            public Direccion direccion;
            public Lado stick;
            public Cronometro Cronometro;
            public bool repitiendo;
        }
        /// <summary>
        /// Keyboard snapshots from the previous and the current Actualiza call;
        /// RecienPresionado(Keys) compares them.
        /// </summary>
        static KeyboardState teclasViejas;
        static KeyboardState teclasActuales;
        /// <summary>
        /// Repeat state for PresionadoRepetido(Keys): the key last newly pressed, the timer since
        /// its press or last repeat, and whether the initial delay has passed. Only one key is
        /// tracked at a time.
        /// </summary>
        static Keys teclaBuscada;
        static Cronometro cronometroTecla;
        static bool repiteTecla;
        /// <summary>
        /// Button and player masked by IgnoraHastaSoltar while ignorandoBoton is true.
        /// </summary>
        static Buttons botonIgnorado;
        static Jugador jugadorIgnorado;

        /// <summary>
        /// Indexed by (int)Jugador. A slot stays null until DefinirJugador fills it, and most
        /// queries return false, 0 or Vector2.Zero for a null slot.
        /// </summary>
        public static EstadoMando[] EstadosJug = new EstadoMando[ 4 ];

        static bool ignorandoBoton = false;

        /// <summary>
        /// Replaces the slot with a fresh state, which clears any repeat state. Both snapshots
        /// start as default GamePadState, so a button already held now reads as newly pressed after
        /// the next Actualiza.
        /// </summary>
        public static void DefinirJugador( Jugador jugador, PlayerIndex indice )
        {
            EstadosJug[(int)jugador] = new EstadoMando();
            EstadosJug[(int)jugador].Mando = indice;
        }

        /// <summary>
        /// Scans pads One to Four in order and returns the index of the first one holding Start or
        /// A, or -1 if none does. It reads live pad state rather than the snapshots, so it works
        /// before any player is registered.
        /// </summary>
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
        /// <summary>
        /// Same scan as BuscaMandoInicio, but it only checks the A button.
        /// </summary>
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
        /// <summary>
        /// player only advances when the current pad is not pressing the button, so the loop ends
        /// on the first hit or after pad Four.
        /// </summary>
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
    
        /// <summary>
        /// Call once per frame, before any query. Unregistered slots are skipped.
        /// </summary>
        public static void Actualiza()
        {
            for ( int i = 0; i < 4; i++ )
            {
                if ( EstadosJug[i] != null )
                {
                    // Viejo must be copied before Actual is overwritten. Otherwise both would hold
                    // the new state and nothing would ever read as newly pressed.
                    EstadosJug[i].Viejo = EstadosJug[i].Actual;
                    EstadosJug[i].Actual = GamePad.GetState( EstadosJug[i].Mando );
                }
            }
            teclasViejas = teclasActuales;
            teclasActuales = Keyboard.GetState();

            // Lifts the mask as soon as the ignored button reads up in the fresh snapshot, so the
            // next press reaches Pulsado again.
            if ( ignorandoBoton && !EstadosJug[(int)jugadorIgnorado].Actual.IsButtonDown( botonIgnorado ) )
            {
                ignorandoBoton = false;
            }


        }
        /// <summary>
        /// True only on the update where the key goes from up to down. If the key stays held, it
        /// returns false from the next update on.
        /// </summary>
        public static bool RecienPresionado(Keys tecla)
        {
            return teclasActuales.IsKeyDown( tecla ) && !teclasViejas.IsKeyDown( tecla );
        }
        /// <summary>
        /// Edge test on the player's two snapshots. Unlike Pulsado, it checks neither for a null
        /// slot nor for the IgnoraHastaSoltar mask.
        /// </summary>
        public static bool RecienPresionado(Jugador jugador, Buttons boton)
        {
            return EstadosJug[(int)jugador].Actual.IsButtonDown(boton) && !EstadosJug[(int)jugador].Viejo.IsButtonDown(boton);
        }
        /// <summary>
        /// A stick "press" requires the stick to have been near centre in the previous snapshot.
        /// For the left stick, the old |X|, |Y| and |X|+|Y| must each be at most senc; for the
        /// right stick they must be strictly below it. After that, the current position must pass
        /// the direction test.
        /// </summary>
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
            // Straight directions need the other axis to be exactly 0 and the main axis beyond
            // senc, so (0, 0.5) is Arriba. Diagonals need both signs right and |X|+|Y| > senc.
            // With senc 0.3, (0.2, 0.2) is ArribaDerecha (sum 0.4), while (0.1, 0.15) matches
            // nothing.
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
        /// <summary>
        /// Horizontal-only variant. Only the old X must be within senc, and only Izquierda and
        /// Derecha can match, judged on the current X alone. Any vertical movement neither blocks
        /// nor triggers it, and other directions always return false.
        /// </summary>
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
        /// <summary>
        /// Level test on the current keyboard snapshot only.
        /// </summary>
        public static bool Pulsado(Keys tecla)
        {
            return teclasActuales.IsKeyDown(tecla);
        }
        /// <summary>
        /// False for an unregistered slot, or while this exact player and button are masked by
        /// IgnoraHastaSoltar.
        /// </summary>
        public static bool Pulsado(Jugador jugador, Buttons boton)
        {
            if (EstadosJug[(int)jugador] == null || ( ignorandoBoton && jugadorIgnorado == jugador && botonIgnorado == boton ) )
                return false;
            else
                return EstadosJug[(int)jugador].Actual.IsButtonDown(boton);
        }
        /// <summary>
        /// Same direction tests as the stick overload of RecienPresionado, applied to the current
        /// snapshot only, with no condition on the previous one.
        /// </summary>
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
        /// <summary>
        /// Level counterpart of RecienPresionadoHorizontal: only the current X is compared with
        /// senc.
        /// </summary>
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

        /// <summary>
        /// Masks a single button for a single player; a later call replaces the previous mask.
        /// Actualiza clears it once that button reads up.
        /// </summary>
        public static void IgnoraHastaSoltar(Jugador jugador, Buttons boton)
        {
            ignorandoBoton = true;
            jugadorIgnorado = jugador;
            botonIgnorado = boton;
        }
        /// <summary>
        /// Key auto-repeat. A new press returns true at once and restarts the timer. While held,
        /// the call at 0.6 s or later only sets repiteTecla and returns false; the timer is still
        /// old, so the next call returns true and restarts it. After that it fires every 0.3 s,
        /// e.g. presses at about 0, 0.62, 0.92 and 1.22 s.
        /// </summary>
        public static bool PresionadoRepetido( Keys tecla )
        {
            if ( RecienPresionado( tecla ) )
            {
                teclaBuscada = tecla;
                cronometroTecla = new Cronometro();
                repiteTecla = false;
                return true;
            }
            else
                if ( !Pulsado( tecla ) )
                    return false;
                else
                {
                    // teclaBuscada == tecla ties the timer to this key. If another key was newly
                    // pressed since, holding this one yields no repeats.
                    if ( !repiteTecla && teclaBuscada == tecla && cronometroTecla.Transcurrido().TotalSeconds >= 0.6 )
                    {
                        repiteTecla = true;
                    }
                    else
                        if ( repiteTecla && teclaBuscada == tecla && cronometroTecla.Transcurrido().TotalSeconds >= 0.3 )
                        {
                            cronometroTecla = new Cronometro();
                            return true;
                        }
                    return false;
                }

        }
        /// <summary>
        /// Same timing as the key version, stored per player. The first press is detected with
        /// RecienPresionado, which ignores the IgnoraHastaSoltar mask, while the held checks go
        /// through Pulsado, which honours it.
        /// </summary>
        public static bool PresionadoRepetido( Jugador jugador, Buttons boton )
        {
            if ( EstadosJug[(int)jugador] == null )
                return false;

            if ( RecienPresionado( jugador, boton ) )
            {
                EstadosJug[(int)jugador].botonPulsado = boton;
                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                EstadosJug[(int)jugador].repitiendo = false;
                return true;
            }
            else
                if ( !Pulsado( jugador, boton ) )
                    return false;
                else
                {
                    // botonPulsado == boton ties the shared timer to this button. A newer press of
                    // another button, or a stick repeat that reset Cronometro, stops repeats for
                    // this one.
                    if ( !EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].botonPulsado == boton
                        && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= 0.6 )
                    {
                        EstadosJug[(int)jugador].repitiendo = true;
                    }
                    else
                        if ( EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].botonPulsado == boton
                        && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= 0.3 )
                        {
                            EstadosJug[(int)jugador].Cronometro = new Cronometro();
                            return true;
                        }
                    return false;
                }
        }
        /// <summary>
        /// Stick repeat with a fixed 0.3 threshold, a 0.5 s initial delay and then one repeat every
        /// veloc seconds. Sliding into a different direction while held counts as a fresh press,
        /// because the stored direccion differs.
        /// </summary>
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
                    EstadosJug[(int)jugador].repitiendo = false;
                    return true;
                }
                else
                    if (!Pulsado(jugador, stick, direccion, 0.3f))
                        return false;
                    else
                    {
                        // Repeats continue only for the stick and direction stored at the last
                        // fresh press, since the timer belongs to them.
                        if (!EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= 0.5)
                        {
                            EstadosJug[(int)jugador].repitiendo = true;
                        }
                        else
                            if (EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= veloc)
                            {
                                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                                return true;
                            }
                        return false;
                    }
        }
        /// <summary>
        /// Uses a 0.1 s repeat interval after the 0.5 s delay.
        /// </summary>
        public static bool PresionadoRepetido(Jugador jugador, Lado stick, Direccion direccion)
        {
            return PresionadoRepetido(jugador, stick, direccion, 0.1);
        }

        /// <summary>
        /// Horizontal counterpart of the stick repeat: only X is tested, with the same 0.3
        /// threshold, 0.5 s delay and veloc interval.
        /// </summary>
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
                    EstadosJug[(int)jugador].repitiendo = false;
                    return true;
                }
                else
                    if (!PulsadoHorizontal(jugador, stick, direccion, 0.3f))
                        return false;
                    else
                    {
                        if (!EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= 0.5)
                        {
                            EstadosJug[(int)jugador].repitiendo = true;
                        }
                        else
                            if (EstadosJug[(int)jugador].repitiendo && EstadosJug[(int)jugador].stick == stick
                            && EstadosJug[(int)jugador].direccion == direccion && EstadosJug[(int)jugador].Cronometro.Transcurrido().TotalSeconds >= veloc)
                            {
                                EstadosJug[(int)jugador].Cronometro = new Cronometro();
                                return true;
                            }
                        return false;
                    }
        }

        /// <summary>
        /// Raw current vector from the latest snapshot, with no dead zone applied; Vector2.Zero for
        /// an unregistered slot.
        /// </summary>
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
        /// <summary>
        /// Current trigger value from the latest snapshot, or 0 for an unregistered slot.
        /// </summary>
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
