/*
 * Defines the XML shape of a grid's saved state: a sort column number and direction, a
 * FilterValues list of named filters each with Value and ValueTo, and a DynamicFilters list where
 * each entry holds a Selected name, a numeric Operator and a Value. loadgridstate returns such a
 * state as XML text. Stored text is matched against the XmlRoot, XmlType, XmlArray and XmlElement
 * names given here, not against the C# property names.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   [XmlRoot(ElementName = "WWPGridState", Namespace = "Program")]
   [XmlType(TypeName = "WWPGridState", Namespace = "Program")]
   public class SdtWWPGridState : GxUserType
   {
      public SdtWWPGridState( )
      {
         // Both lists exist from construction, so code can add filters without creating the lists
         // first.
         gxTpr_Filtervalues = new GXBaseCollection<SdtWWPGridState_FilterValue>();
         gxTpr_Dynamicfilters = new GXBaseCollection<SdtWWPGridState_DynamicFilter>();
      }

      public SdtWWPGridState( IGxContext context ) : this( )
      {
      }

      [XmlElement(ElementName = "OrderedBy")]
      public short gxTpr_Orderedby { get; set; }

      [XmlElement(ElementName = "OrderedDsc")]
      public bool gxTpr_Ordereddsc { get; set; }

      [XmlArray(ElementName = "FilterValues")]
      [XmlArrayItem(ElementName = "FilterValue")]
      public GXBaseCollection<SdtWWPGridState_FilterValue> gxTpr_Filtervalues { get; set; }

      [XmlArray(ElementName = "DynamicFilters")]
      [XmlArrayItem(ElementName = "DynamicFilter")]
      public GXBaseCollection<SdtWWPGridState_DynamicFilter> gxTpr_Dynamicfilters { get; set; }

   }

   [XmlType(TypeName = "WWPGridState.FilterValue", Namespace = "Program")]
   public class SdtWWPGridState_FilterValue : GxUserType
   {
      public SdtWWPGridState_FilterValue( )
      {
         // All three strings start empty rather than null.
         gxTpr_Name = "";
         gxTpr_Value = "";
         gxTpr_Valueto = "";
      }

      public SdtWWPGridState_FilterValue( IGxContext context ) : this( )
      {
      }

      [XmlElement(ElementName = "Name")]
      public string gxTpr_Name { get; set; }

      [XmlElement(ElementName = "Value")]
      public string gxTpr_Value { get; set; }

      [XmlElement(ElementName = "ValueTo")]
      public string gxTpr_Valueto { get; set; }

   }

   [XmlType(TypeName = "WWPGridState.DynamicFilter", Namespace = "Program")]
   public class SdtWWPGridState_DynamicFilter : GxUserType
   {
      public SdtWWPGridState_DynamicFilter( )
      {
         // Selected and Value start empty, and Operator starts at 0.
         gxTpr_Selected = "";
         gxTpr_Value = "";
      }

      public SdtWWPGridState_DynamicFilter( IGxContext context ) : this( )
      {
      }

      [XmlElement(ElementName = "Selected")]
      public string gxTpr_Selected { get; set; }

      [XmlElement(ElementName = "Operator")]
      public short gxTpr_Operator { get; set; }

      [XmlElement(ElementName = "Value")]
      public string gxTpr_Value { get; set; }

   }

}
