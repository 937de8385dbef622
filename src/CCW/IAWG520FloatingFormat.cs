using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit.CCW
{
    /// <summary>
    /// The IAWG520FloatingFormat interface allows helps manage the waveform file reader object in the
    /// Agilent Signal Studio Toolkit Engine.  This interface gives access to file name and
    /// formatting information required to read an AWG520 floating point format waveform file.  When all
    /// the parameters have been as desired the waveform source can be selected using the
    /// IWaveform interface's SetCurrentWaveformFormat function.  The supported waveform 
    /// (and marker) file formats are supported in terms of the internal format they 
    /// represent.  Marker information is only available when the file format specifies the
    /// capability of storing and reading in marker information.
    /// </summary>
    [System.Runtime.InteropServices.Guid("392BBE74-286A-4340-8E7A-7AD91527A49C")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual), 
    System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IAWG520FloatingFormat
    {
        #region SignalStudio IAWG520FloatingFormat Methods
        /// <summary>
        /// Gets the number of waveform points for the associated waveform source.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints
        {
            // This DispId range starts at the same base as the other format interfaces, so
            // NumberofPoints and NumberofMarkers keep the same ids as IWaveformSource.
            get;
        }
        /// <summary>
        /// Gets the number of markers associated with the waveform file, or 0 if 
        /// markers are not supported.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers
        {
            // This returns 0 when the format carries no markers. Clients should check it before
            // routing markers.
            get;
        }
        /// <summary>
        /// Sets or gets the name of the I data source file, or uses a path defining the directory.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521026)]
        string IDataFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the name of the Q data source file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1627521027)]
        string QDataFileName
        {
            get;
            // This names the Q file that pairs with IDataFileName. Both files are expected to hold
            // the same number of points.
            set;
        }
        #endregion
    }
}
