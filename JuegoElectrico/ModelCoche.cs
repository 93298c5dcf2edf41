/*
 * Wraps a car model whose four wheel bones are found by name. The constructor saves each wheel's
 * rest transform, and NuevaPosicion rebuilds the wheel bones from those saved copies on every
 * call, so rotations do not build up.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JuegoElectrico
{
    class ModelCoche
    {
        public Model modelo;
        public Matrix RuedaDD;
        public Matrix RuedaDI;
        public Matrix RuedaTD;
        public Matrix RuedaTI;

        public ModelCoche(Model mode)
        {
            modelo = mode;
            // Each of these bone names must exist in the model, or the lookup throws.
            RuedaDD = mode.Bones["Rueda-DD"].Transform;
            RuedaDI = mode.Bones["Rueda-DI"].Transform;
            RuedaTD = mode.Bones["Rueda-TD"].Transform;
            RuedaTI = mode.Bones["Rueda-TI"].Transform;
        }

        public void NuevaPosicion(Matrix posicion, Matrix rueda)
        {
            modelo.Root.Transform = posicion;
            // In XNA's row-vector order, the wheel spin applies first, then the rest pose, then
            // the car's placement.
            modelo.Bones["Rueda-DD"].Transform = rueda * RuedaDD * posicion;
            modelo.Bones["Rueda-DI"].Transform = rueda * RuedaDI * posicion;
            modelo.Bones["Rueda-TD"].Transform = rueda * RuedaTD * posicion;
            modelo.Bones["Rueda-TI"].Transform = rueda * RuedaTI * posicion;
        }
    }
}
