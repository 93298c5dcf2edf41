/*
 * Exposes one static random generator, seeded with the clock's current millisecond (0–999).
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    public static class Aleatorio
    {
        public static System.Random aleatorio = new System.Random(DateTime.Now.Millisecond);
    }
}
