/*
 * 2D light drawn in the 3D camera space of a cPlano3D, with a colored companion layer, fondoColor,
 * drawn either behind or in front of everything. Activar binds the light to a plane and builds two
 * splines, one for intensity and one for scale. Each Update copies the plane's position and
 * rotation, reads both splines, pushes the results to the light and to fondoColor, then advances
 * the splines. Generate draws the light sprite through the shared BasicEffect, the two
 * DrawfondoColor methods draw the layer according to Detras, and Reset returns the splines to a
 * constant 1.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class cLight2D : cFondo
    {
        private cBaseExtendida dBaseExtendida;
        public const float INFINITE_TIME_VARIATION = 999999f;
        private float speed = 1f;
        /// <summary>
        /// Chooses which of the two DrawfondoColor methods draws fondoColor; true by default and
        /// after Reset.
        /// </summary>
        private bool Detras = true;
        private static BasicEffect basicEffect = null;
        private static BlendState blendState = new BlendState();
        /// <summary>
        /// 3D position copied from the associated plane in each Update and used as the translation
        /// in Generate.
        /// </summary>
        private Vector3 mainPosition = Vector3.Zero;
        private float intensityA = 1f;
        private float intensityB = 1f;
        private float timeVariation = 1f;
        private cFondoConCustomDraw2DParaLucesDeColores fondoColor;
        private cPlano3D PlanoAsociado;
        private cSpline splineIntensidad;
        private float intensidadActual;
        private cSpline splineScala;
        private Vector2 scalaActual = Vector2.One;

        public cLight2D(cBaseExtendida dBaseExtendida, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo) : base(dBaseExtendida, textureName, Vector2.Zero, sca, tipoPrefijo)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.fixedResolution = false;
            // One BasicEffect is shared by all lights and made only for the first one, which also
            // sets the shared static blend state to premultiplied-alpha blending before any light
            // has drawn with it.
            if (basicEffect == null)
            {
                blendState.AlphaSourceBlend = Blend.One;
                blendState.ColorSourceBlend = blendState.AlphaSourceBlend;
                blendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
                blendState.ColorDestinationBlend = blendState.AlphaDestinationBlend;
                basicEffect = new BasicEffect(base.dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;
                basicEffect.VertexColorEnabled = false;
            }
            // Companion colored layer; Activar and Update rewrite its texture, color, scale,
            // position, rotation and fading.
            this.fondoColor = new cFondoConCustomDraw2DParaLucesDeColores(dBaseExtendida, "luzColorManual_1", Vector2.Zero, base.Scale2D, cPrefijo.cTipoPrefijo.SinPrefijos);
            this.fondoColor.fixedResolution = false;
            this.fondoColor.DiffuseColor = Color.Yellow.ToVector3();
            this.fondoColor.Fading = 0.5f;
            this.splineIntensidad = new cSpline(base.dBase);
            // Two equal points give a constant value of 1 until Activar replaces them.
            this.splineIntensidad.AddPoint2D(Vector2.One, false);
            this.splineIntensidad.AddPoint2D(Vector2.One, true);
            this.splineScala = new cSpline(base.dBase);
            this.splineScala.AddPoint2D(Vector2.One, false);
            this.splineScala.AddPoint2D(Vector2.One, true);
        }

        public void Activar(cPlano3D plano3DAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, string tipo, Color diffuseColor, float intensityA, float intensityB, float timeVariation, float speed, bool detras)
        {
            this.intensityA = intensityA;
            this.intensityB = intensityB;
            this.timeVariation = timeVariation;
            this.speed = speed;
            this.Detras = detras;
            this.splineIntensidad.Clear();
            // Intensity goes B, A, A, B: with intensityA 1 and intensityB 0.5 it passes from 0.5
            // up to 1, stays near 1 between the two middle points, and returns to 0.5.
            this.splineIntensidad.AddPoint2D(intensityB * Vector2.One, false);
            this.splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            this.splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            this.splineIntensidad.AddPoint2D(intensityB * Vector2.One, true);
            // After Restart the spline is advanced as far as 100 Update calls at this speed would
            // move it, so the light starts part way along its curve, not at its first point.
            this.splineIntensidad.Restart();
            this.splineIntensidad.Update(100f * speed);
            this.splineScala.Clear();
            // Scale follows the same shape, from sca2 to sca1 and back; multiplying by Vector2.One
            // leaves the vectors unchanged.
            this.splineScala.AddPoint2D(sca2 * Vector2.One, false);
            this.splineScala.AddPoint2D(sca1 * Vector2.One, false);
            this.splineScala.AddPoint2D(sca1 * Vector2.One, false);
            this.splineScala.AddPoint2D(sca2 * Vector2.One, true);
            this.splineScala.Restart();
            this.splineScala.Update(100f * speed);
            base.DiffuseColor = diffuseColor.ToVector3();
            this.PlanoAsociado = plano3DAsociado;
            // The offset is stored as Position2D, while Generate places the light by mainPosition.
            base.Position2D = offset;
            // Initial scales come from the already advanced scale spline; Update later multiplies
            // by the plane's LuzMaxima and divides by cBase.RelacionResBase.
            base.Scale2D = this.splineScala.GetActualPoint2D();
            this.fondoColor.Scale2D = this.splineScala.GetActualPoint2D();
            base.TextureName = "luz_" + tipo;
            this.fondoColor.TextureName = "luzColorManual_" + tipo;
            this.fondoColor.DiffuseColor = diffuseColor.ToVector3();
        }

        /// <summary>
        /// Only one of this method and DrawfondoColorDetrasDeTodo draws in a frame, as chosen by
        /// Detras; neither draws when dibujarEsteFrame is false.
        /// </summary>
        public void DrawfondoColorDelanteDeTodo()
        {
            if (base.dibujarEsteFrame && !this.Detras)
            {
                this.fondoColor.Draw();
            }
        }

        public void DrawfondoColorDetrasDeTodo()
        {
            if (base.dibujarEsteFrame && this.Detras)
            {
                this.fondoColor.Draw();
            }
        }

        public void Generate()
        {
            if (base.dibujarEsteFrame)
            {
                // Flipping Y turns sprite coordinates, where Y grows downward, into the camera's
                // Y-up space before moving the light to mainPosition.
                basicEffect.World = Matrix.CreateScale(1f, -1f, 1f) * Matrix.CreateTranslation(this.mainPosition);
                basicEffect.View = base.dBase.ActualDrawingCamera.ViewMatrix;
                basicEffect.Projection = base.dBase.ActualDrawingCamera.ProjectionMatrix;
                // White diffuse and full alpha leave the tint to base.color, passed to Draw.
                basicEffect.DiffuseColor = Vector3.One;
                basicEffect.Alpha = 1f;
                // The shared premultiplied blend state and the BasicEffect make the sprite pass
                // through the camera's view and projection, not screen space.
                base.dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, blendState, null, null, null, basicEffect);
                if (base.Mirror)
                {
                    base.dBase.SpriteBatch.Draw(base.texture, base.destinationRect, null, base.color, base.Rotation2D, base.origin, SpriteEffects.FlipHorizontally, 0f);
                }
                else
                {
                    base.dBase.SpriteBatch.Draw(base.texture, base.destinationRect, null, base.color, base.Rotation2D, base.origin, SpriteEffects.None, 0f);
                }
                base.dBase.SpriteBatch.End();
            }
        }

        /// <summary>
        /// Restores constant splines and Detras but keeps PlanoAsociado, colors and textures;
        /// Activar must run again to set a new variation.
        /// </summary>
        public void Reset()
        {
            this.splineIntensidad.Clear();
            this.splineIntensidad.AddPoint2D(Vector2.One, false);
            this.splineIntensidad.AddPoint2D(Vector2.One, true);
            this.splineIntensidad.Restart();
            this.splineScala.Clear();
            this.splineScala.AddPoint2D(Vector2.One, false);
            this.splineScala.AddPoint2D(Vector2.One, true);
            this.splineScala.Restart();
            this.Detras = true;
        }

        /// <summary>
        /// Needs Activar first: PlanoAsociado is only set there and is read on the first line.
        /// </summary>
        public virtual void Update()
        {
            this.mainPosition = this.PlanoAsociado.Position;
            base.Rotation2D = -this.PlanoAsociado.PlaneRotation;
            this.intensidadActual = this.splineIntensidad.GetActualPoint().X;
            this.fondoColor.MaxFading = this.intensidadActual;
            // Example: with the spline at (1.2, 1.2) and LuzMaxima 2, scalaActual is (2.4, 2.4),
            // which is divided by cBase.RelacionResBase before use.
            this.scalaActual = this.splineScala.GetActualPoint2D() * this.PlanoAsociado.LuzMaxima;
            base.Scale2D = this.scalaActual / cBase.RelacionResBase;
            // Layer fading is the complement of the global 2D illumination: at illumination 0.3
            // the fading is 0.7.
            this.fondoColor.Fading = 1f - this.dBaseExtendida.GlobalIlumination2D;
            this.fondoColor.DiffuseColor = base.DiffuseColor;
            this.fondoColor.Scale2D = base.Scale2D;
            this.fondoColor.MainPosition = this.mainPosition;
            this.fondoColor.Rotation2D = base.Rotation2D;
            // The splines advance after their values are read, so each frame uses the point
            // reached by the previous Update.
            this.splineScala.Update(this.speed);
            this.splineIntensidad.Update(this.speed);
        }

        public Vector3 MainPosition
        {
            get
            {
                return this.mainPosition;
            }
            set
            {
                this.mainPosition = value;
            }
        }
    }
}
