/*
 * Wraps a texture name so property grids edit it through TextureFilenameUIEditor, and converts
 * implicitly to and from string. Every assignment, including the string constructor and
 * conversion, goes through SetFilename's check.
 */
using System.ComponentModel;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Shared.Utils;
using Shared.ResourceManagement.Editor;

namespace Shared.ResourceManagement
{
    [Editor(typeof(TextureFilenameUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class TextureFilename 
    {
        public static bool CheckWithTextureManager
        {
            get;
            set;
        }

        string filename = "";
        public string Filename
        {
            get { return filename; }
            set { SetFilename(value); }
        }

        static TextureFilename()
        {
            CheckWithTextureManager = true;
        }

        public TextureFilename()
        {

        }

        public TextureFilename(string filename)
        {
            SetFilename(filename);
        }

        public void SetFilename(string file)
        {
            // A name is accepted when checking is off, no manager exists, the manager has loaded
            // it, or it is empty. Otherwise it is logged and the previous value kept, so while a
            // manager is loaded, converting an unknown string or null yields an empty name.
            if (CheckWithTextureManager == false ||
                TexturesManager.Instance == null || TexturesManager.Instance.TextureAvailable(file) ||
                file == "")
            {
                filename = file;
            }
            else
                Log.WriteLine("Trying to set an invalid texture name: " + file);
        }

        public override string ToString()
        {
            return Filename;
        }

        public static implicit operator string(TextureFilename f)
        {
            return f.filename;
            
        }

        public static implicit operator TextureFilename(string f)
        {
            return new TextureFilename(f);
        }
    }
}
