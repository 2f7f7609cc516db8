using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A countdown in seconds, run down by the milliseconds of the last update (cBase.LastMilliseconds).
    /// </summary>
    public class cTimer
    {
        /// <summary>
        /// Longest time that ActualTime accepts; ActualTimeSinProteccion has no such limit.
        /// </summary>
        public const float TIEMPO_MAXIMO = 60f;

        private cBase dBase;
        private float actualTime;

        public cTimer(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// Seconds left. A value set here is clamped to 0..TIEMPO_MAXIMO.
        /// </summary>
        public float ActualTime
        {
            get { return this.actualTime; }
            set { this.actualTime = MathHelper.Clamp(value, 0f, TIEMPO_MAXIMO); }
        }

        /// <summary>
        /// Sets the seconds left with no clamp, so a huge value (999999) waits for ever.
        /// </summary>
        public float ActualTimeSinProteccion
        {
            set { this.actualTime = value; }
        }

        /// <summary>
        /// True once the countdown is at or below 0.
        /// </summary>
        public bool GetZero()
        {
            return this.actualTime <= 0f;
        }

        /// <summary>
        /// Counts down by the last update's time; stops once at or below 0.
        /// </summary>
        public void Update()
        {
            if (this.actualTime > 0f)
            {
                this.actualTime -= this.dBase.LastMilliseconds / 1000f;
            }
        }
    }
}
