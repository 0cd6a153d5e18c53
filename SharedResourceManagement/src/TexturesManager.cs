/*
 * Singleton registry of textures loaded from compiled .xnb content, keyed by path relative to the
 * content root without extension. Create must run before Instance is non-null. LoadTextures then
 * walks a directory tree, loads each file through the ContentManager and stores it via the
 * indexer. The selection form and TextureFilename read the sorted names, textures and availability
 * from here. Destroy only drops the reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using System.IO;

using Microsoft.Xna.Framework.Graphics;
using Shared.Utils;
using Shared.ResourceManagement.Editor;


namespace Shared.ResourceManagement
{
    public class TexturesManager
    {
        protected static TexturesManager instance = null;
        protected ContentManager content = null;
        protected SortedList<string, Texture2D> textures;


        public static TexturesManager Instance
        {
            get { return instance; }
        }

        public ContentManager Content
        {
            get { return content; }
        }

        /// <summary>
        /// Names are compared exactly as given, with no separator mapping, so lookups must use the
        /// platform separator that LoadTextures produces; unknown names return null.
        /// </summary>
        public Texture2D this[string name]
        {
            get
            {
                if (textures.ContainsKey(name))
                    return textures[name];

                return null;
            }

            set 
            {
                // Assigning to an existing name replaces its texture, so no name appears twice.
                if (textures.ContainsKey(name))
                    textures[name] = value;
                else
                    textures.Add(name, value);
            }
        }

        public IList<Texture2D> ListOfTextures
        {
            get
            {
                return textures.Values as IList<Texture2D>;
            }
        }

        public IList<string> TextureNames
        {
            get
            {
                return textures.Keys as IList<string>;
            }
        }

        public TexturesManager(ContentManager content)
        {
            this.content = content;
            this.textures = new SortedList<string, Texture2D>();
        }

        /// <summary>
        /// This function loads all the textures in the given directory and in subsequent directories (recursive).
        /// </summary>
        /// <param name="dir">The root directory where we begin looking for textures.</param>
        public void LoadTextures(string dir)
        {
            string dirPath = dir;

            if (!Path.IsPathRooted(dirPath))
            {
                // Relative directories are resolved against the content root; recursive calls pass
                // full paths, which skip this step.
                dirPath = Path.Combine(content.RootDirectory, dir);
            }

            DirectoryInfo dirInfo = new DirectoryInfo(dirPath);

            // Subdirectories are loaded first, depth-first; errors reading a directory are not
            // caught and propagate out of LoadTextures.
            DirectoryInfo[] subDirs = dirInfo.GetDirectories();

            foreach (DirectoryInfo subDir in subDirs)
            {
                LoadTextures(subDir.FullName);
            }


            FileInfo[] fileInfos = dirInfo.GetFiles("*.xnb");

            string textureContentRoot = content.RootDirectory;
            textureContentRoot = Path.GetFullPath(textureContentRoot);
            

            foreach (FileInfo fileInfo in fileInfos)
            {
                try
                {
                    string name = fileInfo.FullName.Substring(textureContentRoot.Length);

                    if (name[0] == Path.AltDirectorySeparatorChar || name[0] == Path.DirectorySeparatorChar)
                        name = name.Substring(1);

                    name = Path.ChangeExtension(name, "");

                    if (name.EndsWith(@"."))
                        name = name.Remove(name.Length - 1);
                        

                    // A file that fails to load is logged and skipped, and the remaining files are
                    // still processed.
                    Texture2D texture = content.Load<Texture2D>(name);

                    this[name] = texture;
                }
                catch (Exception e)
                {
                    Log.WriteLine("Something went wrong when trying to load texture from file: " + fileInfo.FullName);
                    Log.WriteLine(e.ToString());

                    // Ignore these buggy textures...
                }
            }
        }

        public bool TextureAvailable(string filename)
        {
            if (filename == null)
                return false;

            // Null is reported as unavailable, because SortedList.ContainsKey would throw on it.
            return textures.ContainsKey(filename);
        }

        // Makes this class a singleton.
        public static void Create(ContentManager content)
        {
            // A second Create is ignored and keeps the first ContentManager.
            if (instance == null)
                instance = new TexturesManager(content);
        }

        // Makes this class a singleton.
        public static void Destroy()
        {
            instance = null;
        }
    }
}
