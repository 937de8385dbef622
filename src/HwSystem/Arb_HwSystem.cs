namespace Agilent.BasebandStudio.HwSystem
{
   using System;

   /// <summary>
   /// A hardware system made of a signal generator (the source) and an arb waveform generator.
   /// </summary>
   public abstract class Arb_HwSystem : Base_HwSystem
   {
      private string _sourceAddress;
      private string _arbAddress;

      /// <summary>
      /// Creates a system from the source's and the arb's addresses.
      /// </summary>
      protected Arb_HwSystem(string name, string sourceAddress, string arbAddress)
         : base(name)
      {
         _sourceAddress = sourceAddress;
         _arbAddress = arbAddress;
      }

      /// <summary>
      /// Address of the signal generator.
      /// </summary>
      public string SourceVisaResourceName { get { return _sourceAddress; } }

      /// <summary>
      /// Address of the arb waveform generator.
      /// </summary>
      public string ArbVisaResourceName { get { return _arbAddress; } }

      /// <summary>
      /// True when the arb is an instrument of its own rather than the source's internal arb.
      /// </summary>
      public abstract bool HasExtArb { get; }

      /// <summary>
      /// True when the external arb feeds the source's wideband IQ inputs.
      /// </summary>
      public abstract bool WBInput { get; }

      /// <summary>
      /// A system without a source address has no instrument to talk to.
      /// </summary>
      public override bool IsSimulation { get { return String.IsNullOrEmpty(_sourceAddress); } }
   }
}
