using System;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// Indicates an unexpected enumeration value
    /// </summary>
    class InvalidEnumerationValueException : ApplicationException
    {
        /// <summary>
        /// Constructor for InvalidEnumerationValueException
        /// </summary>
        /// <param name="enumeration">Name of enumeration that generated the exception</param>
        public InvalidEnumerationValueException(string enumeration)
            : base(MakeMessage(enumeration))
        {
        }

        /// <summary>
        /// With "Marker routing" this builds "Invalid Marker routing enumeration value".
        /// </summary>
        private static string MakeMessage(string enumeration)
        {
            return "Invalid " + enumeration + " enumeration value";
        }
    }
}
