namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// Checks the instruments of the engine: that they answer, that their model is supported and
   /// that their firmware is recent enough.
   /// </summary>
   public class CayenneSelfTest
   {
      #region Private Members

      /// <summary>
      /// The supported generators, each with its minimum firmware.
      /// </summary>
      private static readonly string[,] SupportedModels =
      {
         { "M9381A", "A.01.00" },
         { "N5182A", "A.01.80" },
         { "N5182B", "B.01.00" },
         { "N5172B", "B.01.00" },
         { "E4438C", "C.05.00" },
      };

      private Cayenne _cayenne;

      #endregion Private Members

      #region Constructor

      /// <summary>
      /// Creates the self test over the engine's instruments.
      /// </summary>
      public CayenneSelfTest(Cayenne cayenne)
      {
         _cayenne = cayenne;
      }

      #endregion Constructor

      #region Methods

      /// <summary>True when the signal generator answers *IDN?.</summary>
      public bool TestSgIO() { return TestIO(_cayenne.App_SG_array[0]); }

      /// <summary>True when the signal generator's model is supported.</summary>
      public bool IsSgModelSupported() { return MinimumFirmware(_cayenne.App_SG_array[0]) != null; }

      /// <summary>True when the signal generator's firmware is at or above its model's minimum.</summary>
      public bool SgHasCompatibleFirmware() { return HasCompatibleFirmware(_cayenne.App_SG_array[0]); }

      /// <summary>True when the arb answers *IDN?.</summary>
      public bool TestArbIO() { return TestIO(_cayenne.App_Arb_array[0]); }

      /// <summary>True when the arb's model is supported.</summary>
      public bool IsArbModelSupported() { return MinimumFirmware(_cayenne.App_Arb_array[0]) != null; }

      /// <summary>True when the arb's firmware is at or above its model's minimum.</summary>
      public bool ArbHasCompatibleFirmware() { return HasCompatibleFirmware(_cayenne.App_Arb_array[0]); }

      private static bool TestIO(InstrumentModel instrument)
      {
         try
         {
            instrument.TestIO();
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }

      private static string MinimumFirmware(InstrumentModel instrument)
      {
         for (int row = 0; row < SupportedModels.GetLength(0); row++)
         {
            if (SupportedModels[row, 0] == instrument.Identity.Model)
               return SupportedModels[row, 1];
         }
         return null;
      }

      /// <summary>
      /// Compares the firmware with the minimum field by field ("B.01.20" against "B.01.00"):
      /// numbers as numbers, other fields as text.
      /// </summary>
      private static bool HasCompatibleFirmware(InstrumentModel instrument)
      {
         string minimum = MinimumFirmware(instrument);
         if (minimum == null || instrument.Identity.Firmware == null)
            return false;
         string[] actual = instrument.Identity.Firmware.Split('.');
         string[] required = minimum.Split('.');
         for (int n = 0; n < required.Length; n++)
         {
            if (n >= actual.Length)
               return false;
            int a, r;
            int order = Int32.TryParse(actual[n], out a) && Int32.TryParse(required[n], out r) ?
               a.CompareTo(r) : String.CompareOrdinal(actual[n], required[n]);
            if (order != 0)
               return order > 0;
         }
         return true;
      }

      #endregion Methods
   }
}
