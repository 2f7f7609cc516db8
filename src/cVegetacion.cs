/*
 * A vegetation plane drawn with a swaying model chosen through IndiceOscilacion. The setter takes
 * the given type plus a random variant and asks dBaseExtendida for the matching model. Draw saves
 * and resets render states and draws each mesh through BasicEffect with this plane's texture, its
 * world matrix, the current camera, the scene fog and Fading as alpha. It then resets the render
 * states again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cVegetacion : cPlano3D
    {
        cBaseExtendida dBaseExtendida;
        private int indiceOscilacion;
        private int indiceOscilacionDentroDeTipo;
        public string Lastname = "";
        public cVegetacion(cBaseExtendida dBaseExtendida, string texturePath, Vector2 pos, Vector2 sca)
            : base(dBaseExtendida, texturePath, pos, sca)
        {
            NombreEspecial = "Vegetacion";
            this.dBaseExtendida = dBaseExtendida;
            this.ResetElemento();
        }
        public int IndiceOscilacion
        {
            set
            {
                indiceOscilacion = value;
                // Next(0, 5) excludes 5, so one of five variants (0 to 4) is chosen each time the
                // index is set.
                indiceOscilacionDentroDeTipo = dBase.Random.Next(0, 5);
                modelo = dBaseExtendida.GetModeloOscilacionVegetacion(indiceOscilacion, indiceOscilacionDentroDeTipo);

            }
        }

        #region cObjeto3D Members

        public override void UpdateElemento()
        {

        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            // The rotation is negated here, so PlaneRotation turns this plane the opposite way to
            // a plain CreateRotationZ.
            localWorld = Matrix.CreateScale(Scale) * Matrix.CreateRotationZ(-PlaneRotation) * Matrix.CreateTranslation(Position);
        }
        public void ResetElemento()
        {

        }

        #endregion

        public override void Draw()
        {
            // Nothing is drawn while dibujarEsteFrame is false. In this class modelo is assigned
            // only by the IndiceOscilacion setter, so it must be set before drawing.
            if (dibujarEsteFrame)
            {
                base.GuardarEstadosDeRender();
                base.ResetearEstadosDeRender();
                DrawVegetacion();
                base.ResetearEstadosDeRender();

            }
        }

        private void DrawVegetacion()
        {
            dBase.SetBSAndSS();

            //draw the model, a model can have multiple meshes, so loop
            foreach (ModelMesh mesh in modelo.Meshes)
            {
                //this is where the mesh orientation is set, as well 
                //as our camera and projection

                foreach (BasicEffect effect in mesh.Effects)
                {

                    //textura
                    try
                    {
                        // A null texture leaves the effect's current texture in place. If the
                        // assignment throws, the failure is passed to cFunctions.LanzarExcepcion,
                        // labelled with Lastname.
                        if (texture != null)
                        {
                            effect.Texture = texture;
                        }
                    }
                    catch
                    {
                        cFunctions.LanzarExcepcion("PETA LA VEGETACION DE TEXTURA: " + Lastname);
                    }

                    effect.DiffuseColor = DefaultDiffuse;
                    effect.AmbientLightColor = DefaultAmbient;

                    effect.LightingEnabled = false;

                    effect.PreferPerPixelLighting = false;
                    effect.World = localWorld;
                    effect.View = dBase.ActualDrawingCamera.ViewMatrix;
                    effect.Projection = dBase.ActualDrawingCamera.ProjectionMatrix;

                    effect.FogEnabled = dBase.FogEnabled;
                    effect.FogColor = dBase.FogColor;
                    effect.FogStart = dBase.FogStart;
                    effect.FogEnd = dBase.FogEnd;





                    // Fading becomes the effect alpha, so the fade applied by the base class
                    // carries into the model's transparency.
                    effect.Alpha = Fading;
                }
                mesh.Draw();
            }
        }


    }
}
