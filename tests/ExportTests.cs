/*
 * Rebuilds two SQLite databases from their scripts plus seed rows, then runs the CSV export
 * program against them and reads back the file it writes. The export gets its grid state and
 * column selection from the session context, and the helpers build that XML. Saved stores the same
 * XML as a saved user customization, which the export uses when the session has none. Every test
 * shares the database files and the output folder. Export clears earlier CSVs before each run, and
 * tests that save a customization remove it again at their end.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using Mono.Data.Sqlite;
using Xunit;

public class ExportTests
{
   static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
   /// <summary>
   /// Selects AgenteLocalId alone, so each data line of the file holds just one agent's local id.
   /// </summary>
   static readonly string AgenteOnly = Columns("AgenteLocalId");

   /// <summary>
   /// Runs once before the first test and recreates both databases, so every run starts from the
   /// same rows. The CL seed has agents 1 to 4 (NORTE, SUR, NOROESTE, OESTE). Only agent 2 uses
   /// marca HY (car advisor 3) and the rest use KI (1). The KVPS values include a leading "=", an
   /// embedded ";" and a NULL.
   /// </summary>
   static ExportTests( )
   {
      foreach ( string db in new[] { "Acta", "Default" } )
      {
         File.Delete(Path.Combine(Dir, db + ".db"));
         Sql(db, File.ReadAllText(Path.Combine(Dir, db + ".sql")));
      }
      Sql("Acta", "INSERT INTO Agente VALUES ('CL', 1, 'NORTE'), ('CL', 2, 'SUR'), ('CL', 3, 'NOROESTE'), ('CL', 4, 'OESTE'), ('AR', 1, 'BAIRES');" +
         "INSERT INTO Marca VALUES ('CL', 'KI', 1), ('CL', 'HY', 3), ('AR', 'KI', 1);" +
         "INSERT INTO AgenteKVPS VALUES ('CL', 1, 'KI', 'S1', '=SV1'), ('CL', 2, 'HY', 'S;2', 'SV2'), ('CL', 3, 'KI', NULL, 'XSV3'), ('CL', 4, 'KI', 'S4', 'SV4'), ('AR', 1, 'KI', 'A1', 'A1');");
   }

   /// <summary>
   /// Opens a fresh connection per call and binds each value, in order, to the next "?"
   /// placeholder. The seed passes several INSERT statements in one text to a single call.
   /// </summary>
   static void Sql( string db, string sql, params object[] values )
   {
      using ( SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Dir, db + ".db")) )
      {
         connection.Open();
         SqliteCommand command = connection.CreateCommand();
         command.CommandText = sql;
         foreach ( object value in values )
            command.Parameters.Add(new SqliteParameter { Value = value });
         command.ExecuteNonQuery();
      }
   }

   /// <summary>
   /// Deleting first keeps at most one row per key. A null xml only deletes, so the export falls
   /// back to its defaults. The row belongs to the user id read from the GAM-UserId app setting.
   /// </summary>
   static void Saved( string key, string xml )
   {
      Sql("Default", "DELETE FROM UserCustomizations WHERE UserCustomizationsKey = ?", key);
      if ( xml != null )
         Sql("Default", "INSERT INTO UserCustomizations VALUES (?, ?, ?)", ConfigurationManager.AppSettings["GAM-UserId"], key, xml);
   }

   /// <summary>
   /// A null argument leaves that session key unset, so the export reads the saved customization or
   /// its defaults instead.
   /// </summary>
   static GxContext Session( string gridState, string columns )
   {
      GxContext context = new GxContext();
      if ( gridState != null )
         context.GetSession().Set("AgenteKVPSWWGridState", gridState);
      if ( columns != null )
         context.GetSession().Set("AgenteKVPSWWColumnsSelector", columns);
      return context;
   }

   // Visible columns in the given order, each shown under its own name.
   static string Columns( params string[] names )
   {
      // Order is the 0-based position in names: Columns("A", "B") gives A order 0 and B order 1.
      return "<WWPColumnsSelector xmlns=\"Program\"><Columns>" + string.Concat(names.Select((name, i) =>
         "<Column><ColumnName>" + name + "</ColumnName><IsVisible>true</IsVisible><DisplayName>" + name + "</DisplayName><Order>" + i + "</Order></Column>")) +
         "</Columns></WWPColumnsSelector>";
   }

   static string[] Files( )
   {
      return Directory.GetFiles(Dir, "AgenteKVPSWWExportCSV-*.csv");
   }

   // The lines of the file that the export writes, or null when it writes none.
   public static string[] Export( GxContext context )
   {
      // Clearing earlier files means only this run's file matches, and SingleOrDefault throws if
      // more than one is found.
      foreach ( string file in Files() )
         File.Delete(file);
      new agentekvpswwexportcsv(context).execute();
      return Files().Select(File.ReadAllLines).SingleOrDefault();
   }

   static string[] Agentes( string gridState )
   {
      // Skip(1) drops the header line, leaving one local id per exported row.
      return Export(Session(Grid(gridState), AgenteOnly)).Skip(1).ToArray();
   }

   static string Grid( string inner )
   {
      return "<WWPGridState xmlns=\"Program\">" + inner + "</WWPGridState>";
   }

   static string Filter( string name, string value, string valueTo = "" )
   {
      return "<FilterValues><FilterValue><Name>" + name + "</Name><Value>" + value + "</Value><ValueTo>" + valueTo + "</ValueTo></FilterValue></FilterValues>";
   }

   static string Dynamic( string selected, int op, string value )
   {
      return "<DynamicFilter><Selected>" + selected + "</Selected><Operator>" + op + "</Operator><Value>" + value + "</Value></DynamicFilter>";
   }

   [Fact]
   public void ExecuteWritesTheSessionsGridStateAndColumns( )
   {
      // The Order values 2, 0, 1 differ from document order. The header follows Order and uses the
      // display names.
      string columns = "<WWPColumnsSelector xmlns=\"Program\"><Columns>" +
         "<Column><ColumnName>MarcaCarAdvisor</ColumnName><IsVisible>true</IsVisible><DisplayName>Car Advisor</DisplayName><Order>2</Order></Column>" +
         "<Column><ColumnName>tbCountry</ColumnName><IsVisible>true</IsVisible><DisplayName>Pais</DisplayName><Order>0</Order></Column>" +
         "<Column><ColumnName>AgenteCodigo</ColumnName><IsVisible>true</IsVisible><DisplayName>Agente Codigo</DisplayName><Order>1</Order></Column>" +
         "</Columns></WWPColumnsSelector>";
      string[] lines = Export(Session(Grid(Filter("TFMARCACODIGO_SEL", "KI")), columns));
      // Only agents 1, 3 and 4 use KI. The code is right-aligned in a padded field.
      Assert.Equal(new[] { "Pais;Agente Codigo;Car Advisor", "CL ;        1;1", "CL ;        3;1", "CL ;        4;1" }, lines);
   }

   [Fact]
   public void ExecuteSubmitWritesTheFileWithTheCallersSession( )
   {
      foreach ( string file in Files() )
         File.Delete(file);
      new agentekvpswwexportcsv(Session(Grid(Filter("TFAGENTECODIGO", "2", "2")), AgenteOnly)).executeSubmit();
      string[] lines = null;
      // executeSubmit does not wait for the file, so this polls every 100 ms for up to 20 s until
      // it holds a header and one row. An IOException, as while the file is still being written,
      // counts as not yet.
      for ( Stopwatch watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 20 && (lines == null || lines.Length < 2); Thread.Sleep(100) )
         lines = Files().Select(file => { try { return File.ReadAllLines(file); } catch ( IOException ) { return null; } }).FirstOrDefault();
      Assert.Equal(new[] { "AgenteLocalId", "SUR" }, lines);
   }

   /// <summary>
   /// Traced on the seed: code &lt; 2 gives NORTE (1), = 2 gives SUR and &gt; 3 gives OESTE (4).
   /// NOR as a prefix matches NORTE and NOROESTE, and EST is contained in NOROESTE and OESTE. Rows
   /// come out in agent code order.
   /// </summary>
   [Theory]
   [InlineData("AGENTECODIGO", 0, "2", "NORTE")]
   [InlineData("AGENTECODIGO", 1, "2", "SUR")]
   [InlineData("AGENTECODIGO", 2, "3", "OESTE")]
   [InlineData("AGENTELOCALID", 0, "NOR", "NORTE,NOROESTE")]
   [InlineData("AGENTELOCALID", 1, "EST", "NOROESTE,OESTE")]
   public void DynamicFilterOperators( string selected, int op, string value, string expected )
   {
      Assert.Equal(expected.Split(','), Agentes("<DynamicFilters>" + Dynamic(selected, op, value) + "</DynamicFilters>"));
   }

   [Fact]
   public void SecondAndThirdDynamicFiltersNarrowTheFirst( )
   {
      // Code > 1 leaves agents 2, 3 and 4, and car advisor = 1 drops agent 2 (HY gives 3).
      // Containing R keeps NOROESTE but not OESTE.
      Assert.Equal(new[] { "NOROESTE" }, Agentes("<DynamicFilters>" + Dynamic("AGENTECODIGO", 2, "1") + Dynamic("MARCACARADVISOR", 1, "1") + Dynamic("AGENTELOCALID", 1, "R") + "</DynamicFilters>"));
   }

   [Fact]
   public void ColumnFilters( )
   {
      // Only SUR comes back, so when a _SEL value is present the NOR text filter on the same
      // column is not applied.
      Assert.Equal(new[] { "SUR" }, Agentes("<FilterValues><FilterValue><Name>TFAGENTELOCALID</Name><Value>NOR</Value></FilterValue><FilterValue><Name>TFAGENTELOCALID_SEL</Name><Value>SUR</Value></FilterValue></FilterValues>"));
      // The range 2 to 3 includes both ends.
      Assert.Equal(new[] { "SUR", "NOROESTE" }, Agentes(Filter("TFAGENTECODIGO", "2", "3")));
   }

   [Fact]
   public void OrderDescending( )
   {
      // OrderedBy 3 sorts by local id; descending, NORTE comes before NOROESTE because T follows
      // O.
      Assert.Equal(new[] { "SUR", "OESTE", "NORTE", "NOROESTE" }, Agentes("<OrderedBy>3</OrderedBy><OrderedDsc>true</OrderedDsc>"));
   }

   [Fact]
   public void SessionColumnsOverSavedOverDefaults( )
   {
      Saved("AgenteKVPSWWColumnsSelector", null);
      // With no session or saved selector, all seven default columns appear.
      Assert.Equal("Pais;Agente Codigo;Agente;Marca Codigo;Sales;Service;Car Advisor", Export(Session(null, null))[0]);
      Saved("AgenteKVPSWWColumnsSelector", "<WWPColumnsSelector xmlns=\"Program\"><Columns>" +
         "<Column><ColumnName>AgenteLocalId</ColumnName><IsVisible>true</IsVisible><DisplayName>Agente</DisplayName><Order>0</Order></Column>" +
         "<Column><ColumnName>tbCountry</ColumnName><IsVisible>false</IsVisible><DisplayName>Pais</DisplayName><Order>1</Order></Column>" +
         "</Columns></WWPColumnsSelector>");
      // The saved selector moves Agente first under its saved name and hides Pais. Columns it
      // omits keep their default order after it.
      Assert.Equal("Agente;Agente Codigo;Marca Codigo;Sales;Service;Car Advisor", Export(Session(null, null))[0]);
      // A session selector replaces the saved one entirely.
      Assert.Equal("AgenteLocalId", Export(Session(null, AgenteOnly))[0]);
      // With every column hidden the file is still written, but each line is empty.
      Assert.Equal(new[] { "", "", "", "" }, Export(Session(null, AgenteOnly.Replace("true", "false"))));
      // Removes the saved selector so later tests see the defaults again.
      Saved("AgenteKVPSWWColumnsSelector", null);
   }

   [Fact]
   public void SavedGridStateWhenTheSessionHasNone( )
   {
      Saved("AgenteKVPSWWGridState", Grid(Filter("TFAGENTELOCALID_SEL", "OESTE")));
      // The saved grid state applies its OESTE selection because the session carries no grid
      // state.
      Assert.Equal(new[] { "AgenteLocalId", "OESTE" }, Export(Session(null, AgenteOnly)));
      Saved("AgenteKVPSWWGridState", null);
   }

   [Fact]
   public void ValuesAreSecuredAndKeepTheirSeparators( )
   {
      // "=SV1" gains a leading apostrophe and "S;2" becomes "S,2", so ";" still separates fields
      // only. NULL comes out as blanks, and every value is padded to ten characters.
      Assert.Equal(new[] { "S1        ;'=SV1      ", "S,2       ;SV2       ", "          ;XSV3      " }, Export(Session(null, Columns("KVPSSales", "KVPSService"))).Skip(1).Take(3));
   }

   /// <summary>
   /// Being MarshalByRefObject lets the test create it in another AppDomain and call it through a
   /// proxy, so Export runs under that domain's configuration.
   /// </summary>
   public class Runner : MarshalByRefObject
   {
      public bool WritesFile( )
      {
         return Export(new GxContext()) != null;
      }
   }

   [Fact]
   public void NoFileWithoutThePermission( )
   {
      string config = Path.Combine(Dir, "NoPermission.config");
      // Copies the running configuration with every "agentekvpsww_Execute" text removed. Per the
      // assertions, without it the export writes no file.
      File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("agentekvpsww_Execute", ""));
      AppDomain domain = AppDomain.CreateDomain("NoPermission", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = config });
      try
      {
         Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
         Assert.False(runner.WritesFile());
         // The same runner in this domain, with the unchanged configuration, does write a file, so
         // only the configuration differs.
         Assert.True(new Runner().WritesFile());
      }
      finally
      {
         // Unloading in finally keeps a failed assertion from leaving the extra domain loaded.
         AppDomain.Unload(domain);
      }
   }
}
