/*
 * Pairs a wave system name with a Vector4 tint.
 */
using Microsoft.Xna.Framework;

namespace SyrovioSetupInfo
{
    public class CharacterWaveSystemDesc
    {
        #region Properties

        public string WaveSystemName
        {
            get;
            set;
        }

        public Vector4 Tint
        {
            get;
            set;
        }

        #endregion

        #region Initialization

        public CharacterWaveSystemDesc()
        {
            WaveSystemName = "";
            // All four components at 1; XNA treats a Vector4 colour as RGBA, so this is opaque
            // white.
            Tint = new Vector4(1, 1, 1, 1);
        }

        #endregion
    }
}
