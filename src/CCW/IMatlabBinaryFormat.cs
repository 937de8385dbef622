using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IMatlabBinaryFormat interface allows helps manage the waveform file reader object in the
    /// Agilent Signal Studio Toolkit Engine.  This interface gives access to file name and
    /// formatting information required to read an Matlab5 Binary Mat format waveform file.  When all
    /// the parameters have been as desired the waveform source can be selected using the
    /// IWaveform interface's SetCurrentWaveformFormat function.  The supported waveform 
    /// (and marker) file formats are supported in terms of the internal format they 
    /// represent.  Marker information is only available when the file format specifies the
    /// capability of storing and reading in marker information.
    /// </summary>
    [System.Runtime.InteropServices.Guid("DBDAF9FD-9944-4f25-B695-FAD20C4A06A5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IMatlabBinaryFormat
    {
        #region SignalStudio IMatlabBinaryFormat Methods
        /// <summary>
        /// Gets the number of waveform points for the associated waveform source.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // This is the length of the variable loaded from the mat file.
            get;
        }
        /// <summary>
        /// Gets the number of markers associated with the waveform file, or 0 if 
        /// markers are not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            // This returns 0 when no marker variable is available.
            get;
        }

        /// <summary>
        /// Sets or gets the name of the the mat file slected.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string DataFileName
        {
            get;
            // In the implementation, a non-empty name reloads the file at once. An empty name
            // keeps the previous data.
            set;
        }

        /// <summary>
        /// Sets or gets the name variable of the I data within the mat file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        string IDataVariable
        {
            get;
            // This must name a variable that exists in the loaded mat file.
            set;
        }

        /// <summary>
        /// Sets or gets the name of the variable of the Q data within mat file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521028)]
        string QDataVariable
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the name of the variable of the marker data within the mat file, may be empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521029)]
        string MarkerVariable
        {
            get;
            // This may be empty when the file carries no marker data.
            set;
        }

        /// <summary>
        /// Sets or gets whether to route markers or not.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521030)]
        Boolean UseMarkers
        {
            get;
            // Markers are routed only when this is true and a marker variable is given.
            set;
        }

        #endregion
    }
}
