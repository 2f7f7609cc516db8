using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Engine core shared by every engine object: the game, content, texture dictionary, cameras,
    /// draw lists, render state, physics world, save-file names and the common screens.
    /// </summary>
    public class cBase
    {
        public const string NOMBRE_TEXTURA_INVISIBLE = "invisible";

        /// <summary>The last cBase built; used where no instance is at hand.</summary>
        public static cBase dBaseEstatica;
        /// <summary>Back-buffer height / 768, the height of the 2D layout.</summary>
        public static float RelacionResBase = 1;

        public Game Game;
        public cSubGamePlantilla SubGame;
        public string GamePrefix;
        public Random Random;
        public cInput Input;
        /// <summary>Milliseconds of the last update.</summary>
        public float LastMilliseconds;
        public GameTime GameTime;
        public ContentManager ActualContentManager { get; set; }
        public SpriteBatch SpriteBatch;
        public GraphicsDeviceManager GraphicsDeviceManager;
        public cUtils Utils;
        public cCommon Common;
        public cTexto2D TextoDebugExterno;

        public bool GameServicesOn;
        public int indiceMundoActual;
        public bool VibracionActivadaBotones = true;
        public bool AutoDibujadoFondoInsertarGamepad = true;
        /// <summary>Y of the earned-achievement banner in the 2D layout.</summary>
        public float AlturaLogrosEnPantalla = -60;

        public string FilesContainer = "Container";
        public string SaveGameFileNameBase = "SaveGame";
        public string LogrosFileNameBase = "Logros";
        public string ScoresFileNameBase = "Scores";
        public string LastSavedSettingsFileName = "Settings.savegame";

        public bool FogEnabled;
        public Vector3 FogColor = Vector3.Zero;
        public float FogStart = 1000;
        public float FogEnd = 10000;
        public float GlobalIlumination2D = 1;
        public float GlobalBackLight2D;
        public float ScrollR = 255, ScrollG = 255, ScrollB = 255;

        public World World;
        public bool ActualizarFisica;

        public List<cSectorNivel> ListaSectoresNivelTotales = new List<cSectorNivel>();
        public List<cPlano3D> ListaObjetos3D = new List<cPlano3D>();

        private Dictionary<string, Texture2D> diccionarioTexturas = new Dictionary<string, Texture2D>();
        private List<cCamera> listaCamaras = new List<cCamera>();
        private bool trialConTemporizador = true;
        private float msDesdeConsultaTrial = float.MaxValue;

        public cBase(Game game, cSubGamePlantilla subGame, string gamePrefix, bool b, GraphicsDeviceManager graphicsDeviceManager)
        {
            this.Game = game;
            this.SubGame = subGame;
            this.GamePrefix = gamePrefix;
            this.GraphicsDeviceManager = graphicsDeviceManager;
            this.Random = new Random();
            this.ActualContentManager = game.Content;
            dBaseEstatica = this;
            this.GameTime = new GameTime();
            this.SpriteBatch = new SpriteBatch(game.GraphicsDevice);
            RelacionResBase = game.GraphicsDevice.PresentationParameters.BackBufferHeight / 768f;
            this.Input = new cInput(this);
            this.Utils = new cUtils(this);
            this.ActualDrawingCamera = new cCamera(this, "camaraPorDefecto");
            if (subGame != null)
            {
                subGame.dBase = this;
            }
            this.TextoDebugExterno = new cTexto2D(this);
            this.TextoDebugExterno.Position2D = new Vector2(20, -20);
            this.TextoDebugExterno.Texto = "";
        }

        /// <summary>True while the system guide covers the game.</summary>
        public bool GuideVisible
        {
            get { return Guide.IsVisible; }
        }

        /// <summary>Whether the game runs as a trial, asked of the guide each time.</summary>
        public bool GuideIsTrialNormal
        {
            get { return Guide.IsTrialMode; }
        }

        /// <summary>Whether the game runs as a trial, asked of the guide at most once a second.</summary>
        public bool GuideIsTrialModeWithTimer
        {
            get { return trialConTemporizador; }
        }

        /// <summary>Creates the common screens (intro, loading, press start, purchase).</summary>
        public void LoadCommon()
        {
            this.Common = new cCommon(this);
        }

        /// <summary>Creates the 2D physics world with the given gravity.</summary>
        public void LoadFisica2D(Vector2 gravity)
        {
            this.World = new World(gravity);
        }

        /// <summary>
        /// Per-frame engine update: time, input, physics, then the UpdateExtended hook.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            this.GameTime = gameTime;
            this.LastMilliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            msDesdeConsultaTrial += this.LastMilliseconds;
            if (msDesdeConsultaTrial >= 1000)
            {
                msDesdeConsultaTrial = 0;
                trialConTemporizador = Guide.IsTrialMode;
            }
            this.Input.Update();
            if (this.ActualizarFisica && this.World != null)
            {
                cPlano3DPhy.ActualizarFisica2D(this);
            }
            UpdateExtended();
        }

        /// <summary>Per-frame hook for the game's own engine extension.</summary>
        public virtual void UpdateExtended()
        {
        }

        /// <summary>
        /// One step of the game's texture preload; called until it returns true, with a draw
        /// between calls. The base has nothing to load.
        /// </summary>
        public virtual bool PreloadAllTexturesInDictionaryManual()
        {
            return true;
        }

        #region Texturas
        /// <summary>The texture stored under name; throws when it is missing.</summary>
        public Texture2D GetTexture(string name)
        {
            Texture2D t;
            if (!diccionarioTexturas.TryGetValue(name, out t))
            {
                throw new Exception("missing texture " + name);
            }
            return t;
        }

        public bool ExisteTextura(string name)
        {
            return diccionarioTexturas.ContainsKey(name);
        }

        /// <summary>Loads GamePrefix + "Texturas/" + name into the dictionary under name.</summary>
        public void LoadTextureInDictionaryDirect(string name)
        {
            LoadTextureInDictionaryDirectConRutaConcreta(GamePrefix + "Texturas/", name);
        }

        /// <summary>Loads folder + name through ActualContentManager into the dictionary under name.</summary>
        public void LoadTextureInDictionaryDirectConRutaConcreta(string folder, string name)
        {
            diccionarioTexturas[name] = ActualContentManager.Load<Texture2D>(folder + name);
        }

        /// <summary>
        /// Copies one frame of a sprite sheet into its own texture, stored under the frame name,
        /// so the sheet's texture may be disposed afterwards.
        /// </summary>
        public void LoadTextureInDictionaryFromSpritesheet(SpriteSheetRuntime.SpriteSheet sheet, string frame)
        {
            Rectangle r = sheet.SourceRectangle(frame);
            Color[] datos = new Color[r.Width * r.Height];
            sheet.Texture.GetData(0, r, datos, 0, datos.Length);
            Texture2D t = new Texture2D(Game.GraphicsDevice, r.Width, r.Height);
            t.SetData(datos);
            diccionarioTexturas[frame] = t;
        }

        public void LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente(string name, Texture2D texture)
        {
            diccionarioTexturas[name] = texture;
        }

        public void RemoveTextureFromDictionary(string name)
        {
            diccionarioTexturas.Remove(name);
        }
        #endregion

        #region Camaras
        public cCamera ActualDrawingCamera { get; set; }

        public int NumCameras
        {
            get { return listaCamaras.Count; }
        }

        /// <summary>Adds a camera; it becomes the drawing camera.</summary>
        public void AddNewCamera(cCamera camera)
        {
            listaCamaras.Add(camera);
            this.ActualDrawingCamera = camera;
        }
        #endregion

        #region Listas
        public void LimpiarListaObjetos3D()
        {
            ListaObjetos3D.Clear();
        }

        /// <summary>Drops every sector; they are created again as planes register.</summary>
        public void VaciarListasDeListaSectoresNivelTotales()
        {
            ListaSectoresNivelTotales.Clear();
        }

        public void VaciarGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        /// <summary>Blend, sampler, depth and raster states for the 3D passes.</summary>
        public void SetBSAndSS()
        {
            GraphicsDevice gd = Game.GraphicsDevice;
            gd.BlendState = BlendState.AlphaBlend;
            gd.SamplerStates[0] = SamplerState.LinearClamp;
            gd.DepthStencilState = DepthStencilState.None;
            gd.RasterizerState = RasterizerState.CullNone;
        }

        #region Guardado
        /// <summary>
        /// Full path of a save file: PLUGEMON_SAVE_DIR (default ~/.local/share/Plugemon), then the
        /// FilesContainer folder. The folder is created when missing.
        /// </summary>
        public string GetRutaFicheroGuardado(string nombre)
        {
            string raiz = Environment.GetEnvironmentVariable("PLUGEMON_SAVE_DIR");
            if (string.IsNullOrEmpty(raiz))
            {
                raiz = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Plugemon");
            }
            string carpeta = Path.Combine(raiz, FilesContainer);
            Directory.CreateDirectory(carpeta);
            return Path.Combine(carpeta, nombre);
        }

        /// <summary>Writes a save file through a temporary file, so a crash never leaves half a file.</summary>
        public void EscribirFichero(string nombre, Action<BinaryWriter> escribir)
        {
            string ruta = GetRutaFicheroGuardado(nombre);
            using (BinaryWriter w = new BinaryWriter(File.Create(ruta + ".tmp")))
            {
                escribir(w);
            }
            File.Move(ruta + ".tmp", ruta, true);
        }

        /// <summary>Reads a save file; returns false, reading nothing, when it is missing.</summary>
        public bool LeerFichero(string nombre, Action<BinaryReader> leer)
        {
            string ruta = GetRutaFicheroGuardado(nombre);
            if (!File.Exists(ruta))
            {
                return false;
            }
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(ruta)))
                {
                    leer(r);
                }
            }
            catch (EndOfStreamException)
            {
                Console.WriteLine("Save file too short: " + ruta);
            }
            return true;
        }
        #endregion
    }
}
