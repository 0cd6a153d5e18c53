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
    /// Describes a trail
    /// </summary>
    [Description("Character Trail Render Descriptor")]
    [TypeConverter(typeof(CharacterRenderDescConverter))]
    public class CharacterTrailRenderDesc
    {
        /// <summary>
        /// Gets or sets whether to use a trail
        /// </summary>
        public bool RenderTrail { get; set; }

        /// <summary>
        /// Gets or sets the time between trail stamps (in secs)
        /// </summary>
        public float TimeBetweenTrailStamps { get; set; }

        /// <summary>
        /// Gets or sets the number of trail stamps to record when the player is moving
        /// </summary>
        public int NumTrailStampsRecord { get; set; }

        /// <summary>
        /// Gets or sets the time between trail stamps when rendering (in secs)
        /// </summary>
        public float TimeBetweenRenderTrailStamps { get; set; }

        /// <summary>
        /// Gets or sets the number of trail stamps to render
        /// </summary>
        public int NumTrailStampsRender { get; set; }

        /// <summary>
        /// Gets or sets the initial color of the stamps of the trail
        /// </summary>
        public Vector3 TrailInitialColor { get; set; }

        /// <summary>
        /// Factor that multiplies the color of each stamp when going backwards in time in the trail
        /// </summary>
        public float TrailStampColorFactor { get; set; }

        /// <summary>
        /// Initializes a new instance of the CharacterTrailRenderDesc class.
        /// </summary>
        public CharacterTrailRenderDesc()
        {
            // Recording 15 stamps every 0.015 s keeps about 0.225 s of history, while rendering 4
            // stamps 0.05 s apart covers 0.2 s, so the render span fits inside the record span.
            RenderTrail = true;
            TimeBetweenTrailStamps = 0.015f;
            NumTrailStampsRender = 4;
            TimeBetweenRenderTrailStamps = 0.05f;
            NumTrailStampsRecord = 15;
            TrailInitialColor = new Vector3(0.4f, 0.4f, 0.4f);
            // Each older stamp is scaled by 0.65: 0.4, 0.26, 0.169, 0.11 for the four rendered
            // stamps.
            TrailStampColorFactor = 0.65f;
        }
    }
}
