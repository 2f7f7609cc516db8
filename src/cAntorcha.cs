/*
 * Animated torch plane that shares its frames across instances. Each update it raises a shared
 * maximum on cBaseExtendida with its distance relation to the selected character, then advances
 * its animation. Its local world is scale, then a Z rotation opposite to PlaneRotation, then
 * translation. Setting IndiceOscilacion swaps in an oscillation model.
 */
using System;

using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cAntorcha.
    /// </summary>
    public class cAntorcha : cPlano3DAnimado
    {
        /// <summary>
        /// Static counter shared by every torch and never reset here; the first one built gets
        /// index 0 and is the only one that calls LoadAllFrames.
        /// </summary>
        private static int _INDEX = 0;
        private int index = 0;
        private cBaseExtendida dBaseExtendida;
        private int indiceOscilacion;
        private int indiceOscilacionDentroDeTipo;

        public cAntorcha(cBaseExtendida dBaseExtendida,
                     Vector2 pos,
                     Vector2 sca)
            : base(dBaseExtendida, "antorcha", pos, sca, 10, false)
        {
            NombreEspecial = "Antorcha";

            index = _INDEX;
            _INDEX += 1;

            if (index == 0)
            {
                LoadAllFrames();
            } // if

            this.dBaseExtendida = dBaseExtendida;
            ResetElemento();
        } // cAntorcha

        public int IndiceOscilacion
        {
            set
            {
                indiceOscilacion = value;
                indiceOscilacionDentroDeTipo = dBase.Random.Next(0, 5);

                modelo = dBaseExtendida.GetModeloOscilacionVegetacion(indiceOscilacion, indiceOscilacionDentroDeTipo);
            }
        }

        public override void UpdateElemento()
        {
            // The 900 goes straight to DistanceRelationEntreDosPlanos3D; the result only ever
            // raises RelacionDistanciaLanzallamasMaxProximo, so across torches it keeps the
            // largest value.
            float k = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900);
            if (k > dBaseExtendida.RelacionDistanciaLanzallamasMaxProximo)
            {
                dBaseExtendida.RelacionDistanciaLanzallamasMaxProximo = k;
            }

            this.Update(15);
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            localWorld = Matrix.CreateScale(this.Scale) *
                         Matrix.CreateRotationZ(-this.PlaneRotation) *
                         Matrix.CreateTranslation(this.Position);
        }

        public void ResetElemento()
        {
        }
    } // class cAntorcha
} // namespace SistemaFenlerexNamespace
