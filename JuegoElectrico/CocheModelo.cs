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
            RuedaDelanteraDerecha = Mod.Bones["Rueda-DD"].Transform;
            RuedaDelanteraIzquierda = Mod.Bones["Rueda-DI"].Transform;
            RuedaTraseraDerecha = Mod.Bones["Rueda-TD"].Transform;
            RuedaTraseraIzquierda = Mod.Bones["Rueda-TI"].Transform;
            Interior = Mod.Bones["Interior"].Transform;
        }
        public CocheModelo(Model modelo, Texture2D textura, Texture2D texturaBrillo) : base(modelo, textura, texturaBrillo, Matrix.Identity)
        {
            RuedaDelanteraDerecha = Mod.Bones["Rueda-DD"].Transform;
            RuedaDelanteraIzquierda = Mod.Bones["Rueda-DI"].Transform;
            RuedaTraseraDerecha = Mod.Bones["Rueda-TD"].Transform;
            RuedaTraseraIzquierda = Mod.Bones["Rueda-TI"].Transform;
            Interior = Mod.Bones["Interior"].Transform;
        }
        public void AplicarTransformaciones(Matrix mundo, Matrix giroRuedas)
        {
            Mod.Root.Transform = mundo;
            Mod.Bones["Rueda-DD"].Transform = giroRuedas * RuedaDelanteraDerecha * mundo;
            Mod.Bones["Rueda-DI"].Transform = giroRuedas * RuedaDelanteraIzquierda * mundo;
            Mod.Bones["Rueda-TD"].Transform = giroRuedas * RuedaTraseraDerecha * mundo;
            Mod.Bones["Rueda-TI"].Transform = giroRuedas * RuedaTraseraIzquierda * mundo;
            Mod.Bones["Interior"].Transform = Interior * mundo;
        }
        public static String NombreModelo(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return "Model/Mod_Coche01";
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return "Model/Mod_Coche02";
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return "Model/Mod_Coche03";
                default:
                    return "Model/Mod_Coche01";
            }
        }
        public static String NombreTextura(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.Standard1:
                    return "Model/Tex_Coche01-2";
                case CarType.Standard2:
                    return "Model/Tex_Coche01-1";
                case CarType.Standard3:
                    return "Model/Tex_Coche01-3";
                case CarType.Light2:
                    return "Model/Tex_Coche02-1";
                case CarType.Light1:
                    return "Model/Tex_Coche02-2";
                case CarType.Light3:
                    return "Model/Tex_Coche02-3";
                case CarType.Sport1:
                    return "Model/Tex_Coche03-1";
                case CarType.Sport2:
                    return "Model/Tex_Coche03-2";
                case CarType.Sport3:
                    return "Model/Tex_Coche03-3";
                default:
                    return "Model/Tex_Coche01-2";
            }
        }
        public static String NombreTexturaBrillo(CarType tipo)
        {
            switch (tipo)
            {
                case CarType.Standard1:
                case CarType.Standard2:
                case CarType.Standard3:
                    return "Model/Tex_Coche01Brillo";
                case CarType.Light1:
                case CarType.Light2:
                case CarType.Light3:
                    return "Model/Tex_Coche02Brillo";
                case CarType.Sport1:
                case CarType.Sport2:
                case CarType.Sport3:
                    return "Model/Tex_Coche03Brillo";
                default:
                    return "Model/Tex_Coche01Brillo";
            }
        }
    }
}
