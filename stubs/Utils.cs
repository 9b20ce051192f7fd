// Stand-in for the generator's runtime (GxClasses): text, number and file helpers.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      public static string RTrim( string s )
      {
         return s == null ? "" : s.TrimEnd(' ');
      }

      public static string Trim( string s )
      {
         return s == null ? "" : s.Trim(' ');
      }

      // Right-aligned to length with the given decimals; a number that does not fit gives asterisks.
      public static string Str( decimal value, int length, int decimals )
      {
         string text = Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture);
         return text.Length > length ? new string('*', length) : text.PadLeft(length);
      }

      // Trailing blanks do not count, as for fixed-length character values.
      public static int StrCmp( string s1, string s2 )
      {
         return string.CompareOrdinal(RTrim(s1), RTrim(s2));
      }

      public static string StringReplace( string s, string oldValue, string newValue )
      {
         return string.IsNullOrEmpty(s) ? "" : s.Replace(oldValue, newValue);
      }

      public static int Len( string s )
      {
         return s == null ? 0 : s.Length;
      }

      // From is 1-based; a length of -1 takes the rest.
      public static string Substring( string s, int from, int length )
      {
         if ( s == null || from < 1 || from > s.Length )
            return "";
         int rest = s.Length - from + 1;
         return s.Substring(from - 1, length < 0 || length > rest ? rest : length);
      }

      public static string Concat( string s1, string s2, string separator )
      {
         return s1 + separator + s2;
      }

      public static string PadR( string s, int length, string fill )
      {
         StringBuilder text = new StringBuilder(s ?? "");
         while ( text.Length < length )
            text.Append(fill);
         return text.ToString(0, Math.Max(length, (s ?? "").Length));
      }
   }

   public static class NumberUtil
   {
      private static readonly Random random = new Random();

      public static double Random( )
      {
         lock ( random )
            return random.NextDouble();
      }

      // A text that is not a number gives 0.
      public static decimal Val( string s, string decimalPoint )
      {
         decimal value;
         string text = (s ?? "").Trim().Replace(decimalPoint, ".");
         return decimal.TryParse(text, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value) ? value : 0;
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }

   // A text file under the folder it was given; a failure is kept in ErrCode and ErrDescription.
   public class GxFile
   {
      private readonly string directory;
      private StreamWriter writer;

      public GxFile( string directory )
      {
         this.directory = directory;
         Source = "";
         ErrDescription = "";
      }

      public string Source { get; set; }
      public short ErrCode { get; private set; }
      public string ErrDescription { get; private set; }

      public string GetAbsoluteName( )
      {
         return Path.GetFullPath(Path.Combine(directory, Source));
      }

      public void Create( )
      {
         Run(() => File.Create(GetAbsoluteName()).Dispose());
      }

      public void OpenWrite( string encoding )
      {
         Run(() => writer = new StreamWriter(GetAbsoluteName(), false, string.IsNullOrEmpty(encoding) ? new UTF8Encoding(false) : Encoding.GetEncoding(encoding)));
      }

      public void WriteLine( string line )
      {
         Run(() => writer.WriteLine(line));
      }

      public void Close( )
      {
         Run(() => {
            if ( writer != null )
               writer.Dispose();
            writer = null;
         });
      }

      private void Run( Action action )
      {
         ErrCode = 0;
         ErrDescription = "";
         try
         {
            action();
         }
         catch ( Exception e )
         {
            ErrCode = 1;
            ErrDescription = e.Message;
         }
      }
   }
}
