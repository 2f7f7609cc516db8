using System;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The player's profile (the user of this machine) and the last-profile settings file: the
    /// profile name, the options and the game's own extra data. While not blocked, the profile
    /// button opens a panel showing the profile.
    /// </summary>
    public class cProfileManager
    {
        private cBase dBase;
        public bool Bloqueado = true;
        public bool Activado;
        public Vector2 Position2D = new Vector2(120, -40);
        public string NombrePerfil = Environment.UserName;
        private cTexto2D textoPerfil;

        public cProfileManager(cBase dBase)
        {
            this.dBase = dBase;
            textoPerfil = new cTexto2D(dBase);
        }

        public void Update()
        {
            if (Bloqueado)
            {
                Activado = false;
                return;
            }
            cInput input = dBase.Input;
            if (input.GetButtonPressedAS(cPad.Y) && !input.GetButtonPressedLS(cPad.Y))
            {
                Activado = !Activado;
            }
            else if (Activado && input.GetButtonPressedAS(cPad.Select) && !input.GetButtonPressedLS(cPad.Select))
            {
                Activado = false;
            }
        }

        public void Draw()
        {
            textoPerfil.Position2D = Position2D;
            textoPerfil.Texto = (Activado ? "Profile: " : "") + NombrePerfil;
            textoPerfil.Draw();
        }

        /// <summary>Writes the profile name, the options and the game's extra data.</summary>
        public void GuardarUltimoPerfil()
        {
            dBase.EscribirFichero(dBase.LastSavedSettingsFileName, delegate(System.IO.BinaryWriter w)
            {
                w.Write(NombrePerfil);
                w.Write(dBase.VibracionActivadaBotones);
                w.Write(dBase.SubGame.OptionsManager.SonidoActivado);
                dBase.SubGame.WriteLastProfileExtra(w);
            });
        }

        /// <summary>Reads what GuardarUltimoPerfil wrote; a missing file leaves the defaults.</summary>
        public void LeerUltimoPerfil()
        {
            dBase.LeerFichero(dBase.LastSavedSettingsFileName, delegate(System.IO.BinaryReader r)
            {
                NombrePerfil = r.ReadString();
                dBase.VibracionActivadaBotones = r.ReadBoolean();
                dBase.SubGame.OptionsManager.SonidoActivado = r.ReadBoolean();
                dBase.SubGame.ReadLastProfileExtra(r);
            });
            dBase.SubGame.OptionsManager.AplicarOpciones();
        }
    }
}
