// Stands in for an Xbox 360 game pad on machines that have none: an SDL virtual game controller
// (through the libSDL2 that MonoGame DesktopGL uses) whose buttons, triggers and sticks follow
// keys. Not an XNA type. Main calls MandoTeclado.Conectar(game) right after constructing the game
// (SDL is initialised in the Game constructor) and before Run(). It attaches nothing when SDL
// already sees a real game controller. SDL calls the pad's Update callback from
// SDL_JoystickUpdate, at the start of each frame's event pump, so the keys are copied to the pad
// before Game.Update reads GamePad.GetState. The callback reads SDL's own keyboard state, which
// that same pump has already updated (MonoGame's Keyboard.GetState would still hold the previous
// frame there, one frame late). While the Guide keyboard is open the pad rests.
//
// Keys (none of them is read by the game itself, which uses Escape, Enter, arrows, Space, B,
// W/A/S/D, Q/E, T/G/Y/H):
//   A Z · B X · X C · Y V · Start P · Back Backspace · LB U · RB O · LT 7 · RT 9 (full while held)
//   left stick I/J/K/L (up/left/down/right) · L3 M
//   right stick Home/Delete/End/PageDown (up/left/down/right) · R3 PageUp
//   d-pad 1 left · 2 up · 3 down · 4 right
// A second pad, for player 2 of the split screen, has its buttons and triggers on the function keys:
//   A F1 · B F2 · X F3 · Y F4 · Back F5 · Start F6 · LT F7 · RT F8 · d-pad F9 left · F10 up · F11 down · F12 right
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    public static class MandoTeclado
    {
        private const string Sdl = "libSDL2-2.0.so.0";

        // SDL_GameControllerButton index of each key, for each pad.
        private static readonly (Keys tecla, int boton)[][] Botones =
        {
            new[]
            {
                (Keys.Z, 0), (Keys.X, 1), (Keys.C, 2), (Keys.V, 3),         // A B X Y
                (Keys.Back, 4), (Keys.P, 6),                                  // Back, Start
                (Keys.M, 7), (Keys.PageUp, 8),                                // L3, R3
                (Keys.U, 9), (Keys.O, 10),                                    // LB, RB
                (Keys.D2, 11), (Keys.D3, 12), (Keys.D1, 13), (Keys.D4, 14),   // d-pad up down left right
            },
            new[]
            {
                (Keys.F1, 0), (Keys.F2, 1), (Keys.F3, 2), (Keys.F4, 3), (Keys.F5, 4), (Keys.F6, 6),
                (Keys.F10, 11), (Keys.F11, 12), (Keys.F9, 13), (Keys.F12, 14),
            },
        };

        // Left stick, right stick: negative and positive key of each axis; then LT, RT.
        private static readonly (Keys negativo, Keys positivo)[][] Ejes =
        {
            new[]
            {
                (Keys.J, Keys.L), (Keys.I, Keys.K),               // left stick X, Y (SDL: down is +)
                (Keys.Delete, Keys.PageDown), (Keys.Home, Keys.End), // right stick X, Y
            },
            new (Keys, Keys)[0],
        };
        private static readonly Keys[] GatillosIzquierdos = { Keys.D7, Keys.F7 }, GatillosDerechos = { Keys.D9, Keys.F8 };

        private static UpdateCallback actualizar;   // kept alive: SDL holds a pointer to it
        private static readonly IntPtr[] mandos = new IntPtr[2];
        private static readonly int[][] codigosBotones = new int[2][], codigosEjes = new int[2][];   // SDL scancodes of the keys above
        private static readonly int[] codigoLT = new int[2], codigoRT = new int[2];

        /// <summary>Attaches the keyboard pad unless a real game controller is connected.
        /// Returns true when the keyboard pad is in use.</summary>
        public static bool Conectar(Game game)
        {
            if (game == null) throw new ArgumentNullException(nameof(game));
            if (mandos[0] != IntPtr.Zero) return true;
            try
            {
                if (GamePad.GetState(PlayerIndex.One).IsConnected) return false;
                for (int i = 0; i < SDL_NumJoysticks(); i++)
                    if (SDL_IsGameController(i)) return false;

                actualizar = Actualizar;
                game.Disposed += (s, e) => Array.Clear(mandos);   // SDL_Quit (game disposal) removes the pads
                for (int p = 0; p < mandos.Length; p++)
                {
                    codigosBotones[p] = Array.ConvertAll(Botones[p], b => Scancode(b.tecla));
                    codigosEjes[p] = new int[Ejes[p].Length * 2];
                    for (int i = 0; i < Ejes[p].Length; i++)
                    {
                        codigosEjes[p][2 * i] = Scancode(Ejes[p][i].negativo);
                        codigosEjes[p][2 * i + 1] = Scancode(Ejes[p][i].positivo);
                    }
                    codigoLT[p] = Scancode(GatillosIzquierdos[p]);
                    codigoRT[p] = Scancode(GatillosDerechos[p]);

                    IntPtr nombre = Marshal.StringToHGlobalAnsi("Keyboard Virtual Pad " + (p + 1));
                    int indice;
                    try
                    {
                        SDL_VirtualJoystickDesc d = new SDL_VirtualJoystickDesc
                        {
                            version = 1, type = 1 /* SDL_JOYSTICK_TYPE_GAMECONTROLLER */,
                            naxes = 6, nbuttons = 15, name = nombre, userdata = (IntPtr)p,
                            Update = Marshal.GetFunctionPointerForDelegate(actualizar),
                        };
                        indice = SDL_JoystickAttachVirtualEx(ref d);   // SDL copies the name
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(nombre);
                    }
                    if (indice < 0) return p > 0;
                    mandos[p] = SDL_JoystickOpen(indice);
                    if (mandos[p] == IntPtr.Zero)
                    {
                        SDL_JoystickDetachVirtual(indice);
                        return p > 0;
                    }
                }
                return true;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;   // no libSDL2 by that name (not DesktopGL on Linux): no keyboard pad
            }
        }

        // Called by SDL on the game thread, inside SDL_JoystickUpdate, for the pad given in userdata.
        private static void Actualizar(IntPtr userdata)
        {
            int p = (int)userdata;
            IntPtr mando = mandos[p];
            IntPtr teclas = SDL_GetKeyboardState(out int n);
            bool Pulsada(int codigo) => !Guide.IsVisible && codigo > 0 && codigo < n && Marshal.ReadByte(teclas, codigo) != 0;

            for (int i = 0; i < Botones[p].Length; i++)
                SDL_JoystickSetVirtualButton(mando, Botones[p][i].boton, Pulsada(codigosBotones[p][i]) ? (byte)1 : (byte)0);
            for (int eje = 0; eje < Ejes[p].Length; eje++)
                SDL_JoystickSetVirtualAxis(mando, eje, (short)((Pulsada(codigosEjes[p][2 * eje]) ? short.MinValue : 0)
                                                             + (Pulsada(codigosEjes[p][2 * eje + 1]) ? short.MaxValue : 0)));
            SDL_JoystickSetVirtualAxis(mando, 4, Pulsada(codigoLT[p]) ? short.MaxValue : short.MinValue);  // released = -32768
            SDL_JoystickSetVirtualAxis(mando, 5, Pulsada(codigoRT[p]) ? short.MaxValue : short.MinValue);
        }

        // The SDL scancode that currently types this key (SDL keycodes are the key's character,
        // or scancode | 1<<30 for keys without one).
        private static int Scancode(Keys tecla)
        {
            int codigo;
            if (tecla >= Keys.A && tecla <= Keys.Z) codigo = 'a' + (tecla - Keys.A);
            else if (tecla >= Keys.D0 && tecla <= Keys.D9) codigo = '0' + (tecla - Keys.D0);
            else if (tecla == Keys.Back) codigo = '\b';
            else if (tecla == Keys.Delete) codigo = 127;
            else if (tecla >= Keys.F1 && tecla <= Keys.F12) codigo = 0x4000003A + (tecla - Keys.F1);
            else if (tecla == Keys.Home) codigo = 0x4000004A;
            else if (tecla == Keys.PageUp) codigo = 0x4000004B;
            else if (tecla == Keys.End) codigo = 0x4000004D;
            else if (tecla == Keys.PageDown) codigo = 0x4000004E;
            else throw new ArgumentOutOfRangeException(nameof(tecla));
            int scancode = SDL_GetScancodeFromKey(codigo);
            // Layouts whose number row types other characters (AZERTY): use the number row itself.
            if (scancode == 0 && tecla >= Keys.D0 && tecla <= Keys.D9)
                scancode = tecla == Keys.D0 ? 39 : 30 + (tecla - Keys.D1);   // SDL_SCANCODE_1..9, 0
            return scancode;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void UpdateCallback(IntPtr userdata);

        [StructLayout(LayoutKind.Sequential)]
        private struct SDL_VirtualJoystickDesc   // SDL 2.24+, SDL_VIRTUAL_JOYSTICK_DESC_VERSION 1
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor_id, product_id, padding;
            public uint button_mask, axis_mask;
            public IntPtr name, userdata, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect;
        }

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_NumJoysticks();

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.Bool)]   // SDL_bool is a 4-byte int
        private static extern bool SDL_IsGameController(int joystick_index);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_JoystickAttachVirtualEx(ref SDL_VirtualJoystickDesc desc);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_JoystickDetachVirtual(int device_index);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SDL_JoystickOpen(int device_index);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SDL_GetKeyboardState(out int numkeys);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_GetScancodeFromKey(int key);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
    }
}
