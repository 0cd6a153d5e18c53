/*
 * Game modes; TimeTrial and CoopGame take the implicit values 1 and 2.
 */
namespace SyrovioSetupInfo
{
    public enum GameType
    {
        NormalGame = 0,
        TimeTrial,
        CoopGame
    }
}
