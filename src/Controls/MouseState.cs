namespace Controls
{
    /// <summary>
    /// Where the mouse stands for a CustomButton. MouseElsewhere comes first, so a new button,
    /// whose state is never initialised, is drawn idle.
    /// </summary>
    public enum MouseState
    {
        MouseElsewhere,
        MouseOver,
        MousePressed
    }
}
