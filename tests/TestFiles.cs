/*
 * Gives the tests their shared helpers. LogCapture swaps the console output for a string buffer,
 * and TestFiles makes a fresh temporary folder per call and writes minimal uncompressed XNB files
 * for textures, sound effects and songs. Each XNB writer hands its asset fields to Write, which
 * puts the list of type readers before them and wraps the whole body in the file header. Parallel
 * runs are switched off, because the console output, the environment variables and the manager
 * singletons the tests change belong to the whole process.
 */
using System;
using System.IO;
using System.Text;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Collects what the game logs (to the standard output) while it is alive.
    /// </summary>
    public class LogCapture : IDisposable
    {
        private readonly StringWriter log = new StringWriter();
        /// <summary>
        /// The writer in place when the capture starts; Dispose puts it back, so captures can nest.
        /// </summary>
        private readonly TextWriter oldOut = Console.Out;

        public LogCapture()
        {
            Console.SetOut(log);
        }

        /// <summary>
        /// Everything written to the console since the capture started.
        /// </summary>
        public string Text { get { return log.ToString(); } }

        public void Dispose()
        {
            Console.SetOut(oldOut);
        }
    }

    /// <summary>
    /// Makes temporary folders and writes the uncompressed XNB files the tests load.
    /// </summary>
    public static class TestFiles
    {
        public static string NewFolder()
        {
            // A new GUID in the name of each folder keeps folders from different tests and runs
            // apart.
            string dir = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void WriteTexture(string file, int width, int height, byte[] rgba)
        {
            Write(file, new[] { "Microsoft.Xna.Framework.Content.Texture2DReader" }, w =>
            {
                w.Write(0);
                w.Write(width);
                w.Write(height);
                w.Write(1);
                w.Write(rgba.Length);
                w.Write(rgba);
            });
        }

        public static void WriteSoundEffect(string file)
        {
            Write(file, new[] { "Microsoft.Xna.Framework.Content.SoundEffectReader" }, w =>
            {
                // Each block is written as its length, followed by that many bytes.
                w.Write(18);
                w.Write(new byte[18]);
                w.Write(4);
                w.Write(new byte[4]);
                w.Write(0);
                w.Write(0);
                w.Write(100);
            });
        }

        public static void WriteSong(string file)
        {
            Write(file, new[] { "Microsoft.Xna.Framework.Content.SongReader", "Microsoft.Xna.Framework.Content.Int32Reader" }, w =>
            {
                // The song asset names a file with the asset's own name and a .wma extension.
                w.Write(Path.GetFileNameWithoutExtension(file) + ".wma");
                w.Write((byte)2);
                w.Write(180000);
            });
        }

        private static void Write(string file, string[] readers, Action<BinaryWriter> writeAsset)
        {
            // Creates any missing folders on the path first.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            MemoryStream body = new MemoryStream();
            BinaryWriter w = new BinaryWriter(body, Encoding.UTF8);
            // The body starts with the number of type readers, then gives each reader's full type
            // name followed by a zero integer.
            w.Write((byte)readers.Length);
            foreach (string reader in readers)
            {
                w.Write(reader + ", Microsoft.Xna.Framework.Graphics, Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553");
                w.Write(0);
            }
            w.Write((byte)0);
            w.Write((byte)1);
            // The asset fields follow the reader list and the two bytes after it.
            writeAsset(w);
            w.Flush();

            using (BinaryWriter f = new BinaryWriter(File.Create(file)))
            {
                f.Write(Encoding.ASCII.GetBytes("XNBw"));
                f.Write((byte)5);
                f.Write((byte)0);
                // The size counts the whole file: a 10-byte header (4 magic bytes, two single
                // bytes and this 4-byte size) plus the body.
                f.Write((uint)(10 + body.Length));
                f.Write(body.ToArray());
            }
        }
    }
}
