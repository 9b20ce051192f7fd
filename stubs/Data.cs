// Stand-in for the generator's runtime (GxClasses): datastores and the cursors of data-store
// helpers, run through ADO.NET on SQLite files named in the application's settings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Text;
using GeneXus.Application;
using Mono.Data.Sqlite;

namespace GeneXus.Data.NTier
{
   public interface IGxDataStore
   {
      DbConnection Connection { get; }
      void Close( );
   }

   // The file of datastore Name is the setting "DataStore-Name", relative to the application folder.
   public class GxDataStore : IGxDataStore
   {
      private readonly string name;
      private readonly string file;
      private SqliteConnection connection;

      public GxDataStore( string name, string physicalPath )
      {
         this.name = name;
         string setting = ConfigurationManager.AppSettings["DataStore-" + name];
         file = setting == null ? null : Path.Combine(physicalPath, setting);
      }

      public DbConnection Connection
      {
         get
         {
            if ( file == null )
               throw new InvalidOperationException("No file is set for datastore " + name);
            if ( connection == null )
            {
               connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         if ( connection != null )
            connection.Dispose();
         connection = null;
      }
   }

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string key in ConfigurationManager.AppSettings.AllKeys )
         {
            if ( key.StartsWith("DataStore-") )
               context.GetDataStore(key.Substring("DataStore-".Length));
         }
      }
   }

   public class CursorDef
   {
      public CursorDef( string name, string statement )
      {
         Name = name;
         Statement = statement;
      }

      public string Name { get; private set; }
      public string Statement { get; private set; }
   }

   // Columns are numbered from 1.
   public interface IFieldGetter
   {
      string getString( int column, int length );
      string getVarchar( int column );
      short getShort( int column );
      int getInt( int column );
      bool wasNull( int column );
   }

   public abstract class DataStoreHelperBase
   {
      public abstract string getDataStoreName( );
      public abstract CursorDef[] getCursors( );
      public abstract void getResults( int cursor, IFieldGetter rslt, Object[] buf );

      // Gives the statement and a flag for each parameter of the execute call: 1 when not used.
      public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
      {
         return null;
      }

      // Conditions are joined with "and" after a single WHERE.
      protected static void AddWhere( StringBuilder sWhereString, string condition )
      {
         sWhereString.Append(sWhereString.Length == 0 ? " WHERE " : " and ").Append(condition);
      }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor, Object[] dynConstraints );
      void execute( int cursor, Object[] parms );
      short getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      private readonly IGxContext context;
      private readonly DataStoreHelperBase helper;
      private readonly Object[][] buffers;
      private readonly CursorDef[] cursors;
      private readonly Object[][] dynConstraints;
      private readonly DbDataReader[] readers;
      private readonly short[] status;

      public DataStoreProvider( IGxContext context, DataStoreHelperBase helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         dynConstraints = new Object[cursors.Length][];
         readers = new DbDataReader[cursors.Length];
         status = new short[cursors.Length];
      }

      // The first element holds the constraint values; the second their type codes, not needed here.
      public void dynParam( int cursor, Object[] dynConstraints )
      {
         this.dynConstraints[cursor] = (Object[])dynConstraints[0];
      }

      public void execute( int cursor, Object[] parms )
      {
         close(cursor);
         string statement = cursors[cursor].Statement;
         short[] skip = new short[parms.Length];
         if ( dynConstraints[cursor] != null )
         {
            Object[] dynamic = helper.getDynamicStatement(cursor, context, dynConstraints[cursor]);
            statement = (string)dynamic[0];
            skip = (short[])dynamic[1];
         }
         DbCommand command = context.GetDataStore(helper.getDataStoreName()).Connection.CreateCommand();
         command.CommandText = statement;
         for ( int i = 0; i < parms.Length; i++ )
         {
            if ( skip[i] == 0 )
            {
               DbParameter parameter = command.CreateParameter();
               parameter.Value = parms[i];
               command.Parameters.Add(parameter);
            }
         }
         readers[cursor] = command.ExecuteReader();
         readNext(cursor);
      }

      public short getStatus( int cursor )
      {
         return status[cursor];
      }

      public void readNext( int cursor )
      {
         if ( readers[cursor] != null && readers[cursor].Read() )
         {
            status[cursor] = 0;
            helper.getResults(cursor, new FieldGetter(readers[cursor]), buffers[cursor]);
         }
         else
         {
            status[cursor] = 101;
         }
      }

      public void close( int cursor )
      {
         if ( readers[cursor] != null )
            readers[cursor].Dispose();
         readers[cursor] = null;
      }

      private class FieldGetter : IFieldGetter
      {
         private readonly DbDataReader reader;

         public FieldGetter( DbDataReader reader )
         {
            this.reader = reader;
         }

         // Character values are fixed length: blank-padded to the column's length.
         public string getString( int column, int length )
         {
            return getVarchar(column).PadRight(length);
         }

         public string getVarchar( int column )
         {
            return wasNull(column) ? "" : Convert.ToString(reader.GetValue(column - 1));
         }

         public short getShort( int column )
         {
            return wasNull(column) ? (short)0 : Convert.ToInt16(reader.GetValue(column - 1));
         }

         public int getInt( int column )
         {
            return wasNull(column) ? 0 : Convert.ToInt32(reader.GetValue(column - 1));
         }

         public bool wasNull( int column )
         {
            return reader.IsDBNull(column - 1);
         }
      }
   }
}
