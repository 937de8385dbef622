namespace Agilent.SignalStudio.Toolkit
{
   using System;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Represents the system configuration
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [Guid("4539AA5B-788E-4142-B6A5-8FCD8446957D")]
   public class SystemInfo : Agilent.SignalStudio.Toolkit.CCW.ISystemInfo
   {
      private string _sigGenAddr;
      private string _arbGenAddr;
      private IqInputs _iqInputs;

      /// <summary>
      /// Creates an instance of a SystemInfo object
      /// </summary>
      public SystemInfo()
      {
         // This runs before any other member is touched, because COM clients can create this
         // object directly and so reach it ahead of the other toolkit objects.
         AssemblyResolver.Init();
      }

      /// <summary>
      /// Gets or sets the signal generator address.
      /// </summary>
      public string SignalGeneratorAddress
      {
         get
         {
            return _sigGenAddr;
         }
         set
         {
            // A null or empty address is silently ignored and the previous value is kept, so an
            // address cannot be cleared through this setter.
            if (value != null && value.Length > 0)
            {
               // Validation runs before the store, so a rejected address leaves the old value in
               // place.
               verifyAddress("SG", value);
               _sigGenAddr = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets the arb generator address
      /// </summary>
      public string ArbGeneratorAddress
      {
         get
         {
            return _arbGenAddr;
         }
         set
         {
            if (value != null && value.Length > 0)
            {
               verifyAddress("Arb", value);
               _arbGenAddr = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets the way the IQ inputs are configured
      /// </summary>
      public IqInputs IQInputs
      {
         get
         {
            return _iqInputs;
         }
         set
         {
             // This check is needed because a COM caller can pass any integer for an enum
             // parameter.
             if (value != IqInputs.External &&
                    value != IqInputs.Internal &&
                    value != IqInputs.ExternalWideband)
            {
               throw new InvalidEnumerationValueException("IQ inputs");   
            }
             _iqInputs = value;
         }
      }

      /// <summary>
      /// Verifying the address supplied by the user.
      /// </summary>
      /// <param name="name">Arb or SG</param>
      /// <param name="address">Resource address</param>
      private void verifyAddress(string name, string address)
      {
         // The prefix test is case-insensitive and only the start is checked; for example
         // "gpib0::19::INSTR" passes, while " TCPIP0::..." with a leading space fails.
         if ((address.ToUpper().IndexOf("TCPIP") != 0) &&
            (address.ToUpper().IndexOf("GPIB") != 0) &&
            (address.ToUpper().IndexOf("PXI") != 0))
         {
            throw new System.Exception(name + " address must start with TCPIP, GPIB, or PXI");
         }
      }

   }
}
