using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The credits screen: Texto scrolls up from LimiteVerticalA, and after passing
    /// LimiteVerticalC it starts again from LimiteVerticalB, below the screen.
    /// </summary>
    public class cCreditosManager
    {
        /// <summary>Scroll speed in layout units per millisecond.</summary>
        private const float VELOCIDAD_SCROLL = 0.06f;

        private cBase dBase;
        public cTexto2D Texto;
        public cBoton BotonBackCreditos;
        public float LimiteVerticalA = -630;
        public float LimiteVerticalB = -990;
        public float LimiteVerticalC = 2500;
        private cFondo fondoCreditos, fondoCreditosSuperior;
        private float posicionY;

        public cCreditosManager(cBase dBase)
        {
            this.dBase = dBase;
            Vector2 centro = new Vector2(512, -384);
            fondoCreditos = new cFondo(dBase, "fondoCreditos", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoCreditosSuperior = new cFondo(dBase, "fondoCreditosSuperior", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            Texto = new cTexto2D(dBase);
            Texto.Texto = "";
            BotonBackCreditos = new cBoton(dBase, "botonBack", new Vector2(935, -52), new Vector2(130, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select);
            Fading = 0;
        }

        private float Fading
        {
            set
            {
                fondoCreditos.Fading = value; fondoCreditosSuperior.Fading = value; Texto.Fading = value;
                BotonBackCreditos.Fading = value;
            }
        }

        /// <summary>
        /// While activo the screen fades in and the text scrolls; when it is closed the text goes
        /// back to LimiteVerticalA. The back button returns to the level menu.
        /// </summary>
        public void Update(bool activo)
        {
            if (!activo)
            {
                fondoCreditos.DecrementarFading(4);
                Fading = fondoCreditos.Fading;
                if (fondoCreditos.Fading <= 0)
                {
                    posicionY = LimiteVerticalA;
                }
                return;
            }
            fondoCreditos.IncrementarFading(4);
            Fading = fondoCreditos.Fading;
            posicionY += VELOCIDAD_SCROLL * dBase.LastMilliseconds;
            if (posicionY > LimiteVerticalC)
            {
                posicionY = LimiteVerticalB;
            }
            Texto.Position2D = new Vector2(300, posicionY);
            if (fondoCreditos.Fading >= 1 && BotonBackCreditos.GetPressed())
            {
                dBase.SubGame.VolverAMenuNiveles();
            }
        }

        public void Draw()
        {
            if (fondoCreditos.Fading <= 0)
            {
                return;
            }
            fondoCreditos.Draw();
            Texto.Draw();
            fondoCreditosSuperior.Draw();
            BotonBackCreditos.Draw();
        }
    }
}
