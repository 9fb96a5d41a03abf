using System;

namespace AldeZo.view
{
    /// <summary>
    /// Whether the last feed could be read.
    /// </summary>
    public enum RssState
    {
        valid,
        error
    }
}
