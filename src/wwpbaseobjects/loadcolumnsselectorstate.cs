/*
 * Reads a user's saved column-selector state by handing the key to loaduserkeyvalue, which tries
 * the session first and then the stored UserCustomizations row. The value comes back through the
 * out string and is blank when neither source holds one.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loadcolumnsselectorstate : GXProcedure
   {
      public loadcolumnsselectorstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_UserKey ,
                           out string aP1_UserCustomValue )
      {
         this.AV8UserKey = aP0_UserKey;
         this.AV9UserCustomValue = "" ;
         initialize();
         executePrivate();
         aP1_UserCustomValue=this.AV9UserCustomValue;
      }

      void executePrivate( )
      {
         AV9UserCustomValue = new loaduserkeyvalue(context).executeUdp(  AV8UserKey);
         cleanup();
      }

      private string AV8UserKey ;
      private string AV9UserCustomValue ;
   }

}
