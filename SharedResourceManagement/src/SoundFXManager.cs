/*
 * Singleton registry of sound effects loaded from compiled .xnb content, keyed by path relative to
 * the content root without extension. Create must run before Instance is non-null. LoadSounds then
 * walks a directory tree, loads each file through the ContentManager and stores it via the
 * indexer. The selection form and SoundFXFilename read the sorted names and availability from
 * here. Destroy only drops the reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

using Shared.Utils;
using Shared.ResourceManagement.Editor;

namespace Shared.ResourceManagement
{
    public class SoundFXManager
    {
        protected static SoundFXManager instance = null;
        protected ContentManager content = null;
        /// <summary>
        /// Keys use Path.DirectorySeparatorChar and are kept sorted, which is the order the
        /// selection form lists them in.
        /// </summary>
        protected SortedList<string, SoundEffect> sounds;


        public static SoundFXManager Instance
        {
            get { return instance; }
        }

        public ContentManager Content
        {
            get { return content; }
        }

        public SoundEffect this[string name]
        {
            get
            {
                string n = name;
                // Both slash kinds are mapped to the platform separator, so "ui/click" and
                // "ui\click" find the same key; an unknown name returns null instead of throwing.
                n = n.Replace('\\', Path.DirectorySeparatorChar);
                n = n.Replace('/', Path.DirectorySeparatorChar);

                if (sounds.ContainsKey(n))
                    return sounds[n];

                return null;
            }

            set
            {
                string n = name;
                n = n.Replace('\\', Path.DirectorySeparatorChar);
                n = n.Replace('/', Path.DirectorySeparatorChar);

                if (sounds.ContainsKey(n))
                    sounds[n] = value;
                else
                    sounds.Add(n, value);
            }
        }

        public IList<SoundEffect> ListOfSounds
        {
            get
            {
                return sounds.Values as IList<SoundEffect>;
            }
        }

        public IList<string> SoundFXNames
        {
            get
            {
                return sounds.Keys as IList<string>;
            }
        }

        public SoundFXManager(ContentManager content)
        {
            this.content = content;
            this.sounds = new SortedList<string, SoundEffect>();
        }

        /// <summary>
        /// This function loads all the sound effects in the given directory and in subsequent directories (recursive).
        /// </summary>
        /// <param name="dir">The root directory where we begin looking for sound effects.</param>
        public void LoadSounds(string dir)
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
            // caught and propagate out of LoadSounds.
            DirectoryInfo[] subDirs = dirInfo.GetDirectories();

            foreach (DirectoryInfo subDir in subDirs)
            {
                LoadSounds(subDir.FullName);
            }

            FileInfo[] fileInfos = dirInfo.GetFiles("*.xnb");

            string soundContentRoot = content.RootDirectory;
            soundContentRoot = Path.GetFullPath(soundContentRoot);
            

            foreach (FileInfo fileInfo in fileInfos)
            {
                try
                {
                    // With root C:\Game\Content and file C:\Game\Content\sfx\boom.xnb, cutting the
                    // prefix leaves \sfx\boom.xnb; the leading separator is dropped, the extension
                    // removed and any trailing period trimmed. That gives sfx\boom, the asset name
                    // Load expects relative to the root, so scanned files must lie under it.
                    string name = fileInfo.FullName.Substring(soundContentRoot.Length);

                    if (name[0] == Path.AltDirectorySeparatorChar || name[0] == Path.DirectorySeparatorChar)
                        name = name.Substring(1);

                    name = Path.ChangeExtension(name, "");

                    if (name.EndsWith(@"."))
                        name = name.Remove(name.Length - 1);
                        
                    // A file that fails to load is logged and skipped, and the remaining files are
                    // still processed.
                    SoundEffect sfx = content.Load<SoundEffect>(name);

                    this[name] = sfx;
                }
                catch (Exception e)
                {
                    Log.WriteLine("Something went wrong when trying to load a sound effect from file: " + fileInfo.FullName);
                    Log.WriteLine(e.ToString());

                    // Ignore these buggy sound effects...
                }
            }
        }

        public bool SoundAvailable(string filename)
        {
            if (filename == null)
                return false;

            string n = filename;
            n = n.Replace('\\', Path.DirectorySeparatorChar);
            n = n.Replace('/', Path.DirectorySeparatorChar);

            return sounds.ContainsKey(n);
        }

        // Makes this class a singleton.
        public static void Create(ContentManager content)
        {
            // A second Create is ignored and keeps the first ContentManager.
            if (instance == null)
                instance = new SoundFXManager(content);
        }

        // Makes this class a singleton.
        public static void Destroy()
        {
            instance = null;
        }
    }
}
