/*
 * Returns a grid state, stored as XML text, for a key by delegating to loaduserkeyvalue: the
 * session's value first, else the signed-in user's stored row. It returns through executeUdp, not
 * through an out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loadgridstate : GXProcedure
   {
      public loadgridstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public string executeUdp( string aP0_GridStateKey )
      {
         this.AV8GridStateKey = aP0_GridStateKey;
         this.AV9GridStateXML = "" ;
         initialize();
         executePrivate();
         return AV9GridStateXML ;
      }

      void executePrivate( )
      {
         AV9GridStateXML = new loaduserkeyvalue(context).executeUdp(  AV8GridStateKey);
         cleanup();
      }

      private string AV8GridStateKey ;
      private string AV9GridStateXML ;
   }

}
