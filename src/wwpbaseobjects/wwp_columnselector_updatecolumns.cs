/*
 * Carries a saved column layout over to a newly built column selector. execute takes the old and
 * new selectors by ref, and executePrivate compares every new column with every old one, changing
 * the new selector in place. Both references are handed back.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   public class wwp_columnselector_updatecolumns : GXProcedure
   {
      public wwp_columnselector_updatecolumns( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref SdtWWPColumnsSelector aP0_OldColumnsSelector ,
                           ref SdtWWPColumnsSelector aP1_ColumnsSelector )
      {
         this.AV8OldColumnsSelector = aP0_OldColumnsSelector;
         this.AV9ColumnsSelector = aP1_ColumnsSelector;
         initialize();
         executePrivate();
         aP0_OldColumnsSelector=this.AV8OldColumnsSelector;
         aP1_ColumnsSelector=this.AV9ColumnsSelector;
      }

      // A column takes the visibility and order of its namesake in the old selector; old columns
      // without a namesake drop out.
      void executePrivate( )
      {
         foreach ( SdtWWPColumnsSelector_Column AV10Column in AV9ColumnsSelector.gxTpr_Columns )
         {
            foreach ( SdtWWPColumnsSelector_Column AV11OldColumn in AV8OldColumnsSelector.gxTpr_Columns )
            {
               // The inner loop does not stop at a match, so if the old selector has two columns
               // of one name, the later one's settings win. Example: old A (hidden, order 2) and
               // new A (visible, order 1) end as A hidden, order 2. A new column with no namesake
               // keeps what it was built with.
               if ( StringUtil.StrCmp(AV11OldColumn.gxTpr_Columnname, AV10Column.gxTpr_Columnname) == 0 )
               {
                  AV10Column.gxTpr_Isvisible = AV11OldColumn.gxTpr_Isvisible;
                  AV10Column.gxTpr_Order = AV11OldColumn.gxTpr_Order;
               }
            }
         }
         cleanup();
      }

      private SdtWWPColumnsSelector AV8OldColumnsSelector ;
      private SdtWWPColumnsSelector AV9ColumnsSelector ;
   }

}
