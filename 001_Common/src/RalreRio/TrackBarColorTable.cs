namespace RalreRio
{
    /// <summary>
    /// The colour set a TrackBarEx is given by its designer.
    /// </summary>
    public class TrackBarColorTable
    {
    }
}
