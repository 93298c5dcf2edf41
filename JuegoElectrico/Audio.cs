/*
 * Loads the XACT audio engine, wave bank and sound bank once, then keeps music and effects volume
 * as whole levels from 0 to 10 in shared static fields. Each change is pushed to the "Music" or
 * "Fx" category as level divided by 10. Effect changes also set SoundEffect.MasterVolume, so
 * sounds played outside XACT follow the same level. Init must run before any volume method, since
 * each one reads AudioEngine.
 */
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
        /// <summary>
        /// Becomes true only after all three audio objects have loaded.
        /// </summary>
        public static bool InitDone = false;

        public static void Init()
        {
            AudioEngine = new AudioEngine("Content/Audio/MotorAudio.xgs");
            WaveBank = new WaveBank(AudioEngine, "Content/Audio/Banco Wave.xwb");
            SoundBank = new SoundBank(AudioEngine, "Content/Audio/Banco Sonido.xsb");

            // The "Menu" category stays at 0.7; no method in this class changes it afterwards.
            AudioEngine.GetCategory("Menu").SetVolume(0.7f);
         
            InitDone = true;
        }

        //////////////////////////////////////////////  C O N T R O L   d e   V o l u m e n 
        public static void MusicUp(short increment)
        {
            // The level is capped at 10: a level of 9 raised by 3 stores 10, which gives a
            // category volume of 1.0.
            MusicVolume += increment;
            if (MusicVolume > 10)
                MusicVolume = 10;
            // Dividing by 10.0 keeps the fraction, so level 7 gives 0.7; integer division would
            // give 0.
            AudioEngine.GetCategory("Music").SetVolume((float)(MusicVolume / 10.0));
        }

        public static void MusicUp()
        {
            MusicUp(1);
        }
        public static void MusicDown(short decrement)
        {
            MusicVolume -= decrement;
            if (MusicVolume < 0)
                MusicVolume = 0;
            AudioEngine.GetCategory("Music").SetVolume((float)(MusicVolume / 10.0));
        }

        public static void MusicDown()
        {
            MusicDown(1);
        }

        public static void MusicTo(float volume)
        {
            // The cast truncates: 0.75 stores level 7, while the category gets the exact 0.75.
            MusicVolume = (short)(10 * volume);
            AudioEngine.GetCategory("Music").SetVolume(volume);
        }

        public static void EffectTo(float volume)
        {
            EffectsVolume = (short)(10 * volume);
            AudioEngine.GetCategory("Fx").SetVolume(volume);
            // The master volume comes from the truncated level, not from the argument. So 0.75
            // sets "Fx" to 0.75 but MasterVolume to 0.7.
            SoundEffect.MasterVolume = (float)(EffectsVolume / 10.0);

        }

        public static void EffectUp(short increment)
        {
            EffectsVolume += increment;
            if (EffectsVolume > 10)
                EffectsVolume = 10;
            AudioEngine.GetCategory("Fx").SetVolume((float)(EffectsVolume / 10.0));
            SoundEffect.MasterVolume = (float)(EffectsVolume / 10.0);
        }

        public static void EffectUp()
        {
            EffectUp(1);
        }
        public static void EffectDown(short decrement)
        {
            EffectsVolume -= decrement;
            if (EffectsVolume < 0)
                EffectsVolume = 0;
            AudioEngine.GetCategory("Fx").SetVolume((float)(EffectsVolume / 10.0));
            SoundEffect.MasterVolume = (float)(EffectsVolume / 10.0);
        }

        public static void EffectDown()
        {
            EffectDown(1);
        }

        /// <summary>
        /// Both levels are clamped to 0 to 10 before they are applied, so a call with 15 and -2
        /// stores 10 and 0.
        /// </summary>
        public static void SetVolumen(int effectsVolume, int musicVolume)
        {
            
            EffectsVolume = (short)effectsVolume;
            if (EffectsVolume > 10)
                EffectsVolume = 10;
            if (EffectsVolume < 0)
                EffectsVolume = 0;
            MusicVolume = (short)musicVolume;
            if (MusicVolume > 10)
                MusicVolume = 10;
            if (MusicVolume < 0)
                MusicVolume = 0;
            AudioEngine.GetCategory("Fx").SetVolume((float)(EffectsVolume / 10.0));
            AudioEngine.GetCategory("Music").SetVolume((float)(MusicVolume / 10.0));
            SoundEffect.MasterVolume = (float)(EffectsVolume / 10.0);
        }
    }
}
