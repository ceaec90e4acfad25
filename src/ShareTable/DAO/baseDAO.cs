/*
 * Base for the data-access classes: it owns or borrows a PostgreSQL connection, opens it on first
 * use, and runs parameterized SQL through Query, Scalar and Execute. A DAO built with the
 * parameterless constructor creates its connection from the DefaultConnection string and disposes
 * it. A DAO built from another DAO shares that connection and leaves disposal to the owner, so the
 * owner must outlive it. Parameters come from an object's properties or from a string dictionary.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace ShareTable.DAO
{
    /// <summary>
    /// DAO共用基底：以建構時傳入的DAO共用連線，連線於第一次使用時開啟(加入呼叫端的TransactionScope)
    /// </summary>
    public abstract class baseDAO : IDisposable
    {
        /// <summary>
        /// 九個關聯鍵與其條件
        /// </summary>
        protected const string KeyColumns = "tsbYear,tsbApplyNo,tsbApplySeq,tsbDecideNo,tsbDecideSeq,tsbPrePayYear,tsbPrePayNo,tsbPayYear,tsbPayNo";
        protected static readonly string KeyWhere = string.Join(" and ", KeyColumns.Split(',').Select(k => k + "=@" + k));

        readonly NpgsqlConnection _conn;
        readonly bool _isOwner;

        protected baseDAO()
        {
            _conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString);
            _isOwner = true;
        }

        protected baseDAO(baseDAO dao)
        {
            // _isOwner stays false here, so Dispose on a borrowing DAO leaves the shared
            // connection open.
            _conn = dao._conn;
        }

        NpgsqlCommand Command(string sql, object args)
        {
            // Whichever DAO runs the first command opens the shared connection, and later commands
            // reuse it.
            if (_conn.State != System.Data.ConnectionState.Open)
                _conn.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, _conn);
            // Dictionary values are bound as text. Object properties keep their own types, and
            // null becomes DBNull so the parameter still exists.
            if (args is IDictionary<string, string>)
                foreach (KeyValuePair<string, string> kv in (IDictionary<string, string>)args)
                    cmd.Parameters.AddWithValue(kv.Key, kv.Value);
            else if (args != null)
                foreach (PropertyInfo p in args.GetType().GetProperties())
                    cmd.Parameters.AddWithValue(p.Name, p.GetValue(args) ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// 查詢，欄位依名稱(不分大小寫)帶入T的屬性；args的屬性(或字典的值)為參數
        /// </summary>
        protected List<T> Query<T>(string sql, object args) where T : new()
        {
            List<T> list = new List<T>();
            using (NpgsqlCommand cmd = Command(sql, args))
            using (NpgsqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                {
                    T item = new T();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // Case is ignored because PostgreSQL folds unquoted names to lower case,
                        // so column plnplancode fills plnPlanCode. Columns without a matching
                        // property, and NULL values, are skipped, leaving the property's default.
                        PropertyInfo p = typeof(T).GetProperty(dr.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (p != null && !dr.IsDBNull(i))
                            p.SetValue(item, Convert.ChangeType(dr.GetValue(i), Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                    }
                    list.Add(item);
                }
            return list;
        }

        protected object Scalar(string sql, object args)
        {
            using (NpgsqlCommand cmd = Command(sql, args))
                return cmd.ExecuteScalar();
        }

        protected int Execute(string sql, object args)
        {
            using (NpgsqlCommand cmd = Command(sql, args))
                return cmd.ExecuteNonQuery();
        }

        public void Dispose()
        {
            if (_isOwner)
                _conn.Dispose();
        }
    }
}
