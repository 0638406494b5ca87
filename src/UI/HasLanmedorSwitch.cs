using System;

namespace LordeTo.UI {
    /// <summary>
    /// Implemented by controls that can switch the Lanmedor features on or off.
    /// </summary>
    public interface HasLanmedorSwitch {
        /// <summary>
        /// Raised when LanmedorEnabled changes so dependent controls can update.
        /// </summary>
        event EventHandler LanmedorEnabledChanged;
        bool LanmedorEnabled { get; }
    }
}
