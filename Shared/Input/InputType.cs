namespace Shared.Input
{
    /// <summary>
    /// The device a player plays with.
    /// </summary>
    public enum InputType
    {
        Keyboard = 0,
        Gamepad
    }
}
