using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Utils;

namespace Shared.Particles
{
    /// <summary>
    /// Holds the list of particle system descriptors; one shared instance is reached through
    /// Create and Instance.
    /// </summary>
    public class ParticleSystemDescManager
    {
        #region Constants

        public const string DefaultParticleSystemsFilename = "Content/ParticleSystemsDesc.xml";

        #endregion

        #region Properties

        /// <summary>
        /// Null until Create runs, and null again after Destroy.
        /// </summary>
        public static ParticleSystemDescManager Instance
        {
            get { return instance; }
        }

        public int NumParticleSystems
        {
            get { return particleSystems.Count; }
        }

        public ReadOnlyCollection<ParticleSystemDesc> ParticleSystems
        {
            // Each call wraps the list held at that moment. A later load replaces the list, so a
            // wrapper taken earlier keeps showing the old contents.
            get { return new ReadOnlyCollection<ParticleSystemDesc>(particleSystems); }
        }

        #endregion

        #region Initialization

        public ParticleSystemDescManager()
        {
            particleSystems = new List<ParticleSystemDesc>();
        }

        #endregion

        #region Public methods

        public void LoadParticleSystemDescs()
        {
            LoadParticleSystemDescs(DefaultParticleSystemsFilename);
        }

        /// <summary>
        /// Replaces the whole list; a file that does not load gives an empty list.
        /// </summary>
        public void LoadParticleSystemDescs(string filename)
        {
            // Whether the load succeeds or fails, the previous list is dropped. A failed load is
            // already logged by GenericIO.
            particleSystems = GenericIO<List<ParticleSystemDesc>>.Load(filename);
            if (null == particleSystems)
            {
                particleSystems = new List<ParticleSystemDesc>();
            }
        }

        #endregion

        #region Singleton interface

        public static void Create()
        {
            // A second Create keeps the existing instance and its loaded list.
            if (null == instance)
            {
                instance = new ParticleSystemDescManager();
            }
        }

        public static void Destroy()
        {
            // The next Create makes a fresh, empty manager.
            instance = null;
        }

        #endregion

        #region Attributes

        private static ParticleSystemDescManager instance;

        private List<ParticleSystemDesc> particleSystems;

        #endregion
    }
}
