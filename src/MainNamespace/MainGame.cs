using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SistemaFenlerexNamespace;

namespace MainNamespace
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class MainGame : Microsoft.Xna.Framework.Game
    {
        PlugemonGame PlugemonGame;
        GraphicsDeviceManager graphics;

        /// <summary>
        /// PlugemonGame is only created here, so Update, Draw and OnExiting depend on LoadContent
        /// having run first.
        /// </summary>
        protected override void LoadContent()
        {
            PlugemonGame = new PlugemonGame(this, graphics);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            PlugemonGame.UpdateGlobal(gameTime);

            base.Update(gameTime);
        }
        public MainGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        protected override void Initialize()
        {
            // Back-buffer settings must be chosen before base.Initialize, which goes on to
            // LoadContent.
            CargarResoluciones();
            CargarGameServices();
            base.Initialize();
        }
        private void CargarGameServices()
        {
            // GamerServicesComponent is registered here for XNA gamer services.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }
        void CargarResoluciones()
        {
            // No depth buffer is requested, so drawing order alone decides what covers what.
            graphics.PreferredDepthStencilFormat = DepthFormat.None; //NO hay depth buffering
            // Constant selector; only case 2, 1280x720, is ever taken.
            const int resolucion = 2;
            switch (resolucion)
            {
                case 0:
                    graphics.PreferredBackBufferWidth = 320;
                    graphics.PreferredBackBufferHeight = 160;
                    break;
                case 1:
                    graphics.PreferredBackBufferWidth = 640;
                    graphics.PreferredBackBufferHeight = 400;
                    break;
                case 2:
                    graphics.PreferredBackBufferWidth = 1280;
                    graphics.PreferredBackBufferHeight = 720;
                    break;
                case 3:
                    graphics.PreferredBackBufferWidth = 1920;
                    graphics.PreferredBackBufferHeight = 1080;
                    break;
            }
            graphics.SynchronizeWithVerticalRetrace = true; //vsync
            graphics.IsFullScreen = true;
            graphics.ApplyChanges();
        }
        protected override void Draw(GameTime gameTime)
        {
            PlugemonGame.DrawGlobal();
            base.Draw(gameTime);
        }
        protected override void OnExiting(object sender, EventArgs args)
        {
            // Lets PlugemonGame finish before the framework shuts down.
            PlugemonGame.EndGame();
            base.OnExiting(sender, args);
        }
    }
}
