// Stand-in for the LINQ preview's System.Data.DLinq: DataContext, Table<T>, EntitySet<T>, the
// mapping attributes and ToBindingList. linq2db translates the queries and runs them on PostgreSQL
// through Npgsql; this file keeps what a DataContext promises beyond that: one object per row for
// the life of the context, pending inserts and deletes, and SubmitChanges.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider.PostgreSQL;
using LinqToDB.Interceptors;
using LinqToDB.Mapping;
using Npgsql;

namespace System.Data.DLinq
{
    public class TableAttribute : LinqToDB.Mapping.TableAttribute { }

    public class ColumnAttribute : LinqToDB.Mapping.ColumnAttribute { }

    public class AssociationAttribute : LinqToDB.Mapping.AssociationAttribute { }

    /// <summary>The rows on the many side of an association, held by the entity on the one side.</summary>
    public class EntitySet<T> : Collection<T> where T : class { }

    public class Table<T> : IQueryable<T> where T : class
    {
        readonly DataContext context;
        readonly IQueryable<T> query;

        internal Table(DataContext context, IQueryable<T> query)
        {
            this.context = context;
            this.query = query;
        }

        /// <summary>Inserted on the next SubmitChanges.</summary>
        public void Add(T entity) => context.inserts.Add(entity);

        /// <summary>Deleted on the next SubmitChanges.</summary>
        public void Remove(T entity) => context.deletes.Add(entity);

        public Type ElementType => query.ElementType;
        public Expression Expression => query.Expression;
        public IQueryProvider Provider => query.Provider;
        public IEnumerator<T> GetEnumerator() => query.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DataContext
    {
        readonly DataConnection connection;
        // One object per row: entities by type and primary key, each with its column values as
        // last loaded or saved.
        readonly Dictionary<(Type, string), object> identities = new Dictionary<(Type, string), object>();
        readonly Dictionary<object, object[]> saved = new Dictionary<object, object[]>();
        internal readonly List<object> inserts = new List<object>(), deletes = new List<object>();

        static DataContext()
        {
            // Mono's DbConnection.BeginTransactionAsync returns mscorlib's ValueTask, which linq2db's
            // own async binding rejects: there, its plain wrappers serve Npgsql instead.
            if (Type.GetType("Mono.Runtime") == null)
                return;
            Register("Connection", typeof(NpgsqlConnection), typeof(DbConnection));
            Register("Transaction", typeof(NpgsqlTransaction), typeof(DbTransaction));
        }

        static void Register(string kind, Type type, Type baseType)
        {
            var assembly = typeof(DataConnection).Assembly;
            var wrapper = assembly.GetType("LinqToDB.Internal.Async.AsyncDb" + kind);
            var register = assembly.GetType("LinqToDB.Internal.Async.AsyncFactory")
                .GetMethod("Register" + kind + "Factory", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(type);
            var value = Expression.Parameter(baseType);
            var create = wrapper.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { baseType }, null);
            register.Invoke(null, new object[] { Expression.Lambda(register.GetParameters()[0].ParameterType, Expression.New(create, value), value).Compile() });
        }

        /// <summary>
        /// The database file's name (northwnd for ...\northwnd.mdf) names the database on the
        /// PostgreSQL server of the connection string "DataContext" in the application's config.
        /// </summary>
        public DataContext(string fileName)
        {
            var server = new NpgsqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DataContext"].ConnectionString)
            {
                Database = Path.GetFileNameWithoutExtension(fileName.Replace('\\', '/'))
            };
            // A fixed dialect, so that nothing connects before the first query.
            connection = new DataConnection(new DataOptions()
                .UsePostgreSQL(server.ConnectionString, PostgreSQLVersion.v15)
                .UseTracing(TraceLevel.Info, info =>
                {
                    if (info.TraceInfoStep == TraceInfoStep.BeforeExecute)
                        Log?.WriteLine(info.SqlText);
                })
                .UseInterceptor(new IdentityMap(this)));
        }

        /// <summary>Where each SQL statement is written before it runs.</summary>
        public TextWriter Log { get; set; }

        public Table<T> GetTable<T>() where T : class => new Table<T>(this, connection.GetTable<T>());

        public IQueryable<T> CreateQuery<T>(System.Expressions.Expression expression) where T : class =>
            connection.GetTable<T>().Provider.CreateQuery<T>(expression.Node);

        public string GetQueryText<T>(IQueryable<T> query) => query.ToSqlQuery().Sql;

        /// <summary>
        /// In one transaction: inserts the added entities with the new members of their entity sets
        /// (reading generated keys back), deletes the removed ones, and updates each entity whose
        /// column values changed since it was loaded or saved.
        /// </summary>
        public void SubmitChanges()
        {
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var entity in inserts.SelectMany(e => new[] { e }.Concat(NewMembers(e))).ToList())
                {
                    var identity = Descriptor(entity).Columns.FirstOrDefault(c => c.IsIdentity);
                    if (identity == null)
                        DataExtensions.Insert(connection, (dynamic)entity);
                    else
                        identity.MemberAccessor.SetValue(entity, Convert.ChangeType(
                            DataExtensions.InsertWithIdentity(connection, (dynamic)entity), identity.MemberType));
                    Track(entity);
                }
                foreach (var entity in deletes)
                {
                    DataExtensions.Delete(connection, (dynamic)entity);
                    identities.Remove(Key(entity));
                    saved.Remove(entity);
                }
                foreach (var entity in saved.Keys.Where(e => !Values(e).SequenceEqual(saved[e])).ToList())
                {
                    DataExtensions.Update(connection, (dynamic)entity);
                    saved[entity] = Values(entity);
                }
                transaction.Commit();
            }
            inserts.Clear();
            deletes.Clear();
        }

        IEnumerable<object> NewMembers(object entity) =>
            entity.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(EntitySet<>))
                .SelectMany(p => ((IEnumerable)p.GetValue(entity)).Cast<object>())
                .Where(member => !saved.ContainsKey(member));

        EntityDescriptor Descriptor(object entity) => connection.MappingSchema.GetEntityDescriptor(entity.GetType());

        object[] Values(object entity) => Descriptor(entity).Columns.Select(c => c.MemberAccessor.GetValue(entity)).ToArray();

        (Type, string) Key(object entity) =>
            (entity.GetType(), string.Join("\0", Descriptor(entity).Columns.Where(c => c.IsPrimaryKey).Select(c => c.MemberAccessor.GetValue(entity))));

        /// <summary>The object already held for this row, else this one, from now on held.</summary>
        object Track(object entity)
        {
            if (!Descriptor(entity).Columns.Any(c => c.IsPrimaryKey))
                return entity;
            var key = Key(entity);
            if (identities.TryGetValue(key, out var held))
                return held;
            identities[key] = entity;
            saved[entity] = Values(entity);
            return entity;
        }

        class IdentityMap : EntityServiceInterceptor
        {
            readonly DataContext context;

            public IdentityMap(DataContext context) => this.context = context;

            public override object EntityCreated(EntityCreatedEventData eventData, object entity) => context.Track(entity);
        }
    }

    public static class BindingListExtensions
    {
        public static BindingList<T> ToBindingList<T>(this IEnumerable<T> source) => new BindingList<T>(source.ToList());
    }
}
