/*
 * Declares WWPContext as an XML-serializable type with no properties. loadwwpcontext returns a
 * fresh instance of it.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   [XmlRoot(ElementName = "WWPContext", Namespace = "Program")]
   [XmlType(TypeName = "WWPContext", Namespace = "Program")]
   public class SdtWWPContext : GxUserType
   {
      public SdtWWPContext( )
      {
      }

      public SdtWWPContext( IGxContext context ) : this( )
      {
      }

   }

}
