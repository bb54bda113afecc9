// Stands in for the MvvmCross 3 community SQLite plugin (Cirrious.MvvmCross.Community.Plugins.Sqlite), handing on to sqlite-net-pcl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SQLite;

namespace Cirrious.MvvmCross.Community.Plugins.Sqlite
{
    // Ignore and Indexed are read by sqlite-net through their base types; the other three are applied by MapAttributes.
    public class IgnoreAttribute : SQLite.IgnoreAttribute
    {
    }

    public class IndexedAttribute : SQLite.IndexedAttribute
    {
    }

    public class PrimaryKeyAttribute : SQLite.PrimaryKeyAttribute
    {
    }

    public class AutoIncrementAttribute : SQLite.AutoIncrementAttribute
    {
    }

    public class ColumnAttribute : SQLite.ColumnAttribute
    {
        public ColumnAttribute(string name) : base(name)
        {
        }
    }

    public interface ISQLiteConnectionFactory
    {
        ISQLiteConnection Create(string address, string key);
    }

    public interface ITableQuery<T> : IEnumerable<T> where T : new()
    {
        ITableQuery<T> Where(Expression<Func<T, bool>> predExpr);
        ITableQuery<T> OrderBy<TValue>(Expression<Func<T, TValue>> orderExpr);
        ITableQuery<T> OrderByDescending<TValue>(Expression<Func<T, TValue>> orderExpr);
        ITableQuery<T> Take(int n);
        T FirstOrDefault();
        int Count();
        int Count(Expression<Func<T, bool>> predExpr);
    }

    public interface ISQLiteConnection : IDisposable
    {
        bool Trace { get; set; }
        bool TimeExecution { get; set; }
        string DatabasePath { get; }
        void CreateTable<T>();
        int Execute(string query, params object[] args);
        List<T> Query<T>(string query, params object[] args) where T : new();
        ITableQuery<T> Table<T>() where T : new();
        bool Exists(string tableName);
        void BeginTransaction();
        void Commit();
        void Rollback();
        int Insert(object obj);
        int Update(object obj);
        int Delete(object obj);
    }

    // Opens databases under one folder. The key is handed to sqlite-net, but the served SQLite has no cipher, so it is not applied.
    public class MvxSqliteConnectionFactory : ISQLiteConnectionFactory
    {
        private readonly string _folder;

        public MvxSqliteConnectionFactory(string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(folder);
        }

        public ISQLiteConnection Create(string address, string key)
        {
            return new MvxSqliteConnection(new SQLiteConnection(new SQLiteConnectionString(Path.Combine(_folder, address), true, key)));
        }
    }

    public class MvxTableQuery<T> : ITableQuery<T> where T : new()
    {
        private readonly TableQuery<T> _query;

        public MvxTableQuery(TableQuery<T> query)
        {
            _query = query;
        }

        public ITableQuery<T> Where(Expression<Func<T, bool>> predExpr)
        {
            return new MvxTableQuery<T>(_query.Where(predExpr));
        }

        public ITableQuery<T> OrderBy<TValue>(Expression<Func<T, TValue>> orderExpr)
        {
            return new MvxTableQuery<T>(_query.OrderBy(orderExpr));
        }

        public ITableQuery<T> OrderByDescending<TValue>(Expression<Func<T, TValue>> orderExpr)
        {
            return new MvxTableQuery<T>(_query.OrderByDescending(orderExpr));
        }

        public ITableQuery<T> Take(int n)
        {
            return new MvxTableQuery<T>(_query.Take(n));
        }

        public T FirstOrDefault()
        {
            return _query.FirstOrDefault();
        }

        public int Count()
        {
            return _query.Count();
        }

        public int Count(Expression<Func<T, bool>> predExpr)
        {
            return _query.Count(predExpr);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _query.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class MvxSqliteConnection : ISQLiteConnection
    {
        private readonly SQLiteConnection _connection;
        private readonly HashSet<Type> _mapped = new HashSet<Type>();

        public MvxSqliteConnection(SQLiteConnection connection)
        {
            _connection = connection;
        }

        public bool Trace
        {
            get { return _connection.Trace; }
            set { _connection.Trace = value; }
        }

        public bool TimeExecution
        {
            get { return _connection.TimeExecution; }
            set { _connection.TimeExecution = value; }
        }

        public string DatabasePath
        {
            get { return _connection.DatabasePath; }
        }

        public void CreateTable<T>()
        {
            Map(typeof(T));
            _connection.CreateTable<T>();
        }

        public int Execute(string query, params object[] args)
        {
            return _connection.Execute(query, args);
        }

        public List<T> Query<T>(string query, params object[] args) where T : new()
        {
            Map(typeof(T));
            return _connection.Query<T>(query, args);
        }

        public ITableQuery<T> Table<T>() where T : new()
        {
            Map(typeof(T));
            return new MvxTableQuery<T>(_connection.Table<T>());
        }

        public bool Exists(string tableName)
        {
            return _connection.ExecuteScalar<int>("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE", tableName) > 0;
        }

        public void BeginTransaction()
        {
            _connection.BeginTransaction();
        }

        public void Commit()
        {
            _connection.Commit();
        }

        public void Rollback()
        {
            _connection.Rollback();
        }

        public int Insert(object obj)
        {
            Map(obj.GetType());
            return _connection.Insert(obj);
        }

        public int Update(object obj)
        {
            Map(obj.GetType());
            return _connection.Update(obj);
        }

        public int Delete(object obj)
        {
            Map(obj.GetType());
            return _connection.Delete(obj);
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        private void Map(Type type)
        {
            lock (_mapped)
            {
                if (_mapped.Add(type))
                    MapAttributes(_connection.GetMapping(type));
            }
        }

        // sqlite-net 1.11 matches PrimaryKey, AutoIncrement and Column by exact type, so the plugin's
        // attributes are applied to its cached mapping here, before the mapping is first used.
        private static void MapAttributes(TableMapping map)
        {
            const BindingFlags instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            foreach (var column in map.Columns)
            {
                var property = column.PropertyInfo;
                if (property == null)
                    continue;
                var columnAttribute = property.GetCustomAttribute<ColumnAttribute>(true);
                if (columnAttribute != null)
                    Set(column, "Name", columnAttribute.Name);
                if (property.IsDefined(typeof(PrimaryKeyAttribute), true))
                {
                    Set(column, "IsPK", true);
                    Set(column, "IsNullable", false);
                    Set(map, "PK", column);
                }
                if (property.IsDefined(typeof(AutoIncrementAttribute), true))
                {
                    Set(column, "IsAutoInc", true);
                    if (column.IsPK)
                    {
                        Set(map, "HasAutoIncPK", true);
                        typeof(TableMapping).GetField("_autoPk", instance).SetValue(map, column);
                    }
                }
            }
            typeof(TableMapping).GetField("_insertColumns", instance).SetValue(map, map.Columns.Where(c => !c.IsAutoInc).ToArray());
            if (map.PK != null)
                Set(map, "GetByPrimaryKeySql", string.Format("select * from \"{0}\" where \"{1}\" = ?", map.TableName, map.PK.Name));
        }

        private static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value);
        }
    }
}
