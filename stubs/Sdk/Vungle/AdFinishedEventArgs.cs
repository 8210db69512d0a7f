// Stand-in for the Vungle SDK's AdFinishedEventArgs, carried by Vungle.onAdFinishedEvent.
using System;

public class AdFinishedEventArgs : EventArgs
{
    public bool IsCompletedView { get; set; }
}
