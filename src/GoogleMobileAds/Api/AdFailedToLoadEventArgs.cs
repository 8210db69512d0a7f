using System;

namespace GoogleMobileAds.Api{
/// <summary>
/// Carries the failure message raised when an ad fails to load.
/// </summary>
public class AdFailedToLoadEventArgs : System.EventArgs
  {
    /// <summary>
    /// Gets or sets the error message describing the AdFailedToLoad event.
    /// </summary>
    public string Message { get; set; }

  }
}
