namespace RalreRio
{
    public enum ControlState
    {
        Normal = 0,
        Hover,
        Pressed
    }
}
