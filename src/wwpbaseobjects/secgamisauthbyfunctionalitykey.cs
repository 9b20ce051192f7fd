/*
 * Answers whether the signed-in user holds a functionality key. It passes the key to
 * GAMUser.checkpermission and returns that result through the out bool, with no checks of its own
 * on the key.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Security;
namespace GeneXus.Programs.wwpbaseobjects {
   public class secgamisauthbyfunctionalitykey : GXProcedure
   {
      public secgamisauthbyfunctionalitykey( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_SecurityKey ,
                           out bool aP1_IsAuthorized )
      {
         this.AV8SecurityKey = aP0_SecurityKey;
         this.AV9IsAuthorized = false ;
         initialize();
         executePrivate();
         aP1_IsAuthorized=this.AV9IsAuthorized;
      }

      void executePrivate( )
      {
         AV9IsAuthorized = GAMUser.checkpermission(AV8SecurityKey);
         cleanup();
      }

      private bool AV9IsAuthorized ;
      private string AV8SecurityKey ;
   }

}
