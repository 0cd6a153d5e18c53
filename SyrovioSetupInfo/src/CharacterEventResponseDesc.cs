/*
 * Describes how a character event is answered: a canvas force set by a strength, a start and end
 * radius and a duration, lists of particle and wave system descriptors, and a sound effect.
 * Category and Description attributes group and label each property for a property-grid style
 * editor, and the type converter controls how the object is edited there.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SyrovioSetupInfo
{
    [Description("Graphical Response to a Character Event")]
    [TypeConverter(typeof(CharacterRenderDescConverter))]
    public class CharacterEventResponseDesc
    {
        #region Properties

        /// <summary>
        /// When true, the event gets the stock force at the point where it happened rather than one
        /// built from the values below.
        /// </summary>
        [Category("CanvasForce")]
        [Description("Whether to use the default canvas force reaction for the given event (which is basically a default force applied at the point it happened)")]
        public bool UseDefaultCanvasForceReaction
        {
            get;
            set;
        }

        [Category("CanvasForce")]
        [Description("Whether to apply a canvas force at all")]
        public bool ApplyCanvasForce
        {
            get;
            set;
        }

        [Category("CanvasForce")]
        [Description("The initial force")]
        public float InitialForce
        {
            get;
            set;
        }

        [Category("CanvasForce")]
        [Description("The initial radius")]
        public float InitialRadius
        {
            get;
            set;
        }

        /// <summary>
        /// With the defaults the radius goes from InitialRadius 60 down to 40 over the Duration.
        /// </summary>
        [Category("CanvasForce")]
        [Description("The final radius")]
        public float FinalRadius
        {
            get;
            set;
        }

        [Category("CanvasForce")]
        [Description("The duration of the force")]
        public float Duration
        {
            get;
            set;
        }

        [Category("Particles")]
        [Description("The list of particle systems used on the event")]
        public List<CharacterParticleSystemDesc> ParticleSystems
        {
            get;
            set;
        }

        [Category("Wave Systems")]
        [Description("The list of wave systems used on the event")]
        public List<CharacterWaveSystemDesc> WaveSystems
        {
            get;
            set;
        }

        [Category("Sound")]
        [Description("The sound effect to play when the event triggers")]
        public SoundFXDesc SoundFX
        {
            get;
            set;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Defaults: both force flags on, a force of 750 with radius 60 shrinking to 40 over 0.25.
        /// The particle list and sound descriptor are created here, so neither starts out null.
        /// </summary>
        public CharacterEventResponseDesc()
        {
            UseDefaultCanvasForceReaction = true;
            ApplyCanvasForce = true;

            InitialForce = 750.0f;
            InitialRadius = 60.0f;
            FinalRadius = 40.0f;
            Duration = 0.25f;
            ParticleSystems = new List<CharacterParticleSystemDesc>();
            SoundFX = new SoundFXDesc();
        }

        #endregion
    }
}
