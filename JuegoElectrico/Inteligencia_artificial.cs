/*
 * Caps how hard a computer-driven car may accelerate, from its level and the track pieces ahead,
 * then hands the move to Correr.Avanza. Level 2 slows only on a curve it is already on, and higher
 * levels always keep 1.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JuegoElectrico
{
    public class IA
    {
        int nivel;

        public IA(int nv)
        {
            nivel = nv;
        }

        public Boolean Avanza(Coche coche, List<Pista> circuito, double tiempo)
        {
            float maxAcelera = 1f;

            // At level 1 or below the nearest curve wins: 0.2 on a curve, 0.3 if the next piece is
            // one, 0.5 if it is two ahead.
            if (nivel <= 1)
            {
                if (coche.pistaActual.tipo == TipoPista.Curva)
                    maxAcelera = 0.2f;
                else if (Pista.SiguientePista(circuito, coche, 1).tipo == TipoPista.Curva)
                    maxAcelera = 0.3f;
                else if (Pista.SiguientePista(circuito, coche, 2).tipo == TipoPista.Curva)
                    maxAcelera = 0.5f;
            }
            else if (nivel == 2)
            {
                if (coche.pistaActual.tipo == TipoPista.Curva)
                    maxAcelera = 0.2f;
            }

            return Correr.Avanza(coche, circuito, tiempo, maxAcelera);
        }
    }
}
