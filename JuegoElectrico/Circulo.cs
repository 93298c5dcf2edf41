using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    class Circulo
    {
        public Vector2 Centro;
        public float Radio;

        public Circulo(Vector2 centro, float radio)
        {
            Centro = centro;
            Radio = radio;
        }

        public static bool Colisionan(Circulo primero, Circulo segundo)
        {
            return primero.Radio + segundo.Radio >= Vector2.Distance(primero.Centro, segundo.Centro);
        }
    }
}
