using System;
using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The SystemConfiguration interface provides the Toolkit host
    /// with the ability to manage a hardware settings database.
    /// This interface allows the host to programmatically manage a 
    /// list of hardware settings and set the Toolkit's current hardware.
    /// </summary>
    [System.Runtime.InteropServices.Guid("8CF3CC3D-6C58-4242-896C-EE48BF532607")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface ISystemConfiguration
    {
        #region Instrument Methods
        /// <summary>
        /// Adds a new instrument configuration (hardware system) to the 
        /// database.
        /// </summary>
        /// <param name="name">
        /// Name of the system to add.
        /// </param>
        /// <param name="system">
        /// SystemInfo object containing the system settings.
        /// </param>
        [System.Runtime.InteropServices.DispId(1627521024)]
        void AddSystemToDatabase(string name, SystemInfo system);

        /// <summary>
        /// Removes the instrument configuration from the system database.
        /// </summary>
        /// <param name="name">
        /// Name of the system to remove.
        /// </param>
        [System.Runtime.InteropServices.DispId(1627521025)]
        void RemoveSystemFromDatabase(string name);

        /// <summary>
        /// Sets the current instrument configuration (hardware system) from the database
        /// </summary>
        /// <param name="name">
        /// Name of the system to set, must exist in database.
        /// </param>
        [System.Runtime.InteropServices.DispId(1627521026)]
        void SetCurrentSystemFromDatabase(string name);

        /// <summary>
        /// Sets the current instrument configuration.
        /// </summary>
        /// <param name="name">
        /// Name of the system to set.
        /// </param>
        /// <param name="system">
        /// System info object contating the instrument settings.
        /// </param>
        [System.Runtime.InteropServices.DispId(1627521027)]
        void SetCurrentSystem(string name, SystemInfo system);

        /// <summary>
        /// Gets the current instrument configuration.
        /// </summary>
        /// <returns>SystemInfo object containing the current instrument settings.</returns>
        [System.Runtime.InteropServices.DispId(1627521028)]
        SystemInfo GetCurrentSystemInfo();

        /// <summary>
        /// Searches the host PC for GPIB interfaces and instrument addresses
        /// </summary>
        /// <returns>
        /// An array of connections (interface and instrument) found.
        /// </returns>
        [System.Runtime.InteropServices.DispId(1627521029)]
        string[] DiscoverSystemNames();

        /// <summary>
        /// Discover whether a congfiguration currently exists in the system configuration database
        /// </summary>
        /// <param name="name">
        /// A string containing the name to be tested.
        /// </param>
        /// <returns>
        /// Boolean stating that the name exists in the database.
        /// </returns>
        [System.Runtime.InteropServices.DispId(1627521030)]
        Boolean SystemExists(string name);

        #endregion
    }

}
