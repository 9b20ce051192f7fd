/*
 * Looks up a per-user customization value by key, first in the web session and then in the
 * UserCustomizations table. executeUdp stores the key, calls initialize to build the data-store
 * provider around cursor P00UK2, then runs executePrivate and returns the value.
 * loaduserkeyvalue__default supplies the cursor's SQL and copies its single column into the
 * one-element buffer that initialize gave the provider, and executePrivate reads that buffer after
 * a fetch.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Security;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loaduserkeyvalue : GXProcedure
   {
      public loaduserkeyvalue( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public string executeUdp( string aP0_UserCustomizationsKey )
      {
         this.AV8UserCustomizationsKey = aP0_UserCustomizationsKey;
         this.AV9UserCustomizationsValue = "" ;
         initialize();
         executePrivate();
         return AV9UserCustomizationsValue ;
      }

      /// <summary>
      /// The session's value under the key comes first; without one, the signed-in user's saved value.
      /// </summary>
      void executePrivate( )
      {
         AV9UserCustomizationsValue = context.GetSession().Get(AV8UserCustomizationsKey);
         // RTrim makes an all-blank session value count as missing, so "   " falls through to the
         // table lookup.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV9UserCustomizationsValue)) )
         {
            AV10UserCustomizationsId = GAMUser.getid();
            pr_default.execute(0, new Object[] {AV10UserCustomizationsId, AV8UserCustomizationsKey});
            // Status 101 means no row was fetched; the value then stays as the session gave it,
            // because it is overwritten only on a hit.
            if ( pr_default.getStatus(0) != 101 )
            {
               AV9UserCustomizationsValue = P00UK2_A3UserCustomizationsValue[0];
            }
            // Only the first fetched row is read, so with two rows for one user id and key the
            // result is whichever the query returns first.
            pr_default.close(0);
         }
         cleanup();
      }

      public override void initialize( )
      {
         AV10UserCustomizationsId = "";
         P00UK2_A3UserCustomizationsValue = new string[] {""} ;
         // The array passed here is the same one that getResults fills for cursor 0, which is how
         // P00UK2_A3UserCustomizationsValue[0] sees each fetched value.
         pr_default = new DataStoreProvider(context, new GeneXus.Programs.wwpbaseobjects.loaduserkeyvalue__default(),
            new Object[][] {
                new Object[] {
               P00UK2_A3UserCustomizationsValue
               }
            }
         );
      }

      private string AV8UserCustomizationsKey ;
      private string AV9UserCustomizationsValue ;
      private string AV10UserCustomizationsId ;
      private IDataStoreProvider pr_default ;
      private string[] P00UK2_A3UserCustomizationsValue ;
   }

   public class loaduserkeyvalue__default : DataStoreHelperBase
   {
      public override string getDataStoreName( )
      {
         return "Default";
      }

      public override CursorDef[] getCursors( )
      {
         return new CursorDef[] {
             new CursorDef("P00UK2", "SELECT UserCustomizationsValue FROM UserCustomizations WHERE UserCustomizationsId = ? and UserCustomizationsKey = ?")
         };
      }

      public override void getResults( int cursor ,
                                       IFieldGetter rslt ,
                                       Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  return;
         }
      }

   }

}
