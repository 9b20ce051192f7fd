/*
 * Hands back a new, empty SdtWWPContext through its out parameter. initialize creates the object
 * and executePrivate only calls cleanup, so nothing is loaded into it.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loadwwpcontext : GXProcedure
   {
      public loadwwpcontext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtWWPContext aP0_WWPContext )
      {
         initialize();
         executePrivate();
         aP0_WWPContext=this.AV8WWPContext;
      }

      void executePrivate( )
      {
         cleanup();
      }

      public override void initialize( )
      {
         AV8WWPContext = new SdtWWPContext(context);
      }

      private SdtWWPContext AV8WWPContext ;
   }

}
