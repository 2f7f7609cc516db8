using System;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The language of the game and the texture-name suffixes that follow from it.
    /// </summary>
    public class cPrefijo
    {
        /// <summary>
        /// Which suffix a texture name takes: none, the language's, or the automatic one.
        /// </summary>
        public enum cTipoPrefijo { SinPrefijos, soloIdiomaAuto, normal }

        /// <summary>
        /// The languages of the game's texts; Indefinido is never chosen.
        /// </summary>
        public enum cTipoIdioma { Indefinido, ingles, espanol, frances }

        /// <summary>
        /// The language from the LANG environment variable: es* Spanish, fr* French, else English.
        /// </summary>
        public static cTipoIdioma GetTipoIdioma()
        {
            string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
            if (lang.StartsWith("es", StringComparison.OrdinalIgnoreCase)) return cTipoIdioma.espanol;
            if (lang.StartsWith("fr", StringComparison.OrdinalIgnoreCase)) return cTipoIdioma.frances;
            return cTipoIdioma.ingles;
        }

        /// <summary>
        /// "_" and the language code: "_en", "_es" or "_fr".
        /// </summary>
        public static string GetSufixSoloIdiomaAuto()
        {
            switch (GetTipoIdioma())
            {
                case cTipoIdioma.espanol: return "_es";
                case cTipoIdioma.frances: return "_fr";
                default: return "_en";
            }
        }

        /// <summary>
        /// The automatic suffix. This machine has no platform part, so it is the language's.
        /// </summary>
        public static string GetSufixAuto()
        {
            return GetSufixSoloIdiomaAuto();
        }

        /// <summary>
        /// The suffix a texture name of this prefix type takes.
        /// </summary>
        public static string GetSufix(cTipoPrefijo tipoPrefijo)
        {
            switch (tipoPrefijo)
            {
                case cTipoPrefijo.soloIdiomaAuto: return GetSufixSoloIdiomaAuto();
                case cTipoPrefijo.normal: return GetSufixAuto();
                default: return "";
            }
        }
    }
}
