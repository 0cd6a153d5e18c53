/*
 * NumPowerUpTypes comes after the last real type, so its value 5 is their count.
 */
namespace SyrovioSetupInfo
{
    public enum PowerUpType
    {
        ScoreMultiplicator = 0,
        SlowDownEnemies,
        Shield,
        Time,
        ExtraLife,

        NumPowerUpTypes
    }
}
