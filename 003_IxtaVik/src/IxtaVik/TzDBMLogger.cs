/*
 * Times database commands per TzDBManager and writes slow ones to disk as runnable SQL scripts.
 * StartLog stores the start time in a shared table keyed by manager. StopLog measures the elapsed
 * seconds, saves a script when they reach OverSecondsCount, and drops the entry. The script
 * declares and sets each command parameter before the command text. It goes to a per-machine
 * network folder unless a write failure has switched the logger to the local folder.
 */
namespace IxtaVik
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data.SqlClient;
    using System.IO;

    /// <summary>
    /// This class writes the sql queries as log in specific directory
    /// </summary>
    /// <remarks></remarks>
    public static class TzDBMLogger
    {
        private static Hashtable htManagers;

        private static Hashtable Managers
        {
            get
            {
                if (htManagers == null)
                    htManagers = new Hashtable();
                return htManagers;
            }

        }

        /// <summary>
        /// Starts the log for query
        /// </summary>
        /// <param name="dbm">The DBManager.</param>
        public static void StartLog(TzDBManager dbm)
        {
            // Calling StartLog again before StopLog simply restarts the timer for that manager.
            if (!Managers.ContainsKey(dbm)) 
                Managers.Add(dbm, DateTime.Now);
            else
                Managers[dbm] = DateTime.Now;
        }

        /// <summary>
        /// Stops the log for query.
        /// </summary>
        /// <param name="dbm">The DBManager.</param>
        public static void StopLog(TzDBManager dbm)
        {
            // Requires a prior StartLog for the same manager; without one the lookup yields null
            // and the unboxing cast throws. Example: with the default threshold of 4, 5.2 s
            // elapsed writes a log and 3.9 s writes nothing.
            TimeSpan ts = DateTime.Now.Subtract((DateTime)Managers[dbm]);
            if (ts.TotalSeconds >= OverSecondsCount)
                SaveLog(dbm, ts.TotalSeconds);
            Managers.Remove(dbm);
        }

        private static void SaveLog(TzDBManager dbm, double timeSpanSeconds)
        {
            string queryLog = CreateLog(dbm, timeSpanSeconds);
            WriteLogFile(dbm.TableName, timeSpanSeconds, queryLog);
        }
        /// <summary>
        /// for no timespan
        /// </summary>
        /// <param name="dbm"></param>
        public static void SaveLog(TzDBManager dbm)
        {
            // Writes immediately with a span of 0, regardless of the threshold and without needing
            // StartLog.
            SaveLog(dbm, 0);
        }


        private static string WriteLogFile(string tableName, double timeSpan, string queryLog)
        {
            string errStr = string.Empty;
            try
            {
                File.WriteAllText(GetLogFilePath(tableName, timeSpan), queryLog);
            }
            catch (Exception ex)
            {
                // The first failure turns off the network folder, so the retry through
                // GetLogFilePath resolves to the local folder. Nothing in this class sets the flag
                // back to true.
                errStr = " First execption: " + ex.Message;
                NetworkPathAvailable = false;
                try
                {
                    File.WriteAllText(GetLogFilePath(tableName, timeSpan), queryLog);
                }
                catch (Exception exc)
                {
                    errStr = errStr + "\n Secondexecption: " + exc.Message;
                }
            }
            return errStr;
        }

        private static string GetLogDirectoryPath()
        {
            if (NetworkPathAvailable)
            {
                if (!Directory.Exists(TzDBMLogger.NetworkLogFolderPath))
                    Directory.CreateDirectory(TzDBMLogger.NetworkLogFolderPath);
                return TzDBMLogger.NetworkLogFolderPath;
            }
            else
            {
                if (!Directory.Exists(TzDBMLogger.LocalLogFolderPath))
                    Directory.CreateDirectory(TzDBMLogger.LocalLogFolderPath);
                return TzDBMLogger.LocalLogFolderPath;
            }

        }

        private static string GetLogFilePath(string tableName, double timeSpan)
        {
            return Path.Combine(GetLogDirectoryPath(), GetFileName(tableName, timeSpan));
        }

        private static string GetFileName(string tableName, double timeSpan)
        {
            string fileName = DateTime.Now.ToString("yyyy.MM.dd.hh.mm.ss") + "(" + timeSpan + ")";
            // Example: span 5.25 and table " Orders " give the timestamp followed by
            // "(5.25)Orders.sql". A blank or whitespace-only name becomes "Unknown".
            fileName += tableName.Trim() == string.Empty ? "Unknown" : tableName.Trim();
            fileName += ".sql";
            return fileName;
        }

         
        private static string CreateLog(TzDBManager dbm, double timeSpanSeconds)
        {
            string log = "-- Time Span of the Queary - " + timeSpanSeconds +"\n";
            log += "-- Log Created at - "+ DateTime.Now +"\n";
            // Two passes put all DECLARE lines before the SET lines. For example, an Int parameter
            // @id with value 5 yields "DECLARE @id AS Int" and later "SET @id = 5".
            foreach (SqlParameter param in dbm.CommandParameters)
                log += "DECLARE " + param.ParameterName + " AS " + param.SqlDbType + "\n";
            foreach (SqlParameter param in dbm.CommandParameters)
                log += "SET " + param.ParameterName + " = " + GetSqlValue(param.Value) + "\n";
            
            log+= "\n" + dbm.CommandText;
            return  log;
        }

        /// <summary>
        /// DateTime keeps only the date part. A null or database null value gives NULL.
        /// </summary>
        private static string GetSqlValue(object sqlValue)
        {
            if (sqlValue == null || sqlValue is DBNull)
                return "NULL";
            if (sqlValue.GetType().Equals(typeof(DateTime)))
               return "'"+ ((DateTime)sqlValue).ToString("yyyyMMdd") + "'";
            if (sqlValue.GetType().Equals(typeof(bool)))
                return (bool)sqlValue == false ? "0" : "1";
            if (sqlValue.GetType().Equals(typeof(string)))
                return "'" + sqlValue + "'";
            return sqlValue.ToString();
        }



        
        public static double OverSecondsCount = 4.0;
        /// <summary>
        /// Both folder paths include the day taken when the type is first initialized, so a
        /// long-running process keeps writing into that first day's folder.
        /// </summary>
        public static string LocalLogFolderPath = Path.Combine(@"D:\ObbenixLogs",DateTime.Now.ToString("yyyyMMdd"));
        public static string NetworkLogFolderPath = Path.Combine(Path.Combine(@"\\logserver.example\ObbenixLogs",Environment.MachineName),DateTime.Now.ToString("yyyyMMdd"));
        public static bool NetworkPathAvailable = true;
    }
}
