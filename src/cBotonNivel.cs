/*
 * Draws one level button on the world map and, for the current level only, a summary panel beside
 * it with the level label and a row of creature icons. Update picks the button animation from the
 * level state and grows the icon list as needed. It places the panel on the side of the button
 * facing the screen interior, then fades the panel in or out by comparing this button's creation
 * index with dBaseExtendida.indiceNivelActual. The Fading setter pushes its value as a cap onto
 * every child, and the button and its panel are drawn by two separate calls.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Botón en la zona del mundo del editor que te lleva hacia la fase correspondiente.
    /// </summary>
    public class cBotonNivel : cBoton
    {
        /// <summary>
        /// Shared counter that each constructor reads and then increments, so buttons get indices
        /// 0, 1, 2… in creation order.
        /// </summary>
        private static int _INDEX;

        /// <summary>
        /// Creation index, compared in each Update with dBaseExtendida.indiceNivelActual to decide
        /// whether this button's panel fades in.
        /// </summary>
        private int index;
        private cBaseExtendida dBaseExtendida;
        /// <summary>
        /// Update only adds to this list; only its first numPlugemonsTotalNivel entries are updated
        /// and drawn.
        /// </summary>
        private List<cPlugemonBotonNivel> listaPlugemonsBotonNivel = new List<cPlugemonBotonNivel>();
        private List<cPlugemonBotonNivel> listaPlugemonsBotonNivelResumen = new List<cPlugemonBotonNivel>();
        /// <summary>
        /// Last total passed to Update, kept so that DrawAreaResumen draws the same number of
        /// icons.
        /// </summary>
        private int numPlugemonsTotalNivel;

        private cFondoAnimado animacion;
        private cTimer temporizadorEntreUpdatesAnimacion;

        private cFondo fondoResumenNivel;
        private cFondo fondoResumenNivel2;

        /// <summary>
        /// Panel offset from the button; Update overwrites both components on every call.
        /// </summary>
        public Vector2 OffsetResumen = new Vector2(200, 50);

        private cTexto2D textoResumenNivel;
        private cTexto2D textoItemsCapturados;

        /// <summary>
        /// Crea una instancia de cBotonNivel
        /// </summary>
        /// <param name="dBaseExtendida">Referencia  de dBaseExtendida</param>
        public cBotonNivel(cBaseExtendida dBaseExtendida, Vector2 pos, cPrefijo.cTipoPrefijo tipoPrefijo, cPad pad1, cPad pad2) : base(dBaseExtendida, "faseCandado", pos, 108 * Vector2.One, tipoPrefijo, pad1, pad2)
        {
            index = _INDEX; _INDEX++;

            this.dBaseExtendida = dBaseExtendida;

            animacion = new cFondoAnimado(dBase, "fasePorTerminar", pos, 108 * new Vector2(1, 1.33f), 10);
            if (index == 0)
            {
                // Only the first button built calls LoadAllFrames; the others just pick a random
                // frame.
                animacion.LoadAllFrames();
            }
            // A random start frame keeps the buttons from animating in step.
            animacion.SetAleatFrame();
            temporizadorEntreUpdatesAnimacion = new cTimer(dBase);
            // Random delay between 1 and 5, since NextDouble returns a value in [0, 1).
            temporizadorEntreUpdatesAnimacion.ActualTime = 1 + 4 * (float)dBase.Random.NextDouble();

            fondoResumenNivel = new cFondo(dBase, "areaResumenNivel", cFondo.POSICIONATOMARPORCULO2D, new Vector2(256, 128));
            // Panel backgrounds and texts start invisible and fade in only while this button is
            // the current level.
            fondoResumenNivel.Fading = 0;

            fondoResumenNivel2 = new cFondo(dBase, "areaResumenNivel2", cFondo.POSICIONATOMARPORCULO2D, new Vector2(256, 128));
            fondoResumenNivel2.Fading = 0;

            textoResumenNivel = new cTexto2D(dBase);
            textoResumenNivel.Position2D = new Vector2(20, -720);
            textoResumenNivel.Size = 40;
            textoResumenNivel.relativeTo = cRelative.BottomLeft;
            textoResumenNivel.Fading = 0;

            textoItemsCapturados = new cTexto2D(dBase);
            textoItemsCapturados.Position2D = new Vector2(20, -720);
            textoItemsCapturados.Size = 27;
            textoItemsCapturados.relativeTo = cRelative.BottomLeft;
            textoItemsCapturados.Fading = 0;

            // About half the buttons are mirrored, because Next(0, 100) returns 0 to 99.
            Mirror = dBaseExtendida.Random.Next(0, 100) < 50;
        }

        /// <summary>
        /// Resetea el objeto
        /// </summary>
        public void Reset()
        {
            animacion.ForceFrameByIndex(0);
        }

        /// <summary>
        /// Actualiza la animación del botón y el área de resumen del nivel
        /// </summary>
        public void Update(int numPlugemonsPorLiberarEnNivel, int numPlugemonsTotalNivel, cNivelPlugemonGenerico.cTipoEstado estadoNivel)
        {
            // bloqueado and porTerminar both loop the fasePorTerminar animation and differ only in
            // MaxFading, which caps the base button built with the faseCandado texture, so that
            // layer can show only while locked. terminado switches to faseTerminada and advances
            // it with Update(18).
            switch (estadoNivel)
            {
                case cNivelPlugemonGenerico.cTipoEstado.bloqueado:
                    animacion.SetBaseTextureName("fasePorTerminar");
                    MaxFading = 1;
                    UpdateAnimacionesBloqueadoOPorTerminar();
                    break;
                case cNivelPlugemonGenerico.cTipoEstado.terminado:
                    animacion.SetBaseTextureName("faseTerminada");
                    temporizadorEntreUpdatesAnimacion.ActualTime = 0;
                    MaxFading = 0;
                    animacion.Update(18);
                    break;
                case cNivelPlugemonGenerico.cTipoEstado.porTerminar:
                    animacion.SetBaseTextureName("fasePorTerminar");
                    MaxFading = 0;
                    UpdateAnimacionesBloqueadoOPorTerminar();
                    break;
            }

            this.numPlugemonsTotalNivel = numPlugemonsTotalNivel;
            // Keeps Count above the total, so indices 0 to total-1 used below always exist; a
            // total of 3 on an empty list adds four icons.
            while (numPlugemonsTotalNivel >= listaPlugemonsBotonNivel.Count)
            {//Mira a ver si hay que añadir un plugemon de los que se ven en el menú
                listaPlugemonsBotonNivel.Add(new cPlugemonBotonNivel(dBase, Position2D));
            }
            animacion.Position2D = Position2D;

            // The panel goes toward the screen interior: a button at (325, -300) gets offset (150,
            // -50), so the panel sits at (475, -350).
            if (Position2D.X < 512)
            {
                OffsetResumen.X = 150;
            }
            else
            {
                OffsetResumen.X = -150;
            }
            if (Position2D.Y > -384)
            {
                OffsetResumen.Y = -50;
            }
            else
            {
                OffsetResumen.Y = 50;
            }
            fondoResumenNivel.Position2D = Position2D + OffsetResumen;
            fondoResumenNivel2.Position2D = Position2D + OffsetResumen;
            // Texts and icons are placed from the panel position, so they follow whichever side
            // was chosen.
            textoResumenNivel.Position2D = fondoResumenNivel.Position2D + new Vector2(10, 32);
            textoItemsCapturados.Position2D = fondoResumenNivel.Position2D + new Vector2(65, -32);
            if (dBaseExtendida.indiceNivelActual == index)
            {
                fondoResumenNivel.IncrementarFading(2);
                // The second background shows only for levels with at least one creature.
                if (numPlugemonsTotalNivel > 0)
                {
                    fondoResumenNivel2.IncrementarFading(2);
                }
                else
                {
                    fondoResumenNivel2.DecrementarFading(2);
                }
                // World and level, both 1-based: world index 0 and level index 2 give "1-3".
                textoResumenNivel.Texto = (1 + dBaseExtendida.indiceMundoActual).ToString() + "-" + (1 + dBaseExtendida.indiceNivelActual).ToString();
                textoResumenNivel.IncrementarFading(2);
                textoItemsCapturados.Texto = "";
            }
            else
            {
                fondoResumenNivel.DecrementarFading(2);
                fondoResumenNivel2.DecrementarFading(2);
                textoResumenNivel.DecrementarFading(2);
            }
            // The items text always fades together with the level label.
            textoItemsCapturados.Fading = textoResumenNivel.Fading;

            for (int i = 0; i < numPlugemonsTotalNivel; i++)
            {
                if (dBaseExtendida.indiceNivelActual == index)
                {
                    listaPlugemonsBotonNivel[i].IncrementarFading(2);
                    // White is restored every frame before the cap below, so an icon is not left
                    // black after the count changes.
                    listaPlugemonsBotonNivel[i].DiffuseColor = Color.White.ToVector3();
                    // Icons from index numPlugemonsPorLiberarEnNivel upward are held at half
                    // fading and blacked out; with a total of 5 and 3 passed in, icons 3 and 4 are
                    // dimmed.
                    if (i >= numPlugemonsPorLiberarEnNivel)
                    {
                        if (listaPlugemonsBotonNivel[i].Fading > 0.5f)
                        {
                            listaPlugemonsBotonNivel[i].Fading = 0.5f;
                            listaPlugemonsBotonNivel[i].DiffuseColor = Color.Black.ToVector3();
                        }
                    }
                }
                else
                {
                    listaPlugemonsBotonNivel[i].DecrementarFading(2);
                }
                // Icons are spaced 40 apart from 90 left of the panel: icon 0 at -90, icon 4 at
                // +70.
                listaPlugemonsBotonNivel[i].PosBase = fondoResumenNivel.Position2D + new Vector2(-90 + 40 * i, -27);
                listaPlugemonsBotonNivel[i].Update(18);
            }
        }

        private void UpdateAnimacionesBloqueadoOPorTerminar()
        {
            // At the end of a cycle the animation restarts and the timer gets a new random delay
            // of 1 to 5.
            if (animacion.EndState)
            {
                animacion.Reset();
                temporizadorEntreUpdatesAnimacion.ActualTime = 1 + 4 * (float)dBase.Random.NextDouble();
            }
            animacion.UpdateUntilEnd(9);
            temporizadorEntreUpdatesAnimacion.Update();
        }

        /// <summary>
        /// Propiedad Fading . Almacena el fading actual del plano respecto al total
        /// </summary>
        public override float Fading
        {
            get
            {
                // The reported fading is the animation's, not the base button's.
                return animacion.Fading;
            }
            set
            {
                for (int i = 0; i < listaPlugemonsBotonNivel.Count; i++)
                {
                    listaPlugemonsBotonNivel[i].MaxFading = value;
                }
                animacion.Fading = value;
                base.Fading = value;
                // Each child gets the value as its MaxFading and then has its own Fading
                // reassigned, so its setter runs again under the new cap; the panel parts below
                // follow the same pattern.
                for (int i = 0; i < listaPlugemonsBotonNivel.Count; i++)
                {
                    listaPlugemonsBotonNivel[i].MaxFading = value;
                    listaPlugemonsBotonNivel[i].Fading = listaPlugemonsBotonNivel[i].Fading;
                }
                fondoResumenNivel.MaxFading = value;
                fondoResumenNivel.Fading = fondoResumenNivel.Fading;

                fondoResumenNivel2.MaxFading = value;
                fondoResumenNivel2.Fading = fondoResumenNivel2.Fading;

                textoResumenNivel.MaxFading = value;
                textoResumenNivel.Fading = textoResumenNivel.Fading;

                textoItemsCapturados.MaxFading = value;
                textoItemsCapturados.Fading = textoItemsCapturados.Fading;
            }
        }

        /// <summary>
        /// Dibuja el botón del nivel
        /// </summary>
        public override void Draw()
        {
            // The animation goes first so the base button layer is drawn over it.
            animacion.Draw();
            base.Draw();
        }

        public void DrawAreaResumen()
        {
            fondoResumenNivel.Draw();
            fondoResumenNivel2.Draw();
            // Only as many icons as the last Update handled are drawn, even when the list holds
            // more.
            for (int i = 0; i < numPlugemonsTotalNivel; i++)
            {
                listaPlugemonsBotonNivel[i].Draw();
            }
            textoResumenNivel.Draw();
            textoItemsCapturados.Draw();
        }
    }
}
