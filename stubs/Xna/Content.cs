// Stand-in for the XNA Framework 4.0 content pipeline reader (Microsoft.Xna.Framework.Content).
// It reads real uncompressed XNB files: Texture2D in Color format, SoundEffect and Song.
using System;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public class ContentManager
    {
        public string RootDirectory { get; set; }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        /// <summary>
        /// Reads RootDirectory/assetName.xnb. A missing file, an unknown or compressed format, or an
        /// asset of another type than T throws ContentLoadException.
        /// </summary>
        public T Load<T>(string assetName)
        {
            // XNA's ContentManager keeps each asset it loads and returns the same object when that
            // name is loaded again. This stub keeps nothing, so every Load reopens and rereads the
            // file and returns a new object.
            string filename = Path.Combine(RootDirectory, assetName.Replace('\\', '/') + ".xnb");
            object asset;
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
                {
                    asset = ReadAsset(reader, assetName);
                }
            }
            catch (Exception e)
            {
                if (e is ContentLoadException)
                    throw;
                throw new ContentLoadException("Error loading \"" + assetName + "\". " + e.Message, e);
            }

            if (!(asset is T))
                throw new ContentLoadException("Error loading \"" + assetName + "\". File contains " + asset.GetType() + " but trying to load as " + typeof(T) + ".");
            return (T)asset;
        }

        private static object ReadAsset(BinaryReader reader, string assetName)
        {
            byte[] magic = reader.ReadBytes(3);
            if (magic.Length != 3 || magic[0] != 'X' || magic[1] != 'N' || magic[2] != 'B')
                throw new ContentLoadException("\"" + assetName + "\" is not an XNB file.");
            reader.ReadByte();          // target platform
            reader.ReadByte();          // format version
            byte flags = reader.ReadByte();
            if ((flags & 0x80) != 0)
                throw new ContentLoadException("\"" + assetName + "\" is compressed, which this reader does not support.");
            reader.ReadUInt32();        // file size

            int numReaders = Read7BitEncodedInt(reader);
            string[] readers = new string[numReaders];
            for (int i = 0; i < numReaders; i++)
            {
                string name = reader.ReadString();
                readers[i] = name.Split(',')[0].Trim();
                reader.ReadInt32();     // reader version
            }
            Read7BitEncodedInt(reader); // shared resources

            int readerIndex = Read7BitEncodedInt(reader) - 1;
            if (readerIndex < 0 || readerIndex >= numReaders)
                throw new ContentLoadException("\"" + assetName + "\" holds no asset.");

            switch (readers[readerIndex])
            {
                case "Microsoft.Xna.Framework.Content.Texture2DReader":
                    return ReadTexture(reader, assetName);
                case "Microsoft.Xna.Framework.Content.SoundEffectReader":
                    return ReadSoundEffect(reader, assetName);
                case "Microsoft.Xna.Framework.Content.SongReader":
                    return ReadSong(reader, assetName);
                default:
                    throw new ContentLoadException("\"" + assetName + "\" needs the unsupported reader " + readers[readerIndex] + ".");
            }
        }

        private static Texture2D ReadTexture(BinaryReader reader, string assetName)
        {
            int format = reader.ReadInt32();
            if (format != (int)SurfaceFormat.Color)
                throw new ContentLoadException("\"" + assetName + "\" has surface format " + format + "; only Color is supported.");
            int width = reader.ReadInt32();
            int height = reader.ReadInt32();
            reader.ReadInt32();         // mip levels; only the first is read
            int size = reader.ReadInt32();
            byte[] data = reader.ReadBytes(size);
            if (size != width * height * 4 || data.Length != size)
                throw new ContentLoadException("\"" + assetName + "\" has truncated pixel data.");

            Color[] pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = new Color(data[4 * i], data[4 * i + 1], data[4 * i + 2], data[4 * i + 3]);
            }
            return new Texture2D(width, height, pixels);
        }

        private static SoundEffect ReadSoundEffect(BinaryReader reader, string assetName)
        {
            reader.ReadBytes(reader.ReadInt32());   // wave format
            reader.ReadBytes(reader.ReadInt32());   // samples
            reader.ReadInt32();                     // loop start
            reader.ReadInt32();                     // loop length
            reader.ReadInt32();                     // duration in milliseconds
            // The wave format and samples are read past and dropped, so this SoundEffect holds no
            // sound, while XNA builds a playable effect from these bytes.
            return new SoundEffect();
        }

        private static Song ReadSong(BinaryReader reader, string assetName)
        {
            reader.ReadString();        // the streamed file, which nothing plays here
            Read7BitEncodedInt(reader); // reader index of the Int32 that follows
            reader.ReadInt32();         // duration in milliseconds
            // The file name and duration are dropped too, whereas XNA's Song streams that file
            // when played and reports the duration.
            return new Song();
        }

        private static int Read7BitEncodedInt(BinaryReader reader)
        {
            int result = 0;
            int shift = 0;
            byte b;
            do
            {
                b = reader.ReadByte();
                result |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return result;
        }
    }
}
