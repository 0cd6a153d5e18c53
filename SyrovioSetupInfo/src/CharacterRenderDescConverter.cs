using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using SyrovioSetupInfo;

namespace SyrovioSetupInfo
{
    /// <summary>
    /// Converter for all the character render description because I don't know why
    /// but it wasn't showing the embedded objects
    /// </summary>
    public class CharacterRenderDescConverter : ExpandableObjectConverter 
    {
        /// <summary>
        /// Provides a way for the class to specify what to convert the object to.
        /// </summary>
        /// <param name="context">The context to what is being converted for.</param>
        /// <param name="destinationType">The type being converted to.</param>
        /// <returns>
        /// True if the given destination type is supported and the component data can
        /// be converted to it, otherwise false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Listing these types lets the property grid expand the nested descriptors in place;
            // every other destination type goes to the base converter.
            if (destinationType == typeof(CharacterRenderDesc) ||
                destinationType == typeof(CharacterRenderPartDesc) ||
                destinationType == typeof(CharacterParticleSystemDesc) ||
                destinationType == typeof(CharacterPartAnimationDesc) ||
                destinationType == typeof(CharacterEventResponseDesc) ||
                destinationType == typeof(SoundFXDesc))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }        
    }
}
