using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IProject interface provides the Toolkit host with support for 
    /// restoring and saving quick setup instruments including hardware
    /// and waveform settings.
    /// </summary>
    [System.Runtime.InteropServices.Guid("D9B8BABE-9BCE-4b70-AD77-968A53F8C5E1")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IProject
    {
        #region IToolKit Members
        /// <summary>
        /// Provides access to the Toolkit interface from the project interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        ToolKit Player { get; }

        /// <summary>
        /// Gets the name of the Quicksetup name of the project.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        string ProjectName { get; }

        /// <summary>
        /// Pone of the AWG Engine Save Quicksetup fucntions (Icons), means clear 
        /// the current project.  The driver's methods use CCW versions of the 
        /// AWG's enums
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        void New();

        /// <summary>
        /// This function wraps the AWG Engine Save Quicksetup (Icons).  
        /// The driver's methods use CCW versions of the AWG's enums
        /// </summary>
        /// <param name="name">File name, without extension.</param>
        [System.Runtime.InteropServices.DispId(1627521027)]
        void SaveAsQuickSetup(string name);
        /// <summary>
        /// This function wraps the AWG Engine Open Quicksetup (Icons).  
        /// The driver's methods use CCW versions of the AWG's enums
        /// </summary>
        /// <param name="name">File name, without extension.</param>
        [System.Runtime.InteropServices.DispId(1627521028)]
        void OpenQuickSetup(string name);

        /// <summary>
        /// This function saves the current settings of the AWG Engine from a save
        /// hardware settings method but specifiies an extension type of .000
        /// </summary>
        /// <param name="name">File name, without extension.</param>
        [System.Runtime.InteropServices.DispId(1627521029)]
        void SaveAsSettingsFile(string name);
        /// <summary>
        /// This function saves the current settings of the AWG Engine from an open
        /// hardware settings method but specifiies an extension type of .000
        /// </summary>
        /// <param name="name">File name, without extension.</param>
        [System.Runtime.InteropServices.DispId(1627521030)]
        void OpenSettingsFile(string name);

        /// <summary>
        /// This function allows the user to detect whether a particular QuickSetup Exists before opening it.
        /// </summary>
        /// <param name="name">Name of QuickSetup</param>
        /// <returns>True if exists, else false.</returns>
        [System.Runtime.InteropServices.DispId(1627521031)]
        Boolean QuickSetupExists(string name);

        /// <summary>
        /// Gets the instance of a System Configuration interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521032)]
        SystemConfiguration SystemConfiguration { get; }

        /// <summary>
        /// Deletes the specified QuickSetup file in a single call instead of using direct File I/O commands.
        /// Dependent on Project being set up.
        /// </summary>
        /// <param name="name">Name of QuickSetup</param>
        [System.Runtime.InteropServices.DispId(1627521033)]
        void DeleteQuickSetup(string name);

        /// <summary>
        /// Renames the specified QuickSetup file in a single call instead of using direct File I/O commands.
        /// Dependent on Project being set up.
        /// </summary>
        /// <param name="currentName">Name of QuickSetup</param>
        /// <param name="newName">New name of quicksetup.</param>
        [System.Runtime.InteropServices.DispId(1627521034)]
        void RenameQuickSetup(string currentName, string newName);

        #endregion
    }
}
