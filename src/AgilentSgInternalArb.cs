/*
 * Exposes the internal arb generator's runtime scaling, three marker routings (Alt Amp, ALC Hold
 * and Pulse) and per-marker polarity. It translates between the public enums and the engine's
 * integer and boolean encodings. Every member reads or writes through _arbGen, which the base
 * class fetches from the first entry of the engine's arb array on each access, so this class keeps
 * no state of its own. Routing getters fold unknown engine codes into None, while routing setters
 * throw InvalidEnumerationValueException for enum values they do not list.
 */
using System;

using Agilent.SignalStudio.Toolkit.CCW;
using System.Runtime.InteropServices;
using Agilent.SignalStudio.Toolkit.Engine;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Internal Arb Waveform Generator
    /// 
    /// Provides communication to and control of the internal Arb 
    /// waveform generator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DADCD4DF-3145-45bc-9A53-4810BABE73D0")]
    public class AgilentSgInternalArb : ArbWaveformGenerator, IAgilentSgInternalArb
    {
        #region Constructor

        /// <summary>
        /// Do not call this constructor.  Instantiated internally.  
        /// See FileRootExample.cs in project Examples for details.
        /// </summary>
        /// <param name="cayenne"></param>
        internal AgilentSgInternalArb(Cayenne cayenne)
            : base(cayenne)
        {

        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The runtime scaling factor applied to the arb 
        /// waveform generator output polynomial.
        /// </summary>
        public double RuntimeScaling
        {
            // Passes the engine value through unchanged, and the setter below makes no range check
            // of its own.
            get { return _arbGen.RuntimeScaling; }

            set { _arbGen.RuntimeScaling = value; }
        }

        /// <summary>
        /// Programs the routing for Alt Amp marker on 
        /// the arb waveform generator.
        /// </summary>
        public MarkerRouting MarkerRoutingAltAmp
        {
            get
            {
                // The engine stores the Alt Amp routing as an integer code that maps in order, so
                // a stored 3 reads back as M3.
                switch (_arbGen.MarkerRoutingAltAmpl)
                {
                    case 0:
                        return MarkerRouting.None;
                    case 1:
                        return MarkerRouting.M1;
                    case 2:
                        return MarkerRouting.M2;
                    case 3:
                        return MarkerRouting.M3;
                    case 4:
                        return MarkerRouting.M4;
                    // Codes outside 0 to 4, such as 7, read back as None instead of throwing,
                    // which differs from the setter's strictness.
                    default:
                        return MarkerRouting.None;
                }

            }
            set
            {
                // Writes the inverse of the getter's mapping, so setting M2 stores 2 and a later
                // get returns M2 again.
                switch (value)
                {
                    case MarkerRouting.None:
                        _arbGen.MarkerRoutingAltAmpl = 0;
                        break;
                    case MarkerRouting.M1:
                        _arbGen.MarkerRoutingAltAmpl = 1;
                        break;
                    case MarkerRouting.M2:
                        _arbGen.MarkerRoutingAltAmpl = 2;
                        break;
                    case MarkerRouting.M3:
                        _arbGen.MarkerRoutingAltAmpl = 3;
                        break;
                    case MarkerRouting.M4:
                        _arbGen.MarkerRoutingAltAmpl = 4;
                        break;
                    // Reached only by an enum value cast from an unlisted integer, for example
                    // (MarkerRouting)9, and nothing is written to the engine in that case.
                    default:
                        throw new InvalidEnumerationValueException("Marker routing");
                }
            }
        }

        /// <summary>
        /// Routes the ALC Hold marker on the arb waveform
        /// generator.
        /// </summary>
        public MarkerRouting MarkerRoutingAlcHold
        {
            get
            {
                // Uses the same 0 to 4 code mapping as Alt Amp, applied to the ALC Hold routing
                // field.
                switch (_arbGen.MarkerRoutingAlcHold)
                {
                    case 0:
                        return MarkerRouting.None;
                    case 1:
                        return MarkerRouting.M1;
                    case 2:
                        return MarkerRouting.M2;
                    case 3:
                        return MarkerRouting.M3;
                    case 4:
                        return MarkerRouting.M4;
                    // An unrecognised ALC Hold code reads as None, so a caller cannot tell it
                    // apart from a genuine 0.
                    default:
                        return MarkerRouting.None;
                }

            }
            set
            {
                // Must stay the exact inverse of the getter above, or a set followed by a get
                // would report a different marker.
                switch (value)
                {
                    case MarkerRouting.None:
                        _arbGen.MarkerRoutingAlcHold = 0;
                        break;
                    case MarkerRouting.M1:
                        _arbGen.MarkerRoutingAlcHold = 1;
                        break;
                    case MarkerRouting.M2:
                        _arbGen.MarkerRoutingAlcHold = 2;
                        break;
                    case MarkerRouting.M3:
                        _arbGen.MarkerRoutingAlcHold = 3;
                        break;
                    case MarkerRouting.M4:
                        _arbGen.MarkerRoutingAlcHold = 4;
                        break;
                    default:
                        // Throws before any write, so the engine's ALC Hold routing keeps its
                        // previous value.
                        throw new InvalidEnumerationValueException("Marker routing");
                }
            }
        }

        /// <summary>
        /// Programs the routing for the Pulse marker on 
        /// the arb waveform generator.
        /// </summary>
        public MarkerRouting MarkerRoutingPulse
        {
            get
            {
                // Uses the same 0 to 4 mapping for the Pulse marker routing, so a stored 1 reads
                // as M1.
                switch (_arbGen.MarkerRoutingPulse)
                {
                    case 0:
                        return MarkerRouting.None;
                    case 1:
                        return MarkerRouting.M1;
                    case 2:
                        return MarkerRouting.M2;
                    case 3:
                        return MarkerRouting.M3;
                    case 4:
                        return MarkerRouting.M4;
                    // Any other Pulse code falls back to None rather than raising an error.
                    default:
                        return MarkerRouting.None;
                }

            }
            set
            {
                // Maps None and M1 to M4 onto codes 0 to 4 in order, mirroring the getter.
                switch (value)
                {
                    case MarkerRouting.None:
                        _arbGen.MarkerRoutingPulse = 0;
                        break;
                    case MarkerRouting.M1:
                        _arbGen.MarkerRoutingPulse = 1;
                        break;
                    case MarkerRouting.M2:
                        _arbGen.MarkerRoutingPulse = 2;
                        break;
                    case MarkerRouting.M3:
                        _arbGen.MarkerRoutingPulse = 3;
                        break;
                    case MarkerRouting.M4:
                        _arbGen.MarkerRoutingPulse = 4;
                        break;
                    default:
                        // Only an out-of-range cast enum value lands here, and the Pulse routing
                        // is left unchanged.
                        throw new InvalidEnumerationValueException("Marker routing");
                }
            }
        }
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Gets the polarity of the specified Arb marker output. 
        /// </summary>
        /// <param name="markerIndex">Specifies marker output (zero-based).</param>
        public MarkerPolarity GetMarkerPolarity(int markerIndex)
        {
            // The engine reports polarity as a boolean, where true means Positive and false means
            // Negative. markerIndex is forwarded without a bounds check here.
            if (_arbGen.GetMarkerPolarity(markerIndex))
                return MarkerPolarity.Positive;
            else
                return MarkerPolarity.Negative;
        }

        /// <summary>
        ///  Sets the polarity of the specified Arb marker output.
        /// </summary>
        /// <param name="markerIndex">Specifies marker output (zero-based).</param>
        public void SetMarkerPolarity(int markerIndex, MarkerPolarity polarity)
        {
            // The engine call takes the polarity flag first and the index second, the reverse of
            // this method's parameter order, so keep that order when editing.
            if (polarity == MarkerPolarity.Positive)
                _arbGen.SetMarkerPolarity(true, markerIndex);

            else if (polarity == MarkerPolarity.Negative)
                _arbGen.SetMarkerPolarity(false, markerIndex);
            else
            {
                // Any value other than Positive or Negative, such as a cast integer, throws
                // without calling the engine, so the marker's polarity is untouched.
                throw new InvalidEnumerationValueException("Marker Polarity");
            }
        }
        #endregion //Methods        

    }

}
