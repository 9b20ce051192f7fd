// Stand-in for the generator's runtime (GxClasses): the base classes of procedures, and the
// encryption they use. A web procedure is the IHttpHandler that the host calls for its page.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using GeneXus.Application;

namespace GeneXus.Procedure
{
   public class GXProcedure
   {
      public IGxContext context;
      protected bool IsMain;

      public virtual void initialize( )
      {
      }

      public virtual void cleanup( )
      {
      }

      // The host ends a web request when ProcessRequest returns; nothing else is left to end.
      protected void ExitApp( )
      {
      }
   }

   public class GXWebProcedure : GXProcedure, IHttpHandler
   {
      private string[] webParms;
      private int webParmIndex;

      public bool IsReusable
      {
         get { return false; }
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         context.HttpContext = httpContext;
         webExecute();
      }

      public virtual void webExecute( )
      {
      }

      protected string Encrypt64( string value, string key )
      {
         return GeneXus.Encryption.Crypto.Encrypt64(value, key);
      }

      protected string Decrypt64( string value, string key )
      {
         return GeneXus.Encryption.Crypto.Decrypt64(value, key);
      }

      // Parameters come in the query string separated by commas: page.aspx?first,second.
      protected string GetNextPar( )
      {
         if ( webParms == null )
            webParms = context.HttpContext == null ? new string[0] : HttpUtility.UrlDecode(context.HttpContext.Request.Url.Query.TrimStart('?')).Split(',');
         return webParmIndex < webParms.Length ? webParms[webParmIndex++] : "";
      }

      protected bool isJsOutputEnabled( )
      {
         return false;
      }

      // An exception of the submitted run has been logged by the callback; it must not end the host.
      protected void Submit( WaitCallback callback, object state )
      {
         ThreadPool.QueueUserWorkItem(s => {
            try
            {
               callback(s);
            }
            catch ( Exception )
            {
            }
         }, state);
      }
   }
}

namespace GeneXus.Encryption
{
   public static class Crypto
   {
      public static string GetEncryptionKey( )
      {
         return System.Configuration.ConfigurationManager.AppSettings["EncryptionKey"] ?? "";
      }

      public static string GetServerKey( )
      {
         return System.Configuration.ConfigurationManager.AppSettings["ServerKey"] ?? "";
      }

      // AES with a key made from the text key; the random IV goes in front of the cipher text.
      public static string Encrypt64( string value, string key )
      {
         using ( Aes aes = NewAes(key) )
         using ( ICryptoTransform encryptor = aes.CreateEncryptor() )
         {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
         }
      }

      // A value that was not encrypted with this key gives "".
      public static string Decrypt64( string value, string key )
      {
         try
         {
            byte[] data = Convert.FromBase64String(value);
            using ( Aes aes = NewAes(key) )
            {
               aes.IV = data.Take(16).ToArray();
               using ( ICryptoTransform decryptor = aes.CreateDecryptor() )
                  return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
         }
         catch ( Exception )
         {
            return "";
         }
      }

      private static Aes NewAes( string key )
      {
         Aes aes = Aes.Create();
         using ( SHA256 sha = SHA256.Create() )
            aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
         return aes;
      }
   }
}
