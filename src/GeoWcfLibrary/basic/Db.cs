/*
 * Opens a new connection for each call from the GeoDb connection string and binds the values. It
 * then reads every row into a new T and closes the connection on return.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Npgsql;
namespace GeoWcfLibrary.basic
{
    // The one query helper: runs SQL on the GeoDb connection with the values as @p0, @p1, ...
    // and maps each column to the property of T of the same name, underscores aside.
    public static class Db
    {
        public static List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            List<T> re = new List<T>();
            using (NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["GeoDb"].ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                }
                conn.Open();
                using (NpgsqlDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        T row = new T();
                        for (int i = 0; i < rd.FieldCount; i++)
                        {
                            // Column gps_time becomes gpstime and matches GpsTime ignoring case.
                            // Where the names differ, the SQL aliases the column, as in gps_time
                            // AS time.
                            PropertyInfo p = typeof(T).GetProperty(rd.GetName(i).Replace("_", ""), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            // A null column is skipped, so the property keeps its default: null,
                            // or 0 for a double.
                            if (!rd.IsDBNull(i))
                            {
                                // Converts to the non-nullable base type. For example, count(*)
                                // arrives as a 64-bit integer and is narrowed for an int Count,
                                // and rounded numerics become double.
                                p.SetValue(row, Convert.ChangeType(rd.GetValue(i), Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                            }
                        }
                        re.Add(row);
                    }
                }
            }
            return re;
        }
    }
}
