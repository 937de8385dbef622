namespace Agilent.SignalStudio.HwSystem
{
   using System;
   using Agilent.BasebandStudio.HwSystem;

   /// <summary>
   /// A signal generator fed by an external arb waveform generator on its IQ inputs.
   /// </summary>
   public class SourceExtArb_HwSystem : Arb_HwSystem
   {
      /// <summary>
      /// Creates the system from the source's and the arb's addresses.
      /// </summary>
      public SourceExtArb_HwSystem(string name, string sourceAddress, string arbAddress)
         : base(name, sourceAddress, arbAddress)
      {
      }

      /// <summary>
      /// The arb is an instrument of its own.
      /// </summary>
      public override bool HasExtArb { get { return true; } }

      /// <summary>
      /// The arb feeds the normal IQ inputs; the wideband system overrides this.
      /// </summary>
      public override bool WBInput { get { return false; } }
   }
}
