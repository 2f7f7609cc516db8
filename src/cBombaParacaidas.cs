/*
 * A parachute bomb hazard. While armed, it sinks by 0.09 times the last frame's milliseconds on
 * each update. It explodes when its position falls inside a physical wall's area or a character's
 * area, and a character it touches is killed. After exploding it is hidden, a respawn timer counts
 * down, and it then re-arms at posicionComienzo. LuzMaxima is set to 1 on explosion and decays
 * every update; while it is above zero, the bomb raises the shared
 * RelacionDistanciaExplosionMaxProxima. A smoke particle system is defined alongside it.
 */
using System.Collections.Generic;
//
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
//



namespace SistemaFenlerexNamespace
{
    public class cBombaParacaidas : cPlano3DAnimado
    {
        /// <summary>
        /// Counts every constructed instance; only the instance that receives index 0 calls
        /// LoadAllFrames.
        /// </summary>
        static int INDICE_CLASE = 0;
        cBaseExtendida dBaseExtendida;
        public int index;
	cExplosionBomba explosionBomba;
        bool activada;
        cTimer temporizadorReaparicion;
        public float tiempoReaparicion = 999999; //tiempo de reaparición tras ser explotada
	public Vector2 posicionComienzo;

        const int SALTO_MAXIMO = 1300;
        const int SALTO_MINIMO = 600;

        /// <summary>
        /// The pos argument only reaches the base constructor; the respawn point is written by
        /// ResetElemento from cFondo.POSICIONATOMARPORCULO2D.
        /// </summary>
        public cBombaParacaidas(cBaseExtendida dBaseExtendida, Vector2 pos, float grados)
            : base(dBaseExtendida, "bombaParacaidas", pos, 200 * Vector2.One, 7, false)
        {
            NombreEspecial = "BombaParacaidas";
            this.index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
                this.LoadAllFrames();
            this.dBaseExtendida = dBaseExtendida;
            temporizadorReaparicion = new cTimer(dBase);
            explosionBomba = new cExplosionBomba(dBaseExtendida);
            ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
        }
        /// <summary>
        /// Arms the bomb fully visible with no glow, and overwrites posicionComienzo on every call.
        /// </summary>
        public void ResetElemento()
        {
            this.LuzMaxima = 0;
            Fading = 1;
            activada = true;
            posicionComienzo = cFondo.POSICIONATOMARPORCULO2D;
        }
        /// <summary>
        /// Hides the bomb and lights its glow at 1 so the distance report runs. It starts the
        /// respawn countdown from tiempoReaparicion and then triggers the explosion effect.
        /// </summary>
        private void Explotar()
        {
            LuzMaxima = 1;
            Fading = 0;
            activada = false;
            temporizadorReaparicion.ActualTimeSinProteccion = tiempoReaparicion;
            explosionBomba.Explotar();
        }
        public override void UpdateElemento()
        {
            // Only the glow period after an explosion reports distance; the shared field only
            // grows here, keeping the largest value written to it.
            if ( LuzMaxima > 0)
            {
                var distanciaDeExplosion = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 2000);
                if (distanciaDeExplosion > dBaseExtendida.RelacionDistanciaExplosionMaxProxima)
                {
                    dBaseExtendida.RelacionDistanciaExplosionMaxProxima = distanciaDeExplosion;
                }
            }
            // Runs in both states, so the glow set by Explotar keeps fading whether or not the
            // bomb has re-armed.
            DecrementarLuzMaxima(2);
            if (activada)
            {
                IncrementarFading(2);
                Update(15);
                //descender en altura
                PositionY -= 0.09f* dBase.LastMilliseconds;
                //Si se choca con muro fisico se destruye
                for (int i = 0; i < dBaseExtendida.ListaMurosFisicosDelNivel.Count; i++)
                    if (dBaseExtendida.ListaMurosFisicosDelNivel[i].EstaEnElInteriorDeMiArea(this.Position2D, 0.25f * Scale2D.X))
                    {
                        // Explotar does not leave these loops, so one update can call it more than
                        // once, and the character check below still runs after a wall hit.
                        Explotar();
                    }
                //si se choca con personaje mata personaje
                for (int i = 0; i < dBaseExtendida.ListaPersonajes.Count; i++)
                    if (dBaseExtendida.ListaPersonajes[i].EstaEnElInteriorDeMiArea(this.Position2D, 0.35f * Scale2D.X))
                    {
                        // Characters are hit within 0.35 of the bomb's width, walls within 0.25.
                        dBaseExtendida.ListaPersonajes[i].Matar(cPersonajeConCola.cTipoMuerte.explotar, "UpdateExplosion");
                        Explotar();
                    }
            }
            else
            {
                // The position resets only when the timer reaches zero; Fading then climbs back
                // through IncrementarFading in the armed branch.
                if (temporizadorReaparicion.GetZero())
                {
                    activada = true;
                    Position2D = posicionComienzo;
                }
                temporizadorReaparicion.Update();
            }
            explosionBomba.Update(this.Position);
        }
        public override void Draw()
        {
            base.Draw();
            explosionBomba.Draw();
        }
    }

    public class cExplosionBombaHumo2D : cParticleSystemFake3D
    {
        public cExplosionBombaHumo2D(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase) { }
        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + "Texturas/Particulas/explosionHumo";
            minInitialSpeed = 90;
            maxInitialSpeed = 220;
            minAcceleration = 40;
            maxAcceleration = 90;
            minLifetime = 1f;
            maxLifetime = 1.5f;
            minScale = 0.28f;
            maxScale = 2.24f;
            minNumParticles = 9;
            maxNumParticles = 9;
            minRotationSpeed = 0;
            maxRotationSpeed = 0;
            base.blendState = BlendState.AlphaBlend;
        }
        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            // Replaces the base's vertical acceleration with a fixed -500 for every smoke
            // particle.
            p.Acceleration.Y = -500;
        }
    }
}
