using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Textured quad in world space (Y up), drawn with a BasicEffect through the current drawing camera.
    /// Its world matrix is scale, mirror, offset, rotation about Z and translation.
    /// </summary>
    public class cPlano3D
    {
        private static int _GENERIC_INDEX = 0;
        private static BasicEffect efecto;
        private static VertexPositionNormalTexture[] vertices;
        private static BlendState bsGuardado;
        private static DepthStencilState dssGuardado;
        private static RasterizerState rsGuardado;
        private static SamplerState ssGuardado;

        protected cBase dBase;
        protected Vector3 position;
        protected Vector3 scale;
        protected Matrix localWorld = Matrix.Identity;
        protected Model modelo;
        protected Texture2D texture;
        protected float drawingDistance = 40000f;

        private string textureName;
        private float planeRotation;
        private Vector2 offset2D = Vector2.Zero;
        private bool espejo;
        private float fading = 1f;
        private float maxFading = 1f;
        private float luzMaxima = 1f;
        private int genericIndex;

        /// <summary>Free label that tells elements apart (e.g. "Vegetacion").</summary>
        public string NombreEspecial = "";
        /// <summary>Diffuse colour given to the effect.</summary>
        public Vector3 DefaultDiffuse = Vector3.One;
        /// <summary>Ambient colour given to the effect.</summary>
        public Vector3 DefaultAmbient = Vector3.One;
        /// <summary>When true the subclass hook builds the world matrix with its own formula.</summary>
        public bool AutoLocalWorldExtended = true;

        /// <summary>
        /// Creates the plane at pos (world units) with size scale. Fields are set directly, so the
        /// virtual Position2D setter of a subclass does not run before that subclass is built.
        /// </summary>
        public cPlano3D(cBase dBase, string textureName, Vector2 pos, Vector2 sca)
        {
            this.dBase = dBase;
            this.genericIndex = _GENERIC_INDEX++;
            this.position = new Vector3(pos, 0);
            this.scale = new Vector3(sca, 1);
            this.TextureNameWithManualSufix(textureName);
            this.localWorld = this.CalcularLocalWorldPorDefecto();
        }

        /// <summary>Unique number of this plane.</summary>
        public int GenericIndex
        {
            get { return genericIndex; }
        }

        /// <summary>Sets the texture by its full dictionary name.</summary>
        public void TextureNameWithManualSufix(string name)
        {
            this.textureName = name;
            this.RefrescarTextura();
        }

        private void RefrescarTextura()
        {
            if (textureName != null && dBase.ExisteTextura(textureName))
            {
                texture = dBase.GetTexture(textureName);
            }
            else
            {
                texture = null;
            }
        }

        #region Posición y escala

        /// <summary>Position in world units.</summary>
        public Vector3 Position
        {
            get { return position; }
            set { position = value; this.CalculateLocalWorldExtendedBefore(); }
        }

        /// <summary>XY position in world units; Z is kept.</summary>
        public virtual Vector2 Position2D
        {
            get { return new Vector2(position.X, position.Y); }
            set { this.Position = new Vector3(value, position.Z); }
        }

        /// <summary>X of the position.</summary>
        public float PositionX
        {
            get { return position.X; }
            set { this.Position = new Vector3(value, position.Y, position.Z); }
        }

        /// <summary>Y of the position.</summary>
        public float PositionY
        {
            get { return position.Y; }
            set { this.Position = new Vector3(position.X, value, position.Z); }
        }

        /// <summary>Sets X through the virtual Position2D.</summary>
        public float Position2DX
        {
            get { return Position2D.X; }
            set { this.Position2D = new Vector2(value, Position2D.Y); }
        }

        /// <summary>Sets Y through the virtual Position2D.</summary>
        public float Position2DY
        {
            get { return Position2D.Y; }
            set { this.Position2D = new Vector2(Position2D.X, value); }
        }

        /// <summary>Size in world units.</summary>
        public Vector3 Scale
        {
            get { return scale; }
            set { scale = value; this.CalculateLocalWorldExtendedBefore(); }
        }

        /// <summary>Width and height in world units.</summary>
        public Vector2 Scale2D
        {
            get { return new Vector2(scale.X, scale.Y); }
            set { this.Scale = new Vector3(value, scale.Z); }
        }

        /// <summary>Rotation about Z in radians.</summary>
        public float PlaneRotation
        {
            get { return planeRotation; }
            set { planeRotation = value; this.CalculateLocalWorldExtendedBefore(); }
        }

        /// <summary>Offset from the position, turned with PlaneRotation (an orbit arm).</summary>
        public Vector2 Offset2D
        {
            get { return offset2D; }
            set { offset2D = value; this.CalculateLocalWorldExtendedBefore(); }
        }

        /// <summary>Mirrors the texture horizontally.</summary>
        public bool Espejo
        {
            get { return espejo; }
            set { espejo = value; this.CalculateLocalWorldExtendedBefore(); }
        }

        /// <summary>Centre of the drawn plane: the translation of its world matrix.</summary>
        public Vector3 WorldPosition
        {
            get { return localWorld.Translation; }
        }

        /// <summary>XY of WorldPosition.</summary>
        public Vector2 WorldPosition2D
        {
            get { Vector3 w = WorldPosition; return new Vector2(w.X, w.Y); }
        }

        /// <summary>Farthest camera distance at which the plane is drawn.</summary>
        public float DrawingDistance
        {
            get { return drawingDistance; }
            set { drawingDistance = value; }
        }

        #endregion

        #region Fading y luz

        /// <summary>Opacity, kept between 0 and MaxFading.</summary>
        public virtual float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0, maxFading); }
        }

        /// <summary>Upper bound of Fading; applied on the next Fading set.</summary>
        public float MaxFading
        {
            get { return maxFading; }
            set { maxFading = value; }
        }

        /// <summary>Raises Fading by f per second.</summary>
        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        /// <summary>Lowers Fading by f per second.</summary>
        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }

        /// <summary>Strength of the 2D light attached to the plane (scales its glow).</summary>
        public float LuzMaxima
        {
            get { return luzMaxima; }
            set { luzMaxima = value; }
        }

        /// <summary>Raises LuzMaxima by f per second, up to 1.</summary>
        public void IncrementarLuzMaxima(float f)
        {
            luzMaxima = Math.Min(1f, luzMaxima + f * dBase.LastMilliseconds / 1000f);
        }

        /// <summary>Lowers LuzMaxima by f per second, down to 0.</summary>
        public void DecrementarLuzMaxima(float f)
        {
            luzMaxima = Math.Max(0f, luzMaxima - f * dBase.LastMilliseconds / 1000f);
        }

        #endregion

        #region Listas

        /// <summary>Adds the plane to draw layer 1..6 of the level sector that holds its position.</summary>
        public void MetermeEnListaParaDibujar(int layer)
        {
            cSectorNivel.GetSector(dBase, Position2D).AddParaDibujar(this, layer);
        }

        /// <summary>Adds the plane to the update list of the level sector that holds its position.</summary>
        public void MetermeEnListaParaUpdatear()
        {
            cSectorNivel.GetSector(dBase, Position2D).AddParaUpdatear(this);
        }

        /// <summary>Adds the plane to the engine's list of 3D objects.</summary>
        public virtual void MeterEnListaobjetos3D()
        {
            dBase.ListaObjetos3D.Add(this);
        }

        #endregion

        /// <summary>Per-frame logic of the element; nothing by default.</summary>
        public virtual void UpdateElemento()
        {
        }

        /// <summary>Parks the plane off screen.</summary>
        public virtual void Disable()
        {
            this.Position2D = cFondo.POSICIONATOMARPORCULO2D;
        }

        /// <summary>
        /// Builds localWorld; runs whenever position, scale, rotation, offset or mirror change and
        /// before each draw. Subclasses override it with their own formula (or with nothing when they
        /// build localWorld themselves).
        /// </summary>
        public virtual void CalculateLocalWorldExtendedBefore()
        {
            localWorld = this.CalcularLocalWorldPorDefecto();
        }

        private Matrix CalcularLocalWorldPorDefecto()
        {
            return Matrix.CreateScale(espejo ? -scale.X : scale.X, scale.Y, scale.Z) *
                   Matrix.CreateTranslation(new Vector3(offset2D, 0)) *
                   Matrix.CreateRotationZ(planeRotation) *
                   Matrix.CreateTranslation(position);
        }

        /// <summary>True when the plane is visible and near enough to the camera.</summary>
        protected bool dibujarEsteFrame
        {
            get
            {
                return Fading > 0 &&
                       Vector3.Distance(dBase.ActualDrawingCamera.Position, WorldPosition) < drawingDistance;
            }
        }

        /// <summary>Saves the device's blend, depth, rasterizer and sampler states.</summary>
        public void GuardarEstadosDeRender()
        {
            GraphicsDevice gd = dBase.Game.GraphicsDevice;
            bsGuardado = gd.BlendState;
            dssGuardado = gd.DepthStencilState;
            rsGuardado = gd.RasterizerState;
            ssGuardado = gd.SamplerStates[0];
        }

        /// <summary>Puts back the states saved by GuardarEstadosDeRender.</summary>
        public void ResetearEstadosDeRender()
        {
            if (bsGuardado == null) return;
            GraphicsDevice gd = dBase.Game.GraphicsDevice;
            gd.BlendState = bsGuardado;
            gd.DepthStencilState = dssGuardado;
            gd.RasterizerState = rsGuardado;
            gd.SamplerStates[0] = ssGuardado;
        }

        /// <summary>Draws the textured quad with alpha Fading, the default colours and the engine fog.</summary>
        public virtual void Draw()
        {
            if (texture == null || texture.IsDisposed) this.RefrescarTextura();
            this.CalculateLocalWorldExtendedBefore();
            if (texture == null || !dibujarEsteFrame) return;

            GraphicsDevice gd = dBase.Game.GraphicsDevice;
            if (efecto == null)
            {
                efecto = new BasicEffect(gd) { TextureEnabled = true, LightingEnabled = false };
                vertices = new VertexPositionNormalTexture[]
                {
                    new VertexPositionNormalTexture(new Vector3(-0.5f, 0.5f, 0), Vector3.UnitZ, new Vector2(0, 0)),
                    new VertexPositionNormalTexture(new Vector3(0.5f, 0.5f, 0), Vector3.UnitZ, new Vector2(1, 0)),
                    new VertexPositionNormalTexture(new Vector3(-0.5f, -0.5f, 0), Vector3.UnitZ, new Vector2(0, 1)),
                    new VertexPositionNormalTexture(new Vector3(0.5f, -0.5f, 0), Vector3.UnitZ, new Vector2(1, 1)),
                };
            }
            efecto.Texture = texture;
            efecto.Alpha = Fading;
            efecto.DiffuseColor = DefaultDiffuse;
            efecto.AmbientLightColor = DefaultAmbient;
            efecto.World = localWorld;
            efecto.View = dBase.ActualDrawingCamera.ViewMatrix;
            efecto.Projection = dBase.ActualDrawingCamera.ProjectionMatrix;
            efecto.FogEnabled = dBase.FogEnabled;
            efecto.FogColor = dBase.FogColor;
            efecto.FogStart = dBase.FogStart;
            efecto.FogEnd = dBase.FogEnd;

            gd.BlendState = BlendState.AlphaBlend;
            gd.DepthStencilState = DepthStencilState.None;
            gd.RasterizerState = RasterizerState.CullNone;
            gd.SamplerStates[0] = SamplerState.LinearClamp;
            foreach (EffectPass pass in efecto.CurrentTechnique.Passes)
            {
                pass.Apply();
                gd.DrawUserPrimitives(PrimitiveType.TriangleStrip, vertices, 0, 2);
            }
        }
    }
}
