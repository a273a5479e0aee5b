/*
 * Maps the cuverie tables onto Entity Framework Core for MySQL through one context: each DbSet
 * exposes a table, and OnModelCreating sets the latin1 character set, a case-insensitive
 * collation, the NUMENR_XX primary key of every entity and a named unique index for most of them.
 * Two loops then run over the finished model: every string column found in an index is capped at
 * 50 characters, and every string column becomes NOT NULL with '' as its database default. The
 * loops must stay after the entity blocks, since the first one only sees indexes already declared.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Id.Cuverie.Data.Entities.Model
{
    /// <summary>
    /// The context configures keys, the unique business keys and the text columns' default only. Every table is keyed by its
    /// NUMENR_XX counter; the columns the managers look a row up by (the XxxPk classes) form a unique
    /// index. No relationships are declared.
    /// </summary>
    public class Entities : BriroDor.EntityFramework.Core.Base.BaseDbContext
    {
        /// <summary>
        /// Creates a context without options; nothing in this class chooses a provider or
        /// connection, so they must be supplied elsewhere before the first query.
        /// </summary>
        public Entities()
        {
        }

        /// <summary>
        /// Takes options built for this context, the form that AddDbContext&lt;Entities&gt; or a
        /// DbContextOptionsBuilder&lt;Entities&gt; produces, and hands them unchanged to the base
        /// context.
        /// </summary>
        public Entities(DbContextOptions<Entities> options)
            : base(options)
        {
        }

        /// <summary>
        /// No table names are configured, so by EF Core's convention each table takes the name of
        /// its DbSet property: DbSet&lt;acces&gt; acces maps to table acces. The sets are virtual,
        /// so a subclass or a mocking library can override them.
        /// </summary>
        public virtual DbSet<acces> acces { get; set; }
        public virtual DbSet<anacuve> anacuve { get; set; }
        public virtual DbSet<anaechd> anaechd { get; set; }
        public virtual DbSet<anaeche> anaeche { get; set; }
        public virtual DbSet<anaelot> anaelot { get; set; }
        public virtual DbSet<anaform> anaform { get; set; }
        public virtual DbSet<anagrp> anagrp { get; set; }
        public virtual DbSet<anaprod> anaprod { get; set; }
        public virtual DbSet<anatra> anatra { get; set; }
        public virtual DbSet<anatyp> anatyp { get; set; }
        public virtual DbSet<anlosit> anlosit { get; set; }
        public virtual DbSet<appell> appell { get; set; }
        public virtual DbSet<assembd> assembd { get; set; }
        public virtual DbSet<assembe> assembe { get; set; }
        public virtual DbSet<ccharge> ccharge { get; set; }
        public virtual DbSet<ccharop> ccharop { get; set; }
        public virtual DbSet<cepage> cepage { get; set; }
        public virtual DbSet<chaptad> chaptad { get; set; }
        public virtual DbSet<chaptae> chaptae { get; set; }
        public virtual DbSet<chauff> chauff { get; set; }
        public virtual DbSet<citabaq> citabaq { get; set; }
        public virtual DbSet<citerne> citerne { get; set; }
        public virtual DbSet<compcr> compcr { get; set; }
        public virtual DbSet<compoc> compoc { get; set; }
        public virtual DbSet<compoe> compoe { get; set; }
        public virtual DbSet<compon> compon { get; set; }
        public virtual DbSet<compov> compov { get; set; }
        public virtual DbSet<compro> compro { get; set; }
        public virtual DbSet<compvc> compvc { get; set; }
        public virtual DbSet<critrm> critrm { get; set; }
        public virtual DbSet<cru> cru { get; set; }
        public virtual DbSet<crucep> crucep { get; set; }
        public virtual DbSet<cuvabaq> cuvabaq { get; set; }
        public virtual DbSet<cuve> cuve { get; set; }
        public virtual DbSet<cuvope> cuvope { get; set; }
        public virtual DbSet<devcit> devcit { get; set; }
        public virtual DbSet<devpos> devpos { get; set; }
        public virtual DbSet<docpdf> docpdf { get; set; }
        public virtual DbSet<engag> engag { get; set; }
        public virtual DbSet<engtot> engtot { get; set; }
        public virtual DbSet<evenfut> evenfut { get; set; }
        public virtual DbSet<famcru> famcru { get; set; }
        public virtual DbSet<fampro> fampro { get; set; }
        public virtual DbSet<fichcpl> fichcpl { get; set; }
        public virtual DbSet<fraction> fraction { get; set; }
        public virtual DbSet<fractyp> fractyp { get; set; }
        public virtual DbSet<gfampro> gfampro { get; set; }
        public virtual DbSet<impmarc> impmarc { get; set; }
        public virtual DbSet<ingred> ingred { get; set; }
        public virtual DbSet<interf> interf { get; set; }
        public virtual DbSet<invcuvd> invcuvd { get; set; }
        public virtual DbSet<invcuve> invcuve { get; set; }
        public virtual DbSet<inventd> inventd { get; set; }
        public virtual DbSet<invente> invente { get; set; }
        public virtual DbSet<invstkpe> invstkpe { get; set; }
        public virtual DbSet<invstkpo> invstkpo { get; set; }
        public virtual DbSet<lieu> lieu { get; set; }
        public virtual DbSet<mceven> mceven { get; set; }
        public virtual DbSet<mcloca> mcloca { get; set; }
        public virtual DbSet<memo> memo { get; set; }
        public virtual DbSet<mixtiond> mixtiond { get; set; }
        public virtual DbSet<mixtione> mixtione { get; set; }
        public virtual DbSet<mobcit> mobcit { get; set; }
        public virtual DbSet<modeta> modeta { get; set; }
        public virtual DbSet<mvtaff> mvtaff { get; set; }
        public virtual DbSet<mvtana> mvtana { get; set; }
        public virtual DbSet<mvtcom> mvtcom { get; set; }
        public virtual DbSet<mvtent> mvtent { get; set; }
        public virtual DbSet<mvtfrt> mvtfrt { get; set; }
        /// <summary>
        /// Both IMovementTankLinkManager and IMovementTankManager are declared over this set's row
        /// type, mvtlcc.
        /// </summary>
        public virtual DbSet<mvtlcc> mvtlcc { get; set; }
        public virtual DbSet<mvtlig> mvtlig { get; set; }
        public virtual DbSet<mvtlot> mvtlot { get; set; }
        public virtual DbSet<mvtmod> mvtmod { get; set; }
        public virtual DbSet<mvtope> mvtope { get; set; }
        public virtual DbSet<mvtpes> mvtpes { get; set; }
        public virtual DbSet<mvtpla> mvtpla { get; set; }
        public virtual DbSet<mvtpoa> mvtpoa { get; set; }
        public virtual DbSet<mvtpre> mvtpre { get; set; }
        public virtual DbSet<mvttir> mvttir { get; set; }
        public virtual DbSet<opegrp> opegrp { get; set; }
        public virtual DbSet<operdet> operdet { get; set; }
        public virtual DbSet<operent> operent { get; set; }
        public virtual DbSet<origine> origine { get; set; }
        public virtual DbSet<paramcat> paramcat { get; set; }
        public virtual DbSet<parutilis> parutilis { get; set; }
        public virtual DbSet<pcritqu> pcritqu { get; set; }
        public virtual DbSet<pcritva> pcritva { get; set; }
        public virtual DbSet<planad> planad { get; set; }
        public virtual DbSet<planap> planap { get; set; }
        public virtual DbSet<plande> plande { get; set; }
        public virtual DbSet<planrg> planrg { get; set; }
        public virtual DbSet<plreco> plreco { get; set; }
        public virtual DbSet<plregul> plregul { get; set; }
        public virtual DbSet<produit> produit { get; set; }
        public virtual DbSet<prolot> prolot { get; set; }
        public virtual DbSet<revanom> revanom { get; set; }
        public virtual DbSet<revend> revend { get; set; }
        public virtual DbSet<site> site { get; set; }
        public virtual DbSet<situti> situti { get; set; }
        public virtual DbSet<societe> societe { get; set; }
        public virtual DbSet<ssowin> ssowin { get; set; }
        public virtual DbSet<stade> stade { get; set; }
        public virtual DbSet<suidoc> suidoc { get; set; }
        public virtual DbSet<tabled> tabled { get; set; }
        public virtual DbSet<tiecitint> tiecitint { get; set; }
        public virtual DbSet<tiers> tiers { get; set; }
        public virtual DbSet<transp> transp { get; set; }
        public virtual DbSet<utilis> utilis { get; set; }
        public virtual DbSet<vcenga> vcenga { get; set; }
        public virtual DbSet<vcengt> vcengt { get; set; }
        public virtual DbSet<vselect> vselect { get; set; }
        public virtual DbSet<yasstab> yasstab { get; set; }
        public virtual DbSet<ydegres> ydegres { get; set; }

        /// <summary>
        /// EF Core calls this once when it first builds the model for this context type and reuses
        /// that model for every later instance.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Makes latin1, one byte per character, and the case-insensitive latin1_swedish_ci
            // collation the model defaults; under it the unique indexes below treat 'C01', 'c01'
            // and 'C01 ' as one key, and equality lookups on codes ignore case too.
            modelBuilder.UseCollation("latin1_swedish_ci")
                .HasCharSet("latin1");

            modelBuilder.Entity<acces>(entity =>
            {
                // Every block repeats this: NUMENR_XX as key under the name PRIMARY, the only name
                // MySQL gives a primary key, then for most tables one named unique index.
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique only by TYPACC_AC, CODACC_AC and NUMOPT_PM together; each of them alone
                // may repeat across rows.
                entity.HasIndex(e => new { e.TYPACC_AC, e.CODACC_AC, e.NUMOPT_PM }, "KACCES1")
                    .IsUnique();
            });

            modelBuilder.Entity<anacuve>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // At most one row per CODCUV_CU and CODANA_AT pair; saving the same pair again
                // makes the database reject the insert.
                entity.HasIndex(e => new { e.CODCUV_CU, e.CODANA_AT }, "KANACUVE1")
                    .IsUnique();
            });

            modelBuilder.Entity<anaechd>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Many anaechd rows may share a NUMECH_AE, but each NUMANA_AD appears once within
                // one NUMECH_AE.
                entity.HasIndex(e => new { e.NUMECH_AE, e.NUMANA_AD }, "KANAECHD1")
                    .IsUnique();
            });

            modelBuilder.Entity<anaeche>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // NUMECH_AE alone identifies an anaeche row, while anaechd lets the same value sit
                // on many rows.
                entity.HasIndex(e => e.NUMECH_AE, "KANAECHE1")
                    .IsUnique();
            });

            modelBuilder.Entity<anaelot>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per NUMLOT_AL.
                entity.HasIndex(e => e.NUMLOT_AL, "KANAELOT1")
                    .IsUnique();
            });

            modelBuilder.Entity<anaform>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODFOR_FO.
                entity.HasIndex(e => e.CODFOR_FO, "KANAFORM1")
                    .IsUnique();
            });

            modelBuilder.Entity<anagrp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODANA_AG.
                entity.HasIndex(e => e.CODANA_AG, "KANAGRP1")
                    .IsUnique();
            });

            modelBuilder.Entity<anaprod>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One summary row per product and analysis, like anacuve's per tank.
                entity.HasIndex(e => new { e.CODPRO_PR, e.CODANA_AT }, "KANAPROD1")
                    .IsUnique();
            });

            // No unique index: only NUMENR_XX tells two anatra rows apart, so a CODANA_AG value
            // may repeat.
            modelBuilder.Entity<anatra>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<anatyp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODANA_AT, the column anacuve and anaprod pair with CODCUV_CU and
                // CODPRO_PR in their keys.
                entity.HasIndex(e => e.CODANA_AT, "KANATYP1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX; nothing in this model stops two anlosit rows with equal
            // column values.
            modelBuilder.Entity<anlosit>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<appell>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODAPP_AP.
                entity.HasIndex(e => e.CODAPP_AP, "KAPPELL1")
                    .IsUnique();
            });

            modelBuilder.Entity<assembd>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // assembe's three key columns plus NUMLIG_AB: one TYPASS_AA, CODPRO_AA, PROJET_AA
                // triple may sit on many assembd rows, each NUMLIG_AB once.
                entity.HasIndex(e => new { e.TYPASS_AA, e.CODPRO_AA, e.PROJET_AA, e.NUMLIG_AB }, "KASSEMBD1")
                    .IsUnique();
            });

            modelBuilder.Entity<assembe>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Column order matters to MySQL: this index also serves lookups by TYPASS_AA alone
                // or TYPASS_AA with CODPRO_AA, but not by PROJET_AA alone.
                entity.HasIndex(e => new { e.TYPASS_AA, e.CODPRO_AA, e.PROJET_AA }, "KASSEMBE1")
                    .IsUnique();
            });

            modelBuilder.Entity<ccharge>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCCH_CS.
                entity.HasIndex(e => e.CODCCH_CS, "KCCHARGE1")
                    .IsUnique();
            });

            modelBuilder.Entity<ccharop>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each pair of CODCCH_CS, the column ccharge is keyed on, and CODOPE_OP, the
                // column operent is keyed on, appears once.
                entity.HasIndex(e => new { e.CODCCH_CS, e.CODOPE_OP }, "KCCHAROP1")
                    .IsUnique();
            });

            modelBuilder.Entity<cepage>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCEP_CE.
                entity.HasIndex(e => e.CODCEP_CE, "KCEPAGE1")
                    .IsUnique();
            });

            modelBuilder.Entity<chaptad>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // chaptae's DATDEC_CH and HEUDEC_CH plus CODCUV_CU: each CODCUV_CU at most once
                // per DATDEC_CH and HEUDEC_CH pair.
                entity.HasIndex(e => new { e.DATDEC_CH, e.HEUDEC_CH, e.CODCUV_CU }, "KCHAPTAD1")
                    .IsUnique();
            });

            modelBuilder.Entity<chaptae>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by DATDEC_CH and HEUDEC_CH together, so two rows may share a DATDEC_CH
                // when HEUDEC_CH differs.
                entity.HasIndex(e => new { e.DATDEC_CH, e.HEUDEC_CH }, "KCHAPTAE1")
                    .IsUnique();
            });

            modelBuilder.Entity<chauff>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCHA_CF.
                entity.HasIndex(e => e.CODCHA_CF, "KCHAUFF1")
                    .IsUnique();
            });

            modelBuilder.Entity<citabaq>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODCIT_CI, NUCOMP_CA and HTVIDE_CA triple once; the same CODCIT_CI and
                // NUCOMP_CA may recur with other HTVIDE_CA values.
                entity.HasIndex(e => new { e.CODCIT_CI, e.NUCOMP_CA, e.HTVIDE_CA }, "KCITABAQ1")
                    .IsUnique();
            });

            modelBuilder.Entity<citerne>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCIT_CI.
                entity.HasIndex(e => e.CODCIT_CI, "KCITERNE1")
                    .IsUnique();
            });

            // compcr and the six tables after it, through compvc, carry only the NUMENR_XX key, so
            // any of their other column values may repeat.
            modelBuilder.Entity<compcr>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compoc>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compoe>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compon>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compov>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compro>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<compvc>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<critrm>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // ANNEEV_PL, CODTIE_TI and NOMARC_MC each repeat freely; only the triple is
                // unique, and CCRITR_QC is outside it.
                entity.HasIndex(e => new { e.ANNEEV_PL, e.CODTIE_TI, e.NOMARC_MC }, "KCRITRM1")
                    .IsUnique();
            });

            modelBuilder.Entity<cru>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCRU_CR.
                entity.HasIndex(e => e.CODCRU_CR, "KCRU1")
                    .IsUnique();
            });

            modelBuilder.Entity<crucep>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODCRU_CR and CODCEP_CE pair once; CODFPR_FP and CODREV_RV, listed in
                // CrucepFields, are not in this key.
                entity.HasIndex(e => new { e.CODCRU_CR, e.CODCEP_CE }, "KCRUCEP1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<cuvabaq>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<cuve>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCUV_CU, a column that also appears in the keys of anacuve,
                // chaptad, inventd, mixtiond, mvtlcc and ydegres.
                entity.HasIndex(e => e.CODCUV_CU, "KCUVE1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<cuvope>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<devcit>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per DEVICE_XX, so each DEVICE_XX value has one CODCIT_CI at a time,
                // while one CODCIT_CI may appear on several rows.
                entity.HasIndex(e => e.DEVICE_XX, "KDEVCIT1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<devpos>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<docpdf>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Only GUIDOC_XX is unique; the DocpdfFields columns, such as TYPDOC_XX and
                // CODTIE_TI, may repeat.
                entity.HasIndex(e => e.GUIDOC_XX, "KDOCPDF1")
                    .IsUnique();
            });

            modelBuilder.Entity<engag>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // A row is unique only by all six columns together; each string column among them
                // takes up to 50 latin1 bytes after the loop at the end.
                entity.HasIndex(e => new { e.CODTIE_TI, e.CODORI_OG, e.FAMAPP_AP, e.CODCRU_CR, e.CODCEP_CE, e.CODREV_RV }, "KENGAG1")
                    .IsUnique();
            });

            modelBuilder.Entity<engtot>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The same six columns in the same order as engag's key, so each combination
                // occurs at most once in each of the two tables.
                entity.HasIndex(e => new { e.CODTIE_TI, e.CODORI_OG, e.FAMAPP_AP, e.CODCRU_CR, e.CODCEP_CE, e.CODREV_RV }, "KENGTOT1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<evenfut>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<famcru>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODFCR_FC.
                entity.HasIndex(e => e.CODFCR_FC, "KFAMCRU1")
                    .IsUnique();
            });

            modelBuilder.Entity<fampro>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODFPR_FP.
                entity.HasIndex(e => e.CODFPR_FP, "KFAMPRO1")
                    .IsUnique();
            });

            modelBuilder.Entity<fichcpl>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODFIC_FH, CODDON_FH and CODRUB_FH together.
                entity.HasIndex(e => new { e.CODFIC_FH, e.CODDON_FH, e.CODRUB_FH }, "KFICHCPL1")
                    .IsUnique();
            });

            modelBuilder.Entity<fraction>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODFRA_FR.
                entity.HasIndex(e => e.CODFRA_FR, "KFRACTION1")
                    .IsUnique();
            });

            modelBuilder.Entity<fractyp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODTFR_FT.
                entity.HasIndex(e => e.CODTFR_FT, "KFRACTYP1")
                    .IsUnique();
            });

            modelBuilder.Entity<gfampro>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODGFP_GP.
                entity.HasIndex(e => e.CODGFP_GP, "KGFAMPRO1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<impmarc>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<ingred>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODING_IG.
                entity.HasIndex(e => e.CODING_IG, "KINGRED1")
                    .IsUnique();
            });

            modelBuilder.Entity<interf>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // All six columns count: a string code left unset is stored as '' and still takes
                // part in the check, so two rows that differ only in unset codes collide.
                entity.HasIndex(e => new { e.CODINT_IT, e.CODE01_IT, e.CODE02_IT, e.CODE03_IT, e.CODE04_IT, e.CODE05_IT }, "KINTERF1")
                    .IsUnique();
            });

            modelBuilder.Entity<invcuvd>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each NUMLIG_ID once per NUMINV_IE; the same NUMINV_IE keys exactly one invcuve
                // row.
                entity.HasIndex(e => new { e.NUMINV_IE, e.NUMLIG_ID }, "KINVCUVD1")
                    .IsUnique();
            });

            modelBuilder.Entity<invcuve>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per NUMINV_IE.
                entity.HasIndex(e => e.NUMINV_IE, "KINVCUVE1")
                    .IsUnique();
            });

            modelBuilder.Entity<inventd>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // invente's TYPINV_IV and CODINV_IV plus CODCUV_CU: each CODCUV_CU at most once
                // per pair.
                entity.HasIndex(e => new { e.TYPINV_IV, e.CODINV_IV, e.CODCUV_CU }, "KINVENTD1")
                    .IsUnique();
            });

            modelBuilder.Entity<invente>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by TYPINV_IV and CODINV_IV together, so a CODINV_IV may repeat under
                // another TYPINV_IV.
                entity.HasIndex(e => new { e.TYPINV_IV, e.CODINV_IV }, "KINVENTE1")
                    .IsUnique();
            });

            modelBuilder.Entity<invstkpe>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per NUMINV_PE.
                entity.HasIndex(e => e.NUMINV_PE, "KINVSTKPE1")
                    .IsUnique();
            });

            modelBuilder.Entity<invstkpo>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each NUMLIG_IV once per NUMINV_PE, the column invstkpe is unique on.
                entity.HasIndex(e => new { e.NUMINV_PE, e.NUMLIG_IV }, "KINVSTKPO1")
                    .IsUnique();
            });

            modelBuilder.Entity<lieu>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODLIE_LI.
                entity.HasIndex(e => e.CODLIE_LI, "KLIEU1")
                    .IsUnique();
            });

            modelBuilder.Entity<mceven>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODEVE_EV.
                entity.HasIndex(e => e.CODEVE_EV, "KMCEVEN1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<mcloca>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<memo>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<mixtiond>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // LOTMIX_XE with CODPRO_PR, CODCUV_CU and CATMIX_PR; TERMIN_XE, part of mixtione's
                // key, is not here.
                entity.HasIndex(e => new { e.LOTMIX_XE, e.CODPRO_PR, e.CODCUV_CU, e.CATMIX_PR }, "KMIXTIOND1")
                    .IsUnique();
            });

            modelBuilder.Entity<mixtione>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by LOTMIX_XE and TERMIN_XE together, so one LOTMIX_XE may sit on two rows
                // that differ in TERMIN_XE.
                entity.HasIndex(e => new { e.LOTMIX_XE, e.TERMIN_XE }, "KMIXTIONE1")
                    .IsUnique();
            });

            modelBuilder.Entity<mobcit>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODCHA_CF, NUMMVT_MV, CODTIE_TI and CODEVE_EV together.
                entity.HasIndex(e => new { e.CODCHA_CF, e.NUMMVT_MV, e.CODTIE_TI, e.CODEVE_EV }, "KMOBCIT1")
                    .IsUnique();
            });

            modelBuilder.Entity<modeta>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODETA_MO and TYPETA_MO together, so one CODETA_MO may recur under
                // each TYPETA_MO.
                entity.HasIndex(e => new { e.CODETA_MO, e.TYPETA_MO }, "KMODETA1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtaff>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // NUMMVT_MV and NUMOPE_MO plus NUMLIG_ML; NUMMVT_MV leads, so lookups by NUMMVT_MV
                // alone can use this index.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.NUMLIG_ML }, "KMVTAFF1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtana>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODANA_AT once per NUMMVT_MV and NUMOPE_MO pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.CODANA_AT }, "KMVTANA1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtcom>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each NUMGRP_MP once per NUMMVT_MV and NUMOPE_MO pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.NUMGRP_MP }, "KMVTCOM1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtent>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per NUMMVT_MV; mvtope adds NUMOPE_MO, and mvtaff, mvtana, mvtcom,
                // mvtlcc, mvtlig, mvtpoa and mvttir extend that pair with further columns.
                entity.HasIndex(e => e.NUMMVT_MV, "KMVTENT1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<mvtfrt>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<mvtlcc>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODCUV_CU once per NUMMVT_MV and NUMOPE_MO pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.CODCUV_CU }, "KMVTLCC1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtlig>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The same NUMLIG_ML may appear under two TYPLIG_ML values of one NUMMVT_MV and
                // NUMOPE_MO pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.TYPLIG_ML, e.NUMLIG_ML }, "KMVTLIG1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<mvtlot>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<mvtmod>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<mvtope>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each NUMOPE_MO once per NUMMVT_MV.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO }, "KMVTOPE1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtpes>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Keyed by NUMMVT_MV, COULEU_CE and CODTFR_FT, with no NUMOPE_MO, unlike most keys
                // that begin with NUMMVT_MV.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.COULEU_CE, e.CODTFR_FT }, "KMVTPES1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtpla>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per NUMMVT_MV, as in mvtent.
                entity.HasIndex(e => e.NUMMVT_MV, "KMVTPLA1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtpoa>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The same shape as mvtlig's key, with TYPLIG_OA and NUMLIG_OA after NUMMVT_MV and
                // NUMOPE_MO.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.TYPLIG_OA, e.NUMLIG_OA }, "KMVTPOA1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvtpre>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // NUMMVT_MV and NUMGRP_MP without NUMOPE_MO, so a NUMGRP_MP occurs once per
                // NUMMVT_MV, whereas mvtcom allows it once per operation pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMGRP_MP }, "KMVTPRE1")
                    .IsUnique();
            });

            modelBuilder.Entity<mvttir>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each NUMLIG_MT once per NUMMVT_MV and NUMOPE_MO pair.
                entity.HasIndex(e => new { e.NUMMVT_MV, e.NUMOPE_MO, e.NUMLIG_MT }, "KMVTTIR1")
                    .IsUnique();
            });

            modelBuilder.Entity<opegrp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODGRP_GO.
                entity.HasIndex(e => e.CODGRP_GO, "KOPEGRP1")
                    .IsUnique();
            });

            modelBuilder.Entity<operdet>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // operent's CODOPE_OP plus TYPDET_OD and CODDET_OD: one CODOPE_OP may sit on many
                // operdet rows.
                entity.HasIndex(e => new { e.CODOPE_OP, e.TYPDET_OD, e.CODDET_OD }, "KOPERDET1")
                    .IsUnique();
            });

            modelBuilder.Entity<operent>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODOPE_OP.
                entity.HasIndex(e => e.CODOPE_OP, "KOPERENT1")
                    .IsUnique();
            });

            modelBuilder.Entity<origine>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODORI_OG.
                entity.HasIndex(e => e.CODORI_OG, "KORIGINE1")
                    .IsUnique();
            });

            modelBuilder.Entity<paramcat>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by TYPCAT_PC and NUMERO_PC together.
                entity.HasIndex(e => new { e.TYPCAT_PC, e.NUMERO_PC }, "KPARAMCAT1")
                    .IsUnique();
            });

            modelBuilder.Entity<parutilis>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODUTI_UT, CODSEC_PU, CODMTC_PU and INDICE_PU together; CODUTI_UT
                // leads, so lookups by it alone can use the index.
                entity.HasIndex(e => new { e.CODUTI_UT, e.CODSEC_PU, e.CODMTC_PU, e.INDICE_PU }, "KPARUTILIS1")
                    .IsUnique();
            });

            modelBuilder.Entity<pcritqu>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODCRQ_CQ.
                entity.HasIndex(e => e.CODCRQ_CQ, "KPCRITQU1")
                    .IsUnique();
            });

            modelBuilder.Entity<pcritva>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODVAL_CQ once per CODCRQ_CQ, the column pcritqu is unique on.
                entity.HasIndex(e => new { e.CODCRQ_CQ, e.CODVAL_CQ }, "KPCRITVA1")
                    .IsUnique();
            });

            modelBuilder.Entity<planad>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // planap's CODTIE_TI and NOMARC_PL plus CODORI_PD, CODAPP_PD and CODFRA_PD.
                entity.HasIndex(e => new { e.CODTIE_TI, e.NOMARC_PL, e.CODORI_PD, e.CODAPP_PD, e.CODFRA_PD }, "KPLANAD1")
                    .IsUnique();
            });

            modelBuilder.Entity<planap>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODTIE_TI and NOMARC_PL together.
                entity.HasIndex(e => new { e.CODTIE_TI, e.NOMARC_PL }, "KPLANAP1")
                    .IsUnique();
            });

            modelBuilder.Entity<plande>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The same two leading columns as planap, then CODORI_OG, CODAPP_AP and CODTFR_FT.
                entity.HasIndex(e => new { e.CODTIE_TI, e.NOMARC_PL, e.CODORI_OG, e.CODAPP_AP, e.CODTFR_FT }, "KPLANDE1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<planrg>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<plreco>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // VALIDE_RC is part of the key, so one CODTIE_TI and DATREC_RC pair may appear
                // once for each VALIDE_RC value.
                entity.HasIndex(e => new { e.CODTIE_TI, e.DATREC_RC, e.VALIDE_RC }, "KPLRECO1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<plregul>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<produit>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODPRO_PR.
                entity.HasIndex(e => e.CODPRO_PR, "KPRODUIT1")
                    .IsUnique();
            });

            modelBuilder.Entity<prolot>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // A NUMLOT_PO may repeat under another CODPRO_PR or CODTIE_TI; only the triple is
                // unique.
                entity.HasIndex(e => new { e.CODPRO_PR, e.NUMLOT_PO, e.CODTIE_TI }, "KPROLOT1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<revanom>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<revend>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODREV_RV.
                entity.HasIndex(e => e.CODREV_RV, "KREVEND1")
                    .IsUnique();
            });

            modelBuilder.Entity<site>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODSIT_SE.
                entity.HasIndex(e => e.CODSIT_SE, "KSITE1")
                    .IsUnique();
            });

            modelBuilder.Entity<situti>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODSIT_SE and CODUTI_UT pair once.
                entity.HasIndex(e => new { e.CODSIT_SE, e.CODUTI_UT }, "KSITUTI1")
                    .IsUnique();
            });

            modelBuilder.Entity<societe>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODSOC_SO.
                entity.HasIndex(e => e.CODSOC_SO, "KSOCIETE1")
                    .IsUnique();
            });

            modelBuilder.Entity<ssowin>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODUTI_UT, the same column utilis is unique on.
                entity.HasIndex(e => e.CODUTI_UT, "KSSOWIN1")
                    .IsUnique();
            });

            modelBuilder.Entity<stade>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODSTA_ST.
                entity.HasIndex(e => e.CODSTA_ST, "KSTADE1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<suidoc>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<tabled>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODTAB_TA and CODTAB_TB together, so a CODTAB_TB may recur under each
                // CODTAB_TA.
                entity.HasIndex(e => new { e.CODTAB_TA, e.CODTAB_TB }, "KTABLED1")
                    .IsUnique();
            });

            modelBuilder.Entity<tiecitint>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODCIT_CI and CODTIE_TI pair once.
                entity.HasIndex(e => new { e.CODCIT_CI, e.CODTIE_TI }, "KTIECITINT1")
                    .IsUnique();
            });

            modelBuilder.Entity<tiers>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODTIE_TI.
                entity.HasIndex(e => e.CODTIE_TI, "KTIERS1")
                    .IsUnique();
            });

            modelBuilder.Entity<transp>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODTRA_TR.
                entity.HasIndex(e => e.CODTRA_TR, "KTRANSP1")
                    .IsUnique();
            });

            modelBuilder.Entity<utilis>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // One row per CODUTI_UT.
                entity.HasIndex(e => e.CODUTI_UT, "KUTILIS1")
                    .IsUnique();
            });

            modelBuilder.Entity<vcenga>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Differs from engag's key by using CODAPP_AP and CODTFR_FT where engag has
                // CODORI_OG and FAMAPP_AP.
                entity.HasIndex(e => new { e.CODTIE_TI, e.CODAPP_AP, e.CODTFR_FT, e.CODCRU_CR, e.CODCEP_CE, e.CODREV_RV }, "KVCENGA1")
                    .IsUnique();
            });

            modelBuilder.Entity<vcengt>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // The same six columns in the same order as vcenga's key.
                entity.HasIndex(e => new { e.CODTIE_TI, e.CODAPP_AP, e.CODTFR_FT, e.CODCRU_CR, e.CODCEP_CE, e.CODREV_RV }, "KVCENGT1")
                    .IsUnique();
            });

            modelBuilder.Entity<vselect>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Unique by CODUTI_UT, CODTRA_VS, TYPPAR_VS and CODPAR_VS together.
                entity.HasIndex(e => new { e.CODUTI_UT, e.CODTRA_VS, e.TYPPAR_VS, e.CODPAR_VS }, "KVSELECT1")
                    .IsUnique();
            });

            // Keyed only by NUMENR_XX, with no unique index.
            modelBuilder.Entity<yasstab>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");
            });

            modelBuilder.Entity<ydegres>(entity =>
            {
                entity.HasKey(e => e.NUMENR_XX)
                    .HasName("PRIMARY");

                // Each CODCUV_CU, CODPRO_PR, ANNEEC_XX and PERIOD_XX combination once.
                entity.HasIndex(e => new { e.CODCUV_CU, e.CODPRO_PR, e.ANNEEC_XX, e.PERIOD_XX }, "KYDEGRES1")
                    .IsUnique();
            });

            // MySQL cannot index a text column of unbounded length, so the text columns of the unique
            // indexes get one.
            foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(t => t.GetIndexes()).SelectMany(i => i.Properties))
            {
                // Only string columns get a length; numeric or date key columns keep their own
                // mapping. A column found in two indexes is visited twice, which is harmless, as
                // the same value is set each time.
                if (property.ClrType == typeof(string))
                {
                    // Fluent configuration outranks data annotations, so any [MaxLength] on the
                    // entity class, longer or shorter, becomes 50. With latin1 that is 50 bytes,
                    // so the string parts of the six-column engag key need at most 300 bytes, and
                    // a value longer than 50 characters no longer fits such a column.
                    property.SetMaxLength(50);
                }
            }

            // As in the CalreRex base model, text columns are NOT NULL with '' as default: a row
            // written without a text value holds ''.
            foreach (var property in modelBuilder.Model.GetEntityTypes().SelectMany(t => t.GetProperties()).Where(p => p.ClrType == typeof(string)))
            {
                // Overrides the nullable mapping a string gets under #nullable disable. MySQL
                // unique indexes let several NULLs coexist but '' values collide, so two rows that
                // leave the same string key column unset, with the rest of the key equal, now
                // count as duplicates.
                property.IsNullable = false;
                // When an entity's string is null, EF Core sees the CLR default and leaves the
                // column out of the INSERT, so MySQL stores '' and a later query returns '' rather
                // than null.
                property.SetDefaultValueSql("''");
            }
        }
    }
}
