/*
 * Describes a sound effect: which file to play, how loud, and two radii that govern how loudness
 * changes with distance. Its properties carry Category and Description attributes for editing, and
 * it uses the same converter as CharacterEventResponseDesc.
 */
using System.ComponentModel;
using Microsoft.Xna.Framework;
using Shared.ResourceManagement;

namespace SyrovioSetupInfo
{
    [Description("Sound Effect Descriptor")]
    [TypeConverter(typeof(CharacterRenderDescConverter))]
    public class SoundFXDesc
    {
        #region Properties

        [Category("Sound")]
        [Description("The sound effect filename. If set to \"\" it means that no sound will be played")]
        public SoundFXFilename SoundFilename
        {
            get;
            set;
        }

        [Category("Sound")]
        [Description("The volume of the sound effect, in the range [0..1]")]
        public float Volume
        {
            get;
            set;
        }

        [Category("Sound")]
        [Description("The radius wherein the sound is played at maximum volume")]
        public float RadiusForMaxVolume
        {
            get;
            set;
        }

        [Category("Sound")]
        [Description("The radius where the sound will no longer be played")]
        public float RadiusForNoSound
        {
            get;
            set;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Defaults: full volume, full loudness within 25 and silence beyond 250. SoundFilename
        /// gets a new SoundFXFilename rather than null.
        /// </summary>
        public SoundFXDesc()
        {
            SoundFilename = new SoundFXFilename();
            Volume = 1.0f;
            RadiusForMaxVolume = 25.0f;
            RadiusForNoSound = 250.0f;
        }

        #endregion
    }
}
