using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    class Audio
    {
        //////////////////////////////////////////////  V A R I A B L E S
        public static AudioEngine AudioEngine;
        public static WaveBank WaveBank;
        public static SoundBank SoundBank;

        public static short MusicVolume = 10;
        public static short EffectsVolume = 10;
        public static bool InitDone = false;
        public static ref short VolumenSonidos => ref EffectsVolume;
        public static ref short ll1ll => ref MusicVolume;
        public static ref short ll1lI => ref EffectsVolume;
        public static ref SoundBank ll1II => ref SoundBank;
        public static void ll11I() { MusicUp(); }
        public static void lIlll() { MusicDown(); }
        public static void lIl1l() { EffectUp(); }
        public static void lIl11() { EffectDown(); }
        public static ref bool Inicializado => ref InitDone;
        public static AudioEngine Motor => AudioEngine;
        public static void CargarSonidos() { Init(); }
        public static void ActualizarVolumenCanciones(int efectos, int musica) { SetVolumen(efectos, musica); }

        public static void Init()
        {
            AudioEngine = new AudioEngine("Content/Audio/MotorAudio.xgs");
            WaveBank = new WaveBank(AudioEngine, "Content/Audio/Banco Wave.xwb");
            SoundBank = new SoundBank(AudioEngine, "Content/Audio/Banco Sonido.xsb");

            AudioEngine.GetCategory("Menu").SetVolume(0.7f);
         
            InitDone = true;
        }

        //////////////////////////////////////////////  C O N T R O L   d e   V o l u m e n 
        public static void MusicUp(short Increment)
        {
            MusicVolume += Increment;
            if (MusicVolume > 10)
                MusicVolume = 10;
            AudioEngine.GetCategory("Music").SetVolume(((float)(MusicVolume / 10.0)));
        }

        public static void MusicUp()
        {
            MusicUp(1);
        }
        public static void MusicDown(short Increment)
        {
            MusicVolume -= Increment;
            if (MusicVolume < 0)
                MusicVolume = 0;
            AudioEngine.GetCategory("Music").SetVolume(((float)(MusicVolume / 10.0)));
        }

        public static void MusicDown()
        {
            MusicDown(1);
        }

        public static void MusicTo(float Increment)
        {
            MusicVolume = (short)(10 * Increment);
            AudioEngine.GetCategory("Music").SetVolume(((float)(Increment)));
        }

        public static void EffectTo(float Increment)
        {
            EffectsVolume = (short)(10 * Increment);
            AudioEngine.GetCategory("Fx").SetVolume(((float)(Increment)));
            SoundEffect.MasterVolume = ((float)(EffectsVolume / 10.0));

        }

        public static void EffectUp(short Increment)
        {
            EffectsVolume += Increment;
            if (EffectsVolume > 10)
                EffectsVolume = 10;
            AudioEngine.GetCategory("Fx").SetVolume(((float)(EffectsVolume / 10.0)));
            SoundEffect.MasterVolume = ((float)(EffectsVolume / 10.0));
        }

        public static void EffectUp()
        {
            EffectUp(1);
        }
        public static void EffectDown(short Increment)
        {
            EffectsVolume -= Increment;
            if (EffectsVolume < 0)
                EffectsVolume = 0;
            AudioEngine.GetCategory("Fx").SetVolume(((float)(EffectsVolume / 10.0)));
            SoundEffect.MasterVolume = ((float)(EffectsVolume / 10.0));
        }

        public static void EffectDown()
        {
            EffectDown(1);
        }

        public static void SetVolumen(int _EffectsVolume, int _MusicVolume)
        {
            
            EffectsVolume = (short)_EffectsVolume;
            if (EffectsVolume > 10)
                EffectsVolume = 10;
            if (EffectsVolume < 0)
                EffectsVolume = 0;
            MusicVolume = (short)_MusicVolume;
            if (MusicVolume > 10)
                MusicVolume = 10;
            if (MusicVolume < 0)
                MusicVolume = 0;
            AudioEngine.GetCategory("Fx").SetVolume(((float)(EffectsVolume / 10.0)));
            AudioEngine.GetCategory("Music").SetVolume(((float)(MusicVolume / 10.0)));
            SoundEffect.MasterVolume = ((float)(EffectsVolume / 10.0));
        }
    }
}
