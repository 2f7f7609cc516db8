// Stands in for the sprite-sheet runtime library (SpriteSheetRuntime.SpriteSheet and its content reader) that
// cBaseExtendida loads with Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/<sheet>").
// The .xnb under Content/Plugemon/Spritesheet/ is made by tools/content/generate.py.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SpriteSheetRuntime
{
    /// <summary>
    /// One texture holding many named frames.
    /// </summary>
    public class SpriteSheet
    {
        /// <summary>
        /// The texture every frame is cut from.
        /// </summary>
        public Texture2D Texture;

        /// <summary>
        /// The frame names, in the order they were stored.
        /// </summary>
        public List<string> Names = new List<string>();

        Dictionary<string, Rectangle> rectangulos = new Dictionary<string, Rectangle>();

        /// <summary>
        /// The area of the texture that holds the named frame.
        /// </summary>
        public Rectangle SourceRectangle(string name)
        {
            Rectangle r;
            if (!rectangulos.TryGetValue(name, out r))
            {
                throw new KeyNotFoundException("missing sprite sheet frame " + name);
            }
            return r;
        }

        /// <summary>
        /// Stores a frame under its name.
        /// </summary>
        public void AddFrame(string name, Rectangle r)
        {
            Names.Add(name);
            rectangulos[name] = r;
        }
    }

    /// <summary>
    /// Reads a SpriteSheet: the texture, a frame count, then each frame's name and x, y, width, height.
    /// </summary>
    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            SpriteSheet sheet = new SpriteSheet();
            sheet.Texture = input.ReadObject<Texture2D>();
            int n = input.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                string name = input.ReadString();
                sheet.AddFrame(name, new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32()));
            }
            return sheet;
        }
    }
}
