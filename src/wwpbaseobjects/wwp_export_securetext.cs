/*
 * Prepares a text for an exported cell. The "<#Empty#>" marker becomes "(Empty)", a leading =, +,
 * - or @ gets an apostrophe in front, and the result returns through the out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   public class wwp_export_securetext : GXProcedure
   {
      public wwp_export_securetext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Text ,
                           out string aP1_SecureText )
      {
         this.AV8Text = aP0_Text;
         this.AV9SecureText = "" ;
         initialize();
         executePrivate();
         aP1_SecureText=this.AV9SecureText;
      }

      // A text that a spreadsheet would take as a formula gets a quote in front.
      void executePrivate( )
      {
         AV9SecureText = AV8Text;
         // The marker test runs first, and "(Empty)" starts with none of the four characters, so
         // it is never prefixed.
         if ( StringUtil.StrCmp(AV9SecureText, "<#Empty#>") == 0 )
         {
            AV9SecureText = "(Empty)";
         }
         // Substring counts positions from 1, so this tests only the first character: "-5" becomes
         // "'-5" and "=SUM(A1)" becomes "'=SUM(A1)", while "a=b" is unchanged.
         if ( ( StringUtil.StrCmp(StringUtil.Substring( AV9SecureText, 1, 1), "=") == 0 ) || ( StringUtil.StrCmp(StringUtil.Substring( AV9SecureText, 1, 1), "+") == 0 ) || ( StringUtil.StrCmp(StringUtil.Substring( AV9SecureText, 1, 1), "-") == 0 ) || ( StringUtil.StrCmp(StringUtil.Substring( AV9SecureText, 1, 1), "@") == 0 ) )
         {
            AV9SecureText = "'" + AV9SecureText;
         }
         cleanup();
      }

      private string AV8Text ;
      private string AV9SecureText ;
   }

}
