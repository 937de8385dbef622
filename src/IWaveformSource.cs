/*
 * Declares the two read-only counts, waveform points and markers, that format readers expose
 * through IDispatch whatever their file format.
 */
using System;

using System.Runtime.InteropServices;

namespace Agilent.SignalStudio.Toolkit
{
    [System.Runtime.InteropServices.Guid("5A61C86A-8321-4B83-A686-197F67A4A810")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWaveformSource
    {
        [System.Runtime.InteropServices.DispId(1627521024)]
        Int32 NumberofPoints { get; }
        [System.Runtime.InteropServices.DispId(1627521025)]
        Int32 NumberofMarkers { get; }
    }
}
