/*
 * Wraps a MatFile5WaveformReader so COM clients can configure and inspect a MATLAB 5 waveform
 * source through IMatlabBinaryFormat and IWaveformSource. Every property forwards directly to the
 * reader held in a single field, and the class keeps no state of its own. Only setting
 * DataFileName triggers the reader's Reload.
 */
using System;
using Agilent.SignalStudio.Toolkit.CCW;
using Agilent.SignalStudio.Toolkit.Engine;

namespace Agilent.SignalStudio.Toolkit
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), 
    System.Runtime.InteropServices.Guid("C6B01349-B7A8-4C50-8813-597F0A535187")]
    public class MatlabBinaryFormat : IMatlabBinaryFormat, IWaveformSource
    {
        MatFile5WaveformReader _matlab5Format = null;

        /// <summary>
        /// Internal, so only code in this assembly creates the wrapper and supplies the reader it
        /// forwards to.
        /// </summary>
        internal MatlabBinaryFormat(MatFile5WaveformReader matlab5Format)
        {
            _matlab5Format = matlab5Format;
        }
 
        #region IMatlabBinaryFormat Members

        public int NumberofPoints
        {
            get
            {
                // The reader's Length is converted to int to match the Int32 that the interfaces
                // declare.
                return (int)_matlab5Format.Length;
            }
        }

        public int NumberofMarkers
        {
            get
            {
                return _matlab5Format.NumberOfMarkers;
            }
        }

        public String DataFileName
        {
            get
            {
                return _matlab5Format.FileName;
            }
            set
            {
                _matlab5Format.FileName = value;
                // The name is read back from the reader after assignment. An empty name is stored,
                // but Reload is skipped.
                if (_matlab5Format.FileName != "")
                {
                    _matlab5Format.Reload();
                }
            }
        }

        public string IDataVariable
        {
            get
            {
                return _matlab5Format.IVarName;
            }
            set
            {
                // Unlike DataFileName, this setter only stores the name and does not call Reload.
                _matlab5Format.IVarName = value;
            }
        }

        public string QDataVariable
        {
            get
            {
                return _matlab5Format.QVarName;
            }
            set
            {
                _matlab5Format.QVarName = value;
            }
        }

        public string MarkerVariable
        {
            get
            {
                return _matlab5Format.MkrVarName;
            }
            set
            {
                _matlab5Format.MkrVarName = value;
            }
        }

        public Boolean UseMarkers
        {
            get
            {
                return _matlab5Format.UseMarker;
            }
            set
            {
                _matlab5Format.UseMarker = value;
            }
        }
        #endregion
    }
}
