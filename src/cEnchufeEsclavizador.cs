/*
 * A socket that captures a character. Assigning Personaje enslaves it, and each update then holds
 * the character at an orbit node beside the socket and copies the socket's random espejo to it. It
 * also shows a plug sprite and a stretched segment joining the plug and the character.
 * DesesclavizarPlugemon hands the character back at the orbit node's position. While holding, the
 * socket raises the shared RelacionDistanciaElectricidadMaxProxima; when empty, it resets to frame
 * 0, hides the plug and segment, and lets its glow decay. The three child planes are disabled,
 * registered and drawn together with the socket.
 */
using System;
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
    public class cEnchufeEsclavizador : cPlano3DAnimado
    {
        /// <summary>
        /// Only the instance with index 0 calls LoadAllFrames.
        /// </summary>
        static int INDICE_CLASE = 0;
        static string NOMBRE_TEXTURA_COLA_REY_ENCHUFADA = "colaReyEnchufada";
        static string NOMBRE_TEXTURA_COLA_ENCHUFADA = "colaEnchufada";

        cBaseExtendida dBaseExtendida;
        public int index;
        public cPersonajeConCola personaje;

        cPlano3D nodoOrbita;
        cPlano3D union;
        public cPlano3D Enchufe;

        public bool espejo;

        public cEnchufeEsclavizador(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "enchufeEsclavizador", pos, new Vector2(180, 180), 9, false)
        {
            NombreEspecial = "enchufeEsclavizador";
            this.index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
                this.LoadAllFrames();

            this.dBaseExtendida = dBaseExtendida;
            // A tiny-scale plane used as an anchor point; the Offset2D set here is replaced by
            // ResetElemento.
            nodoOrbita = new cPlano3D(dBase, "muelle_1", pos, 0.001f * Vector2.One);
            nodoOrbita.Offset2D = new Vector2(60, -45);
            union = new cPlano3D(dBase, "segmentoColaEnEnchufe", pos, 55 * Vector2.One);
            {
                union.Fading = 0;
            }
            Enchufe = new cPlano3D(dBase, "colaEnchufada", pos, 55 * Vector2.One);
            {
                Enchufe.Fading = 0;
            }
            ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
            nodoOrbita.Disable();
            union.Disable();
            Enchufe.Disable();
        }
        public void ResetElemento()
        {
            personaje = null;
            union.Fading = 0;
            Enchufe.Fading = 0;

            // A coin toss: espejo true puts the node at X +60, otherwise -60, with Y -45 in both
            // cases.
            espejo = dBase.Random.Next(0, 100) < 50;
            if (espejo)
                nodoOrbita.Offset2D = new Vector2(60, -45);
            else
                nodoOrbita.Offset2D = new Vector2(-60, -45);
            // Starts at full glow, so an empty socket fades out through DecrementarLuzMaxima.
            LuzMaxima = 1;
        }
        private void UpdateOrbita()
        {
            // Must run before the character is placed, since both the held character and the
            // release point read the node's WorldPosition2D.
            nodoOrbita.Position2D = this.WorldPosition2D;
        }
        public cPersonajeConCola Personaje
        {
            set
            {
                // A null value throws because Esclavizar is called on it; release goes through
                // DesesclavizarPlugemon instead.
                personaje = value;
                personaje.Esclavizar();
            }
        }
        public void DesesclavizarPlugemon()
        {
            // Does nothing when no character is held.
            if (personaje != null)
            {
                personaje.Desesclavizar(nodoOrbita.WorldPosition2D);
                personaje = null;
            }
        }
        public override void UpdateElemento()
        {
            UpdateOrbita();
            if (personaje != null)
            {
                //txarada algoritmica para que se lo creyera un crio bobo
                var distanciaDeAtrax = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900);
                if (distanciaDeAtrax > dBaseExtendida.RelacionDistanciaElectricidadMaxProxima)
                {
                    dBaseExtendida.RelacionDistanciaElectricidadMaxProxima = distanciaDeAtrax;
                }

                Update(24);
                union.Fading = 1;
                Enchufe.Fading = 1;
                // The character is snapped to the node on every update, overriding any other
                // movement.
                personaje.Position2D = nodoOrbita.WorldPosition2D;
                personaje.Espejo = espejo;

                if (personaje.Rey)
                    Enchufe.TextureNameWithManualSufix(NOMBRE_TEXTURA_COLA_REY_ENCHUFADA);
                else
                    Enchufe.TextureNameWithManualSufix(NOMBRE_TEXTURA_COLA_ENCHUFADA);


                Enchufe.Position2D = WorldPosition2D - new Vector2(0, 45);
                // Example: a character 120 away from the plug gives offset (60, 0) when espejo is
                // true, or (-60, 0) otherwise, and a scale of 120 on both axes. This centres the
                // segment half the distance out from the plug.
                float escala = Vector2.Distance(personaje.Position2D, Enchufe.WorldPosition2D);
                float proporcionCuerda = .5f;
                Vector2 offsetx = proporcionCuerda * escala * Vector2.UnitX;
                if (!espejo)
                    offsetx = -proporcionCuerda * escala * Vector2.UnitX;
                Vector2 scalex = 2 * proporcionCuerda * escala * Vector2.One;
                union.Position2D = Enchufe.WorldPosition2D;
                union.Offset2D = offsetx;
                union.Scale2D = scalex;
                union.PlaneRotation = this.nodoOrbita.PlaneRotation;
                IncrementarLuzMaxima(2);
            }
            else
            {
                // Reset and frame 0 keep an idle socket on its first frame instead of animating.
                Reset();
                ForceFrameByIndex(0);
                union.Fading = 0;
                Enchufe.Fading = 0;
                DecrementarLuzMaxima(2);
            }
        }
        /// <summary>
        /// Each child plane is registered after the socket, and only if it exists.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            if (Enchufe != null)
                Enchufe.MeterEnListaobjetos3D();
            if (union != null)
                union.MeterEnListaobjetos3D();
            if (nodoOrbita != null)
                nodoOrbita.MeterEnListaobjetos3D();
        }
        public override void Draw()
        {
            base.Draw();
            Enchufe.Draw();
            union.Draw();
            nodoOrbita.Draw();
        }
    }
}
