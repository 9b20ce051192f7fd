// Stand-in for the generator's runtime (GxClasses): the response of the web request that the
// context is bound to. Without a request there is nothing to answer, and nothing is written.
using System.IO;
using System.Web;
using GeneXus.Application;

namespace GeneXus.Http.Server
{
   public class GxHttpResponse
   {
      private readonly IGxContext context;

      public GxHttpResponse( IGxContext context )
      {
         this.context = context;
      }

      private HttpResponse Response
      {
         get { return context.HttpContext == null ? null : context.HttpContext.Response; }
      }

      public void AppendHeader( string name, string value )
      {
         if ( Response != null )
            Response.AppendHeader(name, value);
      }

      public void AddFile( string fileName )
      {
         if ( Response != null )
            Response.BinaryWrite(File.ReadAllBytes(fileName));
      }

      public void AddString( string value )
      {
         if ( Response != null )
            Response.Write(value);
      }
   }
}
