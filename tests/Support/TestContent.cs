using System;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// Writes small assets into the title folder (the test output), in the XNB format MonoGame's
    /// ContentManager reads, for tests that need content no game ships.
    /// </summary>
    public static class TestContent
    {
        /// <summary>
        /// A white Color texture, loadable as Texture2D under assetName (e.g. "Content/Tests/x").
        /// </summary>
        public static void WriteTexture(string assetName, int width, int height)
        {
            string path = Path.Combine(AppContext.BaseDirectory, assetName + ".xnb");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            MemoryStream body = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(body, Encoding.UTF8);
            writer.Write7BitEncodedInt(1);
            writer.Write("Microsoft.Xna.Framework.Content.Texture2DReader");
            writer.Write(0);
            writer.Write7BitEncodedInt(0);
            writer.Write7BitEncodedInt(1);
            writer.Write(0);
            writer.Write(width);
            writer.Write(height);
            writer.Write(1);
            writer.Write(width * height * 4);
            for (int i = 0; i < width * height * 4; i++)
            {
                writer.Write((byte)255);
            }
            writer.Flush();
            using (BinaryWriter file = new BinaryWriter(File.Create(path)))
            {
                file.Write(Encoding.ASCII.GetBytes("XNBd"));
                file.Write((byte)5);
                file.Write((byte)0);
                file.Write((int)(10 + body.Length));
                file.Write(body.ToArray());
            }
        }
    }
}
