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
    /// Describes the layout of a character
    /// </summary>
    [Description("Character Render Descriptor")]
    [TypeConverter(typeof(CharacterRenderDescConverter))]
    public class CharacterRenderDesc
    {
        /// <summary>
        /// Gets or sets whether to use the additive alpha
        /// </summary>
        public bool UseAdditiveAlpha { get; set; }

        /// <summary>
        /// Gets or sets the list of parts (including bone parts) for this character
        /// </summary>
        public List<CharacterRenderPartDesc> Parts { get; set; }

        /// <summary>
        /// Gets or sets the list of particle systems that belong to the character
        /// </summary>
        public List<CharacterParticleSystemDesc> ParticleSystems { get; set; }

        /// <summary>
        /// Gets or sets the lighting color to use with this character
        /// </summary>
        public Color LightingColor { get; set; }

        /// <summary>
        /// Gets or sets the global tint color
        /// </summary>
        public Color Tint { get; set; }

        /// <summary>
        /// Gets or sets the trail descriptor
        /// </summary>
        public CharacterTrailRenderDesc TrailDesc { get; set; }

        /// <summary>
        /// Initializes a new instance of the CharacterRenderDesc class.
        /// </summary>
        public CharacterRenderDesc()
        {
            // White lighting and tint leave the textures' colours unchanged by default; parts use
            // this Tint when UseTintFromParent is set.
            UseAdditiveAlpha = true;
            Parts = new List<CharacterRenderPartDesc>();
            ParticleSystems = new List<CharacterParticleSystemDesc>();
            LightingColor = Color.White;
            Tint = Color.White;
            // TrailDesc is created with its own defaults so a character always has a trail
            // descriptor, with the trail drawn unless RenderTrail is turned off.
            TrailDesc = new CharacterTrailRenderDesc();
        }
    }
}
