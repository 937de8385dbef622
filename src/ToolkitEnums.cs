/*
 * Defines the enumerations shared by the CCW interfaces and format classes: waveform file formats,
 * ASCII sample layout, clock source, marker routing and polarity, power search, ALC and modulation
 * filter choices, and I/Q input routing.
 */
namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Members are numbered from 0 in declaration order, so inserting one renumbers every member
    /// after it for any client holding the integer values.
    /// </summary>
    public enum WaveformFileFormat
    {
        AgilentSG16Bit = 0,
        AgilentSG14Bit,
        ASCII,
        Matlab5Binary,
        AWG520Floating,
        AWG520Pattern
    }
    public enum ASCIIDataFormat
    {
        Dec = 0,
        Hex
    }
    public enum ASCIIHexDataEndian 
    {
        Big = 0,
        Little
    }
    public enum ASCIIDataSignFlag
    {
        Signed = 0,
        Unsigned
    }
    public enum SampleClockSource
    {
        Internal = 0,
        External
    }
    /// <summary>
    /// None is 0, and M1 to M4 take the values 1 to 4.
    /// </summary>
    public enum MarkerRouting
    {
        None = 0,
        M1,
        M2,
        M3,
        M4
    }
    public enum MarkerPolarity
    {
        Positive = 0,
        Negative
    }
    public enum PowerSearchMode
    {
        Auto = 0,
        Manual
    }
    public enum PowerSearchReference
    {
        Mod = 0,
        Fixed
    }
    public enum RFDuringPowerSearch
    {
        Normal = 0,
        Minimum
    }
    public enum AlcLoopBandwidth
    {
        BwAuto = 0,
        Bw100Hz,
        Bw1kHz,
        Bw10kHz,
        Bw100kHz
    }
    public enum ModFilter
    {
        Bw40MHz = 0,
        BwThrough
    }
    public enum IqInputs
    {
        Internal = 0,
        External,
        ExternalWideband
    }
    public enum InternalFilter
    {
        THROUGH = 0,
        FILT250MHZ,
        FILT500MHZ
    }
}
