using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace JuegoElectrico
{
    public enum Recorte : int
    {
        BotonA, BotonB, Recorte2, Recorte3, Recorte4, Recorte5, Recorte6, Recorte7, Recorte8, Recorte9,
        Recorte10, Recorte11, Recorte12, Recorte13, Recorte14, Recorte15, Recorte16, Recorte17, Recorte18, Recorte19,
        Recorte20, Recorte21, Recorte22, Recorte23, Recorte24, Recorte25, Recorte26, Recorte27, Recorte28, Recorte29,
        Recorte30, Recorte31, Recorte32, Recorte33, Recorte34, Recorte35, Recorte36, Recorte37, Recorte38, Recorte39,
        Recorte40, Recorte41, Recorte42, Recorte43, Recorte44, Recorte45, Recorte46, Recorte47, Recorte48, Recorte49,
        Recorte50, Recorte51, Recorte52, Recorte53, Recorte54, Recorte55, Recorte56, Recorte57
    }
    public enum Textura : int
    {
        Textura0, Textura1, Textura2, Textura3, Textura4, Textura5, Textura6, Textura7, Textura8, Textura9,
        Textura10, Textura11, Textura12, Textura13, Textura14, Textura15, Textura16, Textura17, Textura18, Textura19,
        Textura20, Textura21, Textura22, Textura23, Textura24, Textura25, Textura26, Textura27, Textura28, Textura29,
        Textura30, Textura31, Textura32, Textura33, Textura34, Textura35, Textura36, Textura37, Textura38, Textura39,
        Textura40, Textura41, Textura42, Textura43, Textura44, Textura45, Textura46, Textura47, Textura48, Textura49,
        Textura50, Textura51, Textura52, Textura53, Textura54, Textura55, Textura56, Textura57, Textura58, Textura59,
        Textura60, Textura61, Textura62, Textura63, Textura64, Textura65, Textura66, Textura67, Textura68, Textura69,
        Textura70, Textura71, Textura72, Textura73, Textura74, Textura75, Textura76, Textura77, Textura78, Textura79,
        Textura80, Textura81, Textura82, Textura83, Textura84, Textura85, Textura86, Textura87, Textura88, Textura89,
        Textura90, Textura91, Textura92, Textura93, Textura94, Textura95, Textura96, Textura97, Textura98, Textura99,
        Textura100, Textura101, Textura102, Textura103, Textura104, Textura105, Textura106
    }
    public enum Jugador : int
    {
        Uno, Dos, Tres, Cuatro,
    }
    public enum Lado : int
    {
        Lado0, Lado1,
    }
    public enum Direccion : int
    {
        Direccion0, Direccion1, Direccion2, Direccion3, Direccion4, Direccion5, Direccion6, Direccion7
    }
    public enum Componente : short
    {
        Componente0, Componente1, Componente2, Componente3, Componente4, Componente5, Componente6, Componente7, Componente8, Componente9,
        Componente10, Componente11, Componente12, Componente13, Componente14, Componente15, Componente16, Componente17, Componente18, Componente19,
        Componente20
    }
    public enum Opcion : int
    {
        Opcion0, Opcion1, Opcion2, Opcion3, Opcion4, Opcion5, Opcion6, Opcion7, Opcion8, Opcion9
    }
    public enum Etapa : int
    {
        Etapa0, Etapa1, Etapa2, Etapa3
    }
    public enum Accion : int
    {
        Accion0, Accion1, Accion2, Accion3, Accion4, Accion5, Accion6,
    }
    public enum Sonido : int
    {
        Sonido0, Sonido1, Sonido2, Sonido3, Sonido4, Sonido5, Sonido6, Sonido7, Sonido8, Sonido9,
        Sonido10, Sonido11, Sonido12, Sonido13, Sonido14, Sonido15, Sonido16, Sonido17, Sonido18, Sonido19,
        Sonido20, Sonido21, Sonido22, Sonido23, Sonido24, Sonido25, Sonido26, Sonido27, Sonido28, Sonido29,
        Sonido30, Sonido31
    }
}
