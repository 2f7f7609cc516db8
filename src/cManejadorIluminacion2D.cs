/*
 * Builds one screen-sized lighting overlay for the 2D scene from a fixed pool of cLight2D objects.
 * The constructor prepares inverted light textures and reserves the pool. Each frame, Reset
 * releases every light, and ActivarLuz and ActivarIluminador then take the next pool entry in
 * order. Update and Generate advance the active lights and render them into a small render target,
 * and Draw shows that target faded by the global illumination level. All per-frame work is skipped
 * while GlobalIlumination2D is 1 or more.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace SistemaFenlerexNamespace
{
    public class cManejadorIluminacion2D: cFondo
    {
        private cBaseExtendida dBaseExtendida;
        private static BlendState blendState = new BlendState();
        /// <summary>
        /// A 64x64 target that Generate renders the active lights into; it is created once per
        /// manager, not once per frame.
        /// </summary>
        private RenderTarget2D renderTarget;
        //-----------------------------------
        public const int NUM_LIGTH_TYPES = 9;
        /// <summary>
        /// Pool size; lights are handed out by index, so the active count also picks the next pool
        /// entry.
        /// </summary>
        private const int MAX_LUCES = 180;

        private List<cLight2D> static_listaLuces = new List<cLight2D>(); //esta no se borra nunca
        private List<cLight2D> dinamic_listaLucesActivadas = new List<cLight2D>(); //estas se crean todos los frames
        /// <summary>
        /// Parallel by index to dinamic_listaLucesActivadas: true for entries added by ActivarLuz
        /// and false for ActivarIluminador, which decides whether the fondo color passes draw that
        /// light.
        /// </summary>
        private List<bool> dinamic_listaLucesConFondoColor = new List<bool>(); //estas se crean todos los frames
        private List<cPlano3D> dinamic_listaIluminadores = new List<cPlano3D>();  //estas se crean todos los frames

        //-----------------------------------
        public cManejadorIluminacion2D(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, "invisible", new Vector2(512, -384), 
                      new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos)
        {
            this.dBaseExtendida = dBaseExtendida;
            dBaseExtendida.ManejadorIluminacion2D = this;
                       
            for(int i = 0; i < NUM_LIGTH_TYPES; ++i)
            {
                // For each of the 9 light types, stores an inverted copy of texture luz_N under
                // luzColorManual_N, so luz_3 becomes luzColorManual_3.
                dBaseExtendida.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("luzColorManual_" + (i + 1).ToString(), dBaseExtendida.Utils.GenerateTotalInverseTexture2D(dBase.GetTexture("luz_" + (i + 1).ToString() )));
            }

            // The same is done for the 6 iluminador textures, which are stored as
            // luzColorManual_iluminador_1 to luzColorManual_iluminador_6.
            for (int i = 0; i < 6; ++i)
            {
                dBaseExtendida.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("luzColorManual_iluminador_" + (i + 1).ToString(), dBaseExtendida.Utils.GenerateTotalInverseTexture2D(dBase.GetTexture("luz_iluminador_" + (i + 1).ToString())));
            }

            //Reserva
            for (int a = 0; a < MAX_LUCES; a++)
            {
                // Each pooled light starts as luz_1 with scale 330 and colored blue; Activar
                // receives its actual type and color later.
                static_listaLuces.Add(new cLight2D(dBaseExtendida, "luz_1", new Vector2(512, -384),
                                                      330f * Vector2.One, cPrefijo.cTipoPrefijo.SinPrefijos) );
                static_listaLuces[a].DiffuseColor = Color.Blue.ToVector3();
            }

            renderTarget = new RenderTarget2D(dBase.Game.GraphicsDevice, 64, 64);
            fixedResolution = false;
        }

        //-----------------------------------
        public void Reset()
        {
            // Clears only the per-frame lists; the pooled lights stay allocated and are reset for
            // reuse. Call this before the frame's Activar calls, or the index of the next pool
            // entry keeps growing.
            dinamic_listaLucesActivadas.Clear();
            dinamic_listaLucesConFondoColor.Clear();
            dinamic_listaIluminadores.Clear();

            for (int a = 0; a < static_listaLuces.Count; a++)
            {
                static_listaLuces[a].Reset();
            }
        }

        //-----------------------------------
        public void ActivarLuz(cPlano3D planoAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed, bool detras)
        {
            int numLucesActivadas = dinamic_listaLucesActivadas.Count;
            // When 179 lights are already active, the count plus one reaches MAX_LUCES, and
            // LanzarExcepcion is called before the add.
            if (numLucesActivadas + 1 >= MAX_LUCES) cFunctions.LanzarExcepcion("MAX_LUCES es " + MAX_LUCES.ToString() + " > " + numLucesActivadas);
            // The active count doubles as the pool index: the fifth activation after Reset uses
            // static_listaLuces[4].
            dinamic_listaLucesActivadas.Add(static_listaLuces[numLucesActivadas]);
            dinamic_listaLucesConFondoColor.Add(true);
            static_listaLuces[numLucesActivadas].Activar(planoAsociado, sca1, sca2, offset, tipo, color, intensityA, intensityB, timeVariation, speed, detras);
        }

        //-----------------------------------
        public void ActivarIluminador(cPlano3D planoAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed, bool detras)
        {
            int numLucesActivadas = dinamic_listaLucesActivadas.Count;
            if (numLucesActivadas + 1 >= MAX_LUCES) cFunctions.LanzarExcepcion("MAX_LUCES es " + MAX_LUCES.ToString() + " > " + numLucesActivadas);
            dinamic_listaLucesActivadas.Add(static_listaLuces[numLucesActivadas]);
            dinamic_listaLucesConFondoColor.Add(false);
            static_listaLuces[numLucesActivadas].Activar(planoAsociado, sca1, sca2, offset, tipo, color, intensityA, intensityB, timeVariation, speed, detras);

            // Only iluminadores record their plane here; Reset clears this list along with the
            // others.
            dinamic_listaIluminadores.Add(planoAsociado);
        }

        //-----------------------------------
        public void Generate()
        {
            // At a level of 1 or more the target is not redrawn, and nothing new reaches
            // ForceTextureForVideo.
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                // Renders into the small target cleared to black, then restores the back buffer
                // before passing the target to ForceTextureForVideo.
                dBase.Game.GraphicsDevice.SetRenderTarget(renderTarget);
                dBase.Game.GraphicsDevice.Clear(Color.Black);

                for (int a = 0; a < dinamic_listaLucesActivadas.Count; a++)
                {
                    dinamic_listaLucesActivadas[a].Generate();
                }

                dBase.Game.GraphicsDevice.SetRenderTarget(null);
                ForceTextureForVideo(renderTarget);
            }
        }

        //-----------------------------------
        public void Update()
        {
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                for (int a = 0; a < dinamic_listaLucesActivadas.Count; a++)
                {
                    dinamic_listaLucesActivadas[a].Update();
                }
            }
        }

        //-----------------------------------
        public void DrawfondoColorDetrasDeTodo()
        {
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                for (int a = 0; a < dinamic_listaLucesActivadas.Count; a++)
                {
                    // Skips iluminadores; only entries added by ActivarLuz draw a color
                    // background.
                    if (dinamic_listaLucesConFondoColor[a])
                    {
                        dinamic_listaLucesActivadas[a].DrawfondoColorDetrasDeTodo();
                    }
                }
            }
        }

        //-----------------------------------
        public void DrawfondoColorDelanteDeTodo()
        {
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                for (int a = 0; a < dinamic_listaLucesActivadas.Count; a++)
                {
                    if (dinamic_listaLucesConFondoColor[a])
                    {
                        dinamic_listaLucesActivadas[a].DrawfondoColorDelanteDeTodo();
                    }
                }
            }
        }

        //-----------------------------------
        public override void Draw()
        {
            if (dBaseExtendida.GlobalIlumination2D < 1)
            {
                // Overlay opacity is the complement of the global level: a level of 0.25 gives
                // Fading 0.75, and a level of 0 gives full opacity.
                Fading = 1 - dBaseExtendida.GlobalIlumination2D;
                base.Draw();
            }
        }
    }

}
