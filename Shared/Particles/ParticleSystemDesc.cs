namespace Shared.Particles
{
    /// <summary>
    /// Describes a particle system; characters and levels refer to it by Name.
    /// </summary>
    public class ParticleSystemDesc
    {
        public string Name { get; set; }

        public ParticleSystemDesc()
        {
            Name = "";
        }
    }
}
