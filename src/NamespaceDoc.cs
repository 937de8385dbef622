using System.Xml.Serialization;

namespace Agilent.SignalStudio.Toolkit
{
    /// <summary>
    /// This class is not used and it is placed here only so that a namespace comment can be included 
    /// at the beginning of the namespace.  
    /// ADE will produce API documentation for the namespace with the comment.
    /// </summary>
    class NamespaceDoc
    {
        /// <summary>
        /// Internal and empty, so the class cannot be created from outside the assembly and holds
        /// no state.
        /// </summary>
        internal NamespaceDoc()
        {
        }
    }
}
