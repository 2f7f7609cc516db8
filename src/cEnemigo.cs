/*
 * Runs one enemy that becomes one of three kinds after construction: a stationary biting plant, a
 * small patrolling enemy in four variants, or a giant that sweeps straight across the level. The
 * constructor builds the helper objects and resets to a default small kind. One of the Activar
 * methods must then set the kind, size, texture and detection ranges, and it has to run after
 * ResetElemento, because the reset overwrites kind and ranges. Each frame UpdateElemento
 * dispatches on the kind to its own update routine. Drawing is split into separate passes for
 * small enemies, giants and giant particles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cEnemigo : cPlano3DAnimado
    {
        /// <summary>
        /// Shared by every instance and only ever incremented, so only the first enemy created
        /// loads the animation frames and every later one relies on that single load.
        /// </summary>
        static int INDICE_CLASE = 0; //para saber si lo lanzo en primer lugar y cargar sus cosas a la memoria.
        /// <summary>
        /// Creation order of this instance, also handed to the pieces manager.
        /// </summary>
        public int index;

        //Variables
        cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Groups used elsewhere: plantaCarnivora alone, the four small kinds rayos to pinchos, and
        /// the four gigante kinds that Gigante reports as true.
        /// </summary>
        enum cTipo { plantaCarnivora, rayos, lanzallamas, sierras, pinchos, giganteRayos, giganteAgua, giganteSierras, gigantePinchos };
        cTipo tipo = cTipo.rayos;
        cRecta rectaMovimiento;
        /// <summary>
        /// The constructor's ResetElemento call overwrites this to neutro before the first update.
        /// </summary>
        cEnemigo.cEstado estado = cEnemigo.cEstado.golpeando;
        //Enemigo 2D.
        //Los enemigos tienen 2 estados Neutro y Golpeando
        //Neutro:Es cuando el enemigo va a su ritmo y es el estado mas largo
        //Golpeando:El enemigo da un golpe, asi una vez

        cTimer temporizadorAntesDeProximoAtaque;
        public string nombreEnemigo = "enemigo1a";
        /// <summary>
        /// Patrol direction of small enemies: true while travelling from A to B, flipped each time
        /// the segment ends.
        /// </summary>
        bool derecha = true;
        /// <summary>
        /// A and B are the patrol endpoints; they are equal for the plant and parked at the
        /// off-level position after death.
        /// </summary>
        Vector2 A = Vector2.Zero;
        Vector2 B = Vector2.Zero;
        /// <summary>
        /// Small enemies pass this to the segment's UpdateUntilEnd, while giants multiply it by the
        /// frame's milliseconds, so its sign sets a giant's direction.
        /// </summary>
        float velocidad = 1;
        /// <summary>
        /// The three radii are recomputed from Scale2D.X by each Activar method: Morir is the stomp
        /// radius, Matar the lethal radius and Atacar the distance that starts the attack
        /// animation.
        /// </summary>
        float rangoDeteccionparaMorir = 1;
        float rangoDeteccionparaMatar = 1;
        float rangoDeteccionparaAtacar = 1;
        public cManejadorCachosEnemigo ManejadorCachos;
        /// <summary>
        /// Also handed to the pieces manager on death so the debris matches the enemy's size.
        /// </summary>
        float scaleMultiplier = 1;
        /// <summary>
        /// Fixed launch strength used when the character bounces off a stomped enemy.
        /// </summary>
        float REBOTE_PERSONAJE = 310;
        cPuntoGanado puntoGanado;
        cParticulaMovimientoEnemigo2D particulaMovimiento;

        public cEnemigo(cBaseExtendida dBaseExtendida,
            Vector2 pos)
            : base(dBaseExtendida, "enemigoGigante1a",
            pos, new Vector2(256, 128), 20, false)
        {
            this.NombreEspecial = "Enemigo";

            //Parametros base de objeto animado
            this.index = cEnemigo.INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
            {
                // Only the instance with index 0 loads the frames; see INDICE_CLASE.
                LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;
            rectaMovimiento = new cRecta(dBase);
            // Both ends start at the parking position, so an enemy that is never activated has a
            // zero-length patrol there.
            rectaMovimiento.setAB2D(cFondo.POSICIONATOMARPORCULO2D, cFondo.POSICIONATOMARPORCULO2D);
            // The attack timer gates attacks: one starts only while GetZero reports true, and a
            // kill sets ActualTime back to 0.
            temporizadorAntesDeProximoAtaque = new cTimer(dBaseExtendida);
            ManejadorCachos = new cManejadorCachosEnemigo(dBaseExtendida, index);
            puntoGanado = new cPuntoGanado(dBaseExtendida, pos);
            // ResetElemento below uses the timer, the pieces manager and the score marker, so all
            // of them must exist before it runs.
            particulaMovimiento = new cParticulaMovimientoEnemigo2D(dBase, null);

            //Segundo reseteo
            ResetElemento();
        }

        //Propiedades
        public void SetParameters(string parameters)
        {
            // Expects a fixed-width string with one separator character between fields, e.g. "0100
            // 0200 0300 0400 015" gives A=(100,200), B=(300,400) and velocidad 0.1*15=1.5.
            try
            {
                A = Vector2.Zero;
                B = Vector2.Zero;
                A.X = float.Parse(parameters.Substring(0, 4));
                A.Y = float.Parse(parameters.Substring(5, 4));
                B.X = float.Parse(parameters.Substring(10, 4));
                B.Y = float.Parse(parameters.Substring(15, 4));
                velocidad = 0.1f * float.Parse(parameters.Substring(20, 3));

                rectaMovimiento.setAB2D(A, B);
                rectaMovimiento.Restart();
            }
            catch
            {
                // Any parse or length failure ends here; coordinates parsed before the failure
                // keep their values and the segment is not updated.
                cFunctions.LanzarExcepcion("PETA AL CREAR UN ENEMIGO -> " + parameters);
            }
        }

        public void ActivarPlantaCarnivora(Vector2 pos, float scaleMultiplier, bool espejo)
        {
            // A=B and velocidad 0 make the plant stationary; with scaleMultiplier 1 the ranges
            // come out as 115.2, 128 and 256.
            tipo = cTipo.plantaCarnivora;

            this.scaleMultiplier = scaleMultiplier;
            Scale2D = scaleMultiplier * new Vector2(256, 256);
            Espejo = espejo;
            nombreEnemigo = "plantaCarnivora";
            SetBaseTextureName(nombreEnemigo, 6);
            velocidad = 0;
            A = pos;
            B = pos;
            rectaMovimiento.setAB2D(A, B);
            rectaMovimiento.Restart();
            rangoDeteccionparaMorir = 0.45f * Scale2D.X;
            rangoDeteccionparaMatar = 0.5f * Scale2D.X;
            rangoDeteccionparaAtacar = 1 * Scale2D.X;
            rectaMovimiento.SetAleatLength();

            dBaseExtendida.ListaPuntosGanados.Add(puntoGanado);
        }

        public void ActivarPequeno(string type, Vector2 pos, float desp, float speed, float scaleMultiplier)
        {
            // Any other letter leaves tipo unchanged, which is rayos after a reset.
            if (type == "a") tipo = cTipo.rayos;
            if (type == "b") tipo = cTipo.lanzallamas;
            if (type == "c") tipo = cTipo.sierras;
            if (type == "d") tipo = cTipo.pinchos;

            this.scaleMultiplier = scaleMultiplier;
            Scale2D = scaleMultiplier * new Vector2(256, 128);
            nombreEnemigo = "enemigo1"+type;
            SetBaseTextureName(nombreEnemigo, 21);
            // Dividing by the multiplier makes smaller enemies move faster, e.g. speed 2 at
            // multiplier 0.5 gives 4.
            velocidad = speed / scaleMultiplier;
            A = pos;
            // The patrol is horizontal only, and a negative desp places B to the left of A.
            B = pos + desp * Vector2.UnitX;
            rectaMovimiento.setAB2D(A, B);
            rectaMovimiento.Restart();
            // At multiplier 1 the width is 256, giving a stomp and lethal radius of 115.2 and an
            // attack radius of 256.
            rangoDeteccionparaMorir = 0.45f * Scale2D.X;
            rangoDeteccionparaMatar = 0.45f * Scale2D.X;
            rangoDeteccionparaAtacar = 1 * Scale2D.X;
            rectaMovimiento.SetAleatLength();

            dBaseExtendida.ListaPuntosGanados.Add(puntoGanado);
        }

        public void ActivarGigante(string type, Vector2 pos, bool derecha, float speed, int numFrames)
        {
            // Unlike the other Activar methods, this one does not touch rectaMovimiento and does
            // not register the score marker.
            if (type == "a") tipo = cTipo.giganteRayos;
            if (type == "b") tipo = cTipo.giganteAgua;
            if (type == "c") tipo = cTipo.giganteSierras;
            if (type == "d") tipo = cTipo.gigantePinchos;

            // There is no default case, so a tipo that is not a giant keeps its previous Scale2D.
            switch (tipo)
            {
                case cTipo.giganteRayos:
                case cTipo.giganteSierras:
                case cTipo.gigantePinchos:
                    Scale2D = 900 * Vector2.One;
                    break;
                case cTipo.giganteAgua:
                    Scale2D = 1800 * Vector2.One;
                    break;
            }
            Espejo = !derecha;
            nombreEnemigo = "enemigoGigante1" + type;
            SetBaseTextureName(nombreEnemigo, numFrames);

            // Giants move along a single axis, and the sign of velocidad picks the direction.
            if (derecha)
            {
                velocidad = speed;
            }
            else
            {
                velocidad = -speed;
            }
            // The giant update path does not read these ranges; it uses 0.5*Scale2D.X directly.
            rangoDeteccionparaMorir = 0f * Scale2D.X;
            rangoDeteccionparaMatar = 0.5f * Scale2D.X;
            rangoDeteccionparaAtacar = 0.5f * Scale2D.X;
        }

        public void ResetElemento()
        {
            // Restores the default small kind with 0.25-width ranges, clears the attack timer and
            // resets the pieces and score marker; an Activar call must follow to choose the real
            // kind.
            estado = cEstado.neutro;
            Espejo = false;
            SetBaseTextureName(nombreEnemigo, 11);
            tipo = cTipo.rayos;
            derecha = true;
            rangoDeteccionparaMorir = 0.25f * Scale2D.X;
            rangoDeteccionparaMatar = 0.25f * Scale2D.X;
            rangoDeteccionparaAtacar = 0.25f * Scale2D.X;
            temporizadorAntesDeProximoAtaque.ActualTime = 0;
            ManejadorCachos.Reset();
            LuzMaxima = 0;
            puntoGanado.Reset();
        }

        public bool Gigante
        {
            get
            {
                return (tipo == cTipo.giganteRayos || tipo == cTipo.giganteAgua || tipo == cTipo.giganteSierras || tipo == cTipo.gigantePinchos);
            }
        }

        void UpdateMovimientoGigante()
        {
            switch (tipo)
            {
                case cTipo.giganteRayos:
                    // Frame-rate independent: velocidad 0.2 over a 16 ms frame moves the giant 3.2
                    // units.
                    PositionX += velocidad * dBase.LastMilliseconds;
                    // Particles are emitted at the bottom edge, half the plane's height below its
                    // centre.
                    particulaMovimiento.AddParticle(Position - 0.5f * Vector3.UnitY * Scale.Y, Vector3.Zero);
                    // At Scale2D 900 the lethal radius is 450 around the centre.
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.5f * this.Scale2D.X, cPersonajeConCola.cTipoMuerte.cortar);
                    break;
                case cTipo.giganteAgua:
                    PositionY += velocidad * dBase.LastMilliseconds;
                    // The water giant moves vertically and passes its whole size to the drowning
                    // check instead of a radius.
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeAhogado(this.Position2D, this.Scale2D, cPersonajeConCola.cTipoMuerte.ahogar);
                    break;
                case cTipo.gigantePinchos:
                    PositionX += velocidad * dBase.LastMilliseconds;
                    particulaMovimiento.AddParticle(Position - 0.5f * Vector3.UnitY * Scale.Y, Vector3.Zero);
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.5f * this.Scale2D.X, cPersonajeConCola.cTipoMuerte.cortar);
                    break;
                case cTipo.giganteSierras:
                    PositionX += velocidad * dBase.LastMilliseconds;
                    particulaMovimiento.AddParticle(Position - 0.5f * Vector3.UnitY * Scale.Y, Vector3.Zero);
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.5f * this.Scale2D.X, cPersonajeConCola.cTipoMuerte.cortar);
                    break;
            }

            // Keeps the largest distance relation seen across all enemies updated into a shared
            // field, using 1800 as the reference for giants and 900 for small ones.
            float dif = cFunctions.DistanceRelationEntreDosPlanos3D(
                dBaseExtendida.PersonajeSeleccionadoActualmente, this, 1800);
            if (dif > dBaseExtendida.RelacionDistanciaEnemigoMaxProximo)
                dBaseExtendida.RelacionDistanciaEnemigoMaxProximo = dif;


            Update(13);
            particulaMovimiento.Update();
        }

        public void UpdateMovimientoPequenos()
        {
            // At each segment end the direction flips and the segment restarts reversed, so the
            // enemy shuttles between A and B.
            if (rectaMovimiento.EndState)
            {
                derecha = !derecha;
                if (derecha)
                {
                    rectaMovimiento.setAB2D(A, B);
                    rectaMovimiento.Restart();
                }
                else
                {
                    rectaMovimiento.setAB2D(B, A);
                    rectaMovimiento.Restart();
                }
            }
            else
            {
                // Espejo is updated only on frames that are not at a segment end, so the sprite
                // flip follows the turn one frame later.
                Espejo = !derecha;
            }

            float dif = cFunctions.DistanceRelationEntreDosPlanos3D(
                dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900);
            if (dif > dBaseExtendida.RelacionDistanciaEnemigoMaxProximo)
                dBaseExtendida.RelacionDistanciaEnemigoMaxProximo = dif;

            // The segment advances first, and the enemy's position is then read back from it.
            rectaMovimiento.UpdateUntilEnd(velocidad);
            Position2D = rectaMovimiento.GetActualPoint2D();
        }

        void Morir()
        {
            // Debris and a valor10 score marker spawn at the spot of death before the enemy is
            // moved away.
            ManejadorCachos.Activar(this.Position2D, scaleMultiplier);
            puntoGanado.Activar(this.Position2D, 2, cPuntoGanado.cTipo.valor10);
            // Parking the position and both endpoints at the same spot keeps the dead enemy's
            // patrol frozen off-level.
            Position2D = cFondo.POSICIONATOMARPORCULO2D;
            A = cFondo.POSICIONATOMARPORCULO2D;
            B = cFondo.POSICIONATOMARPORCULO2D;
            rectaMovimiento.setAB2D(B, A);
            rectaMovimiento.Restart();
            dBaseExtendida.ActivarPetadaEnemigo();
            RebotarPersonaje();
        }

        private void RebotarPersonaje()
        {
            // Launches the current character straight up along UnitY after clearing its jump
            // count.
            Vector2 salto = Vector2.UnitY;
            float modvelocidad = 1.3f * dBaseExtendida.PersonajeSeleccionadoActualmente.Velocity.Length();
            if (modvelocidad > REBOTE_PERSONAJE)
                modvelocidad = REBOTE_PERSONAJE;
            if (modvelocidad < REBOTE_PERSONAJE)
                modvelocidad = REBOTE_PERSONAJE;
            dBaseExtendida.PersonajeSeleccionadoActualmente.ResetearContadorSaltos();
            dBaseExtendida.PersonajeSeleccionadoActualmente.Lanzar(salto, modvelocidad, true, 24, Vector2.Zero);
        }

        public void UpdateGeneralPlantasCarnivoras()
        {
            // The plant never glows; the light is cleared every frame.
            LuzMaxima = 0;
            switch (estado)
            {
                case cEnemigo.cEstado.neutro:
                    // While idle the plant is lethal only inside 0.7 of its kill radius, e.g.
                    // 0.7*128=89.6 at multiplier 1.
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.7f * this.rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.cortar);
                    // An attack switches to the 37-frame attack strip and jumps to frame 17,
                    // skipping the start of that strip.
                    if (temporizadorAntesDeProximoAtaque.GetZero() && Vector2.Distance(this.Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccionparaAtacar)
                    {
                        estado = cEnemigo.cEstado.golpeando;
                        SetBaseTextureName(nombreEnemigo, 37);
                        ForceFrameByIndex(17);
                    }
                    else
                    {
                        Update(18);
                    }
                    break;
                case cEnemigo.cEstado.golpeando:
                    // During an attack the full kill radius applies only on frames 32 to 35, the
                    // bite itself.
                    if (GetActualFrame() >= 32 && GetActualFrame() <= 35)
                    {
                        bool personajeMatado = dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.cortar);
                        if (personajeMatado)
                            temporizadorAntesDeProximoAtaque.ActualTime = 0;
                    }
                    // When the attack animation ends, the plant returns to the 6-frame idle strip
                    // and restarts it.
                    UpdateUntilEnd(60);
                    if (EndState)
                    {
                        estado = cEnemigo.cEstado.neutro;
                        SetBaseTextureName(nombreEnemigo, 6);
                        Reset();
                    }
                    break;
            }
            // These helpers update every frame in either state, so debris, score marker and timer
            // keep running during attacks.
            ManejadorCachos.Update();
            puntoGanado.UpdateMovimiento();
            temporizadorAntesDeProximoAtaque.Update();
        }

        public void UpdateGeneralPequenos()
        {
            // The character counts as above when its Y minus 0.35 of its height still exceeds the
            // enemy's Y, e.g. 500-0.35*200=430 > 400.
            bool personajeEncima = dBaseExtendida.PersonajeSeleccionadoActualmente.WorldPosition.Y - 0.35f * dBaseExtendida.PersonajeSeleccionadoActualmente.Scale2D.Y > this.Position2D.Y;
            bool personajeMatado = false;
            switch (tipo)
            {
                case cTipo.rayos:
                    // Rayos and lanzallamas can be stomped, but only inside the stomp radius; when
                    // the character is not above, they kill by electrocution or burning.
                    if (personajeEncima)
                    {
                        if (Vector2.Distance(this.Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccionparaMorir)
                        {
                            Morir();
                        }
                    }
                    else
                    {
                        personajeMatado = dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.electrocutar);
                    }
                    break;
                case cTipo.lanzallamas:
                    if (personajeEncima)
                    {
                        if (Vector2.Distance(this.Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccionparaMorir)
                        {
                            Morir();
                        }
                    }
                    else
                    {
                        personajeMatado = dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.quemar);
                    }
                    break;
                case cTipo.sierras:
                    // Sierras and pinchos cannot be stomped; a character above them is ignored,
                    // and one beside or below them is cut.
                    if (!personajeEncima)
                    {
                        personajeMatado = dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.cortar);
                    }
                    break;
                case cTipo.pinchos:
                    if (!personajeEncima)
                        personajeMatado = dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, rangoDeteccionparaMatar, cPersonajeConCola.cTipoMuerte.cortar);
                    break;
            }

            // The kill check runs in both states, and a kill restarts the timer so the next attack
            // waits.
            if (personajeMatado)
                temporizadorAntesDeProximoAtaque.ActualTime = 0;

            switch (estado)
            {
                case cEnemigo.cEstado.neutro:
                    switch (tipo)
                    {
                        case cTipo.rayos:
                        case cTipo.lanzallamas:
                            // Only the electric and flame kinds fade their light while idle and
                            // raise it while attacking.
                            DecrementarLuzMaxima(4);
                            break;
                    }
                    // Starting an attack uses the 31-frame strip from frame 22 and skips movement,
                    // so the enemy stops patrolling until the attack ends.
                    if (temporizadorAntesDeProximoAtaque.GetZero() && Vector2.Distance(this.Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccionparaAtacar)
                    {
                        estado = cEnemigo.cEstado.golpeando;
                        SetBaseTextureName(nombreEnemigo, 31);
                        ForceFrameByIndex(22);
                    }
                    else
                    {
                        // Patrol movement happens only in the idle branch, on frames without a new
                        // attack.
                        Update(18);
                        UpdateMovimientoPequenos();
                    }
                    break;
                case cEnemigo.cEstado.golpeando:
                    switch (tipo)
                    {
                        case cTipo.rayos:
                        case cTipo.lanzallamas:
                            IncrementarLuzMaxima(4);
                            break;
                    }
                    // When the attack finishes, the idle 21-frame strip is restored and restarted.
                    UpdateUntilEnd(13);
                    if (EndState)
                    {
                        estado = cEnemigo.cEstado.neutro;
                        SetBaseTextureName(nombreEnemigo, 21);
                        Reset();
                    }
                    break;
            }
            ManejadorCachos.Update();
            puntoGanado.UpdateMovimiento();
            temporizadorAntesDeProximoAtaque.Update();
        }

        public override void UpdateElemento()
        {
            // Each kind has its own update routine; giants skip the state machine, timer and score
            // marker entirely.
            switch (tipo)
            {
                case cTipo.plantaCarnivora:
                    UpdateGeneralPlantasCarnivoras();
                    break;
                case cTipo.rayos:
                case cTipo.lanzallamas:
                case cTipo.sierras:
                case cTipo.pinchos:
                    UpdateGeneralPequenos();
                    break;
                case cTipo.giganteRayos:
                case cTipo.giganteAgua:
                case cTipo.giganteSierras:
                case cTipo.gigantePinchos:
                    UpdateMovimientoGigante();
                    break;
            }
        }

        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            // The null checks let this run even when the helpers have not been created yet.
            if(ManejadorCachos!=null)
                ManejadorCachos.MeterEnListaobjetos3D();
            if (puntoGanado != null)
                puntoGanado.MeterEnListaobjetos3D();
        }

        public void DrawPequeno()
        {
            // Small enemies draw the score marker and debris before their own sprite in this pass;
            // giants are skipped here and drawn by DrawGigante.
            if (!Gigante)
            {
                puntoGanado.Draw();
                ManejadorCachos.Draw();
                base.Draw();
            }
        }
        public void DrawGigante()
        {
            if (Gigante)
            {
                base.Draw();
            }
        }

        public void DrawParticulasGigante()
        {
            // Giant particles have their own pass so the caller can order them separately from the
            // sprites.
            if (Gigante)
            {
                particulaMovimiento.Draw();
            }
        }

        //Estados
        enum cEstado { neutro, golpeando }
    }
}
