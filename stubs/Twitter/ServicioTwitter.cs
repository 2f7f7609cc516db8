// Stand-in for the Twitter posting service the engine's Twitter manager sent posts to. There is
// no network service here: each post is kept in memory, in order, and nothing is sent.
using System.Collections.Generic;

namespace Twitter
{
    /// <summary>
    /// Takes posts and keeps them in memory.
    /// </summary>
    public static class ServicioTwitter
    {
        /// <summary>Every post taken so far, oldest first.</summary>
        public static readonly List<string> Publicaciones = new List<string>();

        public static void Publicar(string texto)
        {
            Publicaciones.Add(texto);
        }
    }
}
