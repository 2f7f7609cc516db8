/*
 * Sways vegetation meshes of one kind by rewriting their vertex buffers each frame. The
 * constructor loads six models for the given tipo, copies each model's vertices, keeps the first
 * four positions as originals, and builds a spline and a speed per model. Update advances the
 * splines and adds each one's current point to two vertices, which two depending on tipo, then
 * writes the array back to the model's buffer; Reset restores the originals and restarts the
 * splines. Because the Model objects themselves are changed, every caller drawing a model from
 * GetModelOscilacionVegetacion sees the same motion.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public class cTipoOscilacionesVegetacion
    {
        /// <summary>
        /// Selects the spline shape, the speed range and which vertices move: 0 and 1 sway, 2 stays
        /// still.
        /// </summary>
        private int tipo;
        private List<Model> listaModelos = new List<Model>();
        private List<cSpline> listaSplines = new List<cSpline>();
        private List<cPosicionesOriginalesOscilacionesVegetacion> listaPosicionesOriginales = new List<cPosicionesOriginalesOscilacionesVegetacion>();
        /// <summary>
        /// Spline step per Update for each model, by index; 0.4 until the tipo case replaces it.
        /// </summary>
        private List<float> listaVelocidadesOscilacion = new List<float>();

        public cTipoOscilacionesVegetacion(cBase dBase, int tipo)
        {
            this.tipo = tipo;
            // Index i ties the lists together: each pass adds one model, one originals entry and
            // one speed, and for tipo 0 to 2 one spline, so entry i of each list belongs to the
            // same model.
            for (int i = 0; i < 6; i++)
            {
                this.listaVelocidadesOscilacion.Add(0.4f);
                // Models are numbered 1 to 6 while i runs from 0 to 5.
                this.listaModelos.Add(dBase.ActualContentManager.Load<Model>(dBase.GamePrefix + "Mallas/planoVegetacion" + tipo.ToString() + "_" + (i + 1).ToString()));
                this.listaPosicionesOriginales.Add(new cPosicionesOriginalesOscilacionesVegetacion());
                // Only the first mesh part of the first mesh is read and later rewritten; its
                // vertices are copied into vert, which must hold NumVertices entries.
                this.listaModelos[i].Meshes[0].MeshParts[0].VertexBuffer.GetData<VertexPositionNormalTexture>(this.listaPosicionesOriginales[i].vert, 0, this.listaModelos[i].Meshes[0].MeshParts[0].NumVertices);
                // The first four loaded positions are kept so the sway is always added to them and
                // does not build up from frame to frame.
                this.listaPosicionesOriginales[i].pos0 = this.listaPosicionesOriginales[i].vert[0].Position;
                this.listaPosicionesOriginales[i].pos1 = this.listaPosicionesOriginales[i].vert[1].Position;
                this.listaPosicionesOriginales[i].pos2 = this.listaPosicionesOriginales[i].vert[2].Position;
                this.listaPosicionesOriginales[i].pos3 = this.listaPosicionesOriginales[i].vert[3].Position;
                switch (tipo)
                {
                    case 0:
                    {
                        // Tipo 0 speed is 0.4 to 0.6; the spline goes 0, +0.04, 0, -0.04 along X
                        // and back to 0, one side-to-side swing.
                        this.listaVelocidadesOscilacion[i] = 0.4f + (0.2f * ((float) dBase.Random.NextDouble()));
                        this.listaSplines.Add(new cSpline(dBase));
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, false);
                        this.listaSplines[i].AddPoint2D(new Vector2(0.04f, 0f), false);
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, false);
                        this.listaSplines[i].AddPoint2D(new Vector2(-0.04f, 0f), false);
                        this.listaSplines[i].AddPoint2D(0f * Vector2.UnitX, true);
                        break;
                    }
                    case 1:
                    {
                        // Tipo 1 swings wider, to ±0.1, and faster: NextDouble 0.5 gives a speed
                        // of 0.4 + 0.3 = 0.7.
                        this.listaVelocidadesOscilacion[i] = 0.4f + (0.6f * ((float) dBase.Random.NextDouble()));
                        this.listaSplines.Add(new cSpline(dBase));
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, false);
                        this.listaSplines[i].AddPoint2D(new Vector2(0.1f, 0f), false);
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, false);
                        this.listaSplines[i].AddPoint2D(new Vector2(-0.1f, 0f), false);
                        this.listaSplines[i].AddPoint2D(0f * Vector2.UnitX, true);
                        break;
                    }
                    case 2:
                    {
                        // Tipo 2 gets a spline held at zero, so its models keep their loaded
                        // shape.
                        this.listaVelocidadesOscilacion[i] = 0.4f;
                        this.listaSplines.Add(new cSpline(dBase));
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, false);
                        this.listaSplines[i].AddPoint2D(Vector2.Zero, true);
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks six entries, one spline per model, as built for tipo 0 to 2.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < 6; i++)
            {
                this.listaSplines[i].Restart();
                this.listaSplines[i].SetAleatLength();
                // Vertices return to the loaded positions and are written to the buffer at once,
                // so a reset model is drawn unswayed even before the next Update.
                this.listaPosicionesOriginales[i].vert[0].Position = this.listaPosicionesOriginales[i].pos0;
                this.listaPosicionesOriginales[i].vert[1].Position = this.listaPosicionesOriginales[i].pos1;
                this.listaPosicionesOriginales[i].vert[2].Position = this.listaPosicionesOriginales[i].pos2;
                this.listaPosicionesOriginales[i].vert[3].Position = this.listaPosicionesOriginales[i].pos3;
                this.listaModelos[i].Meshes[0].MeshParts[0].VertexBuffer.SetData<VertexPositionNormalTexture>(this.listaPosicionesOriginales[i].vert, 0, this.listaModelos[i].Meshes[0].MeshParts[0].NumVertices);
            }
        }

        /// <summary>
        /// Index 0 to 5 within this tipo; the returned Model is shared, and Update and Reset change
        /// its buffer.
        /// </summary>
        public Model GetModelOscilacionVegetacion(int indiceDentroDeTipo)
        {
            return this.listaModelos[indiceDentroDeTipo];
        }
        public Vector3 GetPointOscilacionVegetacion(int indiceDentroDeTipo)
        {
            return this.listaSplines[indiceDentroDeTipo].GetActualPoint();
        }

        public void Update()
        {
            for (int i = 0; i < this.listaSplines.Count; i++)
            {
                // Each spline steps by its own speed, so the models of one tipo swing out of step.
                this.listaSplines[i].Update(this.listaVelocidadesOscilacion[i]);
                switch (this.tipo)
                {
                    case 0:
                    {
                        // Tipo 0 moves vertices 2 and 3; with pos2 at (1, 2, 0) and the spline at
                        // (0.04, 0, 0), vertex 2 goes to (1.04, 2, 0).
                        this.listaPosicionesOriginales[i].vert[2].Position = this.listaPosicionesOriginales[i].pos2 + this.listaSplines[i].GetActualPoint();
                        this.listaPosicionesOriginales[i].vert[3].Position = this.listaPosicionesOriginales[i].pos3 + this.listaSplines[i].GetActualPoint();
                        break;
                    }
                    case 1:
                    {
                        // Tipo 1 moves the other pair, vertices 0 and 1.
                        this.listaPosicionesOriginales[i].vert[0].Position = this.listaPosicionesOriginales[i].pos0 + this.listaSplines[i].GetActualPoint();
                        this.listaPosicionesOriginales[i].vert[1].Position = this.listaPosicionesOriginales[i].pos1 + this.listaSplines[i].GetActualPoint();
                        break;
                    }
                    case 2:
                    {
                        break;
                    }
                    default:
                    {
                        break;
                    }
                }
                // The whole array is written back every frame for every tipo, including 2, where
                // nothing changed.
                this.listaModelos[i].Meshes[0].MeshParts[0].VertexBuffer.SetData<VertexPositionNormalTexture>(this.listaPosicionesOriginales[i].vert, 0, this.listaModelos[i].Meshes[0].MeshParts[0].NumVertices);
            }
        }
    }
}
