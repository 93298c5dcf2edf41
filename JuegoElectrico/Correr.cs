using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;


namespace JuegoElectrico
{
    class Correr
    {
        public static bool Avanza(Coche coche, List<Pista> circuito, double tiempo, float fuerza)
        {
            bool metaPasada = false;
            if (coche.fueraDePista == 0)
            {
                //calculo calculo posicion actual XYZ
                Vector3 posicion_antigua = coche.pistaActual.PosicionEnPista(coche, coche.invertirDireccion);

                float fuerza_motor_ajustada = coche.fuerza_motor * fuerza,
                frenada_ajustada = coche.frenada,
                peso_ajustado = coche.peso,
                rozamiento = coche.velocidad * 1;
                float velocidad_antigua = coche.velocidad;

                //calculo velocidad de coche tenindo elcuenta fuerza de motor y resistencia al aire
                coche.velocidad += (((fuerza_motor_ajustada - frenada_ajustada) / peso_ajustado) - rozamiento) * (float)tiempo;
                //inercia
                if (coche.velocidad < 0.001) coche.velocidad = 0;

                //calculo distancia recorrida en intervalo de tiempo
                coche.distancia += (velocidad_antigua + coche.velocidad) / 2;

                //si castamos una pista y pasamos a la siguiente pista
                //primero comprobamos si la hemos pasado para no perder el recorrido
                while (coche.distancia >= coche.pistaActual.DistanciaDePista(coche.carril, coche.invertirDireccion))
                {
                    //comprobamos si es la linera de meta
                    if (coche.pistaActual.tipo == TipoPista.Meta) metaPasada = true;
                    //reajustamos la distancia
                    coche.distancia -= coche.pistaActual.DistanciaDePista(coche.carril, coche.invertirDireccion);

                    int indiceSiguiente = circuito.IndexOf(coche.pistaActual);
                    //calculamos el indice de la siguiente pista
                    if (!coche.invertirDireccion)
                    {
                        indiceSiguiente++;
                        if (indiceSiguiente >= circuito.Count) indiceSiguiente = 0;
                    }
                    else
                    {
                        indiceSiguiente--;
                        if (indiceSiguiente < 0) indiceSiguiente = circuito.Count - 1;
                    }
                    //cambiamos de carril si es cruce
                    if (coche.pistaActual.tipo == TipoPista.Cruce)
                    {
                        if (coche.carril == 1) coche.carril = 2; else coche.carril = 1;
                    }
                    //pasamos a la siguiente pista
                    coche.pistaActual = circuito[indiceSiguiente];
                }

                //calculamos posivion en pista nueva
                Vector3 posicion_nueva = coche.pistaActual.PosicionEnPista(coche, coche.invertirDireccion);

                //orientacion del coche en radianes
                float giro_antiguo = coche.giro;

                if (posicion_nueva != posicion_antigua)  //si se mueve que varie la orientacion
                {
                    Vector3 distancia_recorrida_en_pista = posicion_nueva - posicion_antigua;
                    if (distancia_recorrida_en_pista.X == 0)
                    {
                        if (distancia_recorrida_en_pista.Z < 0) coche.giro = 0;
                        else coche.giro = MathHelper.Pi;
                    }
                    else if (distancia_recorrida_en_pista.Z == 0)
                    {
                        if (distancia_recorrida_en_pista.X < 0) coche.giro = MathHelper.PiOver2;
                        else coche.giro = 3 * MathHelper.PiOver2;
                    }
                    else
                    {
                        coche.giro = -(float)Math.Atan(distancia_recorrida_en_pista.Z / distancia_recorrida_en_pista.X);

                        if (distancia_recorrida_en_pista.X < 0) coche.giro += MathHelper.PiOver2;
                        else coche.giro -= MathHelper.PiOver2;
                    }

                    coche.giro = AngleHelper.NormalizarAngulo(coche.giro);
                }
                //derrape
                if (coche.velocidad > 0)
                {
                    coche.giro_desviacion += AngleHelper.DiferenciaAngulos(coche.giro, giro_antiguo) * coche.indice_derrape;

                    if (coche.giro_desviacion >= 0.02f) coche.giro_desviacion -= 1.2f * (float)tiempo;
                    else if (coche.giro_desviacion <= -0.02f) coche.giro_desviacion += 1.2f * (float)tiempo;
                    else coche.giro_desviacion = 0;
                }

                //paso por curva en recta o excede agarre
                if (Math.Abs(AngleHelper.DiferenciaAngulos(coche.giro, giro_antiguo)) >= coche.indice_salidaRecta* tiempo && coche.pistaActual.tipo!= TipoPista.Cruce)
                {
                    coche.fueraDePista = 1;
                    coche.fueraDePistaPosicion = posicion_nueva;
                }
                else if (Math.Abs(coche.giro_desviacion) > coche.indice_agarre)
                {
                    coche.fueraDePista = 2;
                    coche.fueraDePistaPosicion = posicion_nueva;
                }
            }

            //si el coche esta fuera de pista
            if (coche.fueraDePista > 0)
            {
                coche.fueraDePistaTiempo += tiempo;

                //perdida de velocidad
                float rozamiento = coche.velocidad * 1;
                coche.velocidad += ((-0.5f) - rozamiento) * (float)tiempo;
                //inercia
                if (coche.velocidad < 0.001) coche.velocidad = 0;

                //cambiamos posicion
                coche.fueraDePistaPosicion.X -= (float)Math.Sin(coche.giro - coche.giro_desviacion) * coche.velocidad;
                coche.fueraDePistaPosicion.Z -= (float)Math.Cos(coche.giro - coche.giro_desviacion) * coche.velocidad;

                if (coche.fueraDePista == 2)
                {
                    //inclinacion 
                    if (coche.giro_desviacion < 0)coche.inclinacionY -= 0.1f*coche.velocidad;
                    else coche.inclinacionY += 0.1f * coche.velocidad;
                }
            }

            //girar ruedas
            coche.rotacion_rueda += 0.5f* coche.velocidad;
            if (coche.rotacion_rueda >= MathHelper.TwoPi)coche.rotacion_rueda = 0;

            return metaPasada;
        }
    }

    // El coche de la física de Correr (la usan IA, Pista y Editor); la partida usa Car.
    public class Coche
    {
        public Pista pistaActual;
        public float distancia, velocidad, fuerza_motor, frenada, peso, giro, giro_desviacion, indice_derrape, indice_agarre, indice_salidaRecta, inclinacionY, rotacion_rueda;
        public int carril, fueraDePista;
        public bool invertirDireccion;
        public Vector3 fueraDePistaPosicion;
        public double fueraDePistaTiempo;

        public Coche(Pista pista, float dist, int carrilInicial, bool invertir = false)
        {
            pistaActual = pista;
            distancia = dist;
            carril = carrilInicial;
            invertirDireccion = invertir;
        }
    }
}
