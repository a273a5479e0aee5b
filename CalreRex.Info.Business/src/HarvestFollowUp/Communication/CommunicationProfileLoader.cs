/*
 * Finds the messaging profile used for harvest notifications in two steps. Load reads the profile
 * code stored in a named parameter, then the subclass override of LoadProfile fetches that profile
 * record and decodes its detail field into a typed profile. The two subclasses produce MailProfile
 * and MailSmsProfile and differ only in the manager, the key type and the label used in error
 * messages. The parameter is read through dal and the profile record through baseDal, so both
 * connections must be supplied.
 */
using System;
using System.Threading.Tasks;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Messaging.Core;
using Id.Base.Info.Business.Profiles;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    internal abstract class CommunicationProfileLoader<T>
        where T : new()
    {
        protected IDalApports dal;
        protected CalreRex.Data.Base.IDalBase baseDal;
        /// <summary>
        /// Name of the parameter whose string value is the profile code to look up.
        /// </summary>
        protected string paramName;
        /// <summary>
        /// Label that appears only in error messages; it does not affect the lookup.
        /// </summary>
        protected string profilType;
        protected abstract Task<T> LoadProfile(string profil);

        internal CommunicationProfileLoader(IDalApports dal, CalreRex.Data.Base.IDalBase baseDal, string paramName, string profilType)
        {
            this.dal = dal;
            this.baseDal = baseDal;
            this.paramName = paramName;
            this.profilType = profilType;
        }

        internal async Task<T> Load()
        {
            string? profil = await ManagerFactory.GetManager<CalreRex.Data.Entities.Manager.Parameters.IParameterManager>().ReadStringParameter(dal.Dal, paramName);
            // A null or empty parameter ends here with an exception, so LoadProfile is only ever
            // called with a non-empty code.
            if (string.IsNullOrEmpty(profil))
            {
                throw new InvalidOperationException($"Aucun profil {profilType} n'est configuré pour la mobilité cueillette");
            }
            return await LoadProfile(profil);
        }
    }

    internal class MailProfileLoader : CommunicationProfileLoader<MailProfile>
    {
        public MailProfileLoader(IDalApports dal, CalreRex.Data.Base.IDalBase baseDal, string paramName)
            : base(dal, baseDal, paramName, "eMail")
        { }

        protected override async Task<MailProfile> LoadProfile(string profil)
        {
            var mgr = ManagerFactory.GetManager<IMailProfilesManager>();
            bprofil? p = await mgr.GetByCode(baseDal.Dal, new MailProfilePk { Number = profil }).GetObjectAsync();
            // A missing profile record raises an exception that names both the label and the code
            // that was not found.
            if (p == null)
            {
                throw new InvalidOperationException($"Erreur lors de la lecture du profil {profilType} {profil}");
            }
            return new Id.Base.Info.Business.Profiles.MailProfileDecoder().Decode(p.PRFDET_PF);
        }
    }

    internal class MailSmsProfileLoader : CommunicationProfileLoader<MailSmsProfile>
    {
        public MailSmsProfileLoader(IDalApports dal, CalreRex.Data.Base.IDalBase baseDal, string paramName)
            : base(dal, baseDal, paramName, "eMail/SMS")
        { }

        protected override async Task<MailSmsProfile> LoadProfile(string profil)
        {
            var mgr = ManagerFactory.GetManager<ISmsMailProfilesManager>();
            bprofil? p = await mgr.GetByCode(baseDal.Dal, new SmsMailProfilePk { Number = profil }).GetObjectAsync();
            if (p == null)
            {
                throw new InvalidOperationException($"Erreur lors de la lecture du profil {profilType} {profil}");
            }
            return new Id.Base.Info.Business.Profiles.MailSmsProfileDecoder().Decode(p.PRFDET_PF);
        }
    }
}
