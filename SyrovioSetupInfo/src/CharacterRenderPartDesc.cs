using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Shared.Graphics;
using Shared.ResourceManagement;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Describes one part while rendering a character
    /// </summary>
    public class CharacterRenderPartDesc
    {
        /// <summary>
        /// Gets or sets the texture filename of the billboard that will be used to render this part
        /// </summary>
        [Category("Render")]
        [Description("The filename of the texture used in the part. If none specified this part won't be rendered (which may be useful at times if it has some particle systems associated)")]
        public TextureFilename TextureFilename { get; set; }

        /// <summary>
        /// Gets or sets the size of the billboard
        /// </summary>
        [Category("Render")]
        [Description("The size of the billboard used to render this part")]
        public Vector2 Size { get; set; }

        /// <summary>
        /// Gets or sets the list of particle systems active in this part
        /// </summary>
        [Category("Render")]
        [Description("The list of particle systems associated with the part (that are happening all the time)")]
        public List<CharacterParticleSystemDesc> ParticleSystems { get; set; }

        /// <summary>
        /// Gets or sets whether the texture tint color to use is the parent's or not
        /// </summary>
        [Category("Render")]
        [Description("Whether to use the tint color of the character for this part")]
        public bool UseTintFromParent { get; set; }

        /// <summary>
        /// Gets or sets the tint color mask to use when rendering the texture
        /// </summary>
        [Category("Render")]
        [Description("Tint color to use when not using the one from the parent")]
        public Color Tint { get; set; }

        /// <summary>
        /// Gets or sets the descriptor for the animation of this part
        /// </summary>
        [Category("Render")]
        [Description("The animation for this part")]
        public CharacterPartAnimationDesc AnimationDesc { get; set; }

        /// <summary>
        /// Gets the tentacle descriptors associated to this part
        /// </summary>
        [Category("Render")]
        [Description("The tentacles starting off this part")]
        public List<CharacterTentacleDesc> Tentacles { get; set; }

        /// <summary>
        /// Gets or sets the index of the parent bone
        /// </summary>
        [Category("Hierarchy")]
        [Description("The index of the parent bone. If -1 this is the \"root\". There may be more than 1 root")]
        public int ParentBoneIndex { get; set; }

        /// <summary>
        /// Gets or sets the local position offset from the parent
        /// </summary>
        [Category("Hierarchy")]
        [Description("The offset from the parent object. Normally the Z value will be 0")]
        public Vector3 Offset { get; set; }

        /// <summary>
        /// Gets or sets the local rotation in the XY plane
        /// </summary>
        [Category("Hierarchy")]
        [Description("The local rotation (in the XY plane) in degrees")]
        public float LocalRotation { get; set; }

        /// <summary>
        /// Gets or sets whether the position is fixed or linked to the spring
        /// </summary>
        [Category("Hierarchy")]
        [Description("Whether the position animates with the hierarchy or is fixed related to its parent")]
        public bool FixedPosition { get; set; }

        /// <summary>
        /// Gets or sets the maximum distance the part center will be from the ideal position
        /// </summary>
        [Category("Hierarchy Spring")]
        [Description("The maximum distance a bone can be from it's ideal position")]
        public float MaxDistanceOffset { get; set; }

        /// <summary>
        /// Gets or sets the maximum angle difference from the ideal (in degrees)
        /// </summary>
        [Category("Hierarchy Spring")]
        [Description("The maximum angle the bone can differ from its ideal (in degrees)")]
        public float MaxAngleOffset { get; set; }

        /// <summary>
        /// Gets or sets the spring K constant for the part's position in hierarchy
        /// </summary>
        [Category("Hierarchy Spring")]
        [Description("The spring K constant to generate the acceleration to get a bone to it's ideal position (since the weight is 1, this is the accel)")]
        public float BoneSpringK { get; set; }

        /// <summary>
        /// Gets or sets whether the orientation of the spring body is animated relative to the dependencies
        /// </summary>
        [Category("Hierarchy Spring")]
        [Description("Whether to adjust the orientation according to the hierarchy dependencies")]
        public bool AnimateOrientation { get; set; }

        /// <summary>
        /// Initializes a new instance of the CharacterRenderPartDesc class.
        /// </summary>
        public CharacterRenderPartDesc()
        {
            // Every list and nested descriptor is created here so a part built by the constructor
            // never has a null collection or sub-descriptor to walk; an empty TextureFilename
            // means the billboard is skipped while particle systems can still run.
            TextureFilename = new TextureFilename();
            Size = new Vector2(10, 10);
            ParticleSystems = new List<CharacterParticleSystemDesc>();
            UseTintFromParent = true;
            Tint = Color.White;
            AnimationDesc = new CharacterPartAnimationDesc();
            Tentacles = new List<CharacterTentacleDesc>();
            // -1 marks a root bone, so a new part starts with no parent and Offset is taken
            // relative to the character itself.
            ParentBoneIndex = -1;
            Offset = new Vector3(0, 0, 0);
            LocalRotation = 0.0f;
            // Fixed by default, so the spring values below only matter once this is turned off.
            FixedPosition = true;
            MaxDistanceOffset = 0.0f;
            // The bone weight is treated as 1, so this K is used directly as the acceleration per
            // unit of distance from the ideal position.
            BoneSpringK = 1.0f;
            // Degrees, unlike the background monster angles in EnemyDesc, which are radians.
            MaxAngleOffset = 45.0f;
            AnimateOrientation = true;
        }
    }
}
