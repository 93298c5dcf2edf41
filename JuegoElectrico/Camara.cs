/*
 * Keeps a free-moving 3D camera as a position, a heading and a vertical tilt offset, and derives
 * from them the point looked at and the XNA view and projection matrices. Each move or turn method
 * scales its step by the frame's elapsed seconds, changes Posicion, Orientacion or Inclinacion,
 * then calls Actualizar, which rebuilds Objetivo and both matrices. Enfocar and CambiarModoVista
 * set the position and rebuild the matrices without deriving the target from the angles. Callers
 * read the public Vista and Proyeccion after these calls.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace JuegoElectrico
{
    class Camara
    {
        public Vector3 Posicion;             // posición de la cámara
        public Vector3 Objetivo;             // hacia donde observa la cámara
        /// <summary>
        /// Heading in radians; 0 looks toward -Z and larger values turn toward +X.
        /// </summary>
        public float Orientacion;         // ángulo de orientación
        /// <summary>
        /// Not an angle: Actualizar adds it to the target's height over a one-unit horizontal step,
        /// so the [-1, 1] clamp allows at most 45° up or down.
        /// </summary>
        public float Inclinacion;         // ángulo de inclinación
        private float velocidad;       // velocidad de desplazamiento
        private float velocidadGiro;        // velocidad de rotación
        public float RelacionAspecto;
        public float CampoVision;
        public Matrix Proyeccion;             // matriz de proyección
        public Matrix Vista;             // matriz de visión
        /// <summary>
        /// Extra distance behind the focused point, set per view mode and used by Enfocar.
        /// </summary>
        private float distanciaExtra = 0;
        private int modoVista = 0;
        public Camara(Vector3 posicion, float relacionAspecto)
        {
            Posicion = posicion;
            // The first target is one unit toward -Z at height 0 on the X = 0 line, not relative
            // to Posicion.X or Y; the first move call replaces it.
            Objetivo = new Vector3(0, 0, Posicion.Z - 1);
            Orientacion = 0;
            Inclinacion = 0;
            velocidad = 50;
            velocidadGiro = 2;
            RelacionAspecto = relacionAspecto;
            CampoVision = 45;
            Proyeccion = CalcularProyeccion();
            Vista = CalcularVista();
        }
        public Camara(Vector3 posicion, float relacionAspecto, float campoVision)
        {
            Posicion = posicion;
            Objetivo = new Vector3(0, 0, Posicion.Z - 1);
            Orientacion = 0;
            Inclinacion = 0;
            velocidad = 50;
            velocidadGiro = 2;
            RelacionAspecto = relacionAspecto;
            CampoVision = campoVision;
            Proyeccion = CalcularProyeccion();
            Vista = CalcularVista();
        }
        public void Avanzar(GameTime tiempo)      // Avanzar
        {
            // Step is speed × seconds: at 60 frames per second and heading 0, Z changes by -50/60
            // ≈ -0.83 units.
            Posicion.X += (float)Math.Sin(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Posicion.Z -= (float)Math.Cos(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void Retroceder(GameTime tiempo)      // Retroceso
        {
            // Adding 2π leaves sine and cosine unchanged, so this is the exact reverse of
            // Avanzar's step.
            Posicion.X -= (float)Math.Sin(Orientacion + (float)Math.PI * 2) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Posicion.Z += (float)Math.Cos(Orientacion + (float)Math.PI * 2) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void DesplazarIzquierda(GameTime tiempo)       // Izquierda
        {
            // Heading minus 90° points left: at heading 0, sin(-π/2) = -1 lowers X at half speed
            // and Z stays.
            Posicion.X += (float)Math.Sin(Orientacion - MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Posicion.Z -= (float)Math.Cos(Orientacion - MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void DesplazarDerecha(GameTime tiempo)      // Derecha
        {
            Posicion.X += (float)Math.Sin(Orientacion + MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Posicion.Z -= (float)Math.Cos(Orientacion + MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void RotarIzquierda(GameTime tiempo)      // Girar a la izquierda
        {
            // At 2 radians per second a full turn takes about 3.1 seconds.
            Orientacion -= (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            Actualizar();
        }
        public void RotarDerecha(GameTime tiempo)      // Girar a la derecha
        {
            Orientacion += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            Actualizar();
        }
        public void Subir(GameTime tiempo)      // Subir
        {
            Posicion.Y += velocidad / 2 * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void Bajar(GameTime tiempo)      // Bajar
        {
            Posicion.Y -= velocidad / 2 * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void InclinarArriba(GameTime tiempo)      // Inclinar hacia arriba
        {
            Inclinacion += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            if (Inclinacion > 1) Inclinacion = 1;
            Actualizar();
        }
        public void InclinarAbajo(GameTime tiempo)      // Inclinar hacia abajo
        {
            Inclinacion -= (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            if (Inclinacion < -1) Inclinacion = -1;
            Actualizar();
        }
        public void Desplazar(Vector2 movimiento, GameTime tiempo)
        {
            // movimiento.Y is the forward amount and movimiento.X the rightward amount, both at
            // full speed; at heading 0, X = 1 moves +X and Y = 1 moves -Z.
            Posicion.X += (float)Math.Sin(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.Y;
            Posicion.Z -= (float)Math.Cos(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.Y;
            Posicion.X += (float)Math.Cos(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.X;
            Posicion.Z += (float)Math.Sin(Orientacion) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.X;
            Actualizar();
        }
        public void Rotar(Vector2 giro, GameTime tiempo)
        {
            Orientacion += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro * giro.X;
            Inclinacion += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro * giro.Y;
            if (Inclinacion > 1) Inclinacion = 1;
            if (Inclinacion < -1) Inclinacion = -1;
            Actualizar();
        }
        public void VistaCenital()
        {
            Orientacion = 0;
            // -90 is outside the [-1, 1] range the tilt methods keep, so Actualizar puts the
            // target 90 units below and one unit toward -Z, a nearly vertical view down from
            // height 200.
            Inclinacion = -90;
            Posicion = new Vector3(0, 200, 0);
            Actualizar();
        }
        public void CambiarModoVista()
        {
            // modoVista starts at 0, so the first call selects mode 1; over a full cycle the Z
            // shifts (+10, +10, -20) cancel out while the height goes 35, 50, 20.
            modoVista++;
            if (modoVista >= 3) modoVista = 0;
            switch (modoVista)
            {
                case 0:
                    Posicion.Y = 20;
                    Posicion.Z -= 20;
                    distanciaExtra = 0;
                    break;
                case 1:
                    Posicion.Y = 35;
                    Posicion.Z += 10;
                    distanciaExtra = 10;
                    break;
                case 2:
                    Posicion.Y = 50;
                    Posicion.Z += 10;
                    distanciaExtra = 20;
                    break;
            }
            // Objetivo is not recomputed here, so the matrices keep looking at the previous target
            // until the next move or Enfocar call.
            Proyeccion = CalcularProyeccion();
            Vista = CalcularVista();
        }
        public void LimitarPosicion(Vector2 minimo, Vector2 maximo)
        {
            // The Y of each bound vector limits world Z, not height.
            if (Posicion.X < minimo.X) Posicion.X = minimo.X; else if (Posicion.X > maximo.X) Posicion.X = maximo.X;
            if (Posicion.Z < minimo.Y) Posicion.Z = minimo.Y; else if (Posicion.Z > maximo.Y) Posicion.Z = maximo.Y;
            Actualizar();
        }
        private void Actualizar()
        {
            Objetivo.X = Posicion.X + (float)Math.Sin(Orientacion);
            Objetivo.Z = Posicion.Z - (float)Math.Cos(Orientacion);
            Objetivo.Y = Posicion.Y + Inclinacion;
            // Projection depends only on CampoVision and RelacionAspecto; rebuilding it here makes
            // changes to those public fields apply on the next move.
            Proyeccion = CalcularProyeccion();
            Vista = CalcularVista();
        }
        public Matrix CalcularVista()
        {
            return (Matrix.CreateLookAt(Posicion, Objetivo, Vector3.Up));
        }
        public Matrix CalcularProyeccion()
        {
            // CampoVision is in degrees; the near and far planes are 1 and 10000 units.
            return (Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(CampoVision), RelacionAspecto,
                1f, 10000f));
        }
        public void Enfocar(Vector3 objetivo)
        {
            // The camera keeps its height, lines up with the point in X, sits 50 + distanciaExtra
            // units toward +Z from it and looks straight at it; the next move call replaces this
            // target with one derived from the angles.
            Objetivo = objetivo;
            Posicion.X = objetivo.X;
            Posicion.Z = objetivo.Z + 50 + distanciaExtra;
            Proyeccion = CalcularProyeccion();
            Vista = CalcularVista();
        }
        public void AcercarA(Vector3 destino, float maximo, GameTime tiempo)
        {
            // Each world axis gets the distance to destino, capped at maximo and signed toward it,
            // with Z negated because forward is -Z. maximo caps the factor Desplazar multiplies by
            // speed and seconds, not the distance moved. At heading 0, from X 0, Z 10 toward X 3,
            // Z 0 with maximo 1: movimiento (1, 1), moving +X and -Z by 50 × seconds each.
            Vector2 movimiento = Vector2.Zero;
            if (Posicion.X > destino.X) movimiento.X = -Math.Min(maximo, Posicion.X - destino.X);
            else if (Posicion.X < destino.X) movimiento.X = Math.Min(maximo, destino.X - Posicion.X);
            if (Posicion.Z > destino.Z) movimiento.Y = Math.Min(maximo, Posicion.Z - destino.Z);
            else if (Posicion.Z < destino.Z) movimiento.Y = -Math.Min(maximo, destino.Z - Posicion.Z);
            // Desplazar mueve según la orientación: se pasa el movimiento del mundo a ejes de la cámara
            movimiento = new Vector2((float)Math.Cos(Orientacion) * movimiento.X - (float)Math.Sin(Orientacion) * movimiento.Y, (float)Math.Sin(Orientacion) * movimiento.X + (float)Math.Cos(Orientacion) * movimiento.Y);
            Desplazar(movimiento, tiempo);
        }
    }
}
