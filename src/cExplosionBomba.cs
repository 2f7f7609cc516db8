/*
 * Produces a bomb explosion effect from two particle systems, fire and smoke, each gated by its
 * own timer. `Explotar` arms both timers. `Update` is called each frame with the bomb's position:
 * it emits fire particles and then smoke particles in their time windows, and advances the timers
 * and both systems. `Draw` renders smoke first, then fire.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cExplosionBomba
    {
        private cBaseExtendida dBaseExtendida;

        private cTimer temporizadorHumo;
        private cExplosionBombaHumo2D humo;

        private cTimer temporizadorFuego;
        private cExplosionBombaFuego2D fuego;

        public cExplosionBomba(cBaseExtendida dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            this.temporizadorHumo = new cTimer(dBaseExtendida);
            this.humo = new cExplosionBombaHumo2D(dBaseExtendida, null);
            
            this.temporizadorFuego = new cTimer(dBaseExtendida);
            this.fuego = new cExplosionBombaFuego2D(dBaseExtendida, null);
        }
        public void Explotar() 
        {
            // Fire emits while its timer is nonzero. Smoke starts at 0.5 but emits only once it
            // reads below 0.25, so smoke occupies the later window.
            this.temporizadorFuego.ActualTime = 0.25f;
            this.temporizadorHumo.ActualTime = 0.5f;
        }
        public void Update(Vector3 basePos)
        {
            if (!this.temporizadorFuego.GetZero())
            {
                // Fire particles spawn 100 units below `basePos`, with Y velocity 22 and a random
                // X velocity from -60 to 59, since `Next`'s upper bound is exclusive.
                this.fuego.AddParticle(basePos + -100*Vector3.UnitY, 22*Vector3.UnitY + (-60 + dBaseExtendida.Random.Next(0, 120)) * Vector3.UnitX);
            }
            this.temporizadorFuego.Update();

            if (!this.temporizadorHumo.GetZero() && temporizadorHumo.ActualTime < 0.25f)
            {
                this.humo.AddParticle(basePos + -100*Vector3.UnitY, -2*Vector3.UnitY);
            }
            this.temporizadorHumo.Update();

            // Both systems update on every call, even after the timers run out, so particles
            // already emitted keep evolving.
            this.humo.Update();
            this.fuego.Update();
        }
        public void Draw()
        {
            this.humo.Draw();
            this.fuego.Draw();
        }
    }
}
