/*
 * Base for a world on the world map. It registers itself in ListaMundosTotal, builds a background
 * button, and lets subclasses fill ListaNiveles and place level buttons through virtual hooks
 * called from the constructor. After those hooks it numbers each level, sums their Plugemon totals
 * and runs Update once. Other members read per-level state by index, derive the lock and finished
 * status, fade the background over time and draw it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cMundoPlugemonGenerico.
    /// </summary>
    public class cMundoPlugemonGenerico : cMundoGenerico
    {
        protected cBaseExtendida dBaseExtendida;
        private int indexMundo;
        private int indexPosicion;
        protected cBoton fondoEscenario;
        public float FriccionSuelo = 1f;
        public float FriccionAire = 1f;
        protected float velocidadRotacionFondoEscenario;
        private int numeroTotalPlugemons;
        public List<cNivelPlugemonGenerico> ListaNiveles = new List<cNivelPlugemonGenerico>();
        public Vector2 PosicionBoton = Vector2.Zero;
        protected bool Especial;
        /// <summary>
        /// Background scale, 310 in both axes unless a subclass changes it; Update reapplies it to
        /// fondoEscenario on every call.
        /// </summary>
        protected Vector2 escalaNormal = 310f * Vector2.One;
        public bool MundoJugable = true;
        /// <summary>
        /// Backs NoHaInformadoDeQueHaSidoterminado; it starts true and is set false only when the
        /// save-game check finds the world finished.
        /// </summary>
        private bool informarDeQueHaSidoterminado = true;

        public cMundoPlugemonGenerico(cBaseExtendida dBaseExtendida, int indexMundo, int indexPosicion, int numFrames, bool fondoEscenarioConPrefijo = false)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.indexMundo = indexMundo;
            this.indexPosicion = indexPosicion;
            dBaseExtendida.ListaMundosTotal.Add(this);

            cPrefijo.cTipoPrefijo prefijo = cPrefijo.cTipoPrefijo.SinPrefijos;
            if (fondoEscenarioConPrefijo) prefijo = cPrefijo.cTipoPrefijo.normal;

            // The y depends on the world's parity: world 12 gives -420, world 3 gives -420 - 50 =
            // -470. The Update call at the end of the constructor then replaces this position with
            // PosicionBoton.
            fondoEscenario = new cBoton(dBaseExtendida, "fondoMiniMapa_" + indexMundo.ToString() + "_1",
                new Vector2(512, -420 - (indexMundo % 2) * 50f),
                escalaNormal * Vector2.One,
                prefijo);
        
            // These virtual calls run inside the base constructor, before the body of any subclass
            // constructor, so overrides must not rely on fields that such a body assigns.
            LoadNiveles();
            LoadPosicionesBotonesNiveles();
            // Must run before CalcularNumeroPlugemonsTotal, which sums the NumPlugemonsTotal of
            // each level after ObtenerNumeroTotalDePlugemonsDelNivel has run on it.
            AsignarIndicesDeMundoYNivelANivelesYObtenerNumeroTotalDePlugemons();
            CalcularNumeroPlugemonsTotal();
            Update();
        }

        private void AsignarIndicesDeMundoYNivelANivelesYObtenerNumeroTotalDePlugemons()
        {
            for (int i = 0; i < ListaNiveles.Count; i++)
            {
                ListaNiveles[i].IndiceNivel = i;
                // IndiceMundo is one less than indexMundo, so world 12 gives its levels index 11;
                // IndiceNivel is the 0-based list position.
                ListaNiveles[i].IndiceMundo = indexMundo - 1;
                ListaNiveles[i].ObtenerNumeroTotalDePlugemonsDelNivel();
            }
        }

        #region LoadNiveles
        public Vector2 GetPositionBotonNivelPorIndiceDeNivel(int i)
        {
            return ListaNiveles[i].PosicionBoton;
        }

        public int GetNumeroTotalPlugemonsPorIndiceDeNivel(int i)
        {
            return ListaNiveles[i].NumPlugemonsTotal;
        }

        public int GetNumeroPlugemonsQueQuedanPorLiberarNivelPorIndiceDeNivel(int i)
        {
            return ListaNiveles[i].NumPlugemonsQueQuedanPorRescatar;
        }

        public cNivelPlugemonGenerico.cTipoEstado GetEstadoNivelPorIndiceDeNivel(int i)
        {
            return ListaNiveles[i].GetEstado();
        }

        public virtual void LoadNiveles()
        {
        }

        public virtual void LoadPosicionesBotonesNiveles()
        {
        }

        public void SetPosicionBotonNivel(int ind, Vector2 pos)
        {
            // Unlike the getters above, ind is 1-based: ind 1 sets ListaNiveles[0].
            ListaNiveles[ind-1].PosicionBoton = pos;
        }

        #endregion

        /// <summary>
        /// Adds to the field rather than assigning it, so the sum is right only when run once, as
        /// the constructor does.
        /// </summary>
        private void CalcularNumeroPlugemonsTotal()
        {
            for (int i = 0; i < ListaNiveles.Count; i++)
            {
                numeroTotalPlugemons += ListaNiveles[i].NumPlugemonsTotal;
            }
        }

        public bool NoHaInformadoDeQueHaSidoterminado
        {
            get { return informarDeQueHaSidoterminado; }
        }

        public void ComprobarSiMundoHaSidoTerminadoEnLaCargaDeSaveGames()
        {
            // A finished world needs no report, so the flag is cleared; otherwise it is set back
            // to true.
            if (Terminado)
            {
                informarDeQueHaSidoterminado = false;
                return;
            }

            informarDeQueHaSidoterminado = true;
        }

        /// <summary>
        /// Only Especial worlds count as finished; for any other world this is false.
        /// </summary>
        public bool Terminado
        {
            get
            {
                if (Especial) return true;
                return false;
            }
        }

        public void Desbloquear(string zona)
        {
            // Unlocking sets the first level's Bloqueado to 0; a world with no levels is left as
            // is.
            if(ListaNiveles.Count > 0)
                ListaNiveles[0].Bloqueado = 0;
        }

        public void DeleteAllRecords()
        {
            for (int i = 0; i < ListaNiveles.Count; i++)
            {
                ListaNiveles[i].DeleteAllRecords();
            } // for
        } // DeleteAllRecords

        /// <summary>
        /// A special world is never locked, and an empty normal world (a locked map entry) always is.
        /// </summary>
        public bool GetBloqueado()
        {
            if (Especial) return false;
            return ListaNiveles.Count == 0 || ListaNiveles[0].GetBloqueado();
        }

        public void IncrementarFading(float f)
        {
            // f is a rate per second: f = 2 with 16 ms since the last frame adds 2 * 16 / 1000 =
            // 0.032.
            Fading += f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public float Fading
        {
            get { return fondoEscenario.Fading; }
            set { fondoEscenario.Fading = value; }
        }

        public float MaxFading
        {
            get { return fondoEscenario.MaxFading; }
            set { fondoEscenario.MaxFading = value; }
        }

        /// <summary>
        /// Stars are the rescue records of unlocked levels only, added up.
        /// </summary>
        public int GetNumStarsFromUnlockedLevels()
        {
            int numStars = 0;
            for (int i = 0; i < ListaNiveles.Count; i++)
            {
                if (!ListaNiveles[i].GetBloqueado()) numStars += ListaNiveles[i].PlugemonsRecord;
            } // for

            return numStars;
        }

        public int NumeroTotalPlugemons
        {
            get { return numeroTotalPlugemons; }
        }

        /// <summary>
        ///  Devuelve cierto si este mundo no se tiene que jugar para poder desbloquear otros mundos. 
        /// Por ejemplo, cSubMundo1 tiene que devolver cierto porque si no el usuario no podŕía scrollear 
        /// a los otros mundos. En cambio, el mundo1 normal tiene que devolver falso porque, si no, el usuario 
        /// nunca podría desbloquear otros mundos con más puntuación.
        /// </summary>
        public bool GetMundoDesbloqueable()
        {
            if (!MundoJugable) return true;
            // A world that isn't playable always returns true; otherwise only world index 0 does.
            return indexMundo == 0;
        }

        public void Update()
        {
            // Locked worlds keep whatever texture name the button has; unlocked ones get
            // fondoMiniMapa_<indexMundo>_1.
            if (!GetBloqueado())
                fondoEscenario.TextureName = "fondoMiniMapa_" + indexMundo.ToString() + "_1";
            fondoEscenario.Position2D = PosicionBoton;
            // velocidadRotacionFondoEscenario is a rate per millisecond and stays 0 unless a
            // subclass sets it, so the background turns only in that case.
            fondoEscenario.Rotation2D += velocidadRotacionFondoEscenario * dBaseExtendida.LastMilliseconds;
            fondoEscenario.Scale2D = escalaNormal;
        }

        public void DrawFondoEscenario()
        {
            fondoEscenario.Draw();
        }
    }
}
