using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IAWG520PatternFormat interface allows helps manage the waveform file reader object in the
    /// Agilent Signal Studio Toolkit Engine.  This interface gives access to file name and
    /// formatting information required to read an AWG520 pattern format waveform file.  When all
    /// the parameters have been as desired the waveform source can be selected using the
    /// IWaveform interface's SetCurrentWaveformFormat function.  The supported waveform 
    /// (and marker) file formats are supported in terms of the internal format they 
    /// represent.  Marker information is only available when the file format specifies the
    /// capability of storing and reading in marker information.
    /// </summary>
    [System.Runtime.InteropServices.Guid("E9BAD3F5-ADD7-4ae7-A6C1-5885D0A3017B")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAWG520PatternFormat
    {

        #region SignalStudio IAWG520PatternFormat Methods
        //
        // Summary:
        //     Gets the number of waveform points for the associated waveform source.
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // The ids match IWaveformSource, so a client holding either interface reads the same
            // counts.
            get;
        }
        //
        // Summary:
        //     Gets the number of markers associated with the waveform file, or 0 if markers
        //     are not supported.
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            // This returns 0 when the pattern file carries no markers.
            get;
        }
        //
        // Summary:
        //     Sets or gets the name of the I data source file, or uses a path defining the
        //     directory.
        [System.Runtime.InteropServices.DispId(1627521026)]
        string IDataFileName
        {
            get;
            set;
        }

        //
        // Summary:
        //     Sets or gets the name of the Q data source file.
        [System.Runtime.InteropServices.DispId(1627521027)]
        string QDataFileName
        {
            get;
            // This names the Q data file. Both file names must be set before the source is
            // selected.
            set;
        }
        #endregion
    }
}
