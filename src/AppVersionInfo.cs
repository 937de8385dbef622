using System;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Application Version Info
    /// </summary>
    class AppVersionInfo
    {
        #region Members

        /// <summary>
        /// Version string
        /// </summary>
        public const string Version = "2.0.0.0";

        #endregion //Members
    }
}
