namespace Common
{
    /// <summary>
    /// The kind of mouse a device or entity stands for.
    /// </summary>
    public enum MouseType
    {
        Mouse = 0
    }
}
