namespace Agilent.SignalStudio.HwSystem
{
   using System;
   using Agilent.BasebandStudio.HwSystem;

   /// <summary>
   /// A signal generator that plays waveforms from its internal arb: the arb is the source itself.
   /// </summary>
   public class Source_IntArb_HwSystem : Arb_HwSystem
   {
      /// <summary>
      /// Creates the system; a null or empty address makes it a simulation system.
      /// </summary>
      public Source_IntArb_HwSystem(string name, string sourceAddress)
         : base(name, sourceAddress, sourceAddress)
      {
      }

      /// <summary>
      /// The arb is internal.
      /// </summary>
      public override bool HasExtArb { get { return false; } }

      /// <summary>
      /// The internal arb uses no external inputs.
      /// </summary>
      public override bool WBInput { get { return false; } }
   }
}
