namespace JuegoElectrico
{
    internal partial class EditorCircuito : Microsoft.Xna.Framework.DrawableGameComponent
    {
        private static int Ill1lI(PiezaPista first, PiezaPista second)
        {
            if (first.ll1l1.Z == second.ll1l1.Z)
                return 0;
            else if (first.ll1l1.Z < second.ll1l1.Z)
                return -1;
            else
                return 1;
        }


        private bool Ill1II()
        {
            int index = 0;
            int count = 0;

            while (index < this.l1Ill.Count)
            {
                if (this.l1Ill[index].ll1ll != TipoPista.l11ll && this.l1Ill[index].ll1II == 10)
                    count++;

                if (count >= 2)
                    return true;

                index++;
            }

            return false;
        }
        private void Ill11I()
        {
            this.l11lI = false;
            this.l11ll = false;

            Poligono shape = this.IlIII1(this.l1IIl);
            Circulo circle = this.IlI1lI(this.l1IIl);

            Poligono topShape = shape;
            int i;
            if (Poligono.ll1l1(topShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -90f), new Microsoft.Xna.Framework.Vector2(-120f, -90f) })))
                this.l11lI = true;

            Poligono bottomShape = shape;
            if (Poligono.ll1l1(bottomShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(-120f, 60f) })))
                this.l11lI = true;

            Poligono leftShape = shape;
            if (Poligono.ll1l1(leftShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, -60f), new Microsoft.Xna.Framework.Vector2(-120f, -60f) })))
                this.l11lI = true;

            Poligono rightShape = shape;
            if (Poligono.ll1l1(rightShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(100f, 60f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(100f, -60f) })))
                this.l11lI = true;

            for (i = 0; i < this.l1Ill.Count - 2 && !this.l11lI; i++)
            {
                if (Circulo.l111I(circle, this.IlI1lI(this.l1Ill[i])) && Poligono.ll1l1(shape, this.IlIII1(this.l1Ill[i])))
                    this.l11lI = true;

                if (i == 0 && this.IlI11I())
                    this.l11lI = false;
            }
        }

        private bool IlIll1()
        {
            Poligono shape = Colisiones.l1lII(this.l1II1);
            Circulo circle = Colisiones.l11ll(this.l1II1);

            Poligono topShape = shape;
            int i;
            if (Poligono.ll1l1(topShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(120f, -90f), new Microsoft.Xna.Framework.Vector2(-120f, -90f) })))
                return false;

            Poligono bottomShape = shape;
            if (Poligono.ll1l1(bottomShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 90f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(-120f, 60f) })))
                return false;

            Poligono leftShape = shape;
            if (Poligono.ll1l1(leftShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(-120f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, 60f), new Microsoft.Xna.Framework.Vector2(-100f, -60f), new Microsoft.Xna.Framework.Vector2(-120f, -60f) })))
                return false;

            Poligono rightShape = shape;
            if (Poligono.ll1l1(rightShape, new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>() { new Microsoft.Xna.Framework.Vector2(100f, 60f), new Microsoft.Xna.Framework.Vector2(120f, 60f), new Microsoft.Xna.Framework.Vector2(120f, -60f), new Microsoft.Xna.Framework.Vector2(100f, -60f) })))
                return false;

            for (i = 0; i < this.l1III.Count; i++)
            {
                if (Circulo.l111I(circle, Colisiones.l11ll(this.l1III[i])) && Poligono.ll1l1(shape, Colisiones.l1lII(this.l1III[i])))
                    return false;
            }

            for (i = 0; i < this.l1Ill.Count; i++)
            {
                if (Circulo.l111I(circle, this.IlI1lI(this.l1Ill[i])) && Poligono.ll1l1(shape, this.IlIII1(this.l1Ill[i])))
                    return false;
            }

            return true;
        }
        private int IlIl1l()
        {
            Poligono pointShape = this.IlI1Il(new Microsoft.Xna.Framework.Vector2(this.l11I1.X, this.l11I1.Z), 1f);
            Circulo pointCircle = new Circulo(new Microsoft.Xna.Framework.Vector2(this.l11I1.X, this.l11I1.Z), 1f);

            System.Collections.Generic.List<int> candidates = new System.Collections.Generic.List<int>();

            for (int i = 0; i < this.l1III.Count; i++)
            {
                if (Circulo.l111I(pointCircle, Colisiones.l11ll(this.l1III[i])) && Poligono.ll1l1(pointShape, Colisiones.l1lII(this.l1III[i])))
                    candidates.Add(i);
            }

            float minDistance = 10000f;
            int nearest = -1;

            for (int i = 0; i < candidates.Count; i++)
            {
                float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(this.l11I1.X, this.l11I1.Z), new Microsoft.Xna.Framework.Vector2(this.l1III[candidates[i]].posicion.X, this.l1III[candidates[i]].posicion.Z));

                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearest = candidates[i];
                }
            }

            return nearest;
        }
        private Poligono IlIII1(PiezaPista element)
        {
            System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2> result = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();

            switch (element.ll1ll)
            {
                case TipoPista.l1I11:
                case TipoPista.l11lI:
                case TipoPista.l11l1:
                    float halfLength = element.ll1II / 2f;
                    Microsoft.Xna.Framework.Vector2 origin = new Microsoft.Xna.Framework.Vector2(element.ll1l1.X, element.ll1l1.Z);

                    if (element.ll1II < 10f)
                        origin = (new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + (10f - element.ll1II) / 2 * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + (10f - element.ll1II) / 2 * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));

                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), origin.Y + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), origin.Y - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), origin.Y - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(origin.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - halfLength * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), origin.Y + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - halfLength * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    return new Poligono(result);
                case TipoPista.l11ll:
                    if (element.ll1Il == 90)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        return new Poligono(result);
                    }

                    if (element.ll1Il == 45)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        return new Poligono(result);
                    }

                    if (element.ll1Il == -90)
                    {
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 0.64f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.64f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                        return new Poligono(result);
                    }

                    result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 5f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z - 3.59f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 3.59f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 0.66f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) - 0.66f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    result.Add(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X - 2.37f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)), element.ll1l1.Z + 2.37f * (float)System.Math.Sin(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI)) + 1.95f * (float)System.Math.Cos(Microsoft.Xna.Framework.MathHelper.ToRadians(element.ll1lI))));
                    return new Poligono(result);
            }

            return new Poligono(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>());
        }
        private Circulo IlI1lI(PiezaPista element)
        {
            switch (element.ll1ll)
            {
                case TipoPista.l1I11:
                case TipoPista.l11lI:
                case TipoPista.l11l1:
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X, element.ll1l1.Z), 5.84f);
                case TipoPista.l11ll:
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X, element.ll1l1.Z), 7.08f);
                default:
                    return new Circulo(new Microsoft.Xna.Framework.Vector2(element.ll1l1.X, element.ll1l1.Z), 8f);
            }
        }
    }
}
