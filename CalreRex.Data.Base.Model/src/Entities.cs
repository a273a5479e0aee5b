/*
 * Maps thirty tables of a MySQL schema onto EF Core entity types and sets each table's key,
 * indexes, column types, lengths, defaults and value conversions. Callers reach the tables through
 * the DbSet properties. EF Core runs OnModelCreating when it first builds the model for this
 * context type, and by default it caches that model for later instances. Twenty-nine entities have
 * an unsigned integer key NUMENR_XX, and most of their text columns are NOT NULL with an
 * empty-string default. Some one-character flags and some date and time columns are stored as text
 * through converters from the BriroDor namespace. The version entity has no key.
 */
using BriroDor.EntityFramework.Core.Converters;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace CalreRex.Data.Base.Model
{
    /// <summary>
    /// A DbContext for the whole schema. As with any DbContext, an instance is not thread-safe, so
    /// concurrent work needs separate instances.
    /// </summary>
    public class Entities : BriroDor.EntityFramework.Core.Base.BaseDbContext
    {
        /// <summary>
        /// Passes no options to the base class, so a database provider has to be configured some
        /// other way before the first query. EF Core throws if no provider is configured by the
        /// time the context is used.
        /// </summary>
        public Entities()
        {
        }

        /// <summary>
        /// The typed options form lets dependency injection build the context with
        /// AddDbContext&lt;Entities&gt;. The options carry the provider and connection string into
        /// the base class.
        /// </summary>
        public Entities(DbContextOptions<Entities> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each set is virtual, so a derived class or a mocking library can replace it. By EF Core
        /// convention the property name is also used as the table name unless an entity class
        /// configures another name.
        /// </summary>
        public virtual DbSet<bapplic> bapplic { get; set; }
        public virtual DbSet<bdroitac> bdroitac { get; set; }
        public virtual DbSet<bdrtwdg> bdrtwdg { get; set; }
        public virtual DbSet<bgroupe> bgroupe { get; set; }
        public virtual DbSet<bhiscon> bhiscon { get; set; }
        public virtual DbSet<bhismdp> bhismdp { get; set; }
        public virtual DbSet<bidtcon> bidtcon { get; set; }
        public virtual DbSet<blockjet> blockjet { get; set; }
        public virtual DbSet<blockman> blockman { get; set; }
        public virtual DbSet<blstcon> blstcon { get; set; }
        public virtual DbSet<bparetat> bparetat { get; set; }
        public virtual DbSet<bpargen> bpargen { get; set; }
        public virtual DbSet<bparmench> bparmench { get; set; }
        public virtual DbSet<bparmenu> bparmenu { get; set; }
        public virtual DbSet<bparpost> bparpost { get; set; }
        public virtual DbSet<bparutil> bparutil { get; set; }
        public virtual DbSet<bparwdg> bparwdg { get; set; }
        public virtual DbSet<bprofas> bprofas { get; set; }
        public virtual DbSet<bprofil> bprofil { get; set; }
        public virtual DbSet<brcepag> brcepag { get; set; }
        public virtual DbSet<brcommu> brcommu { get; set; }
        public virtual DbSet<brpgref> brpgref { get; set; }
        public virtual DbSet<bssowin> bssowin { get; set; }
        public virtual DbSet<butiact> butiact { get; set; }
        public virtual DbSet<butigrp> butigrp { get; set; }
        public virtual DbSet<butilis> butilis { get; set; }
        public virtual DbSet<butiprm> butiprm { get; set; }
        public virtual DbSet<bversion> bversion { get; set; }
        public virtual DbSet<bwidget> bwidget { get; set; }
        /// <summary>
        /// Has the same three columns as bversion, but it is configured below without a key. Rows
        /// can be queried through this set, but they are not tracked and cannot be inserted,
        /// updated or deleted through SaveChanges.
        /// </summary>
        public virtual DbSet<version> version { get; set; }

        /// <summary>
        /// Every entity block follows the same order: the primary key first, then the indexes, then
        /// the column facets. Fluent settings here take precedence over data annotations on the
        /// entity classes. If migrations are in use, changing a length, type or index here changes
        /// the model, and a new migration is needed before the model and the database match again.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // latin1 stores one byte per character, so any character outside that set cannot be
            // stored as typed. The _ci collation compares text case-insensitively, so equality
            // filters and unique indexes treat 'abc' and 'ABC' as the same value. These settings
            // shape any schema that EF creates; they do not alter an existing database.
            modelBuilder.UseCollation("latin1_swedish_ci")
                .HasCharSet("latin1");

            modelBuilder.Entity<bapplic>(entity =>
            {
                // MySQL always names a primary key PRIMARY. Declaring the same name keeps the
                // model in line with the live schema.
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Because of the case-insensitive collation, 'Abc' and 'ABC' count as duplicates.
                // A second row with either spelling fails at SaveChanges with a DbUpdateException
                // that wraps the server's duplicate-key error.
                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX")
                    .IsUnique();

                // A plain index that allows duplicate ORDRES_XX values. It only speeds up lookups
                // and sorting on that column.
                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                // int(10) unsigned holds 0 to 4,294,967,295; the (10) is only a display width and
                // does not narrow that range. As a single-column key of an integer CLR type, EF
                // treats it as generated on insert by convention, so new rows leave it unset.
                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                // A bool property stored as text in a CHAR(1) column. IsFixedLength makes the
                // column CHAR instead of VARCHAR. Whatever BoolToStringConverter writes must fit
                // in one character, or the server rejects or truncates the value, depending on its
                // SQL mode.
                entity.Property(e => e.ACCAUT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.INTGRT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                // IsRequired makes the column NOT NULL. The '' default is raw SQL that the server
                // applies when EF leaves the column out of an INSERT, and EF does that when a
                // string property still holds null. So a null LIBAPP_XX is saved as an empty
                // string instead of failing.
                entity.Property(e => e.LIBAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                // The 15-character limit also bounds the unique index declared on this column
                // above. In latin1 that is 15 bytes of index key.
                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                // The same unsigned range as the key, 0 to 4,294,967,295; the display width 9
                // changes nothing about what can be stored.
                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                // Plain VARCHAR(22) with no converter, so the property text is stored as written.
                // Text longer than 22 characters is refused or cut, depending on the server's SQL
                // mode.
                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Another single-key table. Its uniqueness rule is on a six-column combination rather
            // than on any one column.
            modelBuilder.Entity<bdroitac>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Only the full six-value combination must be unique. For example, two rows that
                // match on TYPACC_AC, CODACC_AC, NOMAPP_XX, TYPOPT_AC and NOMOPT_PM but differ in
                // NOMDBA_XX are both allowed, while repeating all six values fails at SaveChanges.
                // With latin1 the key covers 1+10+15+3+30+30 = 89 bytes.
                entity.HasIndex(e => new { e.TYPACC_AC, e.CODACC_AC, e.NOMAPP_XX, e.TYPOPT_AC, e.NOMOPT_PM, e.NOMDBA_XX }, "KBDROITAC1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODACC_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // The first of four one-character bool flags in this table, all stored through
                // BoolToStringConverter in CHAR(1) columns.
                entity.Property(e => e.DLECTU_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.DMODIF_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.DSUPPR_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMDBA_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.NOMOPT_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                // Stored like the flags above. Being NOT NULL with an empty-string default, it
                // always holds some one-character or empty value in the database.
                entity.Property(e => e.REFUSE_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                // Unlike the flag columns, this CHAR(1) has no converter, so the property text
                // goes in unchanged. By default MySQL strips trailing spaces from CHAR values on
                // read, so '' and ' ' read back the same.
                entity.Property(e => e.TYPACC_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);

                // A fixed three-character column. For example, 'AB' is padded to three characters
                // in storage and read back as 'AB' once MySQL strips the trailing space.
                entity.Property(e => e.TYPOPT_AC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(3);
            });

            // Two string identifiers with different index rules: IDTDRW_DW is unique per row,
            // while IDTWDG_WG may repeat.
            modelBuilder.Entity<bdrtwdg>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // At most one row per IDTDRW_DW value, compared case-insensitively.
                entity.HasIndex(e => e.IDTDRW_DW, "IDTDRW_DW")
                    .IsUnique();

                // A non-unique index, so any number of rows may share one IDTWDG_WG value. The
                // bwidget configuration below declares a column of the same name and length as
                // unique in its own table.
                entity.HasIndex(e => e.IDTWDG_WG, "IDTWDG_WG");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                // Both ACCAUT_XX and ACCREF_XX are bool properties persisted as one-character text
                // through BoolToStringConverter.
                entity.Property(e => e.ACCAUT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.ACCREF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.CODACC_DW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.IDTDRW_DW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.IDTWDG_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                // A raw CHAR(1) code with no conversion; callers pass and receive the string
                // itself.
                entity.Property(e => e.TYPACC_DW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);
            });

            // A coded table: a unique CODGRP_GR, an order column with its own index, and three
            // fixed 22-character text columns.
            modelBuilder.Entity<bgroupe>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique under the case-insensitive collation, so codes differing only in letter
                // case collide.
                entity.HasIndex(e => e.CODGRP_GR, "CODGRP_GR")
                    .IsUnique();

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.ACTIVE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.CODGRP_GR)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.NOMGRP_GR)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                // Third column in the QCREAT_XX, QMODIF_XX, QSUPPR_XX trio, all VARCHAR(22), NOT
                // NULL, default empty. Other tables repeat the same trio or its first two columns.
                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Mixes plain strings with date and time values persisted as text through the BriroDor
            // converters.
            modelBuilder.Entity<bhiscon>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // IDTHIS_HC is unique, so each row can be found by that 15-character value as well
                // as by NUMENR_XX.
                entity.HasIndex(e => e.IDTHIS_HC, "IDTHIS_HC")
                    .IsUnique();

                // A non-unique composite index. Like any MySQL B-tree index, it is used by
                // leftmost prefix: it serves filters on INSTAN_XX alone, INSTAN_XX with CODUTI_UT,
                // or all three columns, but not CODUTI_UT or NOMAPP_XX on their own.
                entity.HasIndex(e => new { e.INSTAN_XX, e.CODUTI_UT, e.NOMAPP_XX }, "KBHISCON1");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // A DateOnly property stored as text. The column allows 8 characters, so the
                // converter's output has to fit in that width.
                entity.Property(e => e.DATCNX_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<DateOnlyToStringConverter>()
                    .HasMaxLength(8);

                // Uses the nullable date converter but a 40-character NOT NULL column. The stored
                // form for a missing date therefore depends on what the converter writes, within
                // the NOT NULL rule.
                entity.Property(e => e.DATDNX_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<NullableDateOnlyToStringConverter>()
                    .HasMaxLength(40);

                entity.Property(e => e.DBDATA_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                // A TimeOnly property stored as text in up to 40 characters. blstcon below uses
                // the same converter in a 4-character column, so the two tables allow different
                // widths for the same kind of value.
                entity.Property(e => e.HEUCNX_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<TimeOnlyToStringConverter>()
                    .HasMaxLength(40);

                entity.Property(e => e.HEUDNX_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<NullableTimeOnlyToStringConverter>()
                    .HasMaxLength(40);

                entity.Property(e => e.IDTHIS_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.IDTORD_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.IDTRES_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                // Unsigned integer, 0 to 4,294,967,295, and the first column of KBHISCON1.
                entity.Property(e => e.INSTAN_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.SRCDON_HC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);
            });

            // A small keyed table indexed by CODUTI_UT, with a date stored as text, a
            // three-character code and a 100-character string.
            modelBuilder.Entity<bhismdp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Non-unique, so several rows may carry the same CODUTI_UT.
                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // Same DateOnly-to-text storage as DATCNX_HC: the text must fit in 8 characters.
                entity.Property(e => e.DATMMP_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<DateOnlyToStringConverter>()
                    .HasMaxLength(8);

                // CHAR(3) without conversion. butilis below declares a METHOD_XX column with the
                // same facets.
                entity.Property(e => e.METHOD_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(3);

                entity.Property(e => e.MOTPAS_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);
            });

            // Same pattern as bgroupe: a unique code column, an indexed order column, an active
            // flag and the 22-character trio.
            modelBuilder.Entity<bidtcon>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The case-insensitive unique rule applies here too: at most one row per
                // CODIDC_IC, ignoring letter case.
                entity.HasIndex(e => e.CODIDC_IC, "CODIDC_IC")
                    .IsUnique();

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.ACTIVE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.CODIDC_IC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.LIBIDC_IC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Only two text columns besides the key, covered by one non-unique composite index.
            modelBuilder.Entity<blockjet>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Serves lookups by NOMAPP_XX alone or by NOMAPP_XX with NOMDBA_XX, but not by
                // NOMDBA_XX alone, since MySQL uses an index from its leftmost column. Duplicate
                // pairs are allowed.
                entity.HasIndex(e => new { e.NOMAPP_XX, e.NOMDBA_XX }, "KBLOCKJET1");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMDBA_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);
            });

            // A keyed table with three indexes. The unique one is a four-column combination that
            // mixes text columns with the unsigned NLIGNE_BG.
            modelBuilder.Entity<blockman>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT");

                // Only the full combination must be unique. For example, rows ('A','D','T',1) and
                // ('A','D','T',2) may coexist, but a second ('a','D','T',1) collides, because text
                // columns are compared case-insensitively.
                entity.HasIndex(e => new { e.NOMAPP_XX, e.NOMDBA_XX, e.NTABLE_BG, e.NLIGNE_BG }, "KBLOCKMAN1")
                    .IsUnique();

                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // A plain 14-character string. No converter is applied, so the model leaves it to
                // callers to write whatever text the other code expects.
                entity.Property(e => e.DATHEU_BG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(14);

                entity.Property(e => e.INSTAN_XX).HasColumnType("int(9) unsigned");

                // Unsigned integer, 0 to 4,294,967,295, and the last column of the unique
                // KBLOCKMAN1 key.
                entity.Property(e => e.NLIGNE_BG).HasColumnType("int(9) unsigned");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMDBA_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.NTABLE_BG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);
            });

            // Its unique rule is SIGNAT_LS. The remaining columns hold text, a converted date and
            // a converted time.
            modelBuilder.Entity<blstcon>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // A 100-character unique column. Two rows whose SIGNAT_LS values differ only in
                // letter case cannot both be stored.
                entity.HasIndex(e => e.SIGNAT_LS, "SIGNAT_LS")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CNXPID_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // The same 8-character DateOnly-to-text storage as the other DATCNX columns.
                entity.Property(e => e.DATCNX_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<DateOnlyToStringConverter>()
                    .HasMaxLength(8);

                entity.Property(e => e.DBDATA_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.FENETR_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                // The time text is limited to 4 characters here, against 40 for HEUCNX_HC in
                // bhiscon. Any value the converter produces for this column must fit in 4.
                entity.Property(e => e.HEUCNX_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<TimeOnlyToStringConverter>()
                    .HasMaxLength(4);

                // IDTORD_LS and IDTRES_LS allow 30 characters, whereas the IDTORD_HC and IDTRES_HC
                // columns in bhiscon allow 40.
                entity.Property(e => e.IDTORD_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.IDTRES_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.INSTAN_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.SIGNAT_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);

                entity.Property(e => e.SRCDON_LS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);
            });

            // A wide table: a unique pair of names, eight 50-character CISO columns, two bool
            // flags, two raw one-character codes and the 22-character trio.
            modelBuilder.Entity<bparetat>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Uniqueness is per pair. For example, the same NOMETA_PE may appear under two
                // different NOMAPP_XX values, but not twice under one.
                entity.HasIndex(e => new { e.NOMAPP_XX, e.NOMETA_PE }, "KBPARETAT1")
                    .IsUnique();

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                // The first of eight VARCHAR(50) CISO columns, each NOT NULL with an empty
                // default. An unset one is saved as ''.
                entity.Property(e => e.CISO1D_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO1G_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO2D_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO2G_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO3D_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO3G_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO4D_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.CISO4G_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                // IMPISO_PE and MULDES_PE are bool properties stored as one-character text, like
                // the flags in the other tables.
                entity.Property(e => e.IMPISO_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.MULDES_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMETA_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                // VARCHAR(255): the longest bounded text in this table.
                entity.Property(e => e.TITETA_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);

                // TYPDES_PE and TYPETA_PE are raw CHAR(1) codes with no converter, unlike the two
                // flag columns above them.
                entity.Property(e => e.TYPDES_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);

                entity.Property(e => e.TYPETA_PE)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);
            });

            // Three text columns with a unique index on the first two.
            modelBuilder.Entity<bpargen>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // For example, one CODPAR_PG value may appear once for each distinct DBDATA_PG.
                // The key covers 20+60 = 80 bytes in latin1.
                entity.HasIndex(e => new { e.CODPAR_PG, e.DBDATA_PG }, "KBPARGEN1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODPAR_PG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                // DBDATA_PG allows 60 characters, while the DBDATA columns in bhiscon and blstcon
                // allow 40.
                entity.Property(e => e.DBDATA_PG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(60);

                entity.Property(e => e.VALEUR_PG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);
            });

            // Three text columns and a unique index on the first two.
            modelBuilder.Entity<bparmench>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // At most one row per NOMAPP_XX and NOMOPT_PM pair, compared case-insensitively.
                entity.HasIndex(e => new { e.NOMAPP_XX, e.NOMOPT_PM }, "KBPARMENCH1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CHEMIN_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMOPT_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);
            });

            // Shares NOMAPP_XX and NOMOPT_PM with bparmench but adds NOMDBA_XX, flags and
            // ordering.
            modelBuilder.Entity<bparmenu>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Not unique, unlike KBPARMENCH1: several rows may share the same NOMAPP_XX,
                // NOMOPT_PM and NOMDBA_XX. It still speeds up lookups that filter on a leftmost
                // run of those columns.
                entity.HasIndex(e => new { e.NOMAPP_XX, e.NOMOPT_PM, e.NOMDBA_XX }, "KBPARMENU1");

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.DMODIF_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.DSUPPR_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.LIBOPT_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);

                // MULFEN_PM is a bool stored through BoolToStringConverter. NIVEAU_PM, just below
                // it, is a raw CHAR(1) with no converter.
                entity.Property(e => e.MULFEN_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.NIVEAU_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMDBA_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.NOMOPT_PM)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Seven required text columns. Six of them together form the unique key.
            modelBuilder.Entity<bparpost>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // MySQL scopes index names to their table, so this name can also appear on
                // bparutil below. The unique key spans 10+10+15+20+30+50 = 135 bytes, and only the
                // full six-value combination must differ between rows.
                entity.HasIndex(e => new { e.CODUTI_UT, e.CODIDC_IC, e.NOMAPP_XX, e.CODSEC_PP, e.CODMTC_PP, e.INDICE_PP }, "KBPARUTIL1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODIDC_IC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.CODMTC_PP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(30);

                entity.Property(e => e.CODSEC_PP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // INDICE_PP is text, not a number, and takes part in the unique key. For example,
                // '1' and '01' are separate values, while 'a' and 'A' collide.
                entity.Property(e => e.INDICE_PP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.VALEUR_PP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);
            });

            // Keyed rows holding one short VARCHAR value and one unbounded required value per
            // CODUTI_UT, NOMFEN_XX and NOMPRM_XX combination.
            modelBuilder.Entity<bparutil>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT");

                // At most one row per CODUTI_UT, NOMFEN_XX and NOMPRM_XX combination. Lookups on
                // CODUTI_UT alone are served both by this index and by the one above.
                entity.HasIndex(e => new { e.CODUTI_UT, e.NOMFEN_XX, e.NOMPRM_XX }, "KBPARUTIL1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.NOMFEN_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.NOMPRM_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                // Required with no length and no default, so the column type comes from the
                // provider's convention for the property's CLR type. Because the database has no
                // default to fall back on, an insert needs a non-null value here.
                entity.Property(e => e.VALMEM_XX)
                    .IsRequired();

                entity.Property(e => e.VALTXT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);
            });

            // Keyed by NUMENR_XX, with IDTPAR_PW as a second unique identifier.
            modelBuilder.Entity<bparwdg>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per IDTPAR_PW, compared case-insensitively.
                entity.HasIndex(e => e.IDTPAR_PW, "IDTPAR_PW")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODACC_PW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.IDTPAR_PW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMPRM_PW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                // A raw one-character code, configured like TYPACC_DW in bdrtwdg and TYPACC_AC in
                // bdroitac.
                entity.Property(e => e.TYPACC_PW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);

                entity.Property(e => e.VALEUR_PW)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);
            });

            // Four text columns covered by one non-unique composite index, so duplicate
            // combinations are allowed.
            modelBuilder.Entity<bprofas>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // PRFTYP_PF and PRFNUM_PF have the same lengths (6 and 15) as the columns of the
                // same names in bprofil, so values copied between the two tables fit unchanged.
                entity.HasIndex(e => new { e.CODUTI_UT, e.CODIDC_IC, e.PRFTYP_PF, e.PRFNUM_PF }, "KBPROFAS1");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODIDC_IC)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.PRFNUM_PF)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.PRFTYP_PF)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(6);
            });

            // A coded table with a non-unique type-and-number index, an order index, an unbounded
            // required column and the 22-character trio.
            modelBuilder.Entity<bprofil>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Not unique, so the same PRFTYP_PF and PRFNUM_PF pair may occur on several rows.
                // Code that expects one row per pair cannot rely on the database to enforce it.
                entity.HasIndex(e => new { e.PRFTYP_PF, e.PRFNUM_PF }, "KBPROFENT1");

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.ACTIVE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                // Required with no length or default. As with VALMEM_XX, an insert must supply a
                // value because the database has no default for it.
                entity.Property(e => e.PRFDET_PF)
                    .IsRequired();

                entity.Property(e => e.PRFLIB_PF)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.PRFNUM_PF)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.PRFTYP_PF)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(6);

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // A unique 10-character code, a two-character fixed field and a label.
            modelBuilder.Entity<brcepag>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODCEP_XX, "CODCEP_XX")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODCEP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // CHAR(2) without conversion. A one-character value is padded in storage and comes
                // back without the trailing space.
                entity.Property(e => e.COULEU_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(2);

                entity.Property(e => e.LIBCEP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Three separate non-unique indexes, so each of CINSEE_XX, CODPOS_XX and NVILLE_XX can
            // be searched on its own. None of them is unique.
            modelBuilder.Entity<brcommu>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CINSEE_XX, "CINSEE_XX");

                entity.HasIndex(e => e.CODPOS_XX, "CODPOS_XX");

                entity.HasIndex(e => e.NVILLE_XX, "NVILLE_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CINSEE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.CODPOS_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(8);

                // tinyint(3) unsigned holds 0 to 255, so larger values are rejected or clipped,
                // depending on the server's SQL mode. ECHNOI_XX below has the same range.
                entity.Property(e => e.ECHBLC_XX).HasColumnType("tinyint(3) unsigned");

                entity.Property(e => e.ECHNOI_XX).HasColumnType("tinyint(3) unsigned");

                entity.Property(e => e.NVILLE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            modelBuilder.Entity<brpgref>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODPGR_XX, "CODPGR_XX")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODPGR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.LIBPGF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);
            });

            // Two unique rules together make the pairing one-to-one: each CODUTI_UT appears once,
            // and each DOMAIN_XX and WINUSR_XX pair appears once.
            modelBuilder.Entity<bssowin>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT")
                    .IsUnique();

                // Case-insensitive, so ('X','y') and ('x','Y') count as the same pair. The key
                // spans 100+100 = 200 bytes in latin1.
                entity.HasIndex(e => new { e.DOMAIN_XX, e.WINUSR_XX }, "KBSSOWIN1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.DOMAIN_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);

                entity.Property(e => e.WINUSR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);
            });

            // Keyed rows with a three-character code and a datetime column, indexed separately by
            // CODUTI_UT and by NOMAPP_XX.
            modelBuilder.Entity<butiact>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT");

                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODACT_UA)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(3);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                // The only column here without IsRequired, so its nullability follows the
                // property's CLR type. The default is raw SQL that the server applies when EF
                // omits the column from an INSERT, which happens when the property holds its CLR
                // default.
                entity.Property(e => e.TIMEST_UA)
                    .HasDefaultValueSql("'0000-00-00 00:00:00'")
                    .HasColumnType("datetime");
            });

            // Two code columns under one non-unique index.
            modelBuilder.Entity<butigrp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Not unique, so the same CODUTI_UT and CODGRP_GR pair can be inserted twice. Any
                // rule against duplicates has to be enforced in code.
                entity.HasIndex(e => new { e.CODUTI_UT, e.CODGRP_GR }, "KBUTIGRP1");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODGRP_GR)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);
            });

            // The widest table: a unique CODUTI_UT, many text columns, several bool flags, a
            // converted date, a signed tinyint and an unbounded required column.
            modelBuilder.Entity<butilis>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODUTI_UT. bssowin below also makes CODUTI_UT unique within its own
                // table.
                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT")
                    .IsUnique();

                entity.HasIndex(e => e.ORDRES_XX, "ORDRES_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.ACTIVE_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.ADRES1_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.ADRES2_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.ADRES3_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                // AEMAIL_UT allows 128 characters; the model applies no format check to it.
                entity.Property(e => e.AEMAIL_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(128);

                entity.Property(e => e.APHOTO_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.CODPOS_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                // Uses the nullable date converter in an 8-character NOT NULL column, whereas
                // DATMMP_UT in bhismdp uses the non-nullable converter with the same width.
                entity.Property(e => e.DATMMP_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasConversion<NullableDateOnlyToStringConverter>()
                    .HasMaxLength(8);

                entity.Property(e => e.ENVEMA_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.ENVFAX_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);

                entity.Property(e => e.FONCTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(5);

                entity.Property(e => e.METHOD_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(3);

                entity.Property(e => e.MOTPAS_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);

                // Signed tinyint(3): the range is -128 to 127, unlike the unsigned tinyint columns
                // in brcommu, which go up to 255. It has no IsRequired, so nullability follows the
                // CLR type.
                entity.Property(e => e.NIVEAU_UT)
                    .HasColumnType("tinyint(3)");

                entity.Property(e => e.NOMTRI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.NOMUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                entity.Property(e => e.NPHOTO_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.NVILLE_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(40);

                // Required with no length or default, like VALMEM_XX and PRFDET_PF. Inserts must
                // supply a non-null value.
                entity.Property(e => e.OBSERV_UT)
                    .IsRequired();

                entity.Property(e => e.ORDRES_XX).HasColumnType("int(9) unsigned");

                entity.Property(e => e.QCREAT_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QMODIF_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                entity.Property(e => e.QSUPPR_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(22);

                // TELECO_UT, TELEP1_UT, TELEP2_UT and TELPOR_UT are all VARCHAR(20), NOT NULL with
                // an empty default, and stored without conversion.
                entity.Property(e => e.TELECO_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.TELEP1_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.TELEP2_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.TELPOR_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                // The last of the bool flags in this table. Like the others, it is CHAR(1) and fed
                // through BoolToStringConverter.
                entity.Property(e => e.VISGRT_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasConversion<BoolToStringConverter>()
                    .HasMaxLength(1);
            });

            // Three text columns with a unique index on the first two.
            modelBuilder.Entity<butiprm>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                entity.HasIndex(e => e.CODUTI_UT, "CODUTI_UT");

                // At most one row per CODUTI_UT and NOMPRM_UP. Lookups by CODUTI_UT alone can use
                // either this index or the single-column one above.
                entity.HasIndex(e => new { e.CODUTI_UT, e.NOMPRM_UP }, "KBUTIPRM1")
                    .IsUnique();

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.CODUTI_UT)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(10);

                entity.Property(e => e.NOMPRM_UP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.VALEUR_UP)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);
            });

            // The keyed counterpart of version: the same three text columns with the same facets,
            // plus NUMENR_XX.
            modelBuilder.Entity<bversion>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Non-unique, so one NOMAPP_XX can have several rows.
                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.TRCWDD_VS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);

                entity.Property(e => e.VRSAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);
            });

            // A unique 15-character IDTWDG_WG plus descriptive text columns and a raw
            // one-character code.
            modelBuilder.Entity<bwidget>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique within this table. bdrtwdg indexes a column of the same name without
                // uniqueness, and nothing in this configuration ties the two tables together.
                entity.HasIndex(e => e.IDTWDG_WG, "IDTWDG_WG")
                    .IsUnique();

                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX");

                entity.Property(e => e.NUMENR_XX).HasColumnType("int(10) unsigned");

                entity.Property(e => e.GROUPE_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(50);

                entity.Property(e => e.IDTWDG_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.LIBWDG_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(255);

                entity.Property(e => e.MODULE_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                // A raw CHAR(1) with no converter, configured like NIVEAU_PM in bparmenu.
                entity.Property(e => e.NIVEAU_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .IsFixedLength()
                    .HasMaxLength(1);

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.NOMFEN_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(20);

                entity.Property(e => e.NOMWDG_WG)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);
            });

            // The keyless copy of bversion's columns.
            modelBuilder.Entity<version>(entity =>
            {
                // With no key, EF Core can only read these rows. They are never tracked, and
                // SaveChanges cannot insert, update or delete them.
                entity.HasNoKey();

                // A database index is still declared, so filters on NOMAPP_XX can use it even
                // though the entity has no key.
                entity.HasIndex(e => e.NOMAPP_XX, "NOMAPP_XX");

                entity.Property(e => e.NOMAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);

                entity.Property(e => e.TRCWDD_VS)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(100);

                entity.Property(e => e.VRSAPP_XX)
                    .IsRequired()
                    .HasDefaultValueSql("''")
                    .HasMaxLength(15);
            });
        }
    }
}
