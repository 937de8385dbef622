namespace Agilent.SignalStudio.HwSystem
{
   using System;

   /// <summary>
   /// A signal generator fed by an external arb waveform generator on its wideband IQ inputs.
   /// </summary>
   public class SourceWBArb_HwSystem : SourceExtArb_HwSystem
   {
      /// <summary>
      /// Creates the system from the source's and the arb's addresses.
      /// </summary>
      public SourceWBArb_HwSystem(string name, string sourceAddress, string arbAddress)
         : base(name, sourceAddress, arbAddress)
      {
      }

      /// <summary>
      /// The arb feeds the wideband IQ inputs.
      /// </summary>
      public override bool WBInput { get { return true; } }
   }
}
