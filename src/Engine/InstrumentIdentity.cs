namespace Agilent.SignalStudio.Toolkit.Engine
{
   using System;

   /// <summary>
   /// What an instrument says of itself in its *IDN? answer: maker, model, serial number, firmware.
   /// </summary>
   public class InstrumentIdentity
   {
      /// <summary>
      /// Model of the instrument; null until it has been read.
      /// </summary>
      public string Model { get; private set; }

      /// <summary>
      /// Serial number of the instrument; null until it has been read.
      /// </summary>
      public string SerialNumber { get; private set; }

      /// <summary>
      /// Firmware revision of the instrument; null until it has been read.
      /// </summary>
      public string Firmware { get; private set; }

      /// <summary>
      /// Takes the fields of an *IDN? answer.
      /// </summary>
      internal void Read(string idn)
      {
         string[] fields = idn.Split(',');
         Model = fields.Length > 1 ? fields[1].Trim() : null;
         SerialNumber = fields.Length > 2 ? fields[2].Trim() : null;
         Firmware = fields.Length > 3 ? fields[3].Trim() : null;
      }
   }
}
