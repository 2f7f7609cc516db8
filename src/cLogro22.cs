/*
 * Achievement that unlocks once every other achievement in the manager's list is activated,
 * skipping itself. Only English and Spanish descriptions are set here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro22 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro22(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    this.Descripcion = "Unlock all challenges until this one";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    this.Descripcion = "Obtener todos los logros anteriores a este";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            bool todoOk = true;

            // The list includes this achievement. Comparing by reference keeps its own inactive
            // state from blocking it, and a list holding only itself unlocks at once.
            for (int i = 0; i < this.dBaseExtendida.SubGame.LogroManager.ListaLogros.Count; i++)
            {
                if (
                    !this.dBaseExtendida.SubGame.LogroManager.ListaLogros[i].Activado
                    &&
                    this.dBaseExtendida.SubGame.LogroManager.ListaLogros[i] != this
                    )
                {
                    // The loop keeps going after a failure, but the result cannot change back to
                    // true.
                    todoOk = false;
                }
            }

            if (todoOk)
            {
                this.Activar(true);
            }
        }

        /// <summary>
        /// No extra drawing beyond the base.
        /// </summary>
        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
