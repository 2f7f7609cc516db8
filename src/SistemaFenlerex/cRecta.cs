using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A straight path from A to B, walked with the speeds of cSpline.
    /// </summary>
    public class cRecta : cSpline
    {
        public cRecta(cBase dBase)
            : base(dBase)
        {
        }

        /// <summary>
        /// Sets the two ends and keeps the current place; the callers Restart after it.
        /// </summary>
        public void setAB(Vector3 a, Vector3 b)
        {
            this.listaPuntos.Clear();
            this.listaPuntos.Add(a);
            this.listaPuntos.Add(b);
        }

        public void setAB2D(Vector2 a, Vector2 b)
        {
            this.setAB(new Vector3(a, 0f), new Vector3(b, 0f));
        }
    }
}
