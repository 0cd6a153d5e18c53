/*
 * Tip display settings; WhileRelevant and Always take the implicit values 1 and 2.
 */
namespace SyrovioSetupInfo
{
    public enum TipsShowingOptions
    {
        Never = 0,
        WhileRelevant,
        Always
    }
}
