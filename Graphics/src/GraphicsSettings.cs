/*
 * Keeps the graphics options in static fields that the rest of the program reads, and copies them
 * to and from GraphicsSettings.xml under the user's application data folder. GraphicsSettingsSetup
 * holds the same four values as instance fields and is the object GenericIO loads and saves.
 * LoadGraphicsSettings changes the static fields only when GenericIO returns an object.
 * SaveGraphicsSettings reports a failed write only through the log.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.IO;
using Shared.Utils;

namespace Graphics {
    //-------------------------------------------------------
    /// <summary>
    /// A class that saves and loads graphics settings.
    /// </summary>
    public class GraphicsSettings {

        //----------------------------------------------
        public static GraphicsDetail GraphicsDetailLevel        = GraphicsDetail.High;
        /// <summary>
        /// Indexed by the integer value of GraphicsDetailLevel, so the order must match
        /// GraphicsDetail: value 0 gets the Low_ prefix and values 1 and 2 get an empty prefix. A
        /// level whose value is 3 or more would index past the end.
        /// </summary>
        public static string[] GraphicsDetailCharacterPrefixes  = new string[] { "Low_", "", ""};
        public static int ScreenResolutionX                     = 1280;
        public static int ScreenResolutionY                     = 720;
        public static bool Fullscreen                           = false;
		//----------------------------------------------
        public static string GraphicsDetailCharacterPrefix { 
            get { return GraphicsDetailCharacterPrefixes[(int)GraphicsDetailLevel]; } 
        }
        //----------------------------------------------
        public class GraphicsSettingsSetup {
            public GraphicsDetail graphicsDetailLevel   = GraphicsDetail.High;
            public int screenResX                       = 1280;
            public int screenResY                       = 720;
            public bool fullscreen                      = false;
        }
        //----------------------------------------------
        public static void LoadGraphicsSettings() {
            var dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The same path is built again in SaveGraphicsSettings, so both must change together.
            dir     = Path.Combine(dir, "AlviTra/GraphicsSettings.xml");

            // A null result leaves every static field at its current value.
            GraphicsSettings.GraphicsSettingsSetup gss = GenericIO<GraphicsSettingsSetup>.Load(dir);
            if (gss != null) {
                GraphicsDetailLevel     = gss.graphicsDetailLevel;
                ScreenResolutionX       = gss.screenResX;
                ScreenResolutionY       = gss.screenResY;
                Fullscreen              = gss.fullscreen;
            }
        }
        //----------------------------------------------
        public static void SaveGraphicsSettings() {

            var dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            dir     = Path.Combine(dir, "AlviTra/GraphicsSettings.xml");

            GraphicsSettingsSetup graphicsSetup = new GraphicsSettingsSetup() {
                graphicsDetailLevel = GraphicsDetailLevel,
                screenResX          = ScreenResolutionX,
                screenResY          = ScreenResolutionY,
                fullscreen          = Fullscreen,
            };
            // A failed save is only logged; the static fields keep their values for this run.
            bool success = GenericIO<GraphicsSettingsSetup>.Save(graphicsSetup, dir);
            
            if (!success) {
                Log.WriteLine("Error saving graphics settings to file!");
            }
        }
    }
}
