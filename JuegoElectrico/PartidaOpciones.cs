/*
 * Carries match settings: split screen on or off and a lap count.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    public class PartidaOpciones
    {
        public Boolean pantallaDividida;
        public int numeroVueltas;

        /// <summary>
        /// The lap count defaults to 0 when only split screen is given.
        /// </summary>
        public PartidaOpciones(Boolean panDiv)
        {
            pantallaDividida = panDiv;
            numeroVueltas = 0;
        }

        public PartidaOpciones(Boolean panDiv, int numVueltas)
        {
            pantallaDividida = panDiv;
            numeroVueltas = numVueltas;
        }
    }
}
