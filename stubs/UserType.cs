// Stand-in for the generator's runtime (GxClasses): the base of structured data types (SDTs),
// read from XML by System.Xml.Serialization, and their 1-based collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace GeneXus.Utils
{
   public class GxUserType
   {
      // An empty or unreadable text leaves the values as they are and gives false. The element
      // names and namespace are the type's own; callers pass none of their own.
      public bool FromXml( string xml, object messages, string name, string nameSpace )
      {
         if ( string.IsNullOrWhiteSpace(xml) )
            return false;
         object read;
         try
         {
            read = new XmlSerializer(GetType()).Deserialize(new StringReader(xml));
         }
         catch ( InvalidOperationException )
         {
            return false;
         }
         for ( Type type = GetType(); type != typeof(GxUserType); type = type.BaseType )
         {
            foreach ( FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) )
               field.SetValue(this, field.GetValue(read));
         }
         return true;
      }
   }

   public class GXBaseCollection<T> : IEnumerable<T>
   {
      private List<T> items = new List<T>();

      public int Count
      {
         get { return items.Count; }
      }

      public object Item( int index )
      {
         return items[index - 1];
      }

      public void Add( T item )
      {
         items.Add(item);
      }

      // Stable: items with equal values keep their order.
      public void Sort( string property )
      {
         PropertyInfo info = typeof(T).GetProperty("gxTpr_" + property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
         items = items.OrderBy(item => info.GetValue(item)).ToList();
      }

      public IEnumerator<T> GetEnumerator( )
      {
         return items.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator( )
      {
         return items.GetEnumerator();
      }
   }
}
