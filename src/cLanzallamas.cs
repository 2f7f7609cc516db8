/*
 * Implements a static flamethrower that turns at a speed read from its XML parameter. It keeps an
 * animated flame 130 units ahead of its facing and toggles the flame on and off every 2 seconds
 * with a timer. While on, the flame fades in and raises the level-wide closest-flamethrower ratio.
 * While the flame's fade is above zero, any character within the radius around it is killed by
 * burning. `Draw` draws the flame and then the body.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Parámetros que vienen por xml: 
    /// - velocidadRotacion = float que indica la velocidad en grados de rotación
    /// </summary>
    public class cLanzallamas : cPlano3DPhy
    {
        /// <summary>
        /// Shared counter. Each constructor takes the current value as its `index` and increments
        /// it.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index; 

        private cBaseExtendida dBaseExtendida;
        private bool activo;
        private float tiempoEntreEstados = 2.0f;
        private cPlano3DAnimado fuego;
        private cTimer temporizadorEstreEstados;
        
        private float velocidadRotacion;
        
        private Vector3 dirDisparo = Vector3.Zero;
        private Vector2 dirDisparo2D = Vector2.Zero;

        public cLanzallamas(cBaseExtendida dBaseExtendida, Vector2 pos, float grados) :
            base(dBaseExtendida, "lanzallamas", pos, new Vector2(85, 85),cPhyBodyType.Static, cShapeType.BoxCollider)
        {
            this.NombreEspecial = "Lanzallamas";
            this.index = cLanzallamas.INDICE_CLASE;
            cLanzallamas.INDICE_CLASE++;
            this.Scale2D = 90*Vector2.One;
            this.dBaseExtendida = dBaseExtendida;

            // The constructor stores `grados` in Rotation as given, while the `Grados` setter
            // converts from degrees to radians first.
            this.fix.Body.Rotation = grados;

            this.fuego = new cPlano3DAnimado(this.dBase, "llama", this.Position2D, new Vector2(200, 200), 10, this.index==0);
            this.temporizadorEstreEstados = new cTimer(dBase);
            this.ResetElemento();
        }
        public cPlano3DAnimado Fuego { get { return this.fuego; } }
        public override void Disable()
        {
            base.Disable();
        }
        public float Grados { set { this.fix.Body.Rotation = MathHelper.ToRadians(value); } }
        /// <summary>
        /// Only switches the flame state off; the toggle timer keeps its current value.
        /// </summary>
        public void ResetElemento() 
        {
            this.activo = false;
          
        }
        /// <summary>
        /// Receives the XML parameter. `NO_PARAMETRO` keeps the previous speed (initially 0). A
        /// parse failure sets the speed to 0 and reports the text through `LanzarExcepcion`.
        /// `float.Parse` uses the current culture's decimal separator.
        /// </summary>
        public void SetParameters(string parameters)
        {
            if(parameters != cNivelPlugemonGenerico.NO_PARAMETRO)
            {
                try
                {
                    this.velocidadRotacion = float.Parse(parameters);
                }
                catch
                {
                    this.velocidadRotacion = 0f;
                    cFunctions.LanzarExcepcion("PETA AL CREAR UN LANZALLAMAS -> " + parameters);
                }
            }
        }
        public override void UpdateElemento()
        {
            // Adds speed × elapsed seconds to the Farseer rotation, which is in radians. Example:
            // speed 1.57 over 16 ms adds about 0.025.
            this.fix.Body.Rotation += this.velocidadRotacion * 0.001f * this.dBase.GameTime.ElapsedGameTime.Milliseconds;

            // Firing direction is `PlaneRotation` turned a further 90°, converted to degrees for
            // `PolarToCartesian`.
            this.dirDisparo2D = cFunctions.PolarToCartesian(MathHelper.ToDegrees(this.PlaneRotation + MathHelper.ToRadians(90)));
            dirDisparo.X = dirDisparo2D.X;
            dirDisparo.Y = dirDisparo2D.Y;

            // On reaching zero, the timer is re-armed to `tiempoEntreEstados` (2 s) and the flame
            // state flips.
            if (this.temporizadorEstreEstados.GetZero())
            {
                temporizadorEstreEstados.ActualTime = tiempoEntreEstados;
                activo = !activo;
            }
            this.temporizadorEstreEstados.Update();


            // The flame sits 130 units along the firing direction and shares the body's rotation.
            this.fuego.Position = this.Position + 130 * dirDisparo;
            this.fuego.PlaneRotation = this.fix.Body.Rotation;
                       
            this.fuego.Update(15);


            float aux;
            if (this.activo) 
            {
                this.fuego.IncrementarFading(2);

                // Ratio computed against a 900-unit reference. The shared value is only ever
                // raised here, so it ends up holding the maximum over active flamethrowers.
                aux = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900f);
                if(aux > dBaseExtendida.RelacionDistanciaLanzallamasMaxProximo)
                {
                    dBaseExtendida.RelacionDistanciaLanzallamasMaxProximo = aux;
                }
            }
            else 
            {
                this.fuego.DecrementarFading(9);
            }
            // The flame's light follows its fade.
            this.fuego.LuzMaxima = this.fuego.Fading;

            // Kills still happen while an inactive flame fades out, until its fade reaches zero.
            // The radius is `Scale2D.X`, which is 90.
            if (this.fuego.Fading > 0) 
            {

                dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.fuego.WorldPosition2D, this.Scale2D.X, cPersonajeConCola.cTipoMuerte.quemar);
            }
        }
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            if (this.fuego != null)
            {
                this.fuego.MeterEnListaobjetos3D();
            }
           
        }
        public override void Draw()
        {
            
            this.fuego.Draw();
            base.Draw();
        }
    }
}
