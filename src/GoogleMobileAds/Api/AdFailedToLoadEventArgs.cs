using System;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Event data for a failed ad load; Message carries the failure text.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs {
        // Set the message that is sent with the failed to load event.
        public string Message { get; set; }
    }
}
