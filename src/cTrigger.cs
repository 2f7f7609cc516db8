/*
 * A pressure switch made of an invisible static box body (100 by 20) and a two-frame animated
 * plane, which is the part that gets drawn. UpdateEstados dispatches on Tipo to a per-frame search
 * for a character near the animation. If one is found while the trigger is deactivated, the
 * trigger bounces the character along +Y and activates. It then stays active until its
 * tiempoActivado timer runs out and no character is in range.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cTrigger : cPlano3DPhy
    {
        /// <summary>
        /// Only the trigger given index 0 loads the shared animation frames.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index;
        cBaseExtendida dBaseExtendida;
        
        public enum cTipo { presionable, distancia }
        public cTipo Tipo;
        private enum cEstado { activado, desactivado }
        private cEstado estado;
        public float tiempoActivado;

        private cTimer temporizadorActivado;

        private cPersonajeConCola personaje;

        cPlano3DAnimado animacion;
        /// <summary>
        /// The animation position, kept between 1 and 2. It is cast to int, so frame 2 shows only
        /// once the value is clamped at 2.
        /// </summary>
        private float actualFrame = 1f;
        /// <summary>
        /// Measured in frames per millisecond. At 16 ms per frame the value moves 0.208 per update,
        /// so it climbs from 1 to 2 in about five updates.
        /// </summary>
        private float velocidad = 0.013f;

        private float REBOTE_PERSONAJE = 60f;
        private static cSound sonidoTrigger;

        
        public cTrigger(cBaseExtendida dBaseExtendida, Vector2 pos, float grados, float tiempoActivado)
            : base(dBaseExtendida, "invisible", pos, new Vector2(100, 20), cPhyBodyType.Static, cShapeType.BoxCollider)
        {

            NombreEspecial = "Trigger";
            index = INDICE_CLASE;
            INDICE_CLASE++;
            this.dBaseExtendida = dBaseExtendida;
            
            this.PlaneRotation = grados;
            this.tiempoActivado = tiempoActivado;
            

            PlaneRotation = MathHelper.ToRadians(grados);
            temporizadorActivado = new cTimer(dBase);

            animacion = new cPlano3DAnimado(dBaseExtendida, "trigger", pos, new Vector2(100, 50), 2, false);

            if (index == 0)
            {
                animacion.LoadAllFrames();
            }

            if (sonidoTrigger == null)
            {
                sonidoTrigger = new cSound(dBase, "sonidoTrigger", false);
            }

            ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
            animacion.Disable();
        }

        public void ResetElemento()
        {
            personaje = null;
            

            animacion.Reset();

            // ResetElemento forces Tipo back to presionable, so a trigger meant to be distancia
            // must have Tipo set after every reset.
            Tipo = cTipo.presionable;
            Desactivar();
        }

        #region getterSetter

        public bool Activado { get { return estado == cEstado.activado; } }

        #endregion



        private void Activar()
        {
            sonidoTrigger.Play();
            // Restarts the hold time; the trigger cannot switch off until this runs out.
            temporizadorActivado.ActualTime = tiempoActivado;
            dBaseExtendida.Input.NuevaVibracion(0.2f, 0.2f, 0.2f);
            estado = cEstado.activado;
        }
        private void Desactivar()
        {
            estado = cEstado.desactivado;
        }

        

        public override Vector2 Position2D
        {
            get
            {
                return base.Position2D;
            }

            set
            {
                // The physics body sits 10 units lower on Y than the animation, which takes the
                // value as given. The getter returns the body's position, not the value that was
                // set.
                base.Position2D = value - 10 * Vector2.UnitY;
                animacion.Position2D = value;
            }
        }


        private void RebotarPersonaje()
        {
            float K = 1.3f;
            // The bounce goes along +Y whatever the trigger's rotation, and the jump counter is
            // cleared before launching.
            Vector2 dir = Vector2.UnitY;

            float velocidad = K * personaje.Velocity.Length();


            if (velocidad > REBOTE_PERSONAJE) velocidad = REBOTE_PERSONAJE;
            if (velocidad < REBOTE_PERSONAJE) velocidad = REBOTE_PERSONAJE;

            personaje.ResetearContadorSaltos();

            personaje.Lanzar(dir, velocidad,true,24);
        }

        private void ActualizarPresionable()
        {
            // The presionable mode searches within one animation width (100 units);
            // ActualizarDistancia uses twice that.
            personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(animacion.WorldPosition2D, 1f * animacion.Scale2D.X);
            switch (estado)
            {
                case cEstado.activado:
                    actualFrame += velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (actualFrame > 2) actualFrame = 2;
                    // Both conditions are needed: a character still standing on the trigger keeps
                    // it active after the timer ends.
                    if (temporizadorActivado.GetZero() && personaje == null)
                    {
                        Desactivar();
                    }

                    temporizadorActivado.Update();
                    break;

                case cEstado.desactivado:
                    // Going down, 2 minus 0.208 truncates to 1, so the released frame shows at
                    // once.
                    actualFrame -= velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (actualFrame < 1) actualFrame = 1;
                    if (personaje != null)
                    {
                        RebotarPersonaje();

                        Activar();
                    }


                    break;
            }

            animacion.ForceFrameByIndex((int)actualFrame);


        }

        private void ActualizarDistancia()
        {
            personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(animacion.WorldPosition2D, 2f * animacion.Scale2D.X);
            switch (estado)
            {
                case cEstado.activado:
                    actualFrame += velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (actualFrame > 2) actualFrame = 2;
                    if (temporizadorActivado.GetZero() && personaje == null)
                    {
                        Desactivar();
                    }

                    temporizadorActivado.Update();
                    break;

                case cEstado.desactivado:
                    actualFrame -= velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (actualFrame < 1) actualFrame = 1;
                    if (personaje != null)
                    {
                        RebotarPersonaje();
                        Activar();
                    }


                    break;
            }

            animacion.ForceFrameByIndex((int)actualFrame);
        }

        public void UpdateEstados()
        {
            switch (Tipo)
            {
                case cTipo.presionable:
                    ActualizarPresionable();
                    break;
                case cTipo.distancia:
                    ActualizarDistancia();
                    break;
            }
        }

        public override void MeterEnListaobjetos3D()
        {

            // Both planes are registered, so the animation joins the 3D object list along with the
            // body.
            base.MeterEnListaobjetos3D();
            if (animacion != null)
            {
                animacion.MeterEnListaobjetos3D();
            }
        }


        public override void Draw()
        {

            // Only the animation is drawn; the invisible body plane is not.
            switch (Tipo)
            {
                case cTipo.presionable:
                    animacion.Draw();
                    break;
                case cTipo.distancia:
                    animacion.Draw();
                    break;
            }

        }
    }
}
