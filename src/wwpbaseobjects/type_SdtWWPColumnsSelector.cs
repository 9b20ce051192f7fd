/*
 * Defines the XML shape of a column selector: a WWPColumnsSelector root holding a Columns list of
 * Column elements, each with a name, a display name, a visibility flag and an order.
 * wwp_columnsselector_add appends to this list, and wwp_columnselector_updatecolumns copies
 * visibility and order between two instances matched by ColumnName.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   [XmlRoot(ElementName = "WWPColumnsSelector", Namespace = "Program")]
   [XmlType(TypeName = "WWPColumnsSelector", Namespace = "Program")]
   public class SdtWWPColumnsSelector : GxUserType
   {
      public SdtWWPColumnsSelector( )
      {
         // The list exists from construction, so callers can Add to it and iterate it without a
         // null check.
         gxTpr_Columns = new GXBaseCollection<SdtWWPColumnsSelector_Column>();
      }

      public SdtWWPColumnsSelector( IGxContext context ) : this( )
      {
      }

      [XmlArray(ElementName = "Columns")]
      [XmlArrayItem(ElementName = "Column")]
      public GXBaseCollection<SdtWWPColumnsSelector_Column> gxTpr_Columns { get; set; }

   }

   [XmlType(TypeName = "WWPColumnsSelector.Column", Namespace = "Program")]
   public class SdtWWPColumnsSelector_Column : GxUserType
   {
      public SdtWWPColumnsSelector_Column( )
      {
         // Both strings start empty rather than null, while IsVisible and Order start at false and
         // 0.
         gxTpr_Columnname = "";
         gxTpr_Displayname = "";
      }

      public SdtWWPColumnsSelector_Column( IGxContext context ) : this( )
      {
      }

      [XmlElement(ElementName = "ColumnName")]
      public string gxTpr_Columnname { get; set; }

      [XmlElement(ElementName = "IsVisible")]
      public bool gxTpr_Isvisible { get; set; }

      [XmlElement(ElementName = "DisplayName")]
      public string gxTpr_Displayname { get; set; }

      [XmlElement(ElementName = "Order")]
      public short gxTpr_Order { get; set; }

   }

}
