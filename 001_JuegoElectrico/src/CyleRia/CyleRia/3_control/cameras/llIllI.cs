using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace JuegoElectrico
{
    class Camara
    {
        public Vector3 ll1ll;             // posición de la cámara
        public Vector3 ll1lI;             // hacia donde observa la cámara
        public float ll1l1;         // ángulo de orientación
        public float ll1Il;         // ángulo de inclinación
        private float velocidad;       // velocidad de desplazamiento
        private float velocidadGiro;        // velocidad de rotación
        public float ll11l;
        public float ll11I;
        public Matrix ll111;             // matriz de proyección
        public Matrix lIlll;             // matriz de visión
        private float distanciaExtra = 0;
        private int modoVista = 0;
        // Nombres con que la leen Cargador (CamaraBase) y las pantallas de 002 (Camara)
        public ref Vector3 Eye => ref ll1ll;
        public ref Vector3 Target => ref ll1lI;
        public ref Matrix vista => ref lIlll;
        public ref Matrix proyeccion => ref ll111;
        public Matrix ObtenerVista() { return l1III(); }
        public Matrix ObtenerProyeccion() { return l1II1(); }
        public ref Vector3 posicion => ref ll1ll;
        public ref float rotacionVertical => ref ll1Il;
        public Matrix View() { return l1III(); }
        public Matrix Projection() { return l1II1(); }
        public void Adelante(GameTime tiempo) { lIl11(tiempo); }
        public void Atras(GameTime tiempo) { lIIlI(tiempo); }
        public void Izquierda(GameTime tiempo) { lIIIl(tiempo); }
        public void Derecha(GameTime tiempo) { lIII1(tiempo); }
        public void GirarIzquierda(GameTime tiempo) { lII1I(tiempo); }
        public void GirarDerecha(GameTime tiempo) { lI1ll(tiempo); }
        public void Arriba(GameTime tiempo) { lI1l1(tiempo); }
        public void Abajo(GameTime tiempo) { lI1II(tiempo); }
        public void GirarArriba(GameTime tiempo) { lI11l(tiempo); }
        public void GirarAbajo(GameTime tiempo) { lI111(tiempo); }
        public void Mover(Vector2 movimiento, GameTime tiempo) { l1llI(movimiento, tiempo); }
        public void Girar(Vector2 giro, GameTime tiempo) { l1lII(giro, tiempo); }
        public Camara(Vector3 posicion, float relacionAspecto)
        {
            ll1ll = posicion;
            ll1lI = new Vector3(0, 0, ll1ll.Z - 1);
            ll1l1 = 0;
            ll1Il = 0;
            velocidad = 50;
            velocidadGiro = 2;
            ll11l = relacionAspecto;
            ll11I = 45;
            ll111 = l1II1();
            lIlll = l1III();
        }
        public Camara(Vector3 posicion, float relacionAspecto, float campoVision)
        {
            ll1ll = posicion;
            ll1lI = new Vector3(0, 0, ll1ll.Z - 1);
            ll1l1 = 0;
            ll1Il = 0;
            velocidad = 50;
            velocidadGiro = 2;
            ll11l = relacionAspecto;
            ll11I = campoVision;
            ll111 = l1II1();
            lIlll = l1III();
        }
        public void lIl11(GameTime tiempo)      // Avanzar
        {
            ll1ll.X += (float)Math.Sin(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            ll1ll.Z -= (float)Math.Cos(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lIIlI(GameTime tiempo)      // Retroceso
        {
            ll1ll.X -= (float)Math.Sin(ll1l1 + (float)Math.PI * 2) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            ll1ll.Z += (float)Math.Cos(ll1l1 + (float)Math.PI * 2) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lIIIl(GameTime tiempo)       // Izquierda
        {
            ll1ll.X += (float)Math.Sin(ll1l1 - MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            ll1ll.Z -= (float)Math.Cos(ll1l1 - MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lIII1(GameTime tiempo)      // Derecha
        {
            ll1ll.X += (float)Math.Sin(ll1l1 + MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            ll1ll.Z -= (float)Math.Cos(ll1l1 + MathHelper.PiOver2) * (velocidad / 2) * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lII1I(GameTime tiempo)      // Girar a la izquierda
        {
            ll1l1 -= (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            Actualizar();
        }
        public void lI1ll(GameTime tiempo)      // Girar a la derecha
        {
            ll1l1 += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            Actualizar();
        }
        public void lI1l1(GameTime tiempo)      // Subir
        {
            ll1ll.Y += velocidad / 2 * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lI1II(GameTime tiempo)      // Bajar
        {
            ll1ll.Y -= velocidad / 2 * (float)tiempo.ElapsedGameTime.TotalSeconds;
            Actualizar();
        }
        public void lI11l(GameTime tiempo)      // Inclinar hacia arriba
        {
            ll1Il += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            if (ll1Il > 1) ll1Il = 1;
            Actualizar();
        }
        public void lI111(GameTime tiempo)      // Inclinar hacia abajo
        {
            ll1Il -= (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro;
            if (ll1Il < -1) ll1Il = -1;
            Actualizar();
        }
        public void l1llI(Vector2 movimiento, GameTime tiempo)
        {
            ll1ll.X += (float)Math.Sin(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.Y;
            ll1ll.Z -= (float)Math.Cos(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.Y;
            ll1ll.X += (float)Math.Cos(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.X;
            ll1ll.Z += (float)Math.Sin(ll1l1) * velocidad * (float)tiempo.ElapsedGameTime.TotalSeconds * movimiento.X;
            Actualizar();
        }
        public void l1lII(Vector2 giro, GameTime tiempo)
        {
            ll1l1 += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro * giro.X;
            ll1Il += (float)tiempo.ElapsedGameTime.TotalSeconds * velocidadGiro * giro.Y;
            if (ll1Il > 1) ll1Il = 1;
            if (ll1Il < -1) ll1Il = -1;
            Actualizar();
        }
        public void l1l1I()
        {
            ll1l1 = 0;
            ll1Il = -90;
            ll1ll = new Vector3(0, 200, 0);
            Actualizar();
        }
        public void l1l11()
        {
            modoVista++;
            if (!(modoVista < 3)) modoVista = 0;
            switch (modoVista)
            {
                case 0:
                    ll1ll.Y = 20;
                    ll1ll.Z -= 20;
                    distanciaExtra = 0;
                    break;
                case 1:
                    ll1ll.Y = 35;
                    ll1ll.Z += 10;
                    distanciaExtra = 10;
                    break;
                case 2:
                    ll1ll.Y = 50;
                    ll1ll.Z += 10;
                    distanciaExtra = 20;
                    break;
            }
            ll111 = l1II1();
            lIlll = l1III();
        }
        public void l1Ill(Vector2 minimo, Vector2 maximo)
        {
            if (ll1ll.X < minimo.X) ll1ll.X = minimo.X; else if (ll1ll.X > maximo.X) ll1ll.X = maximo.X;
            if (ll1ll.Z < minimo.Y) ll1ll.Z = minimo.Y; else if (ll1ll.Z > maximo.Y) ll1ll.Z = maximo.Y;
            Actualizar();
        }
        private void Actualizar()
        {
            ll1lI.X = ll1ll.X + 1 * (float)Math.Sin(ll1l1);
            ll1lI.Z = ll1ll.Z - 1 * (float)Math.Cos(ll1l1);
            ll1lI.Y = ll1ll.Y + 1 * ll1Il;
            ll111 = l1II1();
            lIlll = l1III();
        }
        public Matrix l1III()
        {
            return (Matrix.CreateLookAt(ll1ll, ll1lI, Vector3.Up));
        }
        public Matrix l1II1()
        {
            return (Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(ll11I), ll11l,
                1f, 10000f));
        }
        public void l1I1l(Vector3 objetivo)
        {
            ll1lI = objetivo;
            ll1ll.X = objetivo.X;
            ll1ll.Z = objetivo.Z + 50 + distanciaExtra;
            ll111 = l1II1();
            lIlll = l1III();
        }
        public void l1I11(Vector3 destino, float maximo, GameTime tiempo)
        {
            Vector2 movimiento = Vector2.Zero;
            if (ll1ll.X > destino.X) movimiento.X = -(float)Math.Min(maximo, ll1ll.X - destino.X);
            else if (ll1ll.X < destino.X) movimiento.X = (float)Math.Min(maximo, destino.X - ll1ll.X);
            if (ll1ll.Z > destino.Z) movimiento.Y = (float)Math.Min(maximo, ll1ll.Z - destino.Z);
            else if (ll1ll.Z < destino.Z) movimiento.Y = -(float)Math.Min(maximo, destino.Z - ll1ll.Z);
            // l1llI mueve según la orientación: se pasa el movimiento del mundo a ejes de la cámara
            movimiento = new Vector2((float)Math.Cos(ll1l1) * movimiento.X - (float)Math.Sin(ll1l1) * movimiento.Y, (float)Math.Sin(ll1l1) * movimiento.X + (float)Math.Cos(ll1l1) * movimiento.Y);
            l1llI(movimiento, tiempo);
        }
    }
}
