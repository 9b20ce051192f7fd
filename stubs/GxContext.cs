// Stand-in for the generator's runtime (GxClasses): the context of a program run. Bound to the
// current web request when there is one; otherwise a plain context whose session is in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using GeneXus.Data.NTier;

namespace GeneXus.Application
{
   public interface IGxSession
   {
      string Get( string key );
      void Set( string key, string value );
   }

   public class GxSession : IGxSession
   {
      private readonly HttpSessionState webSession;
      private readonly Dictionary<string, string> values = new Dictionary<string, string>();

      public GxSession( ) { }

      public GxSession( HttpSessionState webSession )
      {
         this.webSession = webSession;
      }

      public string Get( string key )
      {
         string value;
         if ( webSession != null )
            return (webSession[key] as string) ?? "";
         return values.TryGetValue(key, out value) ? value : "";
      }

      public void Set( string key, string value )
      {
         if ( webSession != null )
            webSession[key] = value;
         else
            values[key] = value;
      }

      // A copy in memory, for a run that outlives the request.
      internal GxSession Copy( )
      {
         GxSession copy = new GxSession();
         IEnumerable<string> keys = webSession != null ? webSession.Keys.Cast<string>() : values.Keys;
         foreach ( string key in keys )
            copy.Set(key, Get(key));
         return copy;
      }
   }

   public interface IGxContext
   {
      HttpContext HttpContext { get; set; }
      string wjLoc { get; set; }
      short nUserReturn { get; set; }
      short Gx_err { get; set; }
      void SetDefaultTheme( string theme );
      string GetCookie( string name );
      short SetCookie( string name, string value, string path, DateTime expires, string domain, short secure );
      int GetHttpSecure( );
      IGxDataStore GetDataStore( string name );
      void SetSubmitInitialConfig( IGxContext context );
      bool WillRedirect( );
      void Redirect( string url );
      string GetPhysicalPath( );
      IGxSession GetSession( );
      bool isAjaxRequest( );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      private readonly Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();
      private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
      private IGxSession session;
      private string physicalPath;

      public GxContext( )
      {
         HttpContext = HttpContext.Current;
         wjLoc = "";
      }

      public HttpContext HttpContext { get; set; }
      public string wjLoc { get; set; }
      public short nUserReturn { get; set; }
      public short Gx_err { get; set; }

      // No page is drawn here, so no theme is kept.
      public void SetDefaultTheme( string theme )
      {
      }

      public string GetCookie( string name )
      {
         string value;
         if ( cookies.TryGetValue(name, out value) )
            return value;
         HttpCookie cookie = HttpContext == null ? null : HttpContext.Request.Cookies[name];
         return cookie == null ? "" : cookie.Value;
      }

      public short SetCookie( string name, string value, string path, DateTime expires, string domain, short secure )
      {
         cookies[name] = value;
         if ( HttpContext != null )
         {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Secure = secure != 0;
            if ( !string.IsNullOrEmpty(path) )
               cookie.Path = path;
            if ( expires != DateTime.MinValue )
               cookie.Expires = expires;
            if ( !string.IsNullOrEmpty(domain) )
               cookie.Domain = domain;
            HttpContext.Response.AppendCookie(cookie);
         }
         return 0;
      }

      public int GetHttpSecure( )
      {
         return HttpContext != null && HttpContext.Request.IsSecureConnection ? 1 : 0;
      }

      public IGxDataStore GetDataStore( string name )
      {
         IGxDataStore dataStore;
         if ( !dataStores.TryGetValue(name, out dataStore) )
         {
            dataStore = new GxDataStore(name, GetPhysicalPath());
            dataStores[name] = dataStore;
         }
         return dataStore;
      }

      // The submitted run must not touch the caller's request, which may have ended by then.
      public void SetSubmitInitialConfig( IGxContext context )
      {
         physicalPath = context.GetPhysicalPath();
         session = ((GxSession)context.GetSession()).Copy();
         HttpContext = null;
      }

      public bool WillRedirect( )
      {
         return !string.IsNullOrEmpty(wjLoc);
      }

      public void Redirect( string url )
      {
         if ( HttpContext != null )
            HttpContext.Response.Redirect(url, false);
      }

      public string GetPhysicalPath( )
      {
         if ( physicalPath == null )
            physicalPath = HttpContext != null ? HttpContext.Request.PhysicalApplicationPath : AppDomain.CurrentDomain.BaseDirectory;
         return physicalPath;
      }

      public IGxSession GetSession( )
      {
         if ( session == null )
            session = HttpContext != null && HttpContext.Session != null ? new GxSession(HttpContext.Session) : new GxSession();
         return session;
      }

      public bool isAjaxRequest( )
      {
         return HttpContext != null && HttpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest";
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore dataStore in dataStores.Values )
            dataStore.Close();
      }
   }
}
