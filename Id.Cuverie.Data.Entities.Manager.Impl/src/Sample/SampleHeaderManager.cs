/*
 * Reads anaeche sample headers from the Entity Framework context reached by casting the
 * ILanteNiaDal to IEfDal. The list lookups keep only TYPECH_AE "E" rows and, by default, only
 * those with an empty CODLAB_AE. GetSampleFormsByTankCode joins headers to anaechd details on
 * NUMECH_AE and folds the joined rows into one SampleForm per header.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using BriroDor.Base;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
  public class SampleHeaderManager : AbstractManager<anaeche, uint>, ISampleHeaderManager
  {
    public override uint GetKey(anaeche obj)
    {
      if (obj != null) { return obj.NUMENR_XX; }
      return 0;
    }

    // ---------------------------------------------- CUSTOM

    public async Task<anaeche> GetbyNumlotDateCuve(ILanteNiaDal dal, string numlot, string date, string codecuve)
    {
      // No ordering is applied, so when several rows share lot, date and tank, which one comes
      // back depends on the database; null when none match.
      return await ((IEfDal)dal).Context.Set<anaeche>()
          .Where(x => x.NUMLOT_AL == numlot && x.DATCRE_AE == date && x.CODCUV_CU == codecuve)
          .FirstOrDefaultAsync();
    }

    /// <summary>
    /// The flag reads inverted: with the default false, only rows with an empty CODLAB_AE are
    /// returned; true drops that filter and returns every matching row.
    /// </summary>
    public async Task<IList<anaeche>> GetAllByProduct(ILanteNiaDal dal, string codeProduct, bool noCodLab = false)
    {
      IList<anaeche> result;

      IQueryable<anaeche> query = ((IEfDal)dal).Context.Set<anaeche>()
                                    .Where(x => x.CODPRO_PR == codeProduct && x.TYPECH_AE == "E");

        if (!noCodLab)
        {
          result = await query.Where(x => x.CODLAB_AE == "").ToListAsync();
        }
        else
        {
          result = await query.ToListAsync();
        }
      return result;
    }

    public async Task<IList<anaeche>> GetAllByTankAndProduct(ILanteNiaDal dal, string codeTank, string codeProduct, bool noCodLab = false)
    {
      IList<anaeche> result;

      IQueryable<anaeche> query = ((IEfDal)dal).Context.Set<anaeche>()
                                      .Where(x => x.CODCUV_CU == codeTank &&
                                                  x.CODPRO_PR == codeProduct &&
                                                  x.TYPECH_AE == "E");
        if (!noCodLab)
        {
          result = await query.Where(x => x.CODLAB_AE == "").ToListAsync();
        }
        else
        {
          result = await query.ToListAsync();
        }
      return result;
    }

    public async Task<anaeche> GetByTankProductAnalysis(ILanteNiaDal dal, string codeTank, string codeProduct, string codeAna)
    {
      return await ((IEfDal)dal).Context.Set<anaeche>().Where(x => x.CODCUV_CU == codeTank && x.CODPRO_PR == codeProduct && x.CODANA_AG == codeAna).FirstOrDefaultAsync();
    }

    /// <summary>
    /// A header is kept only when dateAndTimeLimit sorts strictly before DATCRE_AE + HEUCRE_AE,
    /// compared as text rather than as a parsed date.
    /// </summary>
    public async Task<IList<SampleForm>> GetSampleFormsByTankCode(ILanteNiaDal dal, string tankCode, string dateAndTimeLimit = "")
    {
      var sampleHeaders = ((IEfDal)dal).Context.Set<anaeche>();
      var sampleDetails = ((IEfDal)dal).Context.Set<anaechd>();
      var results = sampleHeaders
                    .Join(sampleDetails, ae => ae.NUMECH_AE, ad => ad.NUMECH_AE, (ae, ad) => new { ae, ad })
                    .Where(x => tankCode.Equals(x.ae.CODCUV_CU) 
                             && string.Compare(dateAndTimeLimit, x.ae.DATCRE_AE + x.ae.HEUCRE_AE) < 0 
                             && !x.ae.NUMLOT_AL.Equals("C") 
                             && !x.ad.VALANA_AD.Equals(""))
                    .Select(x => new { x.ae, x.ad })
                    .Distinct();

      // Distinct leaves the row order undefined, so sorting by NUMECH_AE here, in memory, is what
      // makes each header's rows adjacent for the grouping loop.
      var headerAndDetails = (await results.ToListAsync()).OrderBy(x => x.ae.NUMECH_AE).ToList();

      IList<SampleForm> sampleForms = new List<SampleForm>();
      SampleForm sampleForm = new SampleForm();

      // This seed form is added only when at least one row exists, so an empty result yields an
      // empty list.
      sampleForm.Header = null;
      sampleForm.Details = new List<anaechd>();

      if (headerAndDetails.Count > 0)
      {
        sampleForm.Header = headerAndDetails[0].ae;
        // For rows with header numbers 5, 5, 7 this builds a form for 5 holding two details and
        // one for 7 holding one.
        foreach (var headerAndDetail in headerAndDetails)
        {
          // A new form starts whenever the header number changes from the previous row. The rows
          // are ordered by header number above, so each header gives one form.
          if (sampleForm.Header.NUMECH_AE != headerAndDetail.ae.NUMECH_AE)
          {
            sampleForms.Add(sampleForm);
            sampleForm = new SampleForm();
            sampleForm.Details = new List<anaechd>();
            sampleForm.Header = headerAndDetail.ae;
          }
          sampleForm.Details.Add(headerAndDetail.ad);
        }
        // The loop adds a form only when the next header starts, so the last one is added here.
        sampleForms.Add(sampleForm);
      }

      return sampleForms;
    }
  }
}
