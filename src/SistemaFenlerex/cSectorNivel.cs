using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A square cell of the level (TAMANO_SECTOR world units a side) with the planes to update and
    /// the planes to draw in each of the six layers.
    /// </summary>
    public class cSectorNivel
    {
        /// <summary>Side of a sector in world units.</summary>
        public const float TAMANO_SECTOR = 2048f;
        /// <summary>Number of draw layers (1..6).</summary>
        public const int NUM_CAPAS = 6;

        private readonly int celdaX;
        private readonly int celdaY;
        private readonly List<cPlano3D> listaUpdateables = new List<cPlano3D>();
        private readonly List<cPlano3D>[] listasDibujables = new List<cPlano3D>[NUM_CAPAS];

        /// <summary>Creates the sector of grid cell (celdaX, celdaY).</summary>
        public cSectorNivel(int celdaX, int celdaY)
        {
            this.celdaX = celdaX;
            this.celdaY = celdaY;
            for (int i = 0; i < NUM_CAPAS; i++)
            {
                listasDibujables[i] = new List<cPlano3D>();
            }
        }

        /// <summary>Centre of the sector.</summary>
        public Vector2 PuntoIntermedio
        {
            get { return new Vector2((celdaX + 0.5f) * TAMANO_SECTOR, (celdaY + 0.5f) * TAMANO_SECTOR); }
        }

        /// <summary>The sector of dBase.ListaSectoresNivelTotales holding pos; created when missing.</summary>
        public static cSectorNivel GetSector(cBase dBase, Vector2 pos)
        {
            int x = (int)System.Math.Floor(pos.X / TAMANO_SECTOR);
            int y = (int)System.Math.Floor(pos.Y / TAMANO_SECTOR);
            foreach (cSectorNivel s in dBase.ListaSectoresNivelTotales)
            {
                if (s.celdaX == x && s.celdaY == y) return s;
            }
            cSectorNivel nuevo = new cSectorNivel(x, y);
            dBase.ListaSectoresNivelTotales.Add(nuevo);
            return nuevo;
        }

        /// <summary>Adds p to draw layer 1..6 (once).</summary>
        public void AddParaDibujar(cPlano3D p, int layer)
        {
            if (layer < 1 || layer > NUM_CAPAS)
            {
                throw new System.ArgumentOutOfRangeException("layer", "draw layer " + layer + " is not 1.." + NUM_CAPAS);
            }
            if (!listasDibujables[layer - 1].Contains(p)) listasDibujables[layer - 1].Add(p);
        }

        /// <summary>Adds p to the update list (once).</summary>
        public void AddParaUpdatear(cPlano3D p)
        {
            if (!listaUpdateables.Contains(p)) listaUpdateables.Add(p);
        }

        /// <summary>Runs UpdateElemento on every plane of the update list.</summary>
        public void UpdateElementos()
        {
            for (int i = 0; i < listaUpdateables.Count; i++)
            {
                listaUpdateables[i].UpdateElemento();
            }
        }

        /// <summary>Draws the planes of layer 1..6 in the order they were added.</summary>
        public void Draw(int layer)
        {
            List<cPlano3D> lista = listasDibujables[layer - 1];
            for (int i = 0; i < lista.Count; i++)
            {
                lista[i].Draw();
            }
        }
    }
}
