// Plain stand-in for GAM, the sign-in service, which is not rebuilt here. The signed-in user and the
// functionality keys that user holds come from the settings "GAM-UserId" and
// "GAM-FunctionalityKeys" (comma-separated); with no setting nothing is granted.
using System;
using System.Configuration;
using System.Linq;

namespace GeneXus.Security
{
   public static class GAMUser
   {
      public static string getid( )
      {
         return ConfigurationManager.AppSettings["GAM-UserId"] ?? "";
      }

      public static bool checkpermission( string functionalityKey )
      {
         string keys = ConfigurationManager.AppSettings["GAM-FunctionalityKeys"] ?? "";
         return getid() != "" && keys.Split(',').Select(key => key.Trim()).Contains(functionalityKey);
      }
   }
}
