using System;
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
    class CocheModelo : ModelEjem
    {
        public Matrix RuedaDelanteraDerecha;
        public Matrix RuedaDelanteraIzquierda;
        public Matrix RuedaTraseraDerecha;
        public Matrix RuedaTraseraIzquierda;
        public Matrix Interior;
        public CocheModelo(Model modelo, Texture2D textura) : base(modelo, textura, Matrix.Identity)
        {
            Illll = modelo;
            RuedaDelanteraDerecha = Illll.Bones["Rueda-DD"].Transform;
            RuedaDelanteraIzquierda = Illll.Bones["Rueda-DI"].Transform;
            RuedaTraseraDerecha = Illll.Bones["Rueda-TD"].Transform;
            RuedaTraseraIzquierda = Illll.Bones["Rueda-TI"].Transform;
            Interior = Illll.Bones["Interior"].Transform;
        }
        public CocheModelo(Model modelo, Texture2D textura, Texture2D texturaBrillo) : base(modelo, textura, texturaBrillo, Matrix.Identity)
        {
            Illll = modelo;
            RuedaDelanteraDerecha = Illll.Bones["Rueda-DD"].Transform;
            RuedaDelanteraIzquierda = Illll.Bones["Rueda-DI"].Transform;
            RuedaTraseraDerecha = Illll.Bones["Rueda-TD"].Transform;
            RuedaTraseraIzquierda = Illll.Bones["Rueda-TI"].Transform;
            Interior = Illll.Bones["Interior"].Transform;
        }
        public void AplicarTransformaciones(Matrix mundo, Matrix giroRuedas)
        {
            Illll.Root.Transform = mundo;
            Illll.Bones["Rueda-DD"].Transform = giroRuedas * RuedaDelanteraDerecha * mundo;
            Illll.Bones["Rueda-DI"].Transform = giroRuedas * RuedaDelanteraIzquierda * mundo;
            Illll.Bones["Rueda-TD"].Transform = giroRuedas * RuedaTraseraDerecha * mundo;
            Illll.Bones["Rueda-TI"].Transform = giroRuedas * RuedaTraseraIzquierda * mundo;
            Illll.Bones["Interior"].Transform = Interior * mundo;
        }
        public static String NombreModelo(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.lIIlI:
                case CarType.lIIl1:
                case CarType.lIIIl:
                    return "Model/Mod_Coche01";
                case CarType.lIIII:
                case CarType.lIII1:
                case CarType.lII1l:
                    return "Model/Mod_Coche02";
                case CarType.lII1I:
                case CarType.lII11:
                case CarType.lI1ll:
                    return "Model/Mod_Coche03";
                default:
                    return "Model/Mod_Coche01";
            }
        }
        public static String NombreTextura(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.lIIlI:
                    return "Model/Tex_Coche01-2";
                case CarType.lIIl1:
                    return "Model/Tex_Coche01-1";
                case CarType.lIIIl:
                    return "Model/Tex_Coche01-3";
                case CarType.lIII1:
                    return "Model/Tex_Coche02-1";
                case CarType.lIIII:
                    return "Model/Tex_Coche02-2";
                case CarType.lII1l:
                    return "Model/Tex_Coche02-3";
                case CarType.lII1I:
                    return "Model/Tex_Coche03-1";
                case CarType.lII11:
                    return "Model/Tex_Coche03-2";
                case CarType.lI1ll:
                    return "Model/Tex_Coche03-3";
                default:
                    return "Model/Tex_Coche01-2";
            }
        }
        public static String NombreTexturaBrillo(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.lIIlI:
                case CarType.lIIl1:
                case CarType.lIIIl:
                    return "Model/Tex_Coche01Brillo";
                case CarType.lIIII:
                case CarType.lIII1:
                case CarType.lII1l:
                    return "Model/Tex_Coche02Brillo";
                case CarType.lII1I:
                case CarType.lII11:
                case CarType.lI1ll:
                    return "Model/Tex_Coche03Brillo";
                default:
                    return "Model/Tex_Coche01Brillo";
            }
        }
    }
}
