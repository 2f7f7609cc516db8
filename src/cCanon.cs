/*
 * A cannon that captures the selected character and fires it along its barrel. UpdateElemento runs
 * a three-state machine. In vacio it waits for the capture timer and for the character to come
 * within RADIO_ABSORCION of the absorption point. In enganchandoPersonaje it plays the loading
 * frames up to frame 6. In personajeEnganchado it turns the barrel from input and launches on an
 * OK press, then returns to vacio. After the state step it rebuilds localWorld for the mount side,
 * keeps a held character hidden at the barrel pivot, and moves the absorption plane.
 */
using System;

using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cCanon.
    /// </summary>
    public class cCanon : cPlano3DAnimado
    {
        /// <summary>
        /// Capture distance, and also how far from the base plane the absorption point is placed,
        /// in the same 2D units as Position2D.
        /// </summary>
        private const int RADIO_ABSORCION = 90;
        /// <summary>
        /// Barrel turn rate, multiplied by 6, the thumb axis and the frame's milliseconds; at full
        /// stick and 16 ms that is 0.0004 * 6 * 16 = 0.0384 radians per frame.
        /// </summary>
        private const float velocidadRotacionDireccion = 0.0004f;
        /// <summary>
        /// Static count of cannons built; only the first one (index 0) loads the animation frames.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index = 0;
        private cBaseExtendida dBaseExtendida;
        /// <summary>
        /// Point the character must come near to be captured; it is recomputed at the end of each
        /// UpdateElemento, so the capture test reads last frame's value and starts at Vector2.Zero.
        /// </summary>
        private Vector2 posicionAbsorcion = Vector2.Zero;
        private cCanon.cEstado estado = cEstado.vacio;
        private cPersonajeConCola personaje;
        private cPlano3D fondoBase;
        private cPlano3D fondoAbsorvedorCanon;
        private cCanon.cTipoBase tipoBase = cCanon.cTipoBase.abajo;
        private bool seEstaPulsandoEsteFrame;
        private bool moviendoFlechaHaciaIzquierda;
        private bool moviendoFlechaHaciaDerecha;
        private bool moviendoFlechaHaciaAbajo;
        private bool moviendoFlechaHaciaArriba;
        private float rotCilindro = 0f;
        private Vector2 tDir = Vector2.Zero;
        /// <summary>
        /// Capture cooldown: it is set to 1 on capture and advanced only in the vacio state, so
        /// after a launch a new capture waits until GetZero reports true.
        /// </summary>
        private cTimer temporizadorAntesDeVolverACapturar;
        private static cSound sonidoCanon;

        public cCanon(cBaseExtendida dBaseExtendida,
                      Vector2 pos,
                      cCanon.cTipoBase tipoBase)
            : base(dBaseExtendida, "canon", pos, new Vector2(150f, 200f), 16, false)
        {
            this.NombreEspecial = "Canon";
            index = INDICE_CLASE;
            INDICE_CLASE += 1;

            if (index == 0)
            {
                this.LoadAllFrames();
            } // if

            this.dBaseExtendida = dBaseExtendida;
            this.tipoBase = tipoBase;
            // Starts the animation at its end; a capture later rewinds it with
            // ForceFrameByIndex(1).
            this.ForceEnd();
            fondoBase = new cPlano3D(dBaseExtendida,
                                     "canon_base",
                                     pos,
                                     new Vector2(200f, 200f));
            fondoAbsorvedorCanon = new cPlano3D(dBaseExtendida,
                                                "blanco",
                                                pos,
                                                new Vector2(90f, 90f));
            // RecolocarBase must run after fondoBase exists, since it sets that plane's rotation
            // and position.
            RecolocarBase();
            temporizadorAntesDeVolverACapturar = new cTimer(dBase);

            if (sonidoCanon == null)
            {
                sonidoCanon = new cSound(dBase, "sonidoCanon", false);
            } // if

            ResetElemento();
        } // cCanon

        public cPlano3D FondoAbsorvedorCanon
        {
            get { return fondoAbsorvedorCanon; }
        }

        public cPlano3D FondoBase
        {
            get { return fondoBase; }
        }

        /// <summary>
        /// The state is cleared before the planes are disabled; as in ResetElemento, any held
        /// character is unhooked before the reference is cleared.
        /// </summary>
        public override void Disable()
        {
            estado = cEstado.vacio;
            base.Disable();
            fondoBase.Disable();
            fondoAbsorvedorCanon.Disable();
            if (personaje != null)
            {
                personaje.Desenganchar();
            }
            personaje = null;
        }

        public cTipoBase TipoBase
        {
            set 
            {
                tipoBase = value;
                RecolocarBase();
            }
        }

        /// <summary>
        /// Every side keeps the cannon at 150 x 200; only the base plane's rotation changes (0,
        /// 180, -90 or 90 degrees), and for the side mounts the base is shifted 25 units in X,
        /// positive for izquierda and negative for derecha.
        /// </summary>
        private void RecolocarBase()
        {
            switch (tipoBase)
            {
                case cTipoBase.abajo:
                    this.Scale2D = new Vector2(150f, 200f);
                    fondoBase.PlaneRotation = 0f;
                    fondoBase.Position2D = this.Position2D;
                    break;
                case cTipoBase.arriba:
                    this.Scale2D = new Vector2(150f, 200f);
                    fondoBase.PlaneRotation = MathHelper.ToRadians(180f);
                    fondoBase.Position2D = this.Position2D;
                    break;
                case cTipoBase.izquierda:
                    this.Scale2D = new Vector2(150f, 200f); 
                    fondoBase.PlaneRotation = MathHelper.ToRadians(-90);
                    fondoBase.Position2D = this.Position2D + 25 * Vector2.UnitX;
                    break;
                case cTipoBase.derecha:
                    this.Scale2D = new Vector2(150f, 200f); 
                    fondoBase.PlaneRotation = MathHelper.ToRadians(90);
                    fondoBase.Position2D = this.Position2D - 25 * Vector2.UnitX;
                    break;
            }
        } // RecolocarBase

        /// <summary>
        /// Returns the cannon to its empty state: no flash on the absorption plane, animation at
        /// its end, barrel angle zero, and any held character unhooked before the reference is
        /// dropped.
        /// </summary>
        public void ResetElemento()
        {
            // cPlano
            //------------------------
            fondoAbsorvedorCanon.LuzMaxima = 0f;
            // cPlano3DAnimado
            //------------------------
            this.ForceEnd();
            rotCilindro = 0f;
            estado = cEstado.vacio;

            if (personaje != null)
            {
                personaje.Desenganchar();
            }
            personaje = null;
        } // ResetElemento

        public override void UpdateElemento()
        {
            // Fades the flash that each launch sets to 1; the 2 is passed as is to
            // DecrementarLuzMaxima every frame in every state.
            fondoAbsorvedorCanon.DecrementarLuzMaxima(2f);

            switch (estado)
            {
                // Update
                //----------------
                case cEstado.vacio:
                    // In vacio the animation runs at 48, twice the rate passed while loading the
                    // character.
                    this.UpdateUntilEnd(48f * 1f);
                    if (temporizadorAntesDeVolverACapturar.GetZero())
                    {
                        // Capture needs the character to be Enganchable and strictly closer than
                        // 90 units to posicionAbsorcion; on success it is hooked, the animation
                        // rewinds to frame 1, the cooldown is set and its jump counter is reset.
                        if (dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchable &&
                            Vector2.Distance(posicionAbsorcion,
                                             dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < RADIO_ABSORCION)
                        {
                            dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchar(true, "canon");
                            personaje = dBaseExtendida.PersonajeSeleccionadoActualmente;
                            this.ForceFrameByIndex(1);
                            temporizadorAntesDeVolverACapturar.ActualTime = 1f;
                            personaje.ResetearContadorSaltos();
                            estado = cEstado.enganchandoPersonaje;
                        }
                    }
                    // The timer advances on every vacio frame, including the frame a capture
                    // happens.
                    temporizadorAntesDeVolverACapturar.Update();
                    break;
                case cEstado.enganchandoPersonaje:
                    // Loading ends once the frame passes 6: it is pinned back to 6 and the cannon
                    // counts as loaded.
                    this.UpdateUntilEnd(24f * 1f);
                    if (this.GetActualFrame() > 6)
                    {
                        this.ForceFrameByIndex(6);
                        estado = cEstado.personajeEnganchado;
                    }
                    break;
                case cEstado.personajeEnganchado:
                    // Read as a press edge: OK must be reported by GetButtonPressedAS and not by
                    // GetButtonPressedLS.
                    seEstaPulsandoEsteFrame = dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) &&
                                              !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK);
                    // These four flags only gate the turning; how far the barrel turns comes from
                    // the left thumb axis below.
                    moviendoFlechaHaciaIzquierda = dBase.Input.GetButtonPressedAS(cPad.DPadLeft) ||
                                                   dBase.Input.GetButtonPressedAS(cPad.RightThumbstickLeft);
                    moviendoFlechaHaciaDerecha = dBase.Input.GetButtonPressedAS(cPad.DPadRight) ||
                                                 dBase.Input.GetButtonPressedAS(cPad.RightThumbstickRight);
                    moviendoFlechaHaciaAbajo = dBase.Input.GetButtonPressedAS(cPad.DPadDown) ||
                                               dBase.Input.GetButtonPressedAS(cPad.RightThumbstickDown);
                    moviendoFlechaHaciaArriba = dBase.Input.GetButtonPressedAS(cPad.DPadUp) ||
                                                dBase.Input.GetButtonPressedAS(cPad.RightThumbstickUp);

                    switch (tipoBase)
                    {
                        case cTipoBase.abajo:
                            if (moviendoFlechaHaciaIzquierda)
                            {
                                // For the top and bottom mounts the turn uses the left thumb X,
                                // for the side mounts the Y; izquierda adds the amount while the
                                // other mounts subtract it.
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().X * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            if (moviendoFlechaHaciaDerecha)
                            {
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().X * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            break;
                        case cTipoBase.arriba:
                            if (moviendoFlechaHaciaIzquierda)
                            {
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().X * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            if (moviendoFlechaHaciaDerecha)
                            {
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().X * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            break;
                        case cTipoBase.izquierda:
                            if (moviendoFlechaHaciaAbajo)
                            {
                                rotCilindro += velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().Y * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            if (moviendoFlechaHaciaArriba)
                            {
                                rotCilindro += velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().Y * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            break;
                        case cTipoBase.derecha:
                            if (moviendoFlechaHaciaAbajo)
                            {
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().Y * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            if (moviendoFlechaHaciaArriba)
                            {
                                rotCilindro -= velocidadRotacionDireccion * 6 *
                                               dBase.Input.GetLeftThumb().Y * dBase.GameTime.ElapsedGameTime.Milliseconds;
                            }
                            break;
                    }

                    // The barrel angle is clamped to ±0.5 radians (about 28.6 degrees) around the
                    // mount's base rotation.
                    if (rotCilindro > 0.5f) rotCilindro = 0.5f;
                    if (rotCilindro < -0.5f) rotCilindro = -0.5f;

                    // On firing, the character is shown again and unhooked before being placed and
                    // launched, and the reference is cleared so the end of UpdateElemento no
                    // longer pins it to the barrel.
                    if (seEstaPulsandoEsteFrame)
                    {
                        personaje.DrawingEnabled = true;
                        personaje.Desenganchar();
                        switch (tipoBase)
                        {
                            case cTipoBase.abajo:
                                // PlaneRotation here still holds the previous frame's value, since
                                // this frame's is assigned after the state switch; abajo uses it
                                // plus π/2 alone, while the other mounts also add
                                // fondoBase.PlaneRotation, and X is mirrored in every case.
                                tDir = cFunctions.AngleToV2(PlaneRotation + MathHelper.PiOver2, 1f);
                                tDir.X = -tDir.X;
                                // The character starts 40 units from the barrel pivot, taken from
                                // the previous frame's localWorld translation; the side mounts
                                // subtract 40 * tDir instead of adding it.
                                personaje.Position2D = new Vector2(localWorld.Translation.X, localWorld.Translation.Y) + 40 * tDir;
                                break;
                            case cTipoBase.arriba:
                                tDir = -cFunctions.AngleToV2(fondoBase.PlaneRotation + PlaneRotation + MathHelper.PiOver2, 1f);
                                tDir.X = -tDir.X;
                                personaje.Position2D = new Vector2(localWorld.Translation.X, localWorld.Translation.Y) + 40 * tDir;
                                break;
                            case cTipoBase.izquierda:
                                tDir = -cFunctions.AngleToV2(fondoBase.PlaneRotation + PlaneRotation, 1f);
                                tDir.X = -tDir.X;
                                personaje.Position2D = new Vector2(localWorld.Translation.X, localWorld.Translation.Y) - 40 * tDir;
                                break;
                            case cTipoBase.derecha:
                                tDir = cFunctions.AngleToV2(fondoBase.PlaneRotation + PlaneRotation, 1f);
                                tDir.X = -tDir.X;
                                personaje.Position2D = new Vector2(localWorld.Translation.X, localWorld.Translation.Y) - 40 * tDir;
                                break;
                        }
                        // Launch speed is 900 along tDir; the remaining arguments are passed as
                        // given.
                        personaje.Lanzar(tDir, 900f, true, cPersonajeConCola.VALOR_MOVIMIENTO_HORIZONTAL_AEREO_CANON, Vector2.Zero);
                        personaje = null;
                        dBaseExtendida.Input.NuevaVibracion(0.5f, 0.5f, 0.4f);
                        sonidoCanon.Play();
                        fondoAbsorvedorCanon.LuzMaxima = 1f;
                        // After the input reset the state returns to vacio, where the cooldown set
                        // at capture starts being advanced.
                        dBase.Input.Reset(0.25f, 0.5f);
                        estado = cEstado.vacio;
                    }
                    break;
            } // switch

            switch (tipoBase)
            {
                case cTipoBase.abajo:
                    this.PlaneRotation = rotCilindro;
                    // Matrices apply left to right: shift half a unit along Y in plane space,
                    // scale, rotate by PlaneRotation, translate to Position, then shift by 0.3 of
                    // the height; with the 200 height from RecolocarBase that last shift is -60 in
                    // Y for abajo and +60 for arriba.
                    this.localWorld =
                        Matrix.CreateTranslation(0.5f * Vector3.UnitY) *
                        Matrix.CreateScale(this.Scale) *
                        Matrix.CreateRotationZ(this.PlaneRotation) *
                        Matrix.CreateTranslation(this.Position) *
                        Matrix.CreateTranslation(-0.3f * this.Scale.Y * Vector3.UnitY);
                    break;
                case cTipoBase.arriba:
                    this.PlaneRotation = MathHelper.ToRadians(180) + rotCilindro;
                    this.localWorld =
                        Matrix.CreateTranslation(0.5f * Vector3.UnitY) *
                        Matrix.CreateScale(this.Scale) *
                        Matrix.CreateRotationZ(this.PlaneRotation) *
                        Matrix.CreateTranslation(this.Position) *
                        Matrix.CreateTranslation(0.3f * this.Scale.Y * Vector3.UnitY);
                    break;
                case cTipoBase.izquierda:
                    // The side mounts shift along X by 0.18 of the height instead, 36 units with
                    // the 200 height, negative for izquierda and positive for derecha.
                    this.PlaneRotation = MathHelper.ToRadians(-90) + rotCilindro;
                    this.localWorld =
                        Matrix.CreateTranslation(0.5f * Vector3.UnitY) *
                        Matrix.CreateScale(this.Scale) *
                        Matrix.CreateRotationZ(this.PlaneRotation) *
                        Matrix.CreateTranslation(this.Position) *
                        Matrix.CreateTranslation(-0.18f * this.Scale.Y * Vector3.UnitX);
                    break;
                case cTipoBase.derecha:
                    this.PlaneRotation = MathHelper.ToRadians(90) + rotCilindro;
                    this.localWorld =
                        Matrix.CreateTranslation(0.5f * Vector3.UnitY) *
                        Matrix.CreateScale(this.Scale) *
                        Matrix.CreateRotationZ(this.PlaneRotation) *
                        Matrix.CreateTranslation(this.Position) *
                        Matrix.CreateTranslation(0.18f * this.Scale.Y * Vector3.UnitX);
                    break;
            }


            // While held, the character follows the barrel pivot each frame and is not drawn; only
            // the launch sets DrawingEnabled back to true.
            if (personaje != null)
            {
                personaje.Position2D = new Vector2(localWorld.Translation.X, localWorld.Translation.Y);
                personaje.DrawingEnabled = false;
            } // if

            // Actualizar fondoAbsorvedorCanon
            //---------------------------------
            Vector2 direccionBase = Vector2.Normalize(fondoBase.WorldPosition2D - this.WorldPosition2D);
            // The absorption point sits RADIO_ABSORCION units from the base plane toward the
            // cannon, on the line between their world positions.
            posicionAbsorcion = fondoBase.WorldPosition2D - RADIO_ABSORCION * direccionBase;
            fondoAbsorvedorCanon.Position2D = posicionAbsorcion;
        } // UpdateElemento

        /// <summary>
        /// Left empty because UpdateElemento builds localWorld itself for each mount.
        /// </summary>
        public override void CalculateLocalWorldExtendedBefore()
        {
            //Nothing to do
        }

        /// <summary>
        /// Only fondoBase is registered alongside the cannon here, and Draw likewise draws only
        /// fondoBase after the cannon.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();

            if (fondoBase != null)
            {
                fondoBase.MeterEnListaobjetos3D();
            }
        }

        public override void Draw()
        {
            base.Draw();

            fondoBase.Draw();
        }

        /// <summary>
        /// Capture cycle: vacio waits for a character, enganchandoPersonaje plays the loading
        /// frames, personajeEnganchado aims and fires, then back to vacio.
        /// </summary>
        private enum cEstado
        {
            vacio,
            enganchandoPersonaje,
            personajeEnganchado
        }

        /// <summary>
        /// Side the base is mounted on; the field starts at abajo, but the constructor always sets
        /// it from its argument.
        /// </summary>
        public enum cTipoBase
        {
            arriba,
            abajo,
            izquierda,
            derecha
        }
    } // class cCanon
} // namespace SistemaFenlerexNamespace
