namespace Shared.Input
{
    /// <summary>
    /// Holds the players' input for the screens; the parts here only hand it on.
    /// </summary>
    public class InputManager
    {
    }
}
