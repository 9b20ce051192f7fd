/*
 * Writes the AgenteKVPS rows that match a saved grid state to a semicolon-separated CSV file and
 * returns that file in the HTTP response. After an authorization check, executePrivate runs fixed
 * steps: open a randomly named file; read the column filters, up to three dynamic filters and the
 * sort order; write a title line for the visible columns; stream each query row into the file;
 * then close the file and attach it. agentekvpswwexportcsv__acta builds the query's WHERE and
 * ORDER BY and flags the positional parameters it leaves unused. The steps share instance fields,
 * and a file error sets returnInSub so every caller returns at once.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Cryptography;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Mail;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Security;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Programs.wwpbaseobjects;
namespace GeneXus.Programs {
   /// <summary>
   /// Web procedure that runs in three ways: as an HTTP entry point (webExecute), inside a caller's
   /// context (execute), or on a separate instance through executeSubmit. It needs session state
   /// because the grid state and the column selection are both read from the session.
   /// </summary>
   public class agentekvpswwexportcsv : GXWebProcedure, System.Web.SessionState.IRequiresSessionState
   {
      /// <summary>
      /// HTTP entry point. It makes sure a GX_SESSION_ID cookie exists, derives GXKey from it,
      /// reads the first request parameter once, and runs the export only when no web error is
      /// recorded. cleanup runs at the end whether or not the export ran.
      /// </summary>
      public override void webExecute( )
      {
         context.SetDefaultTheme("WorkWithPlusTheme");
         initialize();
         // When the request has no session cookie, or only blanks, a new cookie is set to the
         // encryption key encrypted with the server key, so the decryption below has a value to
         // work on.
         if ( string.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
         {
            GXCookieAux = context.SetCookie( "GX_SESSION_ID", Encrypt64( GeneXus.Encryption.Crypto.GetEncryptionKey( ), GeneXus.Encryption.Crypto.GetServerKey( )), "", DateTime.MinValue, "", (short)(context.GetHttpSecure( )));
         }
         GXKey = Decrypt64( context.GetCookie( "GX_SESSION_ID"), GeneXus.Encryption.Crypto.GetServerKey( )) ;
         // Parameters are read only when none have been taken yet. gxfirstwebparm and
         // toggleJsOutput are stored here, but the export steps do not read them.
         if ( nGotPars == 0 )
         {
            entryPointCalled = false;
            gxfirstwebparm = GetNextPar( );
            toggleJsOutput = isJsOutputEnabled( );
         }
         // A nonzero GxWebError skips the export, but cleanup below still runs.
         if ( GxWebError == 0 )
         {
            executePrivate();
         }
         cleanup();
      }

      /// <summary>
      /// Stand-alone constructor. It creates its own context, loads the configured data stores and
      /// marks the instance IsMain, so cleanup also closes the context's connections. Five data
      /// stores are looked up by name, but the export queries only Acta, through pr_acta.
      /// </summary>
      public agentekvpswwexportcsv( )
      {
         context = new GeneXus.Application.GxContext( );
         DataStoreUtil.LoadDataStores(context);
         dsEvvorioReport = context.GetDataStore("EvvorioReport");
         dsAzure = context.GetDataStore("Azure");
         dsActa = context.GetDataStore("Acta");
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Constructor for calls from another program. The caller's context, with its connections and
      /// session, is shared. IsMain is false, so cleanup leaves those connections open for the
      /// caller. Unlike the stand-alone constructor, it does not set the default theme.
      /// </summary>
      public agentekvpswwexportcsv( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsEvvorioReport = context.GetDataStore("EvvorioReport");
         dsAzure = context.GetDataStore("Azure");
         dsActa = context.GetDataStore("Acta");
         dsGAM = context.GetDataStore("GAM");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// In-process entry point. initialize must run before executePrivate because it creates the
      /// file, grid state, column selector and Acta cursor that every step uses.
      /// </summary>
      public void execute( )
      {
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the export on a new stand-alone instance. That copy takes the current context's
      /// submit configuration, is initialized, and is passed as state to executePrivateCatch
      /// through Submit, so the work happens on the copy and not on this instance.
      /// </summary>
      public void executeSubmit( )
      {
         agentekvpswwexportcsv objagentekvpswwexportcsv;
         objagentekvpswwexportcsv = new agentekvpswwexportcsv();
         objagentekvpswwexportcsv.context.SetSubmitInitialConfig(context);
         objagentekvpswwexportcsv.initialize();
         Submit( executePrivateCatch,objagentekvpswwexportcsv);
      }

      void executePrivateCatch( object stateInfo )
      {
         // Any exception from the submitted run is written to the event log under "Design" and
         // then rethrown unchanged.
         try
         {
            ((agentekvpswwexportcsv)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog( "Design", e);
            throw;
         }
      }

      /// <summary>
      /// Runs the whole export only for an authorized user, in the order start, grid state, titles,
      /// data, end. After a file error a step has already sent the error text and set returnInSub,
      /// so executePrivate cleans up and returns without running the later steps. The order
      /// matters: the title step sorts and loads the column selector that the data step reuses, and
      /// the data step needs the filters read by the grid-state step.
      /// </summary>
      void executePrivate( )
      {
         // The authorization result comes back through an out parameter into the temporary
         // GXt_boolean1 and is then copied to AV8IsAuthorized. An unauthorized user gets no file
         // and no message from this code; only the redirect check and cleanup below run.
         GXt_boolean1 = AV8IsAuthorized;
         new GeneXus.Programs.wwpbaseobjects.secgamisauthbyfunctionalitykey(context ).execute(  "agentekvpsww_Execute", out  GXt_boolean1) ;
         AV8IsAuthorized = GXt_boolean1;
         if ( AV8IsAuthorized )
         {
            new GeneXus.Programs.wwpbaseobjects.loadwwpcontext(context ).execute( out  AV9WWPContext) ;
            /* Execute user subroutine: 'EXPORTSTART' */
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'LOADGRIDSTATE' */
            S201 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'PRINTCOLUMNTITLES' */
            S141 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'PRINTDATA' */
            S161 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
            /* Execute user subroutine: 'EXPORTEND' */
            S191 ();
            if ( returnInSub )
            {
               cleanup();
               if (true) return;
            }
         }
         // A pending redirect is carried out before cleanup, and wjLoc is cleared so the same
         // location is not used again.
         if (context.WillRedirect( ))
         {
            context.Redirect( context.wjLoc );
            context.wjLoc = "";
         }
         cleanup();
      }

      protected void S111( )
      {
         /* 'EXPORTSTART' Routine */
         returnInSub = false;
         // Builds the server-side file name from a random number. For example, a random value of
         // 0.4237 gives 4237 and the file AgenteKVPSWWExportCSV-4237.csv. Str with 8 digits and 0
         // decimals right-justifies the number, so Trim removes the leading spaces before it is
         // put into the name.
         AV14Random = (int)(NumberUtil.Random( )*10000);
         AV12Filename = "AgenteKVPSWWExportCSV-" + StringUtil.Trim( StringUtil.Str( (decimal)(AV14Random), 8, 0)) + ".csv";
         // The GxFile was created in initialize with the application's physical path. Create and
         // OpenWrite are each followed by THROWEXCEPTION, so an error in either one stops the
         // export before any line is written.
         AV11TextFile.Source = AV12Filename;
         AV11TextFile.Create();
         /* Execute user subroutine: 'THROWEXCEPTION' */
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
         // A failure to open the file for writing also ends the run through THROWEXCEPTION.
         AV11TextFile.OpenWrite("");
         /* Execute user subroutine: 'THROWEXCEPTION' */
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Copies up to three dynamic filters from the grid state into the variables for slots 1 to
      /// 3; items past the third are ignored, and the collection is 1-based. For each slot, the
      /// selector decides which value variable receives the value. A selector that matches none of
      /// the five names leaves the operator and values at their initial values, and the query then
      /// adds no condition for that slot.
      /// </summary>
      protected void S131( )
      {
         /* 'LOADDYNFILTERS' Routine */
         returnInSub = false;
         // Slot 1 has no enabled flag: the query always treats it as enabled and decides only by
         // its selector and value.
         if ( AV44GridState.gxTpr_Dynamicfilters.Count >= 1 )
         {
            AV42GridStateDynamicFilter = ((GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter)AV44GridState.gxTpr_Dynamicfilters.Item(1));
            AV31DynamicFiltersSelector1 = AV42GridStateDynamicFilter.gxTpr_Selected;
            if ( StringUtil.StrCmp(AV31DynamicFiltersSelector1, "AGENTECODIGO") == 0 )
            {
               AV32DynamicFiltersOperator1 = AV42GridStateDynamicFilter.gxTpr_Operator;
               // Numeric values are parsed with '.' as the decimal separator and truncated by the
               // cast, so "12.7" gives 12. A parsed value of 0 later means no condition for the
               // slot.
               AV58AgenteCodigo1 = (int)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
            }
            else if ( StringUtil.StrCmp(AV31DynamicFiltersSelector1, "AGENTELOCALID") == 0 )
            {
               AV32DynamicFiltersOperator1 = AV42GridStateDynamicFilter.gxTpr_Operator;
               AV59AgenteLocalId1 = AV42GridStateDynamicFilter.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV31DynamicFiltersSelector1, "MARCACODIGO") == 0 )
            {
               AV32DynamicFiltersOperator1 = AV42GridStateDynamicFilter.gxTpr_Operator;
               AV60MarcaCodigo1 = AV42GridStateDynamicFilter.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV31DynamicFiltersSelector1, "KVPSSERVICE") == 0 )
            {
               AV32DynamicFiltersOperator1 = AV42GridStateDynamicFilter.gxTpr_Operator;
               AV61KVPSService1 = AV42GridStateDynamicFilter.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV31DynamicFiltersSelector1, "MARCACARADVISOR") == 0 )
            {
               AV32DynamicFiltersOperator1 = AV42GridStateDynamicFilter.gxTpr_Operator;
               AV62MarcaCarAdvisor1 = (short)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
            }
            // This check is nested inside slot 1's, and slot 3 is nested inside slot 2's. So each
            // enabled flag is set only when the list has at least that many entries, and a later
            // slot is never read without the earlier ones.
            if ( AV44GridState.gxTpr_Dynamicfilters.Count >= 2 )
            {
               AV34DynamicFiltersEnabled2 = true;
               AV42GridStateDynamicFilter = ((GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter)AV44GridState.gxTpr_Dynamicfilters.Item(2));
               AV35DynamicFiltersSelector2 = AV42GridStateDynamicFilter.gxTpr_Selected;
               if ( StringUtil.StrCmp(AV35DynamicFiltersSelector2, "AGENTECODIGO") == 0 )
               {
                  AV36DynamicFiltersOperator2 = AV42GridStateDynamicFilter.gxTpr_Operator;
                  AV63AgenteCodigo2 = (int)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
               }
               else if ( StringUtil.StrCmp(AV35DynamicFiltersSelector2, "AGENTELOCALID") == 0 )
               {
                  AV36DynamicFiltersOperator2 = AV42GridStateDynamicFilter.gxTpr_Operator;
                  AV64AgenteLocalId2 = AV42GridStateDynamicFilter.gxTpr_Value;
               }
               else if ( StringUtil.StrCmp(AV35DynamicFiltersSelector2, "MARCACODIGO") == 0 )
               {
                  AV36DynamicFiltersOperator2 = AV42GridStateDynamicFilter.gxTpr_Operator;
                  AV65MarcaCodigo2 = AV42GridStateDynamicFilter.gxTpr_Value;
               }
               else if ( StringUtil.StrCmp(AV35DynamicFiltersSelector2, "KVPSSERVICE") == 0 )
               {
                  AV36DynamicFiltersOperator2 = AV42GridStateDynamicFilter.gxTpr_Operator;
                  AV66KVPSService2 = AV42GridStateDynamicFilter.gxTpr_Value;
               }
               else if ( StringUtil.StrCmp(AV35DynamicFiltersSelector2, "MARCACARADVISOR") == 0 )
               {
                  AV36DynamicFiltersOperator2 = AV42GridStateDynamicFilter.gxTpr_Operator;
                  AV67MarcaCarAdvisor2 = (short)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
               }
               if ( AV44GridState.gxTpr_Dynamicfilters.Count >= 3 )
               {
                  AV38DynamicFiltersEnabled3 = true;
                  AV42GridStateDynamicFilter = ((GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter)AV44GridState.gxTpr_Dynamicfilters.Item(3));
                  AV39DynamicFiltersSelector3 = AV42GridStateDynamicFilter.gxTpr_Selected;
                  if ( StringUtil.StrCmp(AV39DynamicFiltersSelector3, "AGENTECODIGO") == 0 )
                  {
                     AV40DynamicFiltersOperator3 = AV42GridStateDynamicFilter.gxTpr_Operator;
                     AV68AgenteCodigo3 = (int)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
                  }
                  else if ( StringUtil.StrCmp(AV39DynamicFiltersSelector3, "AGENTELOCALID") == 0 )
                  {
                     AV40DynamicFiltersOperator3 = AV42GridStateDynamicFilter.gxTpr_Operator;
                     AV69AgenteLocalId3 = AV42GridStateDynamicFilter.gxTpr_Value;
                  }
                  else if ( StringUtil.StrCmp(AV39DynamicFiltersSelector3, "MARCACODIGO") == 0 )
                  {
                     AV40DynamicFiltersOperator3 = AV42GridStateDynamicFilter.gxTpr_Operator;
                     AV70MarcaCodigo3 = AV42GridStateDynamicFilter.gxTpr_Value;
                  }
                  else if ( StringUtil.StrCmp(AV39DynamicFiltersSelector3, "KVPSSERVICE") == 0 )
                  {
                     AV40DynamicFiltersOperator3 = AV42GridStateDynamicFilter.gxTpr_Operator;
                     AV71KVPSService3 = AV42GridStateDynamicFilter.gxTpr_Value;
                  }
                  else if ( StringUtil.StrCmp(AV39DynamicFiltersSelector3, "MARCACARADVISOR") == 0 )
                  {
                     AV40DynamicFiltersOperator3 = AV42GridStateDynamicFilter.gxTpr_Operator;
                     AV72MarcaCarAdvisor3 = (short)(NumberUtil.Val( AV42GridStateDynamicFilter.gxTpr_Value, "."));
                  }
               }
            }
         }
      }

      /// <summary>
      /// Builds and writes the header line. The column selector comes from the session when one is
      /// stored there, otherwise from LOADCOLUMNSSELECTOR. Either way it is sorted by Order before
      /// use, and PRINTDATA walks the same sorted list, so titles and values stay in the same
      /// column order.
      /// </summary>
      protected void S141( )
      {
         /* 'PRINTCOLUMNTITLES' Routine */
         returnInSub = false;
         AV15TextFileLine = "";
         // An empty session entry falls back to the default column list, merged with any stored
         // layout.
         if ( StringUtil.StrCmp(AV20Session.Get("AgenteKVPSWWColumnsSelector"), "") != 0 )
         {
            AV19ColumnsSelectorXML = AV20Session.Get("AgenteKVPSWWColumnsSelector");
            AV16ColumnsSelector.FromXml(AV19ColumnsSelectorXML, null, "", "");
         }
         else
         {
            /* Execute user subroutine: 'LOADCOLUMNSSELECTOR' */
            S151 ();
            if ( returnInSub )
            {
               returnInSub = true;
               if (true) return;
            }
         }
         AV16ColumnsSelector.gxTpr_Columns.Sort("Order");
         AV77GXV1 = 1;
         while ( AV77GXV1 <= AV16ColumnsSelector.gxTpr_Columns.Count )
         {
            AV18ColumnsSelector_Column = ((GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column)AV16ColumnsSelector.gxTpr_Columns.Item(AV77GXV1));
            if ( AV18ColumnsSelector_Column.gxTpr_Isvisible )
            {
               // Each visible title is prefixed with ';', and any ';' inside a title becomes ',',
               // so one title cannot split into two columns. For example, the visible titles Pais
               // and Sales give ";Pais;Sales".
               AV15TextFileLine = AV15TextFileLine + ";" + StringUtil.StringReplace( AV18ColumnsSelector_Column.gxTpr_Displayname, ";", ",");
            }
            AV77GXV1 = (int)(AV77GXV1+1);
         }
         // Substring from position 2 drops the leading ';' because positions start at 1, so
         // ";Pais;Sales" becomes "Pais;Sales". When no column is visible the line stays empty and
         // no header line is written.
         if ( StringUtil.Len( AV15TextFileLine) > 0 )
         {
            AV11TextFile.WriteLine(StringUtil.Substring( AV15TextFileLine, 2, -1));
         }
      }

      /// <summary>
      /// Runs the filtered query and writes one line per row. The filter values read from the grid
      /// state are first copied into the AV79 to AV115 variables, which are the values handed to
      /// the query. The dynParam list is passed to getDynamicStatement in the order its casts
      /// expect, and the execute list supplies the fifty positional values the SQL may use.
      /// </summary>
      protected void S161( )
      {
         /* 'PRINTDATA' Routine */
         returnInSub = false;
         AV79Agentekvpswwds_1_dynamicfiltersselector1 = AV31DynamicFiltersSelector1;
         AV80Agentekvpswwds_2_dynamicfiltersoperator1 = AV32DynamicFiltersOperator1;
         AV81Agentekvpswwds_3_agentecodigo1 = AV58AgenteCodigo1;
         AV82Agentekvpswwds_4_agentelocalid1 = AV59AgenteLocalId1;
         AV83Agentekvpswwds_5_marcacodigo1 = AV60MarcaCodigo1;
         AV84Agentekvpswwds_6_kvpsservice1 = AV61KVPSService1;
         AV85Agentekvpswwds_7_marcacaradvisor1 = AV62MarcaCarAdvisor1;
         AV86Agentekvpswwds_8_dynamicfiltersenabled2 = AV34DynamicFiltersEnabled2;
         AV87Agentekvpswwds_9_dynamicfiltersselector2 = AV35DynamicFiltersSelector2;
         AV88Agentekvpswwds_10_dynamicfiltersoperator2 = AV36DynamicFiltersOperator2;
         AV89Agentekvpswwds_11_agentecodigo2 = AV63AgenteCodigo2;
         AV90Agentekvpswwds_12_agentelocalid2 = AV64AgenteLocalId2;
         AV91Agentekvpswwds_13_marcacodigo2 = AV65MarcaCodigo2;
         AV92Agentekvpswwds_14_kvpsservice2 = AV66KVPSService2;
         AV93Agentekvpswwds_15_marcacaradvisor2 = AV67MarcaCarAdvisor2;
         AV94Agentekvpswwds_16_dynamicfiltersenabled3 = AV38DynamicFiltersEnabled3;
         AV95Agentekvpswwds_17_dynamicfiltersselector3 = AV39DynamicFiltersSelector3;
         AV96Agentekvpswwds_18_dynamicfiltersoperator3 = AV40DynamicFiltersOperator3;
         AV97Agentekvpswwds_19_agentecodigo3 = AV68AgenteCodigo3;
         AV98Agentekvpswwds_20_agentelocalid3 = AV69AgenteLocalId3;
         AV99Agentekvpswwds_21_marcacodigo3 = AV70MarcaCodigo3;
         AV100Agentekvpswwds_22_kvpsservice3 = AV71KVPSService3;
         AV101Agentekvpswwds_23_marcacaradvisor3 = AV72MarcaCarAdvisor3;
         AV102Agentekvpswwds_24_tftbcountry = AV46TFtbCountry;
         AV103Agentekvpswwds_25_tftbcountry_sel = AV47TFtbCountry_Sel;
         AV104Agentekvpswwds_26_tfagentecodigo = AV48TFAgenteCodigo;
         AV105Agentekvpswwds_27_tfagentecodigo_to = AV49TFAgenteCodigo_To;
         AV106Agentekvpswwds_28_tfagentelocalid = AV50TFAgenteLocalId;
         AV107Agentekvpswwds_29_tfagentelocalid_sel = AV51TFAgenteLocalId_Sel;
         AV108Agentekvpswwds_30_tfmarcacodigo = AV52TFMarcaCodigo;
         AV109Agentekvpswwds_31_tfmarcacodigo_sel = AV53TFMarcaCodigo_Sel;
         AV110Agentekvpswwds_32_tfkvpssales = AV54TFKVPSSales;
         AV111Agentekvpswwds_33_tfkvpssales_sel = AV55TFKVPSSales_Sel;
         AV112Agentekvpswwds_34_tfkvpsservice = AV56TFKVPSService;
         AV113Agentekvpswwds_35_tfkvpsservice_sel = AV57TFKVPSService_Sel;
         AV114Agentekvpswwds_36_tfmarcacaradvisor = AV73TFMarcaCarAdvisor;
         AV115Agentekvpswwds_37_tfmarcacaradvisor_to = AV74TFMarcaCarAdvisor_To;
         // The constraint list has 46 entries, in the order conditional_P00CH2 declares its
         // parameters; here each _sel value comes before its pattern. The A fields and the two
         // sort settings are passed as well, and the sort settings choose the ORDER BY.
         pr_acta.dynParam(0, new Object[]{ new Object[]{
                                              AV79Agentekvpswwds_1_dynamicfiltersselector1 ,
                                              AV80Agentekvpswwds_2_dynamicfiltersoperator1 ,
                                              AV81Agentekvpswwds_3_agentecodigo1 ,
                                              AV82Agentekvpswwds_4_agentelocalid1 ,
                                              AV83Agentekvpswwds_5_marcacodigo1 ,
                                              AV84Agentekvpswwds_6_kvpsservice1 ,
                                              AV85Agentekvpswwds_7_marcacaradvisor1 ,
                                              AV86Agentekvpswwds_8_dynamicfiltersenabled2 ,
                                              AV87Agentekvpswwds_9_dynamicfiltersselector2 ,
                                              AV88Agentekvpswwds_10_dynamicfiltersoperator2 ,
                                              AV89Agentekvpswwds_11_agentecodigo2 ,
                                              AV90Agentekvpswwds_12_agentelocalid2 ,
                                              AV91Agentekvpswwds_13_marcacodigo2 ,
                                              AV92Agentekvpswwds_14_kvpsservice2 ,
                                              AV93Agentekvpswwds_15_marcacaradvisor2 ,
                                              AV94Agentekvpswwds_16_dynamicfiltersenabled3 ,
                                              AV95Agentekvpswwds_17_dynamicfiltersselector3 ,
                                              AV96Agentekvpswwds_18_dynamicfiltersoperator3 ,
                                              AV97Agentekvpswwds_19_agentecodigo3 ,
                                              AV98Agentekvpswwds_20_agentelocalid3 ,
                                              AV99Agentekvpswwds_21_marcacodigo3 ,
                                              AV100Agentekvpswwds_22_kvpsservice3 ,
                                              AV101Agentekvpswwds_23_marcacaradvisor3 ,
                                              AV103Agentekvpswwds_25_tftbcountry_sel ,
                                              AV102Agentekvpswwds_24_tftbcountry ,
                                              AV104Agentekvpswwds_26_tfagentecodigo ,
                                              AV105Agentekvpswwds_27_tfagentecodigo_to ,
                                              AV107Agentekvpswwds_29_tfagentelocalid_sel ,
                                              AV106Agentekvpswwds_28_tfagentelocalid ,
                                              AV109Agentekvpswwds_31_tfmarcacodigo_sel ,
                                              AV108Agentekvpswwds_30_tfmarcacodigo ,
                                              AV111Agentekvpswwds_33_tfkvpssales_sel ,
                                              AV110Agentekvpswwds_32_tfkvpssales ,
                                              AV113Agentekvpswwds_35_tfkvpsservice_sel ,
                                              AV112Agentekvpswwds_34_tfkvpsservice ,
                                              AV114Agentekvpswwds_36_tfmarcacaradvisor ,
                                              AV115Agentekvpswwds_37_tfmarcacaradvisor_to ,
                                              A1212AgenteCodigo ,
                                              A1213AgenteLocalId ,
                                              A1020MarcaCodigo ,
                                              A1266KVPSService ,
                                              A1276MarcaCarAdvisor ,
                                              A1tbCountry ,
                                              A1265KVPSSales ,
                                              AV29OrderedBy ,
                                              AV30OrderedDsc } ,
                                              new int[]{
                                              2, 3, 2, 10, 2, 3, 2, 10, 2, 3, 2, 3, 3, 2, 2, 3, 10, 2, 10, 10, 2, 10
                                              }
         });
         // Text filters become LIKE patterns. AgenteLocalId values get one '%' appended, so "ABC"
         // becomes "ABC%". RTrim first removes trailing blanks so they do not end up in front of
         // the wildcard.
         lV82Agentekvpswwds_4_agentelocalid1 = StringUtil.Concat( StringUtil.RTrim( AV82Agentekvpswwds_4_agentelocalid1), "%", "");
         // Fixed-width codes are padded with '%' up to their column width: 2 for MarcaCodigo, 10
         // for KVPSSales and KVPSService, 3 for tbCountry. For example, "A" becomes "A%" and "SV"
         // becomes "SV" followed by eight '%'. A value already at full width gets no wildcard, so
         // the LIKE then matches only that exact code.
         lV83Agentekvpswwds_5_marcacodigo1 = StringUtil.PadR( StringUtil.RTrim( AV83Agentekvpswwds_5_marcacodigo1), 2, "%");
         lV84Agentekvpswwds_6_kvpsservice1 = StringUtil.PadR( StringUtil.RTrim( AV84Agentekvpswwds_6_kvpsservice1), 10, "%");
         lV90Agentekvpswwds_12_agentelocalid2 = StringUtil.Concat( StringUtil.RTrim( AV90Agentekvpswwds_12_agentelocalid2), "%", "");
         lV91Agentekvpswwds_13_marcacodigo2 = StringUtil.PadR( StringUtil.RTrim( AV91Agentekvpswwds_13_marcacodigo2), 2, "%");
         lV92Agentekvpswwds_14_kvpsservice2 = StringUtil.PadR( StringUtil.RTrim( AV92Agentekvpswwds_14_kvpsservice2), 10, "%");
         lV98Agentekvpswwds_20_agentelocalid3 = StringUtil.Concat( StringUtil.RTrim( AV98Agentekvpswwds_20_agentelocalid3), "%", "");
         lV99Agentekvpswwds_21_marcacodigo3 = StringUtil.PadR( StringUtil.RTrim( AV99Agentekvpswwds_21_marcacodigo3), 2, "%");
         lV100Agentekvpswwds_22_kvpsservice3 = StringUtil.PadR( StringUtil.RTrim( AV100Agentekvpswwds_22_kvpsservice3), 10, "%");
         lV102Agentekvpswwds_24_tftbcountry = StringUtil.PadR( StringUtil.RTrim( AV102Agentekvpswwds_24_tftbcountry), 3, "%");
         lV106Agentekvpswwds_28_tfagentelocalid = StringUtil.Concat( StringUtil.RTrim( AV106Agentekvpswwds_28_tfagentelocalid), "%", "");
         lV108Agentekvpswwds_30_tfmarcacodigo = StringUtil.PadR( StringUtil.RTrim( AV108Agentekvpswwds_30_tfmarcacodigo), 2, "%");
         lV110Agentekvpswwds_32_tfkvpssales = StringUtil.PadR( StringUtil.RTrim( AV110Agentekvpswwds_32_tfkvpssales), 10, "%");
         lV112Agentekvpswwds_34_tfkvpsservice = StringUtil.PadR( StringUtil.RTrim( AV112Agentekvpswwds_34_tfkvpsservice), 10, "%");
         // The fifty values follow the slot layout of conditional_P00CH2. Each dynamic slot takes
         // twelve: the agent code three times, each text pattern twice, and the advisor value
         // three times. Then come a pattern and a selected value for each text column filter, and
         // a from and a to value for each range. Values whose condition was not emitted are
         // flagged in the returned short array.
         pr_acta.execute(0, new Object[] {AV81Agentekvpswwds_3_agentecodigo1, AV81Agentekvpswwds_3_agentecodigo1, AV81Agentekvpswwds_3_agentecodigo1, lV82Agentekvpswwds_4_agentelocalid1, lV82Agentekvpswwds_4_agentelocalid1, lV83Agentekvpswwds_5_marcacodigo1, lV83Agentekvpswwds_5_marcacodigo1, lV84Agentekvpswwds_6_kvpsservice1, lV84Agentekvpswwds_6_kvpsservice1, AV85Agentekvpswwds_7_marcacaradvisor1, AV85Agentekvpswwds_7_marcacaradvisor1, AV85Agentekvpswwds_7_marcacaradvisor1, AV89Agentekvpswwds_11_agentecodigo2, AV89Agentekvpswwds_11_agentecodigo2, AV89Agentekvpswwds_11_agentecodigo2, lV90Agentekvpswwds_12_agentelocalid2, lV90Agentekvpswwds_12_agentelocalid2, lV91Agentekvpswwds_13_marcacodigo2, lV91Agentekvpswwds_13_marcacodigo2, lV92Agentekvpswwds_14_kvpsservice2, lV92Agentekvpswwds_14_kvpsservice2, AV93Agentekvpswwds_15_marcacaradvisor2, AV93Agentekvpswwds_15_marcacaradvisor2, AV93Agentekvpswwds_15_marcacaradvisor2, AV97Agentekvpswwds_19_agentecodigo3, AV97Agentekvpswwds_19_agentecodigo3, AV97Agentekvpswwds_19_agentecodigo3, lV98Agentekvpswwds_20_agentelocalid3, lV98Agentekvpswwds_20_agentelocalid3, lV99Agentekvpswwds_21_marcacodigo3, lV99Agentekvpswwds_21_marcacodigo3, lV100Agentekvpswwds_22_kvpsservice3, lV100Agentekvpswwds_22_kvpsservice3, AV101Agentekvpswwds_23_marcacaradvisor3, AV101Agentekvpswwds_23_marcacaradvisor3, AV101Agentekvpswwds_23_marcacaradvisor3, lV102Agentekvpswwds_24_tftbcountry, AV103Agentekvpswwds_25_tftbcountry_sel, AV104Agentekvpswwds_26_tfagentecodigo, AV105Agentekvpswwds_27_tfagentecodigo_to, lV106Agentekvpswwds_28_tfagentelocalid, AV107Agentekvpswwds_29_tfagentelocalid_sel, lV108Agentekvpswwds_30_tfmarcacodigo, AV109Agentekvpswwds_31_tfmarcacodigo_sel, lV110Agentekvpswwds_32_tfkvpssales, AV111Agentekvpswwds_33_tfkvpssales_sel, lV112Agentekvpswwds_34_tfkvpsservice, AV113Agentekvpswwds_35_tfkvpsservice_sel, AV114Agentekvpswwds_36_tfmarcacaradvisor, AV115Agentekvpswwds_37_tfmarcacaradvisor_to});
         // Each row is read into the one-element P00CH2 buffers and copied into the A fields. The
         // loop runs while the cursor status is not 101, and readNext advances after each written
         // line.
         while ( (pr_acta.getStatus(0) != 101) )
         {
            A1265KVPSSales = P00CH2_A1265KVPSSales[0];
            n1265KVPSSales = P00CH2_n1265KVPSSales[0];
            A1tbCountry = P00CH2_A1tbCountry[0];
            A1276MarcaCarAdvisor = P00CH2_A1276MarcaCarAdvisor[0];
            n1276MarcaCarAdvisor = P00CH2_n1276MarcaCarAdvisor[0];
            A1266KVPSService = P00CH2_A1266KVPSService[0];
            n1266KVPSService = P00CH2_n1266KVPSService[0];
            A1020MarcaCodigo = P00CH2_A1020MarcaCodigo[0];
            A1213AgenteLocalId = P00CH2_A1213AgenteLocalId[0];
            A1212AgenteCodigo = P00CH2_A1212AgenteCodigo[0];
            // The line and its column count are cleared for each row so that no values carry over
            // from the previous record.
            AV15TextFileLine = "";
            AV25VisibleColumnCount = 0;
            /* Execute user subroutine: 'BEFOREWRITELINE' */
            S172 ();
            // BEFOREWRITELINE only resets returnInSub, so this branch is not taken while the hook
            // stays as it is. If a hook ever sets returnInSub, the open cursor is closed before
            // leaving.
            if ( returnInSub )
            {
               pr_acta.close(0);
               returnInSub = true;
               if (true) return;
            }
            AV116GXV2 = 1;
            // Walks the column selector in the order sorted by PRINTCOLUMNTITLES, so each value
            // lands under its title. Hidden columns add nothing, not even a separator.
            while ( AV116GXV2 <= AV16ColumnsSelector.gxTpr_Columns.Count )
            {
               AV18ColumnsSelector_Column = ((GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column)AV16ColumnsSelector.gxTpr_Columns.Item(AV116GXV2));
               if ( AV18ColumnsSelector_Column.gxTpr_Isvisible )
               {
                  // A separator is put in front of every visible value but the first, even when
                  // the values before it are blank.
                  if ( AV25VisibleColumnCount > 0 )
                  {
                     AV15TextFileLine += ";";
                  }
                  // Text columns go through wwp_export_securetext after ';' is replaced by ','.
                  // Its out result replaces GXt_char2, so only the returned text is appended to
                  // the line.
                  if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "tbCountry") == 0 )
                  {
                     GXt_char2 = AV15TextFileLine;
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1tbCountry, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "AgenteCodigo") == 0 )
                  {
                     // Numbers do not go through wwp_export_securetext. Str with width 9 and no
                     // decimals right-justifies, so 42 is written as seven spaces followed by 42.
                     AV15TextFileLine += StringUtil.Str( (decimal)(A1212AgenteCodigo), 9, 0);
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "AgenteLocalId") == 0 )
                  {
                     GXt_char2 = AV15TextFileLine;
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1213AgenteLocalId, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "MarcaCodigo") == 0 )
                  {
                     GXt_char2 = AV15TextFileLine;
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1020MarcaCodigo, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "KVPSSales") == 0 )
                  {
                     GXt_char2 = AV15TextFileLine;
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1265KVPSSales, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "KVPSService") == 0 )
                  {
                     GXt_char2 = AV15TextFileLine;
                     new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  StringUtil.StringReplace( A1266KVPSService, ";", ","), out  GXt_char2) ;
                     AV15TextFileLine += GXt_char2;
                  }
                  else if ( StringUtil.StrCmp(AV18ColumnsSelector_Column.gxTpr_Columnname, "MarcaCarAdvisor") == 0 )
                  {
                     // Written with width 1 and no decimals. For this column and for KVPSSales and
                     // KVPSService, the null flags filled by getResults are not consulted when the
                     // line is built.
                     AV15TextFileLine += StringUtil.Str( (decimal)(A1276MarcaCarAdvisor), 1, 0);
                  }
                  // The count rises for every visible column, whether or not a name matched above.
                  // So a visible column with an unknown name still produces an empty field between
                  // separators.
                  AV25VisibleColumnCount = (long)(AV25VisibleColumnCount+1);
               }
               AV116GXV2 = (int)(AV116GXV2+1);
            }
            /* Execute user subroutine: 'AFTERWRITELINE' */
            S182 ();
            if ( returnInSub )
            {
               pr_acta.close(0);
               returnInSub = true;
               if (true) return;
            }
            // The line is written even when all its values are empty, so every fetched row gives
            // exactly one line. A row with no visible columns gives an empty line.
            AV11TextFile.WriteLine(AV15TextFileLine);
            pr_acta.readNext(0);
         }
         // The cursor is closed on normal completion, just as it is on the early returns above.
         pr_acta.close(0);
      }

      /// <summary>
      /// Closes the file and, when no error is recorded, attaches it to the response. The two
      /// headers are added only outside AJAX requests. The download name is always
      /// AgenteKVPSWWExportCSV.csv, whatever random name the file has on the server.
      /// </summary>
      protected void S191( )
      {
         /* 'EXPORTEND' Routine */
         returnInSub = false;
         // Closing first ends the writes before the file is handed to the response.
         AV11TextFile.Close();
         /* Execute user subroutine: 'THROWEXCEPTION' */
         S121 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
         if ( AV11TextFile.ErrCode == 0 )
         {
            if ( ! context.isAjaxRequest( ) )
            {
               AV28HttpResponse.AppendHeader("Content-Type", "text/csv");
            }
            if ( ! context.isAjaxRequest( ) )
            {
               AV28HttpResponse.AppendHeader("Content-Disposition", "attachment;filename=AgenteKVPSWWExportCSV.csv");
            }
            // AddFile gets the absolute path of the closed file, so the response body is the
            // content written by the earlier steps.
            AV28HttpResponse.AddFile(AV11TextFile.GetAbsoluteName());
         }
      }

      /// <summary>
      /// Shared error check, called after each file operation. On a nonzero ErrCode it clears the
      /// file name, closes the file, writes the file's error description as the response body, sets
      /// nUserReturn to 1, carries out any pending redirect, and sets returnInSub so every caller
      /// up to executePrivate stops. With ErrCode 0 it only resets returnInSub.
      /// </summary>
      protected void S121( )
      {
         /* 'THROWEXCEPTION' Routine */
         returnInSub = false;
         if ( AV11TextFile.ErrCode != 0 )
         {
            AV12Filename = "";
            AV13ErrorMessage = AV11TextFile.ErrDescription;
            AV11TextFile.Close();
            AV28HttpResponse.AddString(AV13ErrorMessage);
            context.nUserReturn = 1;
            if (context.WillRedirect( ))
            {
               context.Redirect( context.wjLoc );
               context.wjLoc = "";
            }
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Builds the default column list: seven columns, each visible, with its display title. A
      /// layout stored under "AgenteKVPSWWColumnsSelector" is then loaded and merged in through
      /// wwp_columnselector_updatecolumns, so a stored layout can change the defaults.
      /// </summary>
      protected void S151( )
      {
         /* 'LOADCOLUMNSSELECTOR' Routine */
         returnInSub = false;
         // A new selector replaces the one created in initialize, so any earlier content is
         // dropped before the defaults are added.
         AV16ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "tbCountry", "", "Pais", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "AgenteCodigo", "", "Agente Codigo", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "AgenteLocalId", "", "Agente", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "MarcaCodigo", "", "Marca Codigo", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "KVPSSales", "", "Sales", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "KVPSService", "", "Service", true, "") ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV16ColumnsSelector, "MarcaCarAdvisor", "", "Car Advisor", true, "") ;
         GXt_char2 = AV21UserCustomValue;
         new GeneXus.Programs.wwpbaseobjects.loadcolumnsselectorstate(context ).execute( "AgenteKVPSWWColumnsSelector", out  GXt_char2) ;
         AV21UserCustomValue = GXt_char2;
         // When no layout is stored, meaning the value is empty or blank, nothing is merged and
         // the defaults are used as they are.
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV21UserCustomValue)) )
         {
            AV17ColumnsSelectorAux.FromXml(AV21UserCustomValue, null, "", "");
            new GeneXus.Programs.wwpbaseobjects.wwp_columnselector_updatecolumns(context ).execute( ref  AV17ColumnsSelectorAux, ref  AV16ColumnsSelector) ;
         }
      }

      /// <summary>
      /// Loads the grid state from the session entry "AgenteKVPSWWGridState", or from stored state
      /// under the same key when that entry is empty. It then takes the sort order and the column
      /// filter values, and last the dynamic filters through LOADDYNFILTERS.
      /// </summary>
      protected void S201( )
      {
         /* 'LOADGRIDSTATE' Routine */
         returnInSub = false;
         if ( StringUtil.StrCmp(AV20Session.Get("AgenteKVPSWWGridState"), "") == 0 )
         {
            AV44GridState.FromXml(new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp(  "AgenteKVPSWWGridState"), null, "", "");
         }
         else
         {
            AV44GridState.FromXml(AV20Session.Get("AgenteKVPSWWGridState"), null, "", "");
         }
         AV29OrderedBy = AV44GridState.gxTpr_Orderedby;
         AV30OrderedDsc = AV44GridState.gxTpr_Ordereddsc;
         AV117GXV3 = 1;
         // Column filters are matched by name, and names not listed are skipped. A filter missing
         // from the state keeps its initial value: initialize sets both tbCountry filters to "CL",
         // so an export without a TFTBCOUNTRY_SEL entry returns only rows with tbCountry "CL".
         while ( AV117GXV3 <= AV44GridState.gxTpr_Filtervalues.Count )
         {
            AV45GridStateFilterValue = ((GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue)AV44GridState.gxTpr_Filtervalues.Item(AV117GXV3));
            if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFTBCOUNTRY") == 0 )
            {
               AV46TFtbCountry = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFTBCOUNTRY_SEL") == 0 )
            {
               AV47TFtbCountry_Sel = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFAGENTECODIGO") == 0 )
            {
               // Range filters read both Value and ValueTo. For example, Value "10" with ValueTo
               // "0" gives from 10 and to 0, and the query then applies only the lower bound,
               // because a bound of 0 adds no condition.
               AV48TFAgenteCodigo = (int)(NumberUtil.Val( AV45GridStateFilterValue.gxTpr_Value, "."));
               AV49TFAgenteCodigo_To = (int)(NumberUtil.Val( AV45GridStateFilterValue.gxTpr_Valueto, "."));
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFAGENTELOCALID") == 0 )
            {
               AV50TFAgenteLocalId = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFAGENTELOCALID_SEL") == 0 )
            {
               AV51TFAgenteLocalId_Sel = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFMARCACODIGO") == 0 )
            {
               AV52TFMarcaCodigo = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFMARCACODIGO_SEL") == 0 )
            {
               AV53TFMarcaCodigo_Sel = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFKVPSSALES") == 0 )
            {
               AV54TFKVPSSales = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFKVPSSALES_SEL") == 0 )
            {
               AV55TFKVPSSales_Sel = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFKVPSSERVICE") == 0 )
            {
               AV56TFKVPSService = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFKVPSSERVICE_SEL") == 0 )
            {
               AV57TFKVPSService_Sel = AV45GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV45GridStateFilterValue.gxTpr_Name, "TFMARCACARADVISOR") == 0 )
            {
               AV73TFMarcaCarAdvisor = (short)(NumberUtil.Val( AV45GridStateFilterValue.gxTpr_Value, "."));
               AV74TFMarcaCarAdvisor_To = (short)(NumberUtil.Val( AV45GridStateFilterValue.gxTpr_Valueto, "."));
            }
            AV117GXV3 = (int)(AV117GXV3+1);
         }
         /* Execute user subroutine: 'LOADDYNFILTERS' */
         S131 ();
         if ( returnInSub )
         {
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Per-row hook run before the line's values are built. It only resets returnInSub, so
      /// PRINTDATA does not stop here as written.
      /// </summary>
      protected void S172( )
      {
         /* 'BEFOREWRITELINE' Routine */
         returnInSub = false;
      }

      /// <summary>
      /// Per-row hook run after the values are built and before the line is written. It only resets
      /// returnInSub.
      /// </summary>
      protected void S182( )
      {
         /* 'AFTERWRITELINE' Routine */
         returnInSub = false;
      }

      /// <summary>
      /// Closes cursors, runs the base cleanup, and closes the context's connections only on a
      /// stand-alone instance (IsMain), then calls ExitApp. Both executePrivate and webExecute
      /// reach it.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         base.cleanup();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets every working field before a run and creates the file, session, grid-state,
      /// column-selector and response objects.
      /// </summary>
      public override void initialize( )
      {
         GXKey = "";
         gxfirstwebparm = "";
         AV9WWPContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPContext(context);
         AV12Filename = "";
         AV11TextFile = new GxFile(context.GetPhysicalPath());
         AV44GridState = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState(context);
         AV42GridStateDynamicFilter = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter(context);
         AV31DynamicFiltersSelector1 = "";
         AV59AgenteLocalId1 = "";
         AV60MarcaCodigo1 = "";
         AV61KVPSService1 = "";
         AV35DynamicFiltersSelector2 = "";
         AV64AgenteLocalId2 = "";
         AV65MarcaCodigo2 = "";
         AV66KVPSService2 = "";
         AV39DynamicFiltersSelector3 = "";
         AV69AgenteLocalId3 = "";
         AV70MarcaCodigo3 = "";
         AV71KVPSService3 = "";
         AV15TextFileLine = "";
         AV20Session = context.GetSession();
         AV19ColumnsSelectorXML = "";
         AV16ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV18ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV79Agentekvpswwds_1_dynamicfiltersselector1 = "";
         AV82Agentekvpswwds_4_agentelocalid1 = "";
         AV83Agentekvpswwds_5_marcacodigo1 = "";
         AV84Agentekvpswwds_6_kvpsservice1 = "";
         AV87Agentekvpswwds_9_dynamicfiltersselector2 = "";
         AV90Agentekvpswwds_12_agentelocalid2 = "";
         AV91Agentekvpswwds_13_marcacodigo2 = "";
         AV92Agentekvpswwds_14_kvpsservice2 = "";
         AV95Agentekvpswwds_17_dynamicfiltersselector3 = "";
         AV98Agentekvpswwds_20_agentelocalid3 = "";
         AV99Agentekvpswwds_21_marcacodigo3 = "";
         AV100Agentekvpswwds_22_kvpsservice3 = "";
         AV102Agentekvpswwds_24_tftbcountry = "";
         // Default column filter: unless the grid state supplies TFTBCOUNTRY and TFTBCOUNTRY_SEL
         // entries, the query compares tbCountry with "CL".
         AV46TFtbCountry = "CL";
         AV103Agentekvpswwds_25_tftbcountry_sel = "";
         AV47TFtbCountry_Sel = "CL";
         AV106Agentekvpswwds_28_tfagentelocalid = "";
         AV50TFAgenteLocalId = "";
         AV107Agentekvpswwds_29_tfagentelocalid_sel = "";
         AV51TFAgenteLocalId_Sel = "";
         AV108Agentekvpswwds_30_tfmarcacodigo = "";
         AV52TFMarcaCodigo = "";
         AV109Agentekvpswwds_31_tfmarcacodigo_sel = "";
         AV53TFMarcaCodigo_Sel = "";
         AV110Agentekvpswwds_32_tfkvpssales = "";
         AV54TFKVPSSales = "";
         AV111Agentekvpswwds_33_tfkvpssales_sel = "";
         AV55TFKVPSSales_Sel = "";
         AV112Agentekvpswwds_34_tfkvpsservice = "";
         AV56TFKVPSService = "";
         AV113Agentekvpswwds_35_tfkvpsservice_sel = "";
         AV57TFKVPSService_Sel = "";
         scmdbuf = "";
         lV82Agentekvpswwds_4_agentelocalid1 = "";
         lV83Agentekvpswwds_5_marcacodigo1 = "";
         lV84Agentekvpswwds_6_kvpsservice1 = "";
         lV90Agentekvpswwds_12_agentelocalid2 = "";
         lV91Agentekvpswwds_13_marcacodigo2 = "";
         lV92Agentekvpswwds_14_kvpsservice2 = "";
         lV98Agentekvpswwds_20_agentelocalid3 = "";
         lV99Agentekvpswwds_21_marcacodigo3 = "";
         lV100Agentekvpswwds_22_kvpsservice3 = "";
         lV102Agentekvpswwds_24_tftbcountry = "";
         lV106Agentekvpswwds_28_tfagentelocalid = "";
         lV108Agentekvpswwds_30_tfmarcacodigo = "";
         lV110Agentekvpswwds_32_tfkvpssales = "";
         lV112Agentekvpswwds_34_tfkvpsservice = "";
         A1213AgenteLocalId = "";
         A1020MarcaCodigo = "";
         A1266KVPSService = "";
         A1tbCountry = "";
         A1265KVPSSales = "";
         // Each buffer has one element because the cursor hands over one row at a time. The n
         // arrays receive the wasNull flags for KVPSSales, MarcaCarAdvisor and KVPSService.
         P00CH2_A1265KVPSSales = new string[] {""} ;
         P00CH2_n1265KVPSSales = new bool[] {false} ;
         P00CH2_A1tbCountry = new string[] {""} ;
         P00CH2_A1276MarcaCarAdvisor = new short[1] ;
         P00CH2_n1276MarcaCarAdvisor = new bool[] {false} ;
         P00CH2_A1266KVPSService = new string[] {""} ;
         P00CH2_n1266KVPSService = new bool[] {false} ;
         P00CH2_A1020MarcaCodigo = new string[] {""} ;
         P00CH2_A1213AgenteLocalId = new string[] {""} ;
         P00CH2_A1212AgenteCodigo = new int[1] ;
         AV28HttpResponse = new GeneXus.Http.Server.GxHttpResponse( context);
         AV13ErrorMessage = "";
         AV21UserCustomValue = "";
         GXt_char2 = "";
         AV17ColumnsSelectorAux = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV45GridStateFilterValue = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue(context);
         // The Acta provider gets the buffer arrays in the same order that getResults fills buf:
         // buf[0] is KVPSSales, buf[2] is tbCountry, and so on up to buf[9], which is
         // AgenteCodigo.
         pr_acta = new DataStoreProvider(context, new GeneXus.Programs.agentekvpswwexportcsv__acta(),
            new Object[][] {
                new Object[] {
               P00CH2_A1265KVPSSales, P00CH2_n1265KVPSSales, P00CH2_A1tbCountry, P00CH2_A1276MarcaCarAdvisor, P00CH2_n1276MarcaCarAdvisor, P00CH2_A1266KVPSService, P00CH2_n1266KVPSService, P00CH2_A1020MarcaCodigo, P00CH2_A1213AgenteLocalId, P00CH2_A1212AgenteCodigo
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short GXCookieAux ;
      private short nGotPars ;
      private short GxWebError ;
      private short AV32DynamicFiltersOperator1 ;
      private short AV62MarcaCarAdvisor1 ;
      private short AV36DynamicFiltersOperator2 ;
      private short AV67MarcaCarAdvisor2 ;
      private short AV40DynamicFiltersOperator3 ;
      private short AV72MarcaCarAdvisor3 ;
      private short AV80Agentekvpswwds_2_dynamicfiltersoperator1 ;
      private short AV85Agentekvpswwds_7_marcacaradvisor1 ;
      private short AV88Agentekvpswwds_10_dynamicfiltersoperator2 ;
      private short AV93Agentekvpswwds_15_marcacaradvisor2 ;
      private short AV96Agentekvpswwds_18_dynamicfiltersoperator3 ;
      private short AV101Agentekvpswwds_23_marcacaradvisor3 ;
      private short AV114Agentekvpswwds_36_tfmarcacaradvisor ;
      private short AV73TFMarcaCarAdvisor ;
      private short AV115Agentekvpswwds_37_tfmarcacaradvisor_to ;
      private short AV74TFMarcaCarAdvisor_To ;
      private short A1276MarcaCarAdvisor ;
      /// <summary>
      /// Sort column index from the grid state. A value from 1 to 7 picks a column for the ORDER
      /// BY; any other value gives the default order.
      /// </summary>
      private short AV29OrderedBy ;
      private int AV14Random ;
      private int AV58AgenteCodigo1 ;
      private int AV63AgenteCodigo2 ;
      private int AV68AgenteCodigo3 ;
      private int AV77GXV1 ;
      private int AV81Agentekvpswwds_3_agentecodigo1 ;
      private int AV89Agentekvpswwds_11_agentecodigo2 ;
      private int AV97Agentekvpswwds_19_agentecodigo3 ;
      private int AV104Agentekvpswwds_26_tfagentecodigo ;
      private int AV48TFAgenteCodigo ;
      private int AV105Agentekvpswwds_27_tfagentecodigo_to ;
      private int AV49TFAgenteCodigo_To ;
      private int A1212AgenteCodigo ;
      private int AV116GXV2 ;
      private int AV117GXV3 ;
      /// <summary>
      /// Number of visible columns written so far on the current line. It decides whether a ';'
      /// goes before the next value and is reset for each row.
      /// </summary>
      private long AV25VisibleColumnCount ;
      private string GXKey ;
      private string gxfirstwebparm ;
      private string AV60MarcaCodigo1 ;
      private string AV61KVPSService1 ;
      private string AV65MarcaCodigo2 ;
      private string AV66KVPSService2 ;
      private string AV70MarcaCodigo3 ;
      private string AV71KVPSService3 ;
      private string AV83Agentekvpswwds_5_marcacodigo1 ;
      private string AV84Agentekvpswwds_6_kvpsservice1 ;
      private string AV91Agentekvpswwds_13_marcacodigo2 ;
      private string AV92Agentekvpswwds_14_kvpsservice2 ;
      private string AV99Agentekvpswwds_21_marcacodigo3 ;
      private string AV100Agentekvpswwds_22_kvpsservice3 ;
      private string AV102Agentekvpswwds_24_tftbcountry ;
      private string AV46TFtbCountry ;
      private string AV103Agentekvpswwds_25_tftbcountry_sel ;
      private string AV47TFtbCountry_Sel ;
      private string AV108Agentekvpswwds_30_tfmarcacodigo ;
      private string AV52TFMarcaCodigo ;
      private string AV109Agentekvpswwds_31_tfmarcacodigo_sel ;
      private string AV53TFMarcaCodigo_Sel ;
      private string AV110Agentekvpswwds_32_tfkvpssales ;
      private string AV54TFKVPSSales ;
      private string AV111Agentekvpswwds_33_tfkvpssales_sel ;
      private string AV55TFKVPSSales_Sel ;
      private string AV112Agentekvpswwds_34_tfkvpsservice ;
      private string AV56TFKVPSService ;
      private string AV113Agentekvpswwds_35_tfkvpsservice_sel ;
      private string AV57TFKVPSService_Sel ;
      private string scmdbuf ;
      private string lV83Agentekvpswwds_5_marcacodigo1 ;
      private string lV84Agentekvpswwds_6_kvpsservice1 ;
      private string lV91Agentekvpswwds_13_marcacodigo2 ;
      private string lV92Agentekvpswwds_14_kvpsservice2 ;
      private string lV99Agentekvpswwds_21_marcacodigo3 ;
      private string lV100Agentekvpswwds_22_kvpsservice3 ;
      private string lV102Agentekvpswwds_24_tftbcountry ;
      private string lV108Agentekvpswwds_30_tfmarcacodigo ;
      private string lV110Agentekvpswwds_32_tfkvpssales ;
      private string lV112Agentekvpswwds_34_tfkvpsservice ;
      private string A1020MarcaCodigo ;
      private string A1266KVPSService ;
      private string A1tbCountry ;
      private string A1265KVPSSales ;
      private string GXt_char2 ;
      private bool entryPointCalled ;
      private bool toggleJsOutput ;
      private bool AV8IsAuthorized ;
      private bool GXt_boolean1 ;
      /// <summary>
      /// Set by a subroutine that must stop the run. Each subroutine clears it on entry, and each
      /// caller returns at once when it is true after a call.
      /// </summary>
      private bool returnInSub ;
      /// <summary>
      /// True only when the grid state holds a second dynamic filter; the flag below does the same
      /// for a third. Slot 1 has no flag and is always treated as enabled.
      /// </summary>
      private bool AV34DynamicFiltersEnabled2 ;
      private bool AV38DynamicFiltersEnabled3 ;
      private bool AV86Agentekvpswwds_8_dynamicfiltersenabled2 ;
      private bool AV94Agentekvpswwds_16_dynamicfiltersenabled3 ;
      private bool AV30OrderedDsc ;
      private bool n1265KVPSSales ;
      private bool n1276MarcaCarAdvisor ;
      private bool n1266KVPSService ;
      private string AV15TextFileLine ;
      private string AV19ColumnsSelectorXML ;
      private string AV21UserCustomValue ;
      private string AV12Filename ;
      private string AV31DynamicFiltersSelector1 ;
      private string AV59AgenteLocalId1 ;
      private string AV35DynamicFiltersSelector2 ;
      private string AV64AgenteLocalId2 ;
      private string AV39DynamicFiltersSelector3 ;
      private string AV69AgenteLocalId3 ;
      private string AV79Agentekvpswwds_1_dynamicfiltersselector1 ;
      private string AV82Agentekvpswwds_4_agentelocalid1 ;
      private string AV87Agentekvpswwds_9_dynamicfiltersselector2 ;
      private string AV90Agentekvpswwds_12_agentelocalid2 ;
      private string AV95Agentekvpswwds_17_dynamicfiltersselector3 ;
      private string AV98Agentekvpswwds_20_agentelocalid3 ;
      private string AV106Agentekvpswwds_28_tfagentelocalid ;
      private string AV50TFAgenteLocalId ;
      private string AV107Agentekvpswwds_29_tfagentelocalid_sel ;
      private string AV51TFAgenteLocalId_Sel ;
      private string lV82Agentekvpswwds_4_agentelocalid1 ;
      private string lV90Agentekvpswwds_12_agentelocalid2 ;
      private string lV98Agentekvpswwds_20_agentelocalid3 ;
      private string lV106Agentekvpswwds_28_tfagentelocalid ;
      private string A1213AgenteLocalId ;
      private string AV13ErrorMessage ;
      private IGxSession AV20Session ;
      private IGxDataStore dsEvvorioReport ;
      private IGxDataStore dsAzure ;
      private IGxDataStore dsActa ;
      private IGxDataStore dsGAM ;
      private IGxDataStore dsDefault ;
      private GeneXus.Http.Server.GxHttpResponse AV28HttpResponse ;
      /// <summary>
      /// Cursor provider for the Acta data store; cursor 0 is the export query.
      /// </summary>
      private IDataStoreProvider pr_acta ;
      private string[] P00CH2_A1265KVPSSales ;
      private bool[] P00CH2_n1265KVPSSales ;
      private string[] P00CH2_A1tbCountry ;
      private short[] P00CH2_A1276MarcaCarAdvisor ;
      private bool[] P00CH2_n1276MarcaCarAdvisor ;
      private string[] P00CH2_A1266KVPSService ;
      private bool[] P00CH2_n1266KVPSService ;
      private string[] P00CH2_A1020MarcaCodigo ;
      private string[] P00CH2_A1213AgenteLocalId ;
      private int[] P00CH2_A1212AgenteCodigo ;
      /// <summary>
      /// The export file. Its ErrCode is checked after Create, OpenWrite and Close.
      /// </summary>
      private GxFile AV11TextFile ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPContext AV9WWPContext ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV16ColumnsSelector ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV17ColumnsSelectorAux ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column AV18ColumnsSelector_Column ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState AV44GridState ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV45GridStateFilterValue ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_DynamicFilter AV42GridStateDynamicFilter ;
   }

   /// <summary>
   /// Supplies the Acta data store's one dynamic cursor. getDynamicStatement builds its SQL from
   /// the filter constraints, and getResults copies each fetched row into the caller's buffers. The
   /// WHERE clause is assembled slot by slot, and every one of the fifty positional parameters that
   /// gets no condition has its entry in the returned short array set to 1.
   /// </summary>
   public class agentekvpswwexportcsv__acta : DataStoreHelperBase
   {
      /// <summary>
      /// Builds the SQL text and the skip array for cursor 0. The SELECT joins AgenteKVPS with
      /// Agente and Marca on tbCountry plus the matching code, and its column order must match the
      /// positions read in getResults. Slots 0 to 35 belong to the three dynamic filters and slots
      /// 36 to 49 to the column filters, the same order as the execute call's values.
      /// </summary>
      protected Object[] conditional_P00CH2( IGxContext context ,
                                          string AV79Agentekvpswwds_1_dynamicfiltersselector1 ,
                                          short AV80Agentekvpswwds_2_dynamicfiltersoperator1 ,
                                          int AV81Agentekvpswwds_3_agentecodigo1 ,
                                          string AV82Agentekvpswwds_4_agentelocalid1 ,
                                          string AV83Agentekvpswwds_5_marcacodigo1 ,
                                          string AV84Agentekvpswwds_6_kvpsservice1 ,
                                          short AV85Agentekvpswwds_7_marcacaradvisor1 ,
                                          bool AV86Agentekvpswwds_8_dynamicfiltersenabled2 ,
                                          string AV87Agentekvpswwds_9_dynamicfiltersselector2 ,
                                          short AV88Agentekvpswwds_10_dynamicfiltersoperator2 ,
                                          int AV89Agentekvpswwds_11_agentecodigo2 ,
                                          string AV90Agentekvpswwds_12_agentelocalid2 ,
                                          string AV91Agentekvpswwds_13_marcacodigo2 ,
                                          string AV92Agentekvpswwds_14_kvpsservice2 ,
                                          short AV93Agentekvpswwds_15_marcacaradvisor2 ,
                                          bool AV94Agentekvpswwds_16_dynamicfiltersenabled3 ,
                                          string AV95Agentekvpswwds_17_dynamicfiltersselector3 ,
                                          short AV96Agentekvpswwds_18_dynamicfiltersoperator3 ,
                                          int AV97Agentekvpswwds_19_agentecodigo3 ,
                                          string AV98Agentekvpswwds_20_agentelocalid3 ,
                                          string AV99Agentekvpswwds_21_marcacodigo3 ,
                                          string AV100Agentekvpswwds_22_kvpsservice3 ,
                                          short AV101Agentekvpswwds_23_marcacaradvisor3 ,
                                          string AV103Agentekvpswwds_25_tftbcountry_sel ,
                                          string AV102Agentekvpswwds_24_tftbcountry ,
                                          int AV104Agentekvpswwds_26_tfagentecodigo ,
                                          int AV105Agentekvpswwds_27_tfagentecodigo_to ,
                                          string AV107Agentekvpswwds_29_tfagentelocalid_sel ,
                                          string AV106Agentekvpswwds_28_tfagentelocalid ,
                                          string AV109Agentekvpswwds_31_tfmarcacodigo_sel ,
                                          string AV108Agentekvpswwds_30_tfmarcacodigo ,
                                          string AV111Agentekvpswwds_33_tfkvpssales_sel ,
                                          string AV110Agentekvpswwds_32_tfkvpssales ,
                                          string AV113Agentekvpswwds_35_tfkvpsservice_sel ,
                                          string AV112Agentekvpswwds_34_tfkvpsservice ,
                                          short AV114Agentekvpswwds_36_tfmarcacaradvisor ,
                                          short AV115Agentekvpswwds_37_tfmarcacaradvisor_to ,
                                          int A1212AgenteCodigo ,
                                          string A1213AgenteLocalId ,
                                          string A1020MarcaCodigo ,
                                          string A1266KVPSService ,
                                          short A1276MarcaCarAdvisor ,
                                          string A1tbCountry ,
                                          string A1265KVPSSales ,
                                          short AV29OrderedBy ,
                                          bool AV30OrderedDsc )
      {
         System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
         string scmdbuf;
         short[] GXv_int3 = new short[50];
         Object[] GXv_Object4 = new Object[2];
         scmdbuf = "SELECT T1.KVPSSales, T1.tbCountry, T3.MarcaCarAdvisor, T1.KVPSService, T1.MarcaCodigo, T2.AgenteLocalId, T1.AgenteCodigo FROM ((AgenteKVPS T1 INNER JOIN Agente T2 ON T2.tbCountry = T1.tbCountry AND T2.AgenteCodigo = T1.AgenteCodigo) INNER JOIN Marca T3 ON T3.tbCountry = T1.tbCountry AND T3.MarcaCodigo = T1.MarcaCodigo)";
         // Each dynamic filter slot takes twelve parameters of the execute call, the column filters the last fourteen.
         AddDynamicFilter( sWhereString, GXv_int3, 0, true, AV79Agentekvpswwds_1_dynamicfiltersselector1, AV80Agentekvpswwds_2_dynamicfiltersoperator1, AV81Agentekvpswwds_3_agentecodigo1, AV82Agentekvpswwds_4_agentelocalid1, AV83Agentekvpswwds_5_marcacodigo1, AV84Agentekvpswwds_6_kvpsservice1, AV85Agentekvpswwds_7_marcacaradvisor1);
         AddDynamicFilter( sWhereString, GXv_int3, 12, AV86Agentekvpswwds_8_dynamicfiltersenabled2, AV87Agentekvpswwds_9_dynamicfiltersselector2, AV88Agentekvpswwds_10_dynamicfiltersoperator2, AV89Agentekvpswwds_11_agentecodigo2, AV90Agentekvpswwds_12_agentelocalid2, AV91Agentekvpswwds_13_marcacodigo2, AV92Agentekvpswwds_14_kvpsservice2, AV93Agentekvpswwds_15_marcacaradvisor2);
         AddDynamicFilter( sWhereString, GXv_int3, 24, AV94Agentekvpswwds_16_dynamicfiltersenabled3, AV95Agentekvpswwds_17_dynamicfiltersselector3, AV96Agentekvpswwds_18_dynamicfiltersoperator3, AV97Agentekvpswwds_19_agentecodigo3, AV98Agentekvpswwds_20_agentelocalid3, AV99Agentekvpswwds_21_marcacodigo3, AV100Agentekvpswwds_22_kvpsservice3, AV101Agentekvpswwds_23_marcacaradvisor3);
         AddColumnFilter( sWhereString, GXv_int3, 36, "T1.tbCountry", AV102Agentekvpswwds_24_tftbcountry, AV103Agentekvpswwds_25_tftbcountry_sel);
         AddRangeFilter( sWhereString, GXv_int3, 38, "T1.AgenteCodigo", AV104Agentekvpswwds_26_tfagentecodigo, AV105Agentekvpswwds_27_tfagentecodigo_to);
         AddColumnFilter( sWhereString, GXv_int3, 40, "T2.AgenteLocalId", AV106Agentekvpswwds_28_tfagentelocalid, AV107Agentekvpswwds_29_tfagentelocalid_sel);
         AddColumnFilter( sWhereString, GXv_int3, 42, "T1.MarcaCodigo", AV108Agentekvpswwds_30_tfmarcacodigo, AV109Agentekvpswwds_31_tfmarcacodigo_sel);
         AddColumnFilter( sWhereString, GXv_int3, 44, "T1.KVPSSales", AV110Agentekvpswwds_32_tfkvpssales, AV111Agentekvpswwds_33_tfkvpssales_sel);
         AddColumnFilter( sWhereString, GXv_int3, 46, "T1.KVPSService", AV112Agentekvpswwds_34_tfkvpsservice, AV113Agentekvpswwds_35_tfkvpsservice_sel);
         AddRangeFilter( sWhereString, GXv_int3, 48, "T3.MarcaCarAdvisor", AV114Agentekvpswwds_36_tfmarcacaradvisor, AV115Agentekvpswwds_37_tfmarcacaradvisor_to);
         // Conditions are appended after the joins. When no slot is active, sWhereString stays
         // empty and every row of the join is returned.
         scmdbuf = scmdbuf + sWhereString;
         // OrderedBy picks one column from the list, counting from 1, with DESC when OrderedDsc is
         // set; for example, 3 with true gives " ORDER BY T2.AgenteLocalId DESC". A value outside
         // 1 to 7 uses the default order by country, agent code and brand code.
         if ( ( AV29OrderedBy >= 1 ) && ( AV29OrderedBy <= 7 ) )
         {
            scmdbuf = scmdbuf + " ORDER BY " + new string[] {"T1.tbCountry", "T1.AgenteCodigo", "T2.AgenteLocalId", "T1.MarcaCodigo", "T1.KVPSSales", "T1.KVPSService", "T3.MarcaCarAdvisor"}[AV29OrderedBy-1] + (AV30OrderedDsc ? " DESC" : "");
         }
         else
         {
            scmdbuf = scmdbuf + " ORDER BY T1.tbCountry, T1.AgenteCodigo, T1.MarcaCodigo";
         }
         // The caller gets the SQL in element 0 and the skip flags in element 1.
         GXv_Object4[0] = scmdbuf;
         GXv_Object4[1] = GXv_int3;
         return GXv_Object4 ;
      }

      /// <summary>
      /// The index equals the operator value: 0 is less than, 1 is equal, 2 is greater than.
      /// </summary>
      private static readonly string[] NumericComparisons = new string[] {" < ?", " = ?", " > ?"};
      /// <summary>
      /// Operator 0 matches from the start, because the bound pattern already ends in '%'. Operator
      /// 1 also puts '%' in front, so it matches anywhere; for example, "ABC%" with operator 1
      /// matches "XABCY".
      /// </summary>
      private static readonly string[] TextComparisons = new string[] {" like ?", " like '%' || ?"};

      // Slots first to first+11: AgenteCodigo <, =, >; AgenteLocalId, MarcaCodigo and KVPSService
      // begins with, contains; MarcaCarAdvisor <, =, >.
      private void AddDynamicFilter( System.Text.StringBuilder sWhereString ,
                                     short[] GXv_int3 ,
                                     int first ,
                                     bool enabled ,
                                     string selector ,
                                     short op ,
                                     int agenteCodigo ,
                                     string agenteLocalId ,
                                     string marcaCodigo ,
                                     string kvpsService ,
                                     short marcaCarAdvisor )
      {
         // Only the slot named by the selector can be active, and only with a nonzero number or a
         // non-blank value. For example, selector AGENTECODIGO with op 2 and code 15 gives
         // "(T1.AgenteCodigo > ?)" and flags the other eleven slots of this filter.
         AddComparison( sWhereString, GXv_int3, first, enabled && ( StringUtil.StrCmp(selector, "AGENTECODIGO") == 0 ) && ! (0==agenteCodigo), op, "T1.AgenteCodigo", NumericComparisons);
         AddComparison( sWhereString, GXv_int3, first+3, enabled && ( StringUtil.StrCmp(selector, "AGENTELOCALID") == 0 ) && ! String.IsNullOrEmpty(StringUtil.RTrim( agenteLocalId)), op, "T2.AgenteLocalId", TextComparisons);
         AddComparison( sWhereString, GXv_int3, first+5, enabled && ( StringUtil.StrCmp(selector, "MARCACODIGO") == 0 ) && ! String.IsNullOrEmpty(StringUtil.RTrim( marcaCodigo)), op, "T1.MarcaCodigo", TextComparisons);
         AddComparison( sWhereString, GXv_int3, first+7, enabled && ( StringUtil.StrCmp(selector, "KVPSSERVICE") == 0 ) && ! String.IsNullOrEmpty(StringUtil.RTrim( kvpsService)), op, "T1.KVPSService", TextComparisons);
         AddComparison( sWhereString, GXv_int3, first+9, enabled && ( StringUtil.StrCmp(selector, "MARCACARADVISOR") == 0 ) && ! (0==marcaCarAdvisor), op, "T3.MarcaCarAdvisor", NumericComparisons);
      }

      // One slot for each operator; only the one of the active operator is used.
      private void AddComparison( System.Text.StringBuilder sWhereString ,
                                  short[] GXv_int3 ,
                                  int first ,
                                  bool active ,
                                  short op ,
                                  string column ,
                                  string[] comparisons )
      {
         // An operator outside the array's range matches no index, so every slot is flagged and
         // the filter adds no condition. For example, op 2 on a text column adds nothing.
         for ( int i = 0 ; i < comparisons.Length ; i++ )
         {
            if ( active && ( op == i ) )
            {
               AddWhere(sWhereString, "(" + column + comparisons[i] + ")");
            }
            else
            {
               GXv_int3[first+i] = 1;
            }
         }
      }

      // The pattern applies only when no value is selected.
      private void AddColumnFilter( System.Text.StringBuilder sWhereString ,
                                    short[] GXv_int3 ,
                                    int first ,
                                    string column ,
                                    string pattern ,
                                    string selected )
      {
         // When both values are present only the equality is used: the default pattern "CL" with
         // selected "CL" gives "(T1.tbCountry = ?)", and the pattern slot is flagged. When neither
         // value is present, both slots are flagged.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( selected)) && ! String.IsNullOrEmpty(StringUtil.RTrim( pattern)) )
         {
            AddWhere(sWhereString, "(" + column + " like ?)");
         }
         else
         {
            GXv_int3[first] = 1;
         }
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( selected)) )
         {
            AddWhere(sWhereString, "(" + column + " = ?)");
         }
         else
         {
            GXv_int3[first+1] = 1;
         }
      }

      /// <summary>
      /// Each bound applies on its own and is inclusive, and 0 means no bound, so a range cannot
      /// start or end at 0. For example, from 10 and to 20 give "&gt;= ?" and "&lt;= ?", while from
      /// 10 and to 0 give only "&gt;= ?".
      /// </summary>
      private void AddRangeFilter( System.Text.StringBuilder sWhereString ,
                                   short[] GXv_int3 ,
                                   int first ,
                                   string column ,
                                   int from ,
                                   int to )
      {
         if ( ! (0==from) )
         {
            AddWhere(sWhereString, "(" + column + " >= ?)");
         }
         else
         {
            GXv_int3[first] = 1;
         }
         if ( ! (0==to) )
         {
            AddWhere(sWhereString, "(" + column + " <= ?)");
         }
         else
         {
            GXv_int3[first+1] = 1;
         }
      }

      /// <summary>
      /// Cursor 0 unpacks the 46 constraints by position. The casts must match the types in
      /// PRINTDATA's dynParam list, or a cast throws at run time. Other cursor numbers go to the
      /// base class.
      /// </summary>
      public override Object [] getDynamicStatement( int cursor ,
                                                      IGxContext context ,
                                                      Object [] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                     return conditional_P00CH2(context, (string)dynConstraints[0] , (short)dynConstraints[1] , (int)dynConstraints[2] , (string)dynConstraints[3] , (string)dynConstraints[4] , (string)dynConstraints[5] , (short)dynConstraints[6] , (bool)dynConstraints[7] , (string)dynConstraints[8] , (short)dynConstraints[9] , (int)dynConstraints[10] , (string)dynConstraints[11] , (string)dynConstraints[12] , (string)dynConstraints[13] , (short)dynConstraints[14] , (bool)dynConstraints[15] , (string)dynConstraints[16] , (short)dynConstraints[17] , (int)dynConstraints[18] , (string)dynConstraints[19] , (string)dynConstraints[20] , (string)dynConstraints[21] , (short)dynConstraints[22] , (string)dynConstraints[23] , (string)dynConstraints[24] , (int)dynConstraints[25] , (int)dynConstraints[26] , (string)dynConstraints[27] , (string)dynConstraints[28] , (string)dynConstraints[29] , (string)dynConstraints[30] , (string)dynConstraints[31] , (string)dynConstraints[32] , (string)dynConstraints[33] , (string)dynConstraints[34] , (short)dynConstraints[35] , (short)dynConstraints[36] , (int)dynConstraints[37] , (string)dynConstraints[38] , (string)dynConstraints[39] , (string)dynConstraints[40] , (short)dynConstraints[41] , (string)dynConstraints[42] , (string)dynConstraints[43] , (short)dynConstraints[44] , (bool)dynConstraints[45] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      public override string getDataStoreName( )
      {
         // Matches the "Acta" store that the constructors look up as dsActa.
         return "Acta";
      }

      public override CursorDef[] getCursors( )
      {
         // The one cursor, P00CH2, is dynamic: its text is built at run time by
         // getDynamicStatement for cursor 0.
         return new CursorDef[] {
             new CursorDef("P00CH2", "scmdbuf")
         };
      }

      public override void getResults( int cursor ,
                                       IFieldGetter rslt ,
                                       Object[] buf )
      {
         switch ( cursor )
         {
               // Columns are read by their 1-based SELECT position into buf, in the order given to
               // the provider in initialize. The fixed-length strings are read at 10, 3, 10 and 2
               // characters, the same widths the LIKE patterns are padded to, and AgenteLocalId is
               // read as a variable-length string.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getString(1, 10);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((string[]) buf[2])[0] = rslt.getString(2, 3);
                  ((short[]) buf[3])[0] = rslt.getShort(3);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((string[]) buf[5])[0] = rslt.getString(4, 10);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((string[]) buf[7])[0] = rslt.getString(5, 2);
                  ((string[]) buf[8])[0] = rslt.getVarchar(6);
                  ((int[]) buf[9])[0] = rslt.getInt(7);
                  return;
         }
      }

   }

}
