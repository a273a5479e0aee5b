/*
 * Exposes a set of entity types to Entity Framework Core through one database context, with one
 * queryable set per type. Callers either build it with no arguments or hand it typed options,
 * which are passed to the shared base context. The class is partial, so other declarations of it
 * can add members or model setup.
 */
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Model;

public partial class Entities : BriroDor.EntityFramework.Core.Base.BaseDbContext
{
    /// <summary>
    /// Passes no options, so any provider or connection setup has to come from the base context or
    /// another part of this class.
    /// </summary>
    public Entities()
    {
    }

    /// <summary>
    /// The generic options type is tied to this context, so a dependency-injection container can
    /// supply options registered for it alone; they go straight to the base constructor.
    /// </summary>
    public Entities(DbContextOptions<Entities> options)
        : base(options)
    {
    }

    /// <summary>
    /// EF Core finds these public DbSet properties when it builds the model and assigns them when
    /// the context is created. By convention, each property name becomes the table name unless the
    /// mapping says otherwise.
    /// </summary>
    public virtual DbSet<gaffaire> gaffaire { get; set; }

    public virtual DbSet<gaffdet> gaffdet { get; set; }

    public virtual DbSet<gapplic> gapplic { get; set; }

    public virtual DbSet<gcatlet> gcatlet { get; set; }

    public virtual DbSet<gdecisde> gdecisde { get; set; }

    public virtual DbSet<gdecisen> gdecisen { get; set; }

    public virtual DbSet<gdetexp> gdetexp { get; set; }

    public virtual DbSet<gdetimp> gdetimp { get; set; }

    public virtual DbSet<gdonpar> gdonpar { get; set; }

    public virtual DbSet<gdonval> gdonval { get; set; }

    public virtual DbSet<gdrtdon> gdrtdon { get; set; }

    public virtual DbSet<gentexp> gentexp { get; set; }

    public virtual DbSet<gentimp> gentimp { get; set; }

    public virtual DbSet<gevent> gevent { get; set; }

    public virtual DbSet<gextdet> gextdet { get; set; }

    public virtual DbSet<gextent> gextent { get; set; }

    public virtual DbSet<ggpeeve> ggpeeve { get; set; }

    public virtual DbSet<glettyp> glettyp { get; set; }

    public virtual DbSet<glstade> glstade { get; set; }

    public virtual DbSet<gmtrapp> gmtrapp { get; set; }

    public virtual DbSet<gmtrcat> gmtrcat { get; set; }

    public virtual DbSet<gmtrdom> gmtrdom { get; set; }

    public virtual DbSet<gmtrdon> gmtrdon { get; set; }

    public virtual DbSet<gmtrtdo> gmtrtdo { get; set; }

    public virtual DbSet<gnatdet> gnatdet { get; set; }

    public virtual DbSet<gnatrel> gnatrel { get; set; }

    public virtual DbSet<gongdet> gongdet { get; set; }

    public virtual DbSet<gongtie> gongtie { get; set; }

    public virtual DbSet<gparam> gparam { get; set; }

    public virtual DbSet<gparcat> gparcat { get; set; }

    public virtual DbSet<gpardiv> gpardiv { get; set; }

    public virtual DbSet<gparuti> gparuti { get; set; }

    public virtual DbSet<gpays> gpays { get; set; }

    public virtual DbSet<greldet> greldet { get; set; }

    public virtual DbSet<grelent> grelent { get; set; }

    public virtual DbSet<gtabfic> gtabfic { get; set; }

    public virtual DbSet<gtieptc> gtieptc { get; set; }

    public virtual DbSet<gtiersa> gtiersa { get; set; }

    public virtual DbSet<gtiersc> gtiersc { get; set; }

    public virtual DbSet<gtiersd> gtiersd { get; set; }

    public virtual DbSet<gtiersl> gtiersl { get; set; }

    public virtual DbSet<gtierso> gtierso { get; set; }

    public virtual DbSet<gtiersp> gtiersp { get; set; }

    public virtual DbSet<gtiersr> gtiersr { get; set; }

    public virtual DbSet<gtypafd> gtypafd { get; set; }

    public virtual DbSet<gtypaff> gtypaff { get; set; }

    public virtual DbSet<gtypeve> gtypeve { get; set; }

    /// <summary>
    /// Removing a property drops its entity from the model unless another entity or explicit
    /// configuration still refers to it.
    /// </summary>
    public virtual DbSet<gversion> gversion { get; set; }
}
