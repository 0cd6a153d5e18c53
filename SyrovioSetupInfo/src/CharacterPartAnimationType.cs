/*
 * Chooses how a character part animates; None, value 0, is the default for an unset field.
 */
namespace SyrovioSetupInfo
{
    public enum CharacterPartAnimationType
    {
        None = 0,
        ConstantRotation = 1,
        SinOscilation = 2
    }
}
