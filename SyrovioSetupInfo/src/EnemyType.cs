/*
 * Enemy kinds with explicit numbers 0 to 12; CreateDefaultEnemy uses PingPong.
 */
namespace SyrovioSetupInfo
{
    public enum EnemyType
    {
        PingPong = 0,
        Jellyfish = 1,
        Worm = 2,
        Hunter = 3,
        Kamikaze = 4,
        Mine = 5,
        Bomber = 6,
        Wall = 7,
        Lava = 8,
        SlowDownArea = 9,
        BackgroundMonster = 10,
        BackgroundFishBank = 11,
        PowerUp = 12
    }
}
