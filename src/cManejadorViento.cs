/*
 * Decorates levels with wind: a fixed pool of 22 textured planes drifts horizontally in proportion
 * to the level's wind strength. Four parallel lists, indexed by the same `i`, hold each layer's
 * plane, speed, type and front/back flag. All four are filled together in the constructor, so
 * their lengths always match. `Activar` sets the bounds and randomises every layer. `Update` moves
 * and spins the layers, and re-randomises any layer that leaves the horizontal range, wrapping it
 * to the opposite edge. Drawing and movement are skipped while `FuerzaViento` is zero.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace SistemaFenlerexNamespace
{
    public class cManejadorViento
    {
        /// <summary>
        /// Pool size. No code here adds or removes layers afterwards.
        /// </summary>
        private const int MAX_CAPAS_VIENTO = 22;

        private cBaseExtendida dBaseExtendida;
        private Vector2 limiteHorizontal;
        private Vector2 limiteVertical;

        private List<cPlano3D> listaCapasViento;
        private List<float> listaVelocidadesCapasViento;
        private List<cManejadorViento.cTipo> listaTiposCapas;
        /// <summary>
        /// Selects `DrawPorDelante` or `DrawPorDetras`. Every assignment in this class stores
        /// false, so layers go through `DrawPorDetras`.
        /// </summary>
        private List<bool> listaCapasPorDelante;

        private static string NOMBRE_TEXTURA_NUBE_POLVO = "nubePolvo";
        private static string NOMBRE_TEXTURA_PLUGEMON_VOLANDO = "p_muerteFuego_4";

        private enum cTipo { nube, plugemon}
        
        public cManejadorViento(cBaseExtendida dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Registers itself on the shared base, so a later manager replaces this one there.
            dBaseExtendida.ManejadorViento = this;
            this.listaCapasViento = new List<cPlano3D>();
            this.listaVelocidadesCapasViento = new List<float>();
            this.listaTiposCapas = new List<cManejadorViento.cTipo>();
            this.listaCapasPorDelante = new List<bool>();
            for (int i = 0; i < cManejadorViento.MAX_CAPAS_VIENTO; i++) 
            {
                // Each layer starts parked at `POSICIONATOMARPORCULO2D` with scale one until
                // `Activar` places it.
                this.listaCapasViento.Add(new cPlano3D(dBaseExtendida, NOMBRE_TEXTURA_NUBE_POLVO, cFondo.POSICIONATOMARPORCULO2D, Vector2.One));
                this.listaCapasViento[i].NombreEspecial = "CapaViento";
                this.listaVelocidadesCapasViento.Add(0f);
                this.listaTiposCapas.Add(cManejadorViento.cTipo.nube);
                this.listaCapasPorDelante.Add(false);
            }
        }
        /// <summary>
        /// Parks every layer with zero speed. Type, texture and mirroring are kept, and with speed
        /// 0 `Update` leaves the layers in place.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < this.listaCapasViento.Count; i++)
            {
                this.listaCapasViento[i].Position2D = cFondo.POSICIONATOMARPORCULO2D;
                this.listaCapasViento[i].Scale2D = Vector2.One;
                this.listaVelocidadesCapasViento[i] = 0;
                this.listaCapasPorDelante[i] = false;
            }
        }
        public void Activar(Vector2 limiteH, Vector2 limiteV) 
        {
            // With zero wind, the bounds stay unset and the layers stay parked.
            if (dBaseExtendida.FuerzaViento != 0) 
            { 
                //Ponemos diferencia para que no salga nada por los lados.
                this.limiteHorizontal = limiteH + new Vector2(-2000, 2000);
                // The bounds are (min, max) pairs. Widening the horizontal one by 2000 each side
                // turns (0, 5000) into (-2000, 7000).
                this.limiteVertical = limiteV;

                for (int i = 0; i < this.listaCapasViento.Count; i++)
                {
                    this.RecalcularCapa(i);
                }
            }
        }
        private void RecalcularCapa(int i) 
        {
            // Roughly a 9% chance of a flying plugemon; otherwise the layer is a dust cloud.
            if (dBaseExtendida.Random.Next(0, 100) < 9)
            {
                this.listaTiposCapas[i] = cManejadorViento.cTipo.plugemon;
            }
            else 
            {
                this.listaTiposCapas[i] = cManejadorViento.cTipo.nube;
            }
            // Half the layers are mirrored.
            this.listaCapasViento[i].Espejo = (dBaseExtendida.Random.Next(0, 100) < 50);

            switch (this.listaTiposCapas[i]) 
            {
                case cManejadorViento.cTipo.nube:
                    this.listaCapasViento[i].TextureNameWithManualSufix(NOMBRE_TEXTURA_NUBE_POLVO);
                    // `Random.Next` excludes its upper bound and throws if min exceeds max, so
                    // each limit's X must not exceed its Y.
                    this.listaCapasViento[i].Position2DX = dBaseExtendida.Random.Next((int)this.limiteHorizontal.X, (int)this.limiteHorizontal.Y);
                    this.listaCapasViento[i].Position2DY = dBaseExtendida.Random.Next((int)this.limiteVertical.X, (int)this.limiteVertical.Y);

                    // Cloud scale is 400 to 1499, fade 0.60 to 0.99 and speed 0.004 to 0.008.
                    this.listaCapasViento[i].Scale2D = dBaseExtendida.Random.Next(400, 1500) * new Vector2(1f, 1f);
                    this.listaCapasViento[i].PlaneRotation = 0;
                    this.listaCapasViento[i].Fading = 0.01f * dBaseExtendida.Random.Next(60, 100);
                    this.listaCapasViento[i].DefaultDiffuse = Color.White.ToVector3();
                    this.listaVelocidadesCapasViento[i] = 0.001f * dBaseExtendida.Random.Next(4, 9);
                    this.listaCapasPorDelante[i] = false;
                    break;
                case cManejadorViento.cTipo.plugemon:
                    this.listaCapasViento[i].TextureNameWithManualSufix(NOMBRE_TEXTURA_PLUGEMON_VOLANDO);

                    this.listaCapasViento[i].Position2DX = dBaseExtendida.Random.Next((int)this.limiteHorizontal.X, (int)this.limiteHorizontal.Y);
                    this.listaCapasViento[i].Position2DY = dBaseExtendida.Random.Next((int)this.limiteVertical.X, (int)this.limiteVertical.Y);
                    
                    // Plugemon scale is 18 to 39, rotation 0 to 359, and grey tint 0.60 to 0.99,
                    // with full fade.
                    this.listaCapasViento[i].Scale2D = dBaseExtendida.Random.Next(18, 40) * new Vector2(1f, 1f);
                    this.listaCapasViento[i].PlaneRotation = dBaseExtendida.Random.Next(0, 360);
                    this.listaCapasViento[i].Fading = 1;
                    this.listaCapasViento[i].DefaultDiffuse = 0.01f*dBaseExtendida.Random.Next(60, 100)*Vector3.One;
                    this.listaVelocidadesCapasViento[i] = 0.001f * dBaseExtendida.Random.Next(4, 9); ;
                    this.listaCapasPorDelante[i] = false;
                    break;
            }
        }
        public void Update() 
        {
            if (dBaseExtendida.FuerzaViento != 0)
            {
                for (int i = 0; i < this.listaCapasViento.Count; i++)
                {
                    // Movement is wind × layer speed × milliseconds; wind 2, speed 0.005 and 16 ms
                    // move a layer 0.16. Negative wind moves layers left, which the second bounds
                    // check handles.
                    this.listaCapasViento[i].PositionX += dBaseExtendida.FuerzaViento * this.listaVelocidadesCapasViento[i] * dBaseExtendida.LastMilliseconds;

                    switch (this.listaTiposCapas[i]) 
                    {
                        case cManejadorViento.cTipo.nube:
                            this.listaCapasViento[i].PlaneRotation += 0.001f * dBaseExtendida.Random.Next(0, 1);
                            break;
                        case cManejadorViento.cTipo.plugemon:
                            // Plugemon layers spin by 0.10 to 0.19 each frame.
                            this.listaCapasViento[i].PlaneRotation += 0.01f * dBaseExtendida.Random.Next(10, 20);
                            break;
                    }

                    // `RecalcularCapa` must run before the X assignment, because it picks its own
                    // random X, which the wrap then overrides with the opposite edge.
                    if (this.listaCapasViento[i].PositionX > this.limiteHorizontal.Y)
                    {
                        this.RecalcularCapa(i);
                        this.listaCapasViento[i].PositionX = this.limiteHorizontal.X;
                    }
                    else if (this.listaCapasViento[i].PositionX < this.limiteHorizontal.X)
                    {
                        this.RecalcularCapa(i);
                        this.listaCapasViento[i].PositionX = this.limiteHorizontal.Y;
                    }
                }

            }
        }
        /// <summary>
        /// Registers all layers regardless of wind strength.
        /// </summary>
        public void MeterEnListaobjetos3D() 
        {
            for (int i = 0; i < this.listaCapasViento.Count; i++)
            {
                this.listaCapasViento[i].MeterEnListaobjetos3D();
            }
        }
        public void DrawPorDelante()
        {
            if (dBaseExtendida.FuerzaViento != 0)
            {
                for (int i = 0; i < this.listaCapasViento.Count; i++)
                {
                    if (this.listaCapasPorDelante[i])
                    {
                        this.listaCapasViento[i].Draw();
                    }
                }
            }
        }
        public void DrawPorDetras()
        {
            if (dBaseExtendida.FuerzaViento != 0)
            {
                for (int i = 0; i < this.listaCapasViento.Count; i++)
                {
                    if (!this.listaCapasPorDelante[i])
                    {
                        this.listaCapasViento[i].Draw();
                    }
                }
            }
        }
    }
}
