using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Template of a game run by the engine: the intro, the staged loading with its bar, then each
    /// frame the game's update and draw passes, the managers and the saves.
    /// </summary>
    public class cSubGamePlantilla
    {
        private enum cFase { intro, carga, juego }

        public cBase dBase;
        public cLogroManager LogroManager;
        public cScoreManager ScoreManager;
        public cOptionsManager OptionsManager;
        public cCreditosManager CreditosManager;
        private cProfileManager profileManager;
        private cTwitterManager twitterManager;

        /// <summary>True when a draw has happened since the last loading step.</summary>
        public bool NuevoDraw;
        public int numFramesIntro = 1;
        public float framesPerSecondIntro = 12.5f;
        public bool MotionBlurActivado;
        public float MotionBlurBlendAmount;
        public bool RTTPixelableActivado;
        public bool DistorterActivado;
        /// <summary>Text the Twitter manager posts; SetTextoAPostearEnTwitter may change it.</summary>
        public string TextoAPostearEnTwitter = "";

        private cFase faseActual = cFase.intro;
        private float segundosIntro;
        private bool escapeAnterior;

        public cSubGamePlantilla()
        {
        }

        /// <summary>Mirrors cBase.GameServicesOn.</summary>
        public bool GameServicesOn
        {
            get { return dBase.GameServicesOn; }
        }

        /// <summary>Frame of the intro being shown.</summary>
        public int FrameIntroActual
        {
            get { return Math.Min((int)(segundosIntro * framesPerSecondIntro), numFramesIntro - 1); }
        }

        #region Bucle
        /// <summary>
        /// Engine update, then the intro, a loading step, or the game's update and the managers.
        /// </summary>
        public void UpdateGlobal(GameTime gameTime)
        {
            dBase.Update(gameTime);
            switch (faseActual)
            {
                case cFase.intro:
                    EjecutarEnParaleloALaIntro();
                    segundosIntro += dBase.LastMilliseconds / 1000f;
                    if (dBase.Common.IntroTerminada(segundosIntro * framesPerSecondIntro >= numFramesIntro))
                    {
                        JustoAntesDeCarga();
                        faseActual = cFase.carga;
                    }
                    break;
                case cFase.carga:
                    if (dBase.PreloadAllTexturesInDictionaryManual())
                    {
                        LogroManager = new cLogroManager(dBase);
                        ScoreManager = new cScoreManager(dBase);
                        OptionsManager = new cOptionsManager(dBase);
                        CreditosManager = new cCreditosManager(dBase);
                        profileManager = new cProfileManager(dBase);
                        twitterManager = new cTwitterManager(dBase);
                        LoadGame();
                        profileManager.LeerUltimoPerfil();
                        LogroManager.LoadLogrosFromDisk();
                        ScoreManager.LoadScoresFromDisk();
                        dBase.Common.MostrarPressStart();
                        faseActual = cFase.juego;
                    }
                    NuevoDraw = false;
                    break;
                case cFase.juego:
                    dBase.Common.Update();
                    UpdateGame();
                    // Achievements belong to the player who pressed Start: none is checked, nor
                    // shown, while the press-start screen covers the game.
                    if (dBase.Common.fondoPressStart.Fading <= 0)
                    {
                        LogroManager.Update();
                    }
                    profileManager.Update();
                    twitterManager.Update();
                    break;
            }
        }

        /// <summary>
        /// Draws the intro, the loading screen, or the game's passes in order: before the clear,
        /// the 3D passes, the 2D pass, then the earned achievement and the press-start screen.
        /// </summary>
        public void DrawGlobal()
        {
            GraphicsDevice gd = dBase.Game.GraphicsDevice;
            switch (faseActual)
            {
                case cFase.intro:
                    gd.Clear(Color.Black);
                    dBase.Common.DrawIntro(FrameIntroActual);
                    break;
                case cFase.carga:
                    gd.Clear(Color.Black);
                    dBase.Common.DrawCarga();
                    break;
                case cFase.juego:
                    DrawGame_BeforeMainClear();
                    gd.SetRenderTarget(null);
                    gd.Clear(Color.Black);
                    dBase.SetBSAndSS();
                    DrawGame_3DBeforeMotionBlur();
                    DrawGame_3DWithMotionBlur();
                    DrawGame_3DAfterMotionBlur();
                    DrawGame_3DAfterDistorter();
                    DrawGame_2D();
                    LogroManager.DrawObtencion();
                    dBase.Common.DrawPressStart();
                    break;
            }
            if (dBase.TextoDebugExterno.Texto != "")
            {
                dBase.TextoDebugExterno.Draw();
            }
            NuevoDraw = true;
        }

        /// <summary>Called as the program closes: keeps settings, achievements and scores on disk.</summary>
        public void EndGame()
        {
            if (faseActual == cFase.juego)
            {
                profileManager.GuardarUltimoPerfil();
                SaveLogrosInDisk();
                SaveScoresInDisk();
            }
        }
        #endregion

        #region Efectos
        /// <summary>
        /// Motion blur set-up. The three 3D passes are drawn straight to the back buffer, so
        /// MotionBlurActivado and MotionBlurBlendAmount only keep the game's choice.
        /// </summary>
        public void LoadMotionBlur()
        {
        }

        public void ActivateRTTPixelable()
        {
            RTTPixelableActivado = true;
        }

        public void ActivateDistorter()
        {
            DistorterActivado = true;
        }
        #endregion

        #region Managers
        public void BloquearProfileManager(bool bloquear)
        {
            profileManager.Bloqueado = bloquear;
        }

        public void SetProfileManagerPosition(Vector2 position)
        {
            profileManager.Position2D = position;
        }

        public bool ProfileManagerActivado
        {
            get { return profileManager.Activado; }
        }

        public void BloquearTwitterManager(bool bloquear)
        {
            twitterManager.Bloqueado = bloquear;
        }

        public bool TwitterManagerActivado
        {
            get { return twitterManager.Activado; }
        }

        /// <summary>Offset of the Twitter button from its place at the bottom left.</summary>
        public Vector2 TwitterManagerPosition2D
        {
            get { return twitterManager.Position2D; }
            set { twitterManager.Position2D = value; }
        }

        public void DrawTwitterManager()
        {
            twitterManager.Draw();
        }

        public void UpdateCreditosManager(bool activo)
        {
            CreditosManager.Update(activo);
        }

        public void UpdatePosicionScoresManager(bool activo)
        {
            ScoreManager.Update(activo);
        }

        public void UpdateListaDescripcionesLogros(bool activo)
        {
            LogroManager.UpdateLista(activo);
        }

        public void UpdateOptionsManager(bool activo)
        {
            OptionsManager.Update(activo);
        }

        /// <summary>Draws the achievements, scores, options and credits screens and the profile.</summary>
        public void DrawManagers()
        {
            LogroManager.Draw();
            ScoreManager.Draw();
            OptionsManager.Draw();
            CreditosManager.Draw();
            profileManager.Draw();
        }

        /// <summary>
        /// The phone's hardware Back in a menu (Escape stands in for it here, since the pad's
        /// Back already closes the game's menus): from the game to the press-start screen
        /// (saving first), from the press-start screen out of the program.
        /// </summary>
        public void ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone()
        {
            bool escapeApretado = Keyboard.GetState().IsKeyDown(Keys.Escape);
            bool recienApretado = escapeApretado && !escapeAnterior;
            escapeAnterior = escapeApretado;
            if (!recienApretado)
            {
                return;
            }
            if (dBase.Common.fondoPressStart.Fading > 0)
            {
                dBase.Game.Exit();
                return;
            }
            SaveSaveGamesInDisk();
            dBase.Common.MostrarPressStart();
            ResetearEnLaVueltaAPressStart();
        }
        #endregion

        #region Guardado
        /// <summary>Writes the game's save data and the last-profile settings.</summary>
        public void SaveSaveGamesInDisk()
        {
            dBase.EscribirFichero(dBase.SaveGameFileNameBase + ".savegame", WriteSaveGameData);
            profileManager.GuardarUltimoPerfil();
        }

        /// <summary>
        /// Reads the game's save data over a reset game (records only keep improvements); a
        /// missing file leaves the game as it is.
        /// </summary>
        public void LoadSaveGamesFromDisk()
        {
            dBase.LeerFichero(dBase.SaveGameFileNameBase + ".savegame", delegate(System.IO.BinaryReader reader)
            {
                ResetAllSaveGameData();
                ReadSaveGameData(reader);
            });
        }

        public void SaveLogrosInDisk()
        {
            LogroManager.SaveLogrosInDisk();
        }

        public void SaveScoresInDisk()
        {
            ScoreManager.SaveScoresInDisk();
        }
        #endregion

        #region Virtuales del juego
        public virtual void ReadLastProfileExtra(System.IO.BinaryReader reader) { }
        public virtual void WriteLastProfileExtra(System.IO.BinaryWriter writer) { }
        public virtual void ResetearEnLaVueltaAPressStart() { }
        public virtual void VolverAMenuNiveles() { }
        public virtual void VolverAMenuMundo() { }
        public virtual void JustoAntesDeCarga() { }
        public virtual void EjecutarEnParaleloALaIntro() { }
        public virtual void LoadGame() { }
        public virtual void UpdateGame() { }
        /// <summary>Lets the game set TextoAPostearEnTwitter before a post.</summary>
        public virtual void SetTextoAPostearEnTwitter() { }
        public virtual void DrawGame_BeforeMainClear() { }
        public virtual void DrawGame_3DBeforeMotionBlur() { }
        public virtual void DrawGame_3DWithMotionBlur() { }
        public virtual void DrawGame_3DAfterMotionBlur() { }
        public virtual void DrawGame_3DAfterDistorter() { }
        public virtual void DrawGame_2D() { }
        public virtual void ResetAllSaveGameData() { }
        public virtual void ReadSaveGameData(System.IO.BinaryReader reader) { }
        public virtual void WriteSaveGameData(System.IO.BinaryWriter writer) { }
        public virtual void DeleteSaveGameAllData() { }
        public virtual void ReseteoEspecial() { }
        public virtual void DefineLogrosInManager() { }
        #endregion
    }
}
