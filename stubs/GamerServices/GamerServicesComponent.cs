// Stands in for XNA 4.0's Microsoft.Xna.Framework.GamerServices.GamerServicesComponent, which
// MonoGame lacks. As in XNA, adding it to the game is what makes the Guide work: it hands the
// game window to the Guide, whose on-screen keyboard (BeginShowKeyboardInput) reads the text
// typed into that window.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        private readonly GameWindow window;

        public GamerServicesComponent(Game game) : base(game)
        {
            window = game.Window;
            Guide.Conectar(window);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Guide.Desconectar(window);
            base.Dispose(disposing);
        }
    }
}
