/*
 * Describes the whole schema to EF Core in two layers: the DbSet properties name the tables and
 * their types, and OnModelCreating lays the mapping rules over them in one pass. That pass first
 * fixes the character set and collation for the model. It then configures each entity in turn, and
 * last walks every entity type in the model to make its text properties required with an empty
 * default. Because that walk reads the model's full list of types, a new entity added as a DbSet
 * gets the same text rules without a line of its own. Three types are keyless, and pregion to
 * pcommun_region is the one relationship declared here.
 */
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Model;

/// <summary>
/// Context of the apports database. Like the base context, it declares keys, indexes and text
/// defaults: every table is keyed by its NUMENR_XX record number, and the codes the managers look
/// rows up by are unique indexes.
/// </summary>
public partial class Entities : BriroDor.EntityFramework.Core.Base.BaseDbContext
{
    /// <summary>
    /// Creates the context with no options. EF Core then needs the provider and connection to come
    /// from an OnConfiguring override before first use; otherwise the first query throws because no
    /// database provider is configured.
    /// </summary>
    public Entities()
    {
    }

    /// <summary>
    /// Takes options typed to this context, as AddDbContext&lt;Entities&gt; builds them for
    /// dependency injection, and passes them to the base context, which applies the provider and
    /// connection they carry.
    /// </summary>
    public Entities(DbContextOptions<Entities> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set's property name equals its entity class name, and EF Core takes a table name from
    /// the DbSet property by default, so each table is named like its class unless the class maps
    /// itself elsewhere. The sets are virtual so that a derived context or a test double can
    /// replace them.
    /// </summary>
    public virtual DbSet<palgrib> palgrib { get; set; }
    public virtual DbSet<pannees> pannees { get; set; }
    public virtual DbSet<panxdet> panxdet { get; set; }
    public virtual DbSet<panxent> panxent { get; set; }
    public virtual DbSet<panxrub> panxrub { get; set; }
    public virtual DbSet<papient> papient { get; set; }
    /// <summary>
    /// papihdr is the type IExternalApiHeadersManager is built on. Below it gets only its key, so
    /// no column besides NUMENR_XX is unique or indexed by this model.
    /// </summary>
    public virtual DbSet<papihdr> papihdr { get; set; }
    public virtual DbSet<pappell> pappell { get; set; }
    public virtual DbSet<pappoar> pappoar { get; set; }
    public virtual DbSet<papport> papport { get; set; }
    public virtual DbSet<papptre> papptre { get; set; }
    public virtual DbSet<papxemt> papxemt { get; set; }
    public virtual DbSet<papximp> papximp { get; set; }
    public virtual DbSet<papxrcd> papxrcd { get; set; }
    public virtual DbSet<papxrec> papxrec { get; set; }
    public virtual DbSet<papxrpt> papxrpt { get; set; }
    public virtual DbSet<partass> partass { get; set; }
    public virtual DbSet<partcnv> partcnv { get; set; }
    public virtual DbSet<particl> particl { get; set; }
    public virtual DbSet<patsdoc> patsdoc { get; set; }
    public virtual DbSet<pavctrf> pavctrf { get; set; }
    public virtual DbSet<pbanque> pbanque { get; set; }
    public virtual DbSet<pbascul> pbascul { get; set; }
    public virtual DbSet<pbnqsoc> pbnqsoc { get; set; }
    public virtual DbSet<pbnqtie> pbnqtie { get; set; }
    public virtual DbSet<pbpcrqu> pbpcrqu { get; set; }
    public virtual DbSet<pbpesee> pbpesee { get; set; }
    public virtual DbSet<pbplotd> pbplotd { get; set; }
    public virtual DbSet<pbplots> pbplots { get; set; }
    public virtual DbSet<pbprapp> pbprapp { get; set; }
    public virtual DbSet<pbpsdoc> pbpsdoc { get; set; }
    public virtual DbSet<pbpvent> pbpvent { get; set; }
    public virtual DbSet<pcaldet> pcaldet { get; set; }
    public virtual DbSet<pcaldoc> pcaldoc { get; set; }
    public virtual DbSet<pcalech> pcalech { get; set; }
    public virtual DbSet<pcalent> pcalent { get; set; }
    public virtual DbSet<pcalrib> pcalrib { get; set; }
    public virtual DbSet<pcatapp> pcatapp { get; set; }
    public virtual DbSet<pcentre> pcentre { get; set; }
    public virtual DbSet<pcepage> pcepage { get; set; }
    public virtual DbSet<pcmvcso> pcmvcso { get; set; }
    public virtual DbSet<pcodmvt> pcodmvt { get; set; }
    public virtual DbSet<pcommun> pcommun { get; set; }
    /// <summary>
    /// pcommun_region is the dependent side of the only relationship OnModelCreating declares: its
    /// CODREG_RE refers to pregion.CODREG_RE, not to a record number.
    /// </summary>
    public virtual DbSet<pcommun_region> pcommun_region { get; set; }
    public virtual DbSet<pcompro> pcompro { get; set; }
    public virtual DbSet<pcomvaa> pcomvaa { get; set; }
    public virtual DbSet<pcpteur> pcpteur { get; set; }
    public virtual DbSet<pcptfac> pcptfac { get; set; }
    public virtual DbSet<pcptstk> pcptstk { get; set; }
    public virtual DbSet<pcritqu> pcritqu { get; set; }
    public virtual DbSet<pcritva> pcritva { get; set; }
    public virtual DbSet<pcstart> pcstart { get; set; }
    public virtual DbSet<pcstcmp> pcstcmp { get; set; }
    public virtual DbSet<pcstdrt> pcstdrt { get; set; }
    public virtual DbSet<pcstent> pcstent { get; set; }
    public virtual DbSet<pcstexp> pcstexp { get; set; }
    public virtual DbSet<pcstfac> pcstfac { get; set; }
    public virtual DbSet<pcstliv> pcstliv { get; set; }
    public virtual DbSet<pcttcnf> pcttcnf { get; set; }
    public virtual DbSet<pcttdoc> pcttdoc { get; set; }
    public virtual DbSet<pcttent> pcttent { get; set; }
    public virtual DbSet<pcttrib> pcttrib { get; set; }
    public virtual DbSet<pcttrsp> pcttrsp { get; set; }
    public virtual DbSet<pctttie> pctttie { get; set; }
    public virtual DbSet<pdemtir> pdemtir { get; set; }
    public virtual DbSet<pdetret> pdetret { get; set; }
    /// <summary>
    /// pdockcq, like plot and presocomvaa, is configured keyless below. Its rows can be queried
    /// through this set, but they are never tracked and cannot be added, updated or removed through
    /// the context.
    /// </summary>
    public virtual DbSet<pdockcq> pdockcq { get; set; }
    public virtual DbSet<pdosdet> pdosdet { get; set; }
    public virtual DbSet<pdosent> pdosent { get; set; }
    public virtual DbSet<pdrcdoc> pdrcdoc { get; set; }
    public virtual DbSet<pdrcont> pdrcont { get; set; }
    public virtual DbSet<pdrdcue> pdrdcue { get; set; }
    public virtual DbSet<pdrdest> pdrdest { get; set; }
    public virtual DbSet<pdrdoit> pdrdoit { get; set; }
    public virtual DbSet<pdrecde> pdrecde { get; set; }
    public virtual DbSet<pdrecsu> pdrecsu { get; set; }
    public virtual DbSet<pdrrevd> pdrrevd { get; set; }
    public virtual DbSet<pdrvdgs> pdrvdgs { get; set; }
    public virtual DbSet<pechent> pechent { get; set; }
    public virtual DbSet<pechrem> pechrem { get; set; }
    public virtual DbSet<pengctt> pengctt { get; set; }
    public virtual DbSet<penglig> penglig { get; set; }
    public virtual DbSet<pengsli> pengsli { get; set; }
    public virtual DbSet<pequipe> pequipe { get; set; }
    public virtual DbSet<pescmpt> pescmpt { get; set; }
    public virtual DbSet<petadet> petadet { get; set; }
    public virtual DbSet<petaent> petaent { get; set; }
    public virtual DbSet<pexpdaa> pexpdaa { get; set; }
    public virtual DbSet<pexpent> pexpent { get; set; }
    public virtual DbSet<pexplig> pexplig { get; set; }
    /// <summary>
    /// pfairev is the type IPropertyTypeManager is built on, and it is made unique by CODFVA_FV
    /// below.
    /// </summary>
    public virtual DbSet<pfairev> pfairev { get; set; }
    public virtual DbSet<pfamart> pfamart { get; set; }
    public virtual DbSet<pfampro> pfampro { get; set; }
    public virtual DbSet<pfavdon> pfavdon { get; set; }
    public virtual DbSet<pfoimpe> pfoimpe { get; set; }
    public virtual DbSet<pfracti> pfracti { get; set; }
    public virtual DbSet<pfratyp> pfratyp { get; set; }
    public virtual DbSet<pfraval> pfraval { get; set; }
    public virtual DbSet<pgnqdet> pgnqdet { get; set; }
    public virtual DbSet<pgnqent> pgnqent { get; set; }
    public virtual DbSet<phiscsa> phiscsa { get; set; }
    public virtual DbSet<phiscsd> phiscsd { get; set; }
    public virtual DbSet<phiscse> phiscse { get; set; }
    public virtual DbSet<phislot> phislot { get; set; }
    public virtual DbSet<pindliv> pindliv { get; set; }
    public virtual DbSet<plivsoc> plivsoc { get; set; }
    public virtual DbSet<plot> plot { get; set; }
    public virtual DbSet<plotstk> plotstk { get; set; }
    public virtual DbSet<plquais> plquais { get; set; }
    public virtual DbSet<pmbacnt> pmbacnt { get; set; }
    public virtual DbSet<pmbatie> pmbatie { get; set; }
    public virtual DbSet<pmcsdet> pmcsdet { get; set; }
    public virtual DbSet<pmcsent> pmcsent { get; set; }
    public virtual DbSet<pmcuact> pmcuact { get; set; }
    public virtual DbSet<pmcuavc> pmcuavc { get; set; }
    public virtual DbSet<pmcublq> pmcublq { get; set; }
    public virtual DbSet<pmcucrq> pmcucrq { get; set; }
    public virtual DbSet<pmcuecq> pmcuecq { get; set; }
    public virtual DbSet<pmcueta> pmcueta { get; set; }
    public virtual DbSet<pmculot> pmculot { get; set; }
    public virtual DbSet<pmculpa> pmculpa { get; set; }
    public virtual DbSet<pmcupal> pmcupal { get; set; }
    public virtual DbSet<pmcupes> pmcupes { get; set; }
    public virtual DbSet<pmcutrf> pmcutrf { get; set; }
    public virtual DbSet<pmelang> pmelang { get; set; }
    /// <summary>
    /// pmexplo is the type ISharingModeManager is built on, and it is made unique by CODMEX_MX
    /// below.
    /// </summary>
    public virtual DbSet<pmexplo> pmexplo { get; set; }
    public virtual DbSet<pmobmsg> pmobmsg { get; set; }
    public virtual DbSet<pmodcso> pmodcso { get; set; }
    public virtual DbSet<pmodreg> pmodreg { get; set; }
    public virtual DbSet<pmodstk> pmodstk { get; set; }
    public virtual DbSet<pmvtdet> pmvtdet { get; set; }
    public virtual DbSet<pmvtent> pmvtent { get; set; }
    public virtual DbSet<pntqual> pntqual { get; set; }
    public virtual DbSet<pordfac> pordfac { get; set; }
    public virtual DbSet<ppallot> ppallot { get; set; }
    public virtual DbSet<ppaltrd> ppaltrd { get; set; }
    public virtual DbSet<ppaltre> ppaltre { get; set; }
    public virtual DbSet<pparacc> pparacc { get; set; }
    public virtual DbSet<ppargen> ppargen { get; set; }
    public virtual DbSet<ppmarac> ppmarac { get; set; }
    public virtual DbSet<ppmarcs> ppmarcs { get; set; }
    public virtual DbSet<pprocso> pprocso { get; set; }
    public virtual DbSet<pprorec> pprorec { get; set; }
    public virtual DbSet<pprovaa> pprovaa { get; set; }
    public virtual DbSet<pprovac> pprovac { get; set; }
    public virtual DbSet<pquotas> pquotas { get; set; }
    public virtual DbSet<prdtdoc> prdtdoc { get; set; }
    public virtual DbSet<preflmd> preflmd { get; set; }
    public virtual DbSet<preflme> preflme { get; set; }
    public virtual DbSet<pregcru> pregcru { get; set; }
    public virtual DbSet<pregion> pregion { get; set; }
    public virtual DbSet<premdet> premdet { get; set; }
    public virtual DbSet<prement> prement { get; set; }
    public virtual DbSet<prendtd> prendtd { get; set; }
    public virtual DbSet<prendte> prendte { get; set; }
    public virtual DbSet<preplps> preplps { get; set; }
    public virtual DbSet<presocomvaa> presocomvaa { get; set; }
    public virtual DbSet<prespon> prespon { get; set; }
    public virtual DbSet<prglend> prglend { get; set; }
    public virtual DbSet<prglene> prglene { get; set; }
    public virtual DbSet<prspmbc> prspmbc { get; set; }
    public virtual DbSet<prubcat> prubcat { get; set; }
    public virtual DbSet<prubriq> prubriq { get; set; }
    public virtual DbSet<psaiatd> psaiatd { get; set; }
    public virtual DbSet<pseqdet> pseqdet { get; set; }
    public virtual DbSet<pseqent> pseqent { get; set; }
    public virtual DbSet<psocend> psocend { get; set; }
    public virtual DbSet<psocene> psocene { get; set; }
    public virtual DbSet<psociet> psociet { get; set; }
    public virtual DbSet<psocstk> psocstk { get; set; }
    public virtual DbSet<pspoids> pspoids { get; set; }
    public virtual DbSet<pstdstk> pstdstk { get; set; }
    public virtual DbSet<psuimsg> psuimsg { get; set; }
    public virtual DbSet<psurfac> psurfac { get; set; }
    public virtual DbSet<psurfcu> psurfcu { get; set; }
    public virtual DbSet<psurfpa> psurfpa { get; set; }
    public virtual DbSet<ptabfic> ptabfic { get; set; }
    public virtual DbSet<ptieidt> ptieidt { get; set; }
    public virtual DbSet<ptiersa> ptiersa { get; set; }
    public virtual DbSet<ptiersc> ptiersc { get; set; }
    public virtual DbSet<ptiersp> ptiersp { get; set; }
    public virtual DbSet<ptiesop> ptiesop { get; set; }
    public virtual DbSet<ptlicrq> ptlicrq { get; set; }
    public virtual DbSet<ptransp> ptransp { get; set; }
    public virtual DbSet<ptrscod> ptrscod { get; set; }
    public virtual DbSet<ptslotd> ptslotd { get; set; }
    public virtual DbSet<ptslote> ptslote { get; set; }
    public virtual DbSet<ptypcpt> ptypcpt { get; set; }
    public virtual DbSet<ptypcsk> ptypcsk { get; set; }
    public virtual DbSet<ptypliv> ptypliv { get; set; }
    public virtual DbSet<ptypmcs> ptypmcs { get; set; }
    public virtual DbSet<ptypmos> ptypmos { get; set; }
    public virtual DbSet<punicnv> punicnv { get; set; }
    public virtual DbSet<punifac> punifac { get; set; }
    public virtual DbSet<punites> punites { get; set; }
    public virtual DbSet<putimcu> putimcu { get; set; }
    public virtual DbSet<putiprf> putiprf { get; set; }
    public virtual DbSet<pvehicu> pvehicu { get; set; }

    /// <summary>
    /// EF Core runs this once per context type when it builds the model, then caches the result and
    /// shares it across later instances, so nothing here may depend on per-instance state. The
    /// steps run top to bottom: database-wide settings, then keys, indexes and lengths per entity,
    /// then the text rule that reads the finished list of entity types.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Sets latin1 and latin1_swedish_ci as the database defaults, which columns without their
        // own settings inherit. The collation ignores case and pads trailing spaces, so 'ab', 'AB'
        // and 'ab ' compare equal. Once 'ab' exists, a unique code index rejects the other two,
        // and a LINQ equality filter on a code, run in SQL, matches all three. latin1 stores one
        // byte per character, so a 64-character column takes at most 64 bytes of index key.
        modelBuilder.UseCollation("latin1_swedish_ci")
            .HasCharSet("latin1");

        // This one-line form is for tables that need only their key; it does the same as the block
        // form without an index. MySQL names every primary key PRIMARY, so naming it here keeps
        // the model's key name equal to the database's.
        modelBuilder.Entity<palgrib>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pannees>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // Allows one row per ANNEEV_XX value. A second row with the same value, even one
            // differing only in case or trailing spaces, fails at SaveChanges with a database
            // unique violation, not with a validation error raised by EF.
            entity.HasIndex(e => e.ANNEEV_XX, "KPANNEES1")
                .IsUnique();
            // Indexed text gets a 64-character cap so the provider maps it to a bounded varchar.
            // An unbounded string maps to longtext, which MySQL cannot put in an index without a
            // prefix length. A value longer than 64 is refused or cut by the server, depending on
            // its SQL mode, and not by EF.
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<panxdet>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<panxent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // A CODANX_AN may repeat across ANNEEV_XX values but only once within one: ('A','X')
            // and ('B','X') coexist, while a second ('A','X') is rejected. With ANNEEV_XX first,
            // the index also serves filters on ANNEEV_XX alone, but not on CODANX_AN alone.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODANX_AN }, "KPANXENT1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODANX_AN).HasMaxLength(64);
        });
        modelBuilder.Entity<panxrub>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<papient>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODAPI_AP, "KPAPIENT1")
                .IsUnique();
            entity.Property(e => e.CODAPI_AP).HasMaxLength(64);
        });
        modelBuilder.Entity<papihdr>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pappell>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODAPP_AP, "KPAPPELL1")
                .IsUnique();
            entity.Property(e => e.CODAPP_AP).HasMaxLength(64);
        });
        modelBuilder.Entity<pappoar>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<papport>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // papport and papximp below each carry a unique index on IDENTI_PP, but uniqueness
            // holds only within each table: the same IDENTI_PP may sit once in each, and nothing
            // in this model ties the two rows together.
            entity.HasIndex(e => e.IDENTI_PP, "KPAPPORT1")
                .IsUnique();
            entity.Property(e => e.IDENTI_PP).HasMaxLength(64);
        });
        modelBuilder.Entity<papptre>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<papxemt>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODEMT_EA, "KPAPXEMT1")
                .IsUnique();
            entity.Property(e => e.CODEMT_EA).HasMaxLength(64);
        });
        modelBuilder.Entity<papximp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDENTI_PP, "KPAPXIMP1")
                .IsUnique();
            entity.Property(e => e.IDENTI_PP).HasMaxLength(64);
        });
        modelBuilder.Entity<papxrcd>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // papxrcd, papxrec and papxrpt each enforce CODREC_RA uniqueness through their own
            // named index, so a code present in one table is never checked against the others.
            entity.HasIndex(e => e.CODREC_RA, "KPAPXRCD1")
                .IsUnique();
            entity.Property(e => e.CODREC_RA).HasMaxLength(64);
        });
        modelBuilder.Entity<papxrec>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODREC_RA, "KPAPXREC1")
                .IsUnique();
            entity.Property(e => e.CODREC_RA).HasMaxLength(64);
        });
        modelBuilder.Entity<papxrpt>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODREC_RA, "KPAPXRPT1")
                .IsUnique();
            entity.Property(e => e.CODREC_RA).HasMaxLength(64);
        });
        modelBuilder.Entity<partass>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<partcnv>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // The pair is ordered. (ARTSRC_AC 'A', ARTDST_AC 'B') and ('B', 'A') are different
            // keys, so a pair stored in both directions takes two rows.
            entity.HasIndex(e => new { e.ARTSRC_AC, e.ARTDST_AC }, "KPARTCNV1")
                .IsUnique();
            entity.Property(e => e.ARTSRC_AC).HasMaxLength(64);
            entity.Property(e => e.ARTDST_AC).HasMaxLength(64);
        });
        modelBuilder.Entity<particl>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODART_AR, "KPARTICL1")
                .IsUnique();
            entity.Property(e => e.CODART_AR).HasMaxLength(64);
        });
        modelBuilder.Entity<patsdoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pavctrf>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTTRF_AT, "KPAVCTRF1")
                .IsUnique();
            entity.Property(e => e.IDTTRF_AT).HasMaxLength(64);
        });
        modelBuilder.Entity<pbanque>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbascul>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODBSC_BC is unique only within a CODCEN_CN, so two rows may share a CODBSC_BC when
            // their CODCEN_CN values differ. pcentre below is unique on CODCEN_CN, yet no foreign
            // key links the two here, so a CODCEN_CN absent from pcentre is not refused by this
            // model.
            entity.HasIndex(e => new { e.CODCEN_CN, e.CODBSC_BC }, "KPBASCUL1")
                .IsUnique();
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
            entity.Property(e => e.CODBSC_BC).HasMaxLength(64);
        });
        // These one-line entities, like the others of this form further down, have a key but no
        // unique index. Any column other than NUMENR_XX may hold duplicates, and filters on those
        // columns get no index from this model.
        modelBuilder.Entity<pbnqsoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbnqtie>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbpcrqu>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbpesee>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbplotd>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // The index is pbplots's three columns below plus DESTIN_XX. For one ANNEEV_XX,
            // CODCEN_CN and NUMLOT_LO, pbplots holds a single row, while pbplotd can hold one per
            // distinct DESTIN_XX: ('Y','C','L','D1') and ('Y','C','L','D2') coexist.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODCEN_CN, e.NUMLOT_LO, e.DESTIN_XX }, "KPBPLOTD1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
            entity.Property(e => e.NUMLOT_LO).HasMaxLength(64);
            entity.Property(e => e.DESTIN_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pbplots>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODCEN_CN, e.NUMLOT_LO }, "KPBPLOTS1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
            entity.Property(e => e.NUMLOT_LO).HasMaxLength(64);
        });
        modelBuilder.Entity<pbprapp>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pbpsdoc>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // NUMERO_BP repeats freely across ANNEEV_XX and CNTPES_XX values; only the full triple
            // must be unique. Filters on ANNEEV_XX, or on ANNEEV_XX with CNTPES_XX, can use this
            // index, but a filter on NUMERO_BP alone cannot.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CNTPES_XX, e.NUMERO_BP }, "KPBPSDOC1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CNTPES_XX).HasMaxLength(64);
            entity.Property(e => e.NUMERO_BP).HasMaxLength(64);
        });
        modelBuilder.Entity<pbpvent>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcaldet>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcaldoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcalech>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcalent>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcalrib>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcatapp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODCAA_CA, "KPCATAPP1")
                .IsUnique();
            entity.Property(e => e.CODCAA_CA).HasMaxLength(64);
        });
        modelBuilder.Entity<pcentre>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODCEN_CN is unique here and is also a member of the composite indexes of pbascul,
            // pbplotd, pbplots, plquais, ppmarcs and pprovac. Each of those caps it at the same 64
            // characters, so a change to its length has to be made in all of them.
            entity.HasIndex(e => e.CODCEN_CN, "KPCENTRE1")
                .IsUnique();
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
        });
        modelBuilder.Entity<pcepage>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODCEP_CE is unique here and is the middle member of pcompro's index, so that index
            // cannot find pcompro rows for one CODCEP_CE unless their CODCOM_CO is given as well.
            entity.HasIndex(e => e.CODCEP_CE, "KPCEPAGE1")
                .IsUnique();
            entity.Property(e => e.CODCEP_CE).HasMaxLength(64);
        });
        modelBuilder.Entity<pcmvcso>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcodmvt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcommun>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODCOM_CO is unique here and leads the indexes of pcomvaa and pcompro. That gives
            // one pcommun row per code, one pcomvaa row per code and ANNEEV_XX, and one pcompro
            // row per code, CODCEP_CE and ANNEEV_XX.
            entity.HasIndex(e => e.CODCOM_CO, "KPCOMMUN1")
                .IsUnique();
            entity.Property(e => e.CODCOM_CO).HasMaxLength(64);
        });
        modelBuilder.Entity<pcommun_region>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // The table has no index of its own declared. CODREG_RE is capped at 64 like
            // pregion.CODREG_RE, which it references, so both sides of the foreign key map to the
            // same varchar type. Because it is a foreign key, EF adds a non-unique index on it by
            // convention.
            entity.Property(e => e.CODREG_RE).HasMaxLength(64);
        });
        modelBuilder.Entity<pcompro>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODCOM_CO, e.CODCEP_CE, e.ANNEEV_XX }, "KPCOMPRO1")
                .IsUnique();
            entity.Property(e => e.CODCOM_CO).HasMaxLength(64);
            entity.Property(e => e.CODCEP_CE).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pcomvaa>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODCOM_CO, e.ANNEEV_XX }, "KPCOMVAA1")
                .IsUnique();
            entity.Property(e => e.CODCOM_CO).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pcpteur>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // Unused CODCPn parts still count toward uniqueness. The final loop makes these
            // columns required with '' as their default, and '' counts as a value where NULL would
            // not. A row with TYPCPT_CP 'T', CODCP1_CP 'X' and the other three '' can therefore
            // exist once, and a second such row fails even though three parts are blank.
            entity.HasIndex(e => new { e.TYPCPT_CP, e.CODCP1_CP, e.CODCP2_CP, e.CODCP3_CP, e.CODCP4_CP }, "KPCPTEUR1")
                .IsUnique();
            entity.Property(e => e.TYPCPT_CP).HasMaxLength(64);
            entity.Property(e => e.CODCP1_CP).HasMaxLength(64);
            entity.Property(e => e.CODCP2_CP).HasMaxLength(64);
            entity.Property(e => e.CODCP3_CP).HasMaxLength(64);
            entity.Property(e => e.CODCP4_CP).HasMaxLength(64);
        });
        modelBuilder.Entity<pcptfac>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // Rows are unique per CODTYP_TC and ANNEEV_XX. ptypcpt further down is unique on
            // CODTYP_TC alone, but this model declares no foreign key between the two.
            entity.HasIndex(e => new { e.CODTYP_TC, e.ANNEEV_XX }, "KPCPTFAC1")
                .IsUnique();
            entity.Property(e => e.CODTYP_TC).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pcptstk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // The order is CODTYP_CS, then CODSOC_SO: one row per pair, and the index serves
            // CODTYP_CS filters on their own. CODTYP_CS is unique in ptypcsk, and CODSOC_SO is
            // unique in psociet and psocstk, but none of them is linked by a key here.
            entity.HasIndex(e => new { e.CODTYP_CS, e.CODSOC_SO }, "KPCPTSTK1")
                .IsUnique();
            entity.Property(e => e.CODTYP_CS).HasMaxLength(64);
            entity.Property(e => e.CODSOC_SO).HasMaxLength(64);
        });
        modelBuilder.Entity<pcritqu>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODCRQ_CQ, "KPCRITQU1")
                .IsUnique();
            entity.Property(e => e.CODCRQ_CQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pcritva>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODVAL_CQ values repeat across CODCRQ_CQ values: ('Q1','V') and ('Q2','V') coexist,
            // while a second ('Q1','V') fails. pdosdet below pairs CODCRQ_CQ with CODDOS_DO in the
            // same way, and each capped at 64 like pcritqu.CODCRQ_CQ.
            entity.HasIndex(e => new { e.CODCRQ_CQ, e.CODVAL_CQ }, "KPCRITVA1")
                .IsUnique();
            entity.Property(e => e.CODCRQ_CQ).HasMaxLength(64);
            entity.Property(e => e.CODVAL_CQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pcstart>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcstcmp>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcstdrt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcstent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTCSE_SE, "KPCSTENT1")
                .IsUnique();
            entity.Property(e => e.IDTCSE_SE).HasMaxLength(64);
        });
        modelBuilder.Entity<pcstexp>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcstfac>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcstliv>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcttcnf>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcttdoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcttent>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcttrib>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pcttrsp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // A row duplicates another only if all five parts match, so two rows with the same
            // CODTIE_TI, ANNEEV_XX, NUMCTT_TT and INDCTT_TT but TYPTIE_VC 'A' and 'B' are both
            // allowed. At 64 bytes per part in latin1, the key takes up to 5 × 64 = 320 bytes.
            entity.HasIndex(e => new { e.CODTIE_TI, e.ANNEEV_XX, e.NUMCTT_TT, e.INDCTT_TT, e.TYPTIE_VC }, "KPCTTRSP1")
                .IsUnique();
            entity.Property(e => e.CODTIE_TI).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.NUMCTT_TT).HasMaxLength(64);
            entity.Property(e => e.INDCTT_TT).HasMaxLength(64);
            entity.Property(e => e.TYPTIE_VC).HasMaxLength(64);
        });
        modelBuilder.Entity<pctttie>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdemtir>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTDEM_DE, "KPDEMTIR1")
                .IsUnique();
            entity.Property(e => e.IDTDEM_DE).HasMaxLength(64);
        });
        modelBuilder.Entity<pdetret>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        // Being keyless, pdockcq cannot be added, updated or removed through the context, and its
        // rows are read back without identity tracking. The final loop still makes its text
        // properties required.
        modelBuilder.Entity<pdockcq>().HasNoKey();
        modelBuilder.Entity<pdosdet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODDOS_DO, e.CODCRQ_CQ }, "KPDOSDET1")
                .IsUnique();
            entity.Property(e => e.CODDOS_DO).HasMaxLength(64);
            entity.Property(e => e.CODCRQ_CQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pdosent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODDOS_DO, "KPDOSENT1")
                .IsUnique();
            // pdosent holds one row per CODDOS_DO, and pdosdet above holds one per CODDOS_DO and
            // CODCRQ_CQ pair. Since pdosdet's index leads with CODDOS_DO, it can find all pdosdet
            // rows of one CODDOS_DO.
            entity.Property(e => e.CODDOS_DO).HasMaxLength(64);
        });
        modelBuilder.Entity<pdrcdoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrcont>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrdcue>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTDRD_DC, "KPDRDCUE1")
                .IsUnique();
            entity.Property(e => e.IDTDRD_DC).HasMaxLength(64);
        });
        modelBuilder.Entity<pdrdest>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrdoit>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrecde>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrecsu>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pdrrevd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        // The key of pdrvdgs is still required, since EF never lets a key property be null, even
        // though the final loop skips this type's text properties.
        modelBuilder.Entity<pdrvdgs>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pechent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODECH_EC, e.ANNEEV_XX }, "KPECHENT1")
                .IsUnique();
            entity.Property(e => e.CODECH_EC).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pechrem>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTECR_ER, "KPECHREM1")
                .IsUnique();
            entity.Property(e => e.IDTECR_ER).HasMaxLength(64);
        });
        modelBuilder.Entity<pengctt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<penglig>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pengsli>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // A row is a duplicate only if all nine parts match, so changing any single part, such
            // as DESTIN_EN, gives a new allowed row. NPPESE_SU is the one member with no cap here.
            // The eight capped members add up to 8 × 64 = 512 bytes of key in latin1.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.LIVREU_XX, e.CODSOC_SO, e.CODRGL_RL, e.CODRDT_RD, e.NPPESE_SU, e.DESTIN_XX, e.DESTIN_EN, e.APPDES_EN }, "KPENGSLI1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.LIVREU_XX).HasMaxLength(64);
            entity.Property(e => e.CODSOC_SO).HasMaxLength(64);
            entity.Property(e => e.CODRGL_RL).HasMaxLength(64);
            entity.Property(e => e.CODRDT_RD).HasMaxLength(64);
            entity.Property(e => e.DESTIN_XX).HasMaxLength(64);
            entity.Property(e => e.DESTIN_EN).HasMaxLength(64);
            entity.Property(e => e.APPDES_EN).HasMaxLength(64);
        });
        modelBuilder.Entity<pequipe>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODEQU_EQ, "KPEQUIPE1")
                .IsUnique();
            entity.Property(e => e.CODEQU_EQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pescmpt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<petadet>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<petaent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODETA_EE is unique only within a NATURE_EE. prspmbc further down has its own pair,
            // (CODRSP_RP, CODETA_EE), and no key links the two tables.
            entity.HasIndex(e => new { e.NATURE_EE, e.CODETA_EE }, "KPETAENT1")
                .IsUnique();
            entity.Property(e => e.NATURE_EE).HasMaxLength(64);
            entity.Property(e => e.CODETA_EE).HasMaxLength(64);
        });
        modelBuilder.Entity<pexpdaa>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pexpent>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pexplig>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pfairev>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODFVA_FV, "KPFAIREV1")
                .IsUnique();
            entity.Property(e => e.CODFVA_FV).HasMaxLength(64);
        });
        modelBuilder.Entity<pfamart>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODFAR_FA, "KPFAMART1")
                .IsUnique();
            entity.Property(e => e.CODFAR_FA).HasMaxLength(64);
        });
        modelBuilder.Entity<pfampro>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODFAM_FD, "KPFAMPRO1")
                .IsUnique();
            entity.Property(e => e.CODFAM_FD).HasMaxLength(64);
        });
        modelBuilder.Entity<pfavdon>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTFAV_FD, "KPFAVDON1")
                .IsUnique();
            entity.Property(e => e.IDTFAV_FD).HasMaxLength(64);
        });
        modelBuilder.Entity<pfoimpe>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pfracti>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODFRA_FR, "KPFRACTI1")
                .IsUnique();
            entity.Property(e => e.CODFRA_FR).HasMaxLength(64);
        });
        modelBuilder.Entity<pfratyp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODTFR_TF, "KPFRATYP1")
                .IsUnique();
            entity.Property(e => e.CODTFR_TF).HasMaxLength(64);
        });
        modelBuilder.Entity<pfraval>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pgnqdet>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pgnqent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODGNQ_GN, "KPGNQENT1")
                .IsUnique();
            entity.Property(e => e.CODGNQ_GN).HasMaxLength(64);
        });
        modelBuilder.Entity<phiscsa>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<phiscsd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<phiscse>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<phislot>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pindliv>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<plivsoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        // plot, like pdockcq, has no key. EF cannot tell two identical rows apart, so each row
        // read comes back as a separate object, with no identity resolution between queries.
        modelBuilder.Entity<plot>().HasNoKey();
        modelBuilder.Entity<plotstk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODLOT_LS, "KPLOTSTK1")
                .IsUnique();
            entity.Property(e => e.CODLOT_LS).HasMaxLength(64);
        });
        modelBuilder.Entity<plquais>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // NUMLIG_LQ may repeat across CODCEN_CN values but not within one. Since the index
            // leads with CODCEN_CN, it also serves lookups of all rows for one CODCEN_CN.
            entity.HasIndex(e => new { e.CODCEN_CN, e.NUMLIG_LQ }, "KPLQUAIS1")
                .IsUnique();
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
        });
        modelBuilder.Entity<pmbacnt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pmbatie>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pmcsdet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // pmcsdet and pmcsent below each have their own unique identifier column, IDTMCD_MD
            // and IDTMCS_ME, and this method declares no relationship between the two tables.
            entity.HasIndex(e => e.IDTMCD_MD, "KPMCSDET1")
                .IsUnique();
            entity.Property(e => e.IDTMCD_MD).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcsent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTMCS_ME, "KPMCSENT1")
                .IsUnique();
            entity.Property(e => e.IDTMCS_ME).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcuact>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTACT_MA, "KPMCUACT1")
                .IsUnique();
            entity.Property(e => e.IDTACT_MA).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcuavc>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTAVC_MA, "KPMCUAVC1")
                .IsUnique();
            entity.Property(e => e.IDTAVC_MA).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcublq>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // The same CODEQU_EQ may appear under different DATBLQ_MB values but only once per
            // value. CODEQU_EQ matches the unique code of pequipe, with no foreign key declared.
            entity.HasIndex(e => new { e.DATBLQ_MB, e.CODEQU_EQ }, "KPMCUBLQ1")
                .IsUnique();
            entity.Property(e => e.CODEQU_EQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcucrq>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTMCQ_MC, "KPMCUCRQ1")
                .IsUnique();
            entity.Property(e => e.IDTMCQ_MC).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcuecq>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTMCE_ME, "KPMCUECQ1")
                .IsUnique();
            entity.Property(e => e.IDTMCE_ME).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcueta>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTETA_ME, "KPMCUETA1")
                .IsUnique();
            entity.Property(e => e.IDTETA_ME).HasMaxLength(64);
        });
        modelBuilder.Entity<pmculot>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.ANNEEV_XX, e.IDTLOT_ML }, "KPMCULOT1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.IDTLOT_ML).HasMaxLength(64);
        });
        modelBuilder.Entity<pmculpa>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTASS_LP, "KPMCULPA1")
                .IsUnique();
            entity.Property(e => e.IDTASS_LP).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcupal>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // pmcupal and pmcutrf below both index IDTPAL_MP under their own index names. A value
            // can sit once in each table, and the two indexes are independent.
            entity.HasIndex(e => e.IDTPAL_MP, "KPMCUPAL1")
                .IsUnique();
            entity.Property(e => e.IDTPAL_MP).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcupes>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTPES_PP, "KPMCUPES1")
                .IsUnique();
            entity.Property(e => e.IDTPES_PP).HasMaxLength(64);
        });
        modelBuilder.Entity<pmcutrf>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTPAL_MP, "KPMCUTRF1")
                .IsUnique();
            entity.Property(e => e.IDTPAL_MP).HasMaxLength(64);
        });
        modelBuilder.Entity<pmelang>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pmexplo>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODMEX_MX, "KPMEXPLO1")
                .IsUnique();
            entity.Property(e => e.CODMEX_MX).HasMaxLength(64);
        });
        modelBuilder.Entity<pmobmsg>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTMSG_MM, "KPMOBMSG1")
                .IsUnique();
            entity.Property(e => e.IDTMSG_MM).HasMaxLength(64);
        });
        modelBuilder.Entity<pmodcso>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODMOD_MC, "KPMODCSO1")
                .IsUnique();
            entity.Property(e => e.CODMOD_MC).HasMaxLength(64);
        });
        modelBuilder.Entity<pmodreg>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pmodstk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODMOD_MS, "KPMODSTK1")
                .IsUnique();
            entity.Property(e => e.CODMOD_MS).HasMaxLength(64);
        });
        modelBuilder.Entity<pmvtdet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTDET_MD, "KPMVTDET1")
                .IsUnique();
            entity.Property(e => e.IDTDET_MD).HasMaxLength(64);
        });
        modelBuilder.Entity<pmvtent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTMVT_ME, "KPMVTENT1")
                .IsUnique();
            entity.Property(e => e.IDTMVT_ME).HasMaxLength(64);
        });
        modelBuilder.Entity<pntqual>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODNOT_NQ, "KPNTQUAL1")
                .IsUnique();
            entity.Property(e => e.CODNOT_NQ).HasMaxLength(64);
        });
        modelBuilder.Entity<pordfac>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppallot>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppaltrd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppaltre>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTTRE_TE, "KPPALTRE1")
                .IsUnique();
            entity.Property(e => e.IDTTRE_TE).HasMaxLength(64);
        });
        modelBuilder.Entity<pparacc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppargen>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppmarac>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ppmarcs>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // NOMARC_MA is unique per ANNEEV_XX and CODCEN_CN pair. Since the index leads with
            // ANNEEV_XX, it also serves filters on ANNEEV_XX alone or on ANNEEV_XX with CODCEN_CN.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODCEN_CN, e.NOMARC_MA }, "KPPMARCS1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
            entity.Property(e => e.NOMARC_MA).HasMaxLength(64);
        });
        modelBuilder.Entity<pprocso>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODPCS_PC, "KPPROCSO1")
                .IsUnique();
            entity.Property(e => e.CODPCS_PC).HasMaxLength(64);
        });
        modelBuilder.Entity<pprorec>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODDEN_DM is unique here, unique per ANNEEV_XX in pprovaa, and unique per CODCEN_CN
            // and ANNEEV_XX in pprovac. The member orders differ: pprovac's index runs CODDEN_DM,
            // CODCEN_CN, ANNEEV_XX, so a filter on CODDEN_DM with ANNEEV_XX uses only its first
            // column.
            entity.HasIndex(e => e.CODDEN_DM, "KPPROREC1")
                .IsUnique();
            entity.Property(e => e.CODDEN_DM).HasMaxLength(64);
        });
        modelBuilder.Entity<pprovaa>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODDEN_DM, e.ANNEEV_XX }, "KPPROVAA1")
                .IsUnique();
            entity.Property(e => e.CODDEN_DM).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pprovac>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODDEN_DM, e.CODCEN_CN, e.ANNEEV_XX }, "KPPROVAC1")
                .IsUnique();
            entity.Property(e => e.CODDEN_DM).HasMaxLength(64);
            entity.Property(e => e.CODCEN_CN).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<pquotas>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<prdtdoc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<preflmd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<preflme>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODREF_RL, "KPREFLME1")
                .IsUnique();
            entity.Property(e => e.CODREF_RL).HasMaxLength(64);
        });
        modelBuilder.Entity<pregcru>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODRGC_RC, "KPREGCRU1")
                .IsUnique();
            entity.Property(e => e.CODRGC_RC).HasMaxLength(64);
        });
        modelBuilder.Entity<pregion>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODREG_RE is unique here and is also the principal key of the relationship below, so
            // EF treats it as an alternate key. It must always be set, and EF refuses a change to
            // it on a tracked pregion once that row is saved.
            entity.HasIndex(e => e.CODREG_RE, "KPREGION1")
                .IsUnique();
            entity.Property(e => e.CODREG_RE).HasMaxLength(64);
            // Each pregion reaches its pcommun_region rows through pcommun_regions, and the
            // dependent has no navigation back (WithOne()). The link joins CODREG_RE to CODREG_RE,
            // not NUMENR_XX. ClientSetNull gives the database foreign key no cascading action, so
            // when a region is deleted EF acts only on dependents loaded in the context.
            entity.HasMany(e => e.pcommun_regions).WithOne().HasForeignKey(e => e.CODREG_RE).HasPrincipalKey(e => e.CODREG_RE).OnDelete(DeleteBehavior.ClientSetNull);
        });
        modelBuilder.Entity<premdet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTRDE_RD, "KPREMDET1")
                .IsUnique();
            entity.Property(e => e.IDTRDE_RD).HasMaxLength(64);
        });
        modelBuilder.Entity<prement>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTREM_RE, "KPREMENT1")
                .IsUnique();
            entity.Property(e => e.IDTREM_RE).HasMaxLength(64);
        });
        modelBuilder.Entity<prendtd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<prendte>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODRDT_RD, "KPRENDTE1")
                .IsUnique();
            entity.Property(e => e.CODRDT_RD).HasMaxLength(64);
        });
        modelBuilder.Entity<preplps>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTRLE_RL, "KPREPLPS1")
                .IsUnique();
            entity.Property(e => e.IDTRLE_RL).HasMaxLength(64);
        });
        // presocomvaa is the third keyless type, so like pdockcq and plot it can only be read
        // through the context.
        modelBuilder.Entity<presocomvaa>().HasNoKey();
        modelBuilder.Entity<prespon>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODRSP_RP is unique here and leads prspmbc's index below, so that index can find all
            // prspmbc rows for one CODRSP_RP.
            entity.HasIndex(e => e.CODRSP_RP, "KPRESPON1")
                .IsUnique();
            entity.Property(e => e.CODRSP_RP).HasMaxLength(64);
        });
        modelBuilder.Entity<prglend>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<prglene>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODRGL_RL, "KPRGLENE1")
                .IsUnique();
            entity.Property(e => e.CODRGL_RL).HasMaxLength(64);
        });
        modelBuilder.Entity<prspmbc>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => new { e.CODRSP_RP, e.CODETA_EE }, "KPRSPMBC1")
                .IsUnique();
            entity.Property(e => e.CODRSP_RP).HasMaxLength(64);
            entity.Property(e => e.CODETA_EE).HasMaxLength(64);
        });
        modelBuilder.Entity<prubcat>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODCAR_RC, "KPRUBCAT1")
                .IsUnique();
            entity.Property(e => e.CODCAR_RC).HasMaxLength(64);
        });
        modelBuilder.Entity<prubriq>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // Allows one row per CODRUB_RU per ANNEEV_XX: ('R','Y1') and ('R','Y2') coexist, while
            // a second ('R','Y1') fails.
            entity.HasIndex(e => new { e.CODRUB_RU, e.ANNEEV_XX }, "KPRUBRIQ1")
                .IsUnique();
            entity.Property(e => e.CODRUB_RU).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
        });
        modelBuilder.Entity<psaiatd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pseqdet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTDET_SE, "KPSEQDET1")
                .IsUnique();
            entity.Property(e => e.IDTDET_SE).HasMaxLength(64);
        });
        modelBuilder.Entity<pseqent>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // pseqent's index is on IDENTI_SE and pseqdet's on IDTDET_SE, and each is unique
            // within its own table only.
            entity.HasIndex(e => e.IDENTI_SE, "KPSEQENT1")
                .IsUnique();
            entity.Property(e => e.IDENTI_SE).HasMaxLength(64);
        });
        modelBuilder.Entity<psocend>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<psocene>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<psociet>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODSOC_SO is unique in both psociet and psocstk, and it is a member of the composite
            // indexes of pcptstk, pengsli and psurfcu. Each of those caps it at 64 characters as
            // well.
            entity.HasIndex(e => e.CODSOC_SO, "KPSOCIET1")
                .IsUnique();
            entity.Property(e => e.CODSOC_SO).HasMaxLength(64);
        });
        modelBuilder.Entity<psocstk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODSOC_SO, "KPSOCSTK1")
                .IsUnique();
            entity.Property(e => e.CODSOC_SO).HasMaxLength(64);
        });
        modelBuilder.Entity<pspoids>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODSPD_SP, "KPSPOIDS1")
                .IsUnique();
            entity.Property(e => e.CODSPD_SP).HasMaxLength(64);
        });
        modelBuilder.Entity<pstdstk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODSTD_SD, "KPSTDSTK1")
                .IsUnique();
            entity.Property(e => e.CODSTD_SD).HasMaxLength(64);
        });
        modelBuilder.Entity<psuimsg>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<psurfac>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // Rows are unique per ANNEEV_XX, CODTIE_TI and IDENTP_SU. CODTIE_TI is also the unique
            // code of ptiersp further down, with no foreign key declared between them.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODTIE_TI, e.IDENTP_SU }, "KPSURFAC1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODTIE_TI).HasMaxLength(64);
            entity.Property(e => e.IDENTP_SU).HasMaxLength(64);
        });
        modelBuilder.Entity<psurfcu>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // This is the seven-part key of the rows ISurfaceSumUpManager works on. Empty strings
            // count as values, so two rows whose COD001_TS and COD002_TS are both '' still collide
            // if the other five parts match. The six capped text members take up to 384 bytes of
            // key.
            entity.HasIndex(e => new { e.ANNEEV_XX, e.CODTIE_TI, e.CODSOC_SO, e.TYPCUM_TS, e.COD001_TS, e.COD002_TS, e.NPPESE_SU }, "KPSURFCU1")
                .IsUnique();
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.CODTIE_TI).HasMaxLength(64);
            entity.Property(e => e.CODSOC_SO).HasMaxLength(64);
            entity.Property(e => e.TYPCUM_TS).HasMaxLength(64);
            entity.Property(e => e.COD001_TS).HasMaxLength(64);
            entity.Property(e => e.COD002_TS).HasMaxLength(64);
        });
        // psurfpa, behind IVineyardPlotManager, has only its key, so no column besides NUMENR_XX
        // is unique or indexed by this model.
        modelBuilder.Entity<psurfpa>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptabfic>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODDON_GT is unique only within a CODTAB_GT: ('T1','D') and ('T2','D') coexist.
            entity.HasIndex(e => new { e.CODTAB_GT, e.CODDON_GT }, "KPTABFIC1")
                .IsUnique();
            entity.Property(e => e.CODTAB_GT).HasMaxLength(64);
            entity.Property(e => e.CODDON_GT).HasMaxLength(64);
        });
        modelBuilder.Entity<ptieidt>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptiersa>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptiersc>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptiersp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODTIE_TI, "KPTIERSP1")
                .IsUnique();
            entity.Property(e => e.CODTIE_TI).HasMaxLength(64);
        });
        modelBuilder.Entity<ptiesop>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptlicrq>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptransp>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODTRS_TS, "KPTRANSP1")
                .IsUnique();
            entity.Property(e => e.CODTRS_TS).HasMaxLength(64);
        });
        modelBuilder.Entity<ptrscod>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // A COD001_TC can appear once for each pair of TYPDON_TC and ANNEEV_XX. Since the
            // index leads with TYPDON_TC, it serves filters on TYPDON_TC alone.
            entity.HasIndex(e => new { e.TYPDON_TC, e.ANNEEV_XX, e.COD001_TC }, "KPTRSCOD1")
                .IsUnique();
            entity.Property(e => e.TYPDON_TC).HasMaxLength(64);
            entity.Property(e => e.ANNEEV_XX).HasMaxLength(64);
            entity.Property(e => e.COD001_TC).HasMaxLength(64);
        });
        modelBuilder.Entity<ptslotd>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptslote>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.IDTTRS_TE, "KPTSLOTE1")
                .IsUnique();
            entity.Property(e => e.IDTTRS_TE).HasMaxLength(64);
        });
        modelBuilder.Entity<ptypcpt>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // CODTYP_TC is unique here and is the first member of pcptfac's index above, with the
            // same 64-character cap on both sides.
            entity.HasIndex(e => e.CODTYP_TC, "KPTYPCPT1")
                .IsUnique();
            entity.Property(e => e.CODTYP_TC).HasMaxLength(64);
        });
        modelBuilder.Entity<ptypcsk>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODTYP_CS, "KPTYPCSK1")
                .IsUnique();
            entity.Property(e => e.CODTYP_CS).HasMaxLength(64);
        });
        modelBuilder.Entity<ptypliv>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptypmcs>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<ptypmos>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODTYP_TM, "KPTYPMOS1")
                .IsUnique();
            entity.Property(e => e.CODTYP_TM).HasMaxLength(64);
        });
        modelBuilder.Entity<punicnv>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // As with partcnv, the pair is ordered: (UNISRC_UC 'a', UNIDST_UC 'b') and ('b','a')
            // are two separate rows, and nothing here stops a row from pairing a value with
            // itself.
            entity.HasIndex(e => new { e.UNISRC_UC, e.UNIDST_UC }, "KPUNICNV1")
                .IsUnique();
            entity.Property(e => e.UNISRC_UC).HasMaxLength(64);
            entity.Property(e => e.UNIDST_UC).HasMaxLength(64);
        });
        modelBuilder.Entity<punifac>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODUNI_UF, "KPUNIFAC1")
                .IsUnique();
            entity.Property(e => e.CODUNI_UF).HasMaxLength(64);
        });
        modelBuilder.Entity<punites>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // punifac above and punites keep separate unique code columns, CODUNI_UF and
            // CODUNI_UC, so a value unique in one is never checked against the other.
            entity.HasIndex(e => e.CODUNI_UC, "KPUNITES1")
                .IsUnique();
            entity.Property(e => e.CODUNI_UC).HasMaxLength(64);
        });
        modelBuilder.Entity<putimcu>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            entity.HasIndex(e => e.CODUTI_UT, "KPUTIMCU1")
                .IsUnique();
            entity.Property(e => e.CODUTI_UT).HasMaxLength(64);
        });
        modelBuilder.Entity<putiprf>().HasKey(e => e.NUMENR_XX).HasName("PRIMARY");
        modelBuilder.Entity<pvehicu>(entity =>
        {
            entity.HasKey(e => e.NUMENR_XX)
                .HasName("PRIMARY");
            // pvehicu is the last entity configured; the text rule that follows applies to it and
            // to every type above except pdrvdgs.
            entity.HasIndex(e => e.CODVEH_VH, "KPVEHICU1")
                .IsUnique();
            entity.Property(e => e.CODVEH_VH).HasMaxLength(64);
        });

        // Text columns follow the base model: required, with '' as their default (a value rather than
        // SQL, so the provider writes the default for longtext columns too). pdrvdgs keeps nullable
        // text: the surface duty queries read it united with surface rows that fill columns with NULL.
        foreach (var property in modelBuilder.Model.GetEntityTypes().Where(e => e.ClrType != typeof(pdrvdgs)).SelectMany(e => e.GetProperties()).Where(p => p.ClrType == typeof(string)))
        {
            // The loop reaches every string property of every entity type except pdrvdgs. That
            // includes keyless types and key, index and foreign-key members such as
            // pcommun_region.CODREG_RE. Each column becomes NOT NULL. On an update, a property set
            // to null is sent as NULL and the database rejects it.
            property.IsNullable = false;
            // '' is stored as the column default, so EF treats the property as having a database
            // default. On insert, a property still null is left out of the INSERT and the row gets
            // ''. A property set to any value, '' included, is written as given.
            property.SetDefaultValue(string.Empty);
        }
    }
}
