/*
 * Runs a generic manager against a temporary table, checking its criteria, ordering, paging and
 * flushing against five known rows. The constructor opens the dal's connection, creates the table
 * on it and seeds it. The table exists only for that connection and goes away when Dispose closes
 * the dal. A second class checks the date-to-string converters when they are built through their
 * parameterless constructors.
 */
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using BriroDor.EntityFramework.Core.Converters;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Tests.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Id.Tests.BriroDorEntityFramework;

/// <summary>
/// Runs the managers' criteria, ordering, paging and flushing on MariaDB, over a temporary table
/// of calrerex_base that lives as long as the dal's connection.
/// </summary>
public class CriteriaQueryTests : IDisposable
{
    /// <summary>
    /// Entity for the temporary table's columns. NUMENR_XX is filled by the table's auto-increment,
    /// so the seeded rows get keys 1 to 5 in insertion order.
    /// </summary>
    public class Row
    {
        public uint NUMENR_XX { get; set; }
        public string CODE { get; set; } = "";
        public int QTY { get; set; }
        public string? NOTE { get; set; }
    }

    public class RowContext : DbContext
    {
        public RowContext() { }
        public RowContext(DbContextOptions<RowContext> options) : base(options) { }
        /// <summary>
        /// Maps Row to the table that the test constructor creates, keyed by NUMENR_XX. Queries
        /// fail if that table does not exist on the current connection.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder) => modelBuilder.Entity<Row>().ToTable("h2_rows").HasKey(r => r.NUMENR_XX);
    }

    /// <summary>
    /// Dal over RowContext for a fixed tenant named "tests". The tenant and the "Base" context
    /// names reach the connection provider, which ignores them.
    /// </summary>
    private class RowDal() : AbstractEfMySqlDalWrapper<RowContext>(new TenantInfo { Name = "tests" })
    {
        protected override string[] GetDefaultContextNames() => ["Base"];
    }

    /// <summary>
    /// Manager whose key is the row's auto-increment column.
    /// </summary>
    private class RowManager : AbstractManager<Row, uint>
    {
        public override uint GetKey(Row obj) => obj.NUMENR_XX;
    }

    private class Connections : IConnectionStringProvider
    {
        /// <summary>
        /// Returns the same database for any tenant or context name.
        /// </summary>
        public string GetConnectionString(TenantInfo Tenant, string[] defaultContextNames) => Db.ConnectionString("calrerex_base");
    }

    private readonly RowDal dal;
    private readonly RowManager manager = new();

    public CriteriaQueryTests()
    {
        // The provider is a static property shared by every dal of this context type, so it is
        // assigned before the dal is created.
        AbstractEfMySqlDalWrapper<RowContext>.ConnectionStringProvider = new Connections();
        dal = new RowDal();
        var database = ((IEfDal)dal.Dal).Context.Database;
        // A temporary table is visible only on the connection that created it. The connection is
        // opened here and kept open so that every later EF command runs on that same connection.
        database.OpenConnection();
        database.ExecuteSqlRaw("CREATE TEMPORARY TABLE h2_rows (NUMENR_XX int unsigned primary key auto_increment, CODE varchar(10) not null, QTY int not null, NOTE varchar(10) null)");
        // Only A1 and B3 have a null NOTE. QTY equals the key, from 1 to 5.
        database.ExecuteSqlRaw("INSERT INTO h2_rows (CODE, QTY, NOTE) VALUES ('A1', 1, null), ('B2', 2, 'x'), ('B3', 3, null), ('C4', 4, 'y'), ('A5', 5, 'z')");
    }

    public void Dispose() => dal.Dispose();

    private static string Codes(IEnumerable<Row> rows) => string.Join(",", rows.Select(r => r.CODE));

    [Fact]
    public void NestedCriteriaFilterRows()
    {
        var options = new FindOptions();
        // The three criteria given together must all match. The Or keeps B2, B3 and A5, and the
        // Between on QTY 2 to 5 keeps all three. The not-null NOTE test then drops B3, leaving B2
        // and A5.
        options.AddCriterion(Criteria.Or(Criteria.StartsWith("CODE", "B"), Criteria.Equals("CODE", "A5")),
            Criteria.Between("QTY", 2, 5), Criteria.Not(Criteria.IsNull("NOTE")));

        Assert.Equal("B2,A5", Codes(manager.GetAll(dal.Dal, options)));
    }

    [Fact]
    public void PagingCountsThenTakesTheRequestedPageInTheGivenOrder()
    {
        // The In criterion keeps A1, B3 and A5. Sorting QTY with true orders them A5, B3, A1. Page
        // 2 of size 2 then holds only A1, with TotalCount 3 and TotalPages 2 because three rows
        // fill two pages.
        var options = new FindOptions { Paging = new PagingOptions { PageSize = 2, CurrentPage = 2 } };
        options.AddCriterion(Criteria.In("QTY", 1, 3, 5));
        options.AddToOrderBy(("QTY", true));

        Assert.Equal("A1", Codes(manager.GetAll(dal.Dal, options)));
        Assert.Equal(3, options.Paging.TotalCount);
        Assert.Equal(2, options.Paging.TotalPages);
    }

    [Fact]
    public void DefaultFlushSavesWhileNoneLeavesTheRowPending()
    {
        // Both creates run inside this transaction, so the rollback removes them from the shared
        // table.
        dal.Dal.OpenTransaction();
        // With FlushMode.None the row stays pending in the context, so the existence query sent to
        // the database does not find it.
        manager.Create(dal.Dal, new Row { CODE = "D6", QTY = 6 }, FlushMode.None);
        Assert.False(manager.CheckIfExists(dal.Dal, Where("CODE", "D6")));

        // The default flush saves every pending change, D6 included, so D6 becomes visible inside
        // the transaction.
        manager.Create(dal.Dal, new Row { CODE = "E7", QTY = 7 });
        Assert.True(manager.CheckIfExists(dal.Dal, Where("CODE", "D6")));
        dal.Dal.RollbackTransaction();
    }

    /// <summary>
    /// Builds options holding a single equality criterion.
    /// </summary>
    private static FindOptions Where(string field, object value)
    {
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(field, value));
        return options;
    }
}

/// <summary>
/// The converters as EF makes them from HasConversion&lt;T&gt;(), through the parameterless constructor.
/// </summary>
public class DateTimeConvertersTests
{
    [Fact]
    public void WithoutHintsTheWholeDateTimeIsWritten()
    {
        // The converters write year, month, day, hour, minute and second as digits without
        // separators.
        var date = new DateTime(2024, 9, 1, 10, 30, 15);

        Assert.Equal("20240901103015", new DateTimeToStringConverter().ConvertToProvider(date));
        Assert.Equal("20240901103015", new NullableDateTimeToStringConverter().ConvertToProvider(date));
    }
}
