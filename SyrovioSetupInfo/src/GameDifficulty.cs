/*
 * Difficulty levels; Medium and Hard take the implicit values 1 and 2.
 */
namespace SyrovioSetupInfo
{
    public enum GameDifficulty
    {
        Easy = 0,
        Medium,
        Hard
    }
}
