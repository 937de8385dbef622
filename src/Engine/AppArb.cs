namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// The arb waveform generator's settings and the I/O to it.
   /// </summary>
   public class AppArb : InstrumentModel
   {
      #region Headers

      private const string SampleClockHeader = ":RAD:ARB:SCL:RATE", SampleClockSourceHeader = ":RAD:ARB:CLOC:SOUR",
         RuntimeScalingHeader = ":RAD:ARB:RSC", AltAmplHeader = ":RAD:ARB:MDES:AAMP", AlcHoldHeader = ":RAD:ARB:MDES:ALCH",
         PulseHeader = ":RAD:ARB:MDES:PULS", PolarityHeaderPrefix = ":RAD:ARB:MPOL:MARK";

      private static readonly string[] ClockSources = { "Internal", "External" };
      private static readonly string[] Routings = { "NONE", "M1", "M2", "M3", "M4" };
      private static readonly string[] Polarities = { "NEG", "POS" };

      #endregion Headers

      #region Constructor

      /// <summary>
      /// Creates the model at its defaults.
      /// </summary>
      public AppArb()
         : base(new Setting(SampleClockHeader, 100e6),
                new Setting(SampleClockSourceHeader, 0, "INT", "EXT"),
                new Setting(RuntimeScalingHeader, 100.0),
                new Setting(AltAmplHeader, 0, Routings),
                new Setting(AlcHoldHeader, 0, Routings),
                new Setting(PulseHeader, 0, Routings),
                new Setting(PolarityHeaderPrefix + "1", true, Polarities),
                new Setting(PolarityHeaderPrefix + "2", true, Polarities),
                new Setting(PolarityHeaderPrefix + "3", true, Polarities),
                new Setting(PolarityHeaderPrefix + "4", true, Polarities))
      {
      }

      #endregion Constructor

      #region Properties

      /// <summary>
      /// The arb instrument's identity; Model and SerialNumber are null until TestIO or SyncUp.
      /// </summary>
      public InstrumentIdentity ArbHw { get { return Identity; } }

      /// <summary>Sample clock, in Hz.</summary>
      public double SampleClock { get { return Get<double>(SampleClockHeader); } set { Set(SampleClockHeader, value); } }

      /// <summary>Sample clock source: "Internal" or "External".</summary>
      public string SampleClockSource
      {
         get { return ClockSources[Get<int>(SampleClockSourceHeader)]; }
         set { Set(SampleClockSourceHeader, Array.IndexOf(ClockSources, value)); }
      }

      /// <summary>Runtime scaling, in percent.</summary>
      public double RuntimeScaling { get { return Get<double>(RuntimeScalingHeader); } set { Set(RuntimeScalingHeader, value); } }

      /// <summary>Marker routed to the alternate amplitude: 0 none, 1 to 4 a marker.</summary>
      public int MarkerRoutingAltAmpl { get { return Get<int>(AltAmplHeader); } set { Set(AltAmplHeader, value); } }

      /// <summary>Marker routed to the ALC hold: 0 none, 1 to 4 a marker.</summary>
      public int MarkerRoutingAlcHold { get { return Get<int>(AlcHoldHeader); } set { Set(AlcHoldHeader, value); } }

      /// <summary>Marker routed to the pulse modulation: 0 none, 1 to 4 a marker.</summary>
      public int MarkerRoutingPulse { get { return Get<int>(PulseHeader); } set { Set(PulseHeader, value); } }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Polarity of marker markerIndex (zero-based): true for positive.
      /// </summary>
      public bool GetMarkerPolarity(int markerIndex)
      {
         return Get<bool>(PolarityHeader(markerIndex));
      }

      /// <summary>
      /// Sets the polarity of marker markerIndex (zero-based): true for positive.
      /// </summary>
      public void SetMarkerPolarity(bool positive, int markerIndex)
      {
         Set(PolarityHeader(markerIndex), positive);
      }

      private static string PolarityHeader(int markerIndex)
      {
         if (markerIndex < 0 || markerIndex > 3)
            throw new ArgumentOutOfRangeException("markerIndex", "Markers are numbered 0 to 3.");
         return PolarityHeaderPrefix + (markerIndex + 1);
      }

      /// <summary>
      /// Reads the settings and the identity of the instrument.
      /// </summary>
      public override void SyncUp()
      {
         base.SyncUp();
         TestIO();
      }

      #endregion Methods
   }
}
