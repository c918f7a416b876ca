namespace ElreNor
{
    /// <summary>
    /// The mouse and enabled state the combo boxes paint themselves for.
    /// </summary>
    public enum State
    {
        MouseLeave = 0,
        MouseEnter,
        MouseDown,
        MouseUp,
        Enable,
        Disable
    }
}
