/*
 * Imports renewal timelines into billing documents. Each input is validated, and its missing
 * company account, buyer, press, VAT flags and payment details are filled from stored data. Each
 * of its timeline lines then becomes a candidate document. A candidate that matches an already
 * collected document on eleven header fields is merged into it, and timelines matching on date,
 * third, payment choice and account have their amounts summed. Once every input is processed, the
 * collected documents are mapped to BillingDocument entities and saved in one call through the
 * shared data access object.
 */
using Id.Common.Tools;
using BriroDor.Base;
using Id.Common.Mapping;
using Id.Common.Validation;
using Id.Common.Condition;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Facturation;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Business.Entities;

namespace CalreRex.Info.Business.Facturation
{
    public class TimelineRenewalImporter
    {
        /// <summary>
        /// Data access handle passed to every manager lookup, every helper and the final save, so
        /// all reads and the write go through the same object.
        /// </summary>
        private ILanteNiaDal dal;

        public TimelineRenewalImporter(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Merging spans all inputs, because listeDocumentsInfo is shared across the outer loop:
        /// timelines from two inputs with identical header fields end up in one document. Nothing
        /// is saved until the loop ends, so an exception from validation or lookup on any input
        /// means this call writes no document.
        /// </summary>
        public async Task CreateRenewals(IList<TimelineRenewalInfo> reprises)
        {
            List<RenewalDocumentFacturationInfo> listeDocumentsInfo = new List<RenewalDocumentFacturationInfo>();
            foreach (var reprise in reprises)
            {
                // Validation runs first so the required header fields are checked before
                // CompleteData uses them; an invalid input throws DataValidationException.
                Validate(reprise);

                // Defaults must be filled before documents are built, since Buyer, Press,
                // PaymentChoice and Account feed the equality checks that decide merging.
                await CompleteData(reprise);

                // Liste de tous les documents
                foreach (TimelineRenewalDetailInfo detail in reprise.Timelines)
                {
                    // Builds a one-timeline document for this detail. It is kept only if no equal
                    // document exists yet; otherwise only its detail may be reused.
                    RenewalDocumentFacturationInfo documentInfo = await CreateDocumentFromReprise(reprise, detail);

                    // Chercher dans la liste listeDocumentsInfo l'existence d'un document similaire
                    int indexDocument = CheckIfListContainsReprise(listeDocumentsInfo, documentInfo);
                    if (indexDocument >= 0)
                    {
                        // Chercher dans la liste des echeances du document existant l'existence d'une échéance similaire
                        int indexEcheance = CheckIfListContainsReprise(listeDocumentsInfo[indexDocument].Timelines.ToList(), detail); 
                        if (indexEcheance >= 0)
                        {
                            // Mettre à jour les montants
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.DutyFreeAmount_Liable += detail.Amounts.DutyFreeAmount_Liable;
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.DutyFreeAmount_Suspended += detail.Amounts.DutyFreeAmount_Suspended;
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.DutyFreeAmount_NonLiableNonRefund += detail.Amounts.DutyFreeAmount_NonLiableNonRefund;
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.DutyFreeAmount_NonLiableRefund += detail.Amounts.DutyFreeAmount_NonLiableRefund;
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.DeductionAmount += detail.Amounts.DeductionAmount;
                            listeDocumentsInfo[indexDocument].Timelines[indexEcheance].Amounts.VatAmount += detail.Amounts.VatAmount;
                        }
                        else
                        {
                            //S'il n'y a pas d'échéance similaire, on l'ajoute
                            listeDocumentsInfo[indexDocument].Timelines.Add(detail);
                        }
                    }
                    else
                    {
                        //S'il n'y a pas de document similaire, on l'ajoute à la liste
                        listeDocumentsInfo.Add(documentInfo);
                    }
                }
            }

            // créer documents
            List<BillingDocument> documents = new List<BillingDocument>();
            // Each merged document is mapped separately, and one mapper instance serves all of
            // them.
            RenewalDocumentFacturationInfoToData documentMapper = new RenewalDocumentFacturationInfoToData();
            foreach (var docInfo in listeDocumentsInfo)
            {
                var document = documentMapper.Transform(docInfo);
                documents.Add(document);
            }

            // Faire insert facturation
            IBillingDocumentManager documentManager = ManagerFactory.GetManager<IBillingDocumentManager>();
            // A single SetDocuments call saves the documents from all inputs together.
            await documentManager.SetDocuments(dal, documents);
        }

        /// <summary>
        /// Mutates the input in place, filling fields only when they are empty or null, so values
        /// supplied by the caller are kept. Lookups that find nothing raise an exception whose
        /// message names the missing company, account, VAT setup or third.
        /// </summary>
        private async Task CompleteData(TimelineRenewalInfo reprise)
        {
            AccountFinder accountFinder = new AccountFinder(dal);
            TaxHelper taxHelper = new TaxHelper(dal);
            // The company is always loaded, even when no default is needed, so an unknown company
            // code fails here.
            psociet? societe_Entite = await ManagerFactory.GetManager<ICompanyManager>().GetByCode(dal, new CompanyPk { Code = reprise.Company }).GetObjectAsync();
            if (societe_Entite == null)
            {
                throw new DataException("Aucune société ne correspond au code " + reprise.Company);
            }
            CompanyInfo societe = MapperFacade.Map<psociet, CompanyInfo>(societe_Entite);
            // Compte de la société
            if (reprise.CompanyAccount == null)
            {
                // Searched only when the caller gave no company account; RibVentilation is passed
                // through to the finder.
                CompanyBankAccountInfo? compte_Info = await accountFinder.Find(reprise.Company, reprise.BillingModel, reprise.RibVentilation);

                if (compte_Info == null)
                {
                    throw new DataException("Aucun compte n'est défini pour la société " + reprise.Company + " avec le modèle de facturation " + reprise.BillingModel);
                }
                // The IBAN is the plain concatenation of the three stored parts, and Counter
                // becomes the account number.
                reprise.CompanyAccount = new BankAccount() { Iban = compte_Info.Rib.Iban1 + compte_Info.Rib.Iban2 + compte_Info.Rib.Iban3, Number = compte_Info.Rib.Counter };
            }
            foreach (var detailReprise in reprise.Timelines)
            {
                // Buyer & Press
                if (string.IsNullOrEmpty(detailReprise.Buyer))
                {
                    detailReprise.Buyer = societe.DefaultBuyer;
                }
                if (string.IsNullOrEmpty(detailReprise.Press))
                {
                    detailReprise.Press = societe.DefaultPress;
                }

                // VAT parameters are fetched per timeline, and only when at least one of the two
                // flags is missing. A flag the caller already set is never overwritten.
                if (detailReprise.SubjectToVat == null || detailReprise.VatSuspended == null)
                {
                    var vatParameters = await taxHelper.GetVatParameters(reprise.ThirdType, reprise.Company); 
                    if (vatParameters == null)
                    {                  
                        throw new DataException("Aucun paramétrage de TVA trouvé pour la société " + reprise.Company + " de type " + reprise.ThirdType);
                    }
                    if (detailReprise.SubjectToVat == null)
                    {
                        // Liability is evaluated at January 1 of the input year; int.Parse throws
                        // FormatException if Year is not numeric.
                        detailReprise.SubjectToVat = taxHelper.IsSubjectToVat(vatParameters, new DateOnly(int.Parse(reprise.Year), 1, 1));
                    }
                    if (detailReprise.VatSuspended == null)
                    {
                        detailReprise.VatSuspended = vatParameters.VatSuspension;
                    }
                }
                // If liability is still unknown after that step, suspension is forced to false
                // whatever value was just read.
                if (detailReprise.SubjectToVat == null)
                {
                    detailReprise.VatSuspended = false;
                }


                // PaymentChoice + account
                if (string.IsNullOrEmpty(detailReprise.Ventilation.PaymentChoice))
                {
                    // The payment choice comes from the third's stored record, using the detail's
                    // Third code with the input's third type and buy/sell type. A third type with
                    // no case yields an empty string.
                    detailReprise.Ventilation.PaymentChoice = await GetModeReglementTiers(detailReprise.Third, reprise.ThirdType, reprise.BuySellType);

                    // The account is looked up only inside this branch, so a detail that already
                    // has a payment choice keeps whatever Account it carries.
                    if (detailReprise.Ventilation.Account == null)
                    {
                        ThirdHelper thirdHelper = new ThirdHelper(dal);
                        // The default account search uses Ventilation.Third and the Description of
                        // the input's third type.
                        var tiersBancaire = await thirdHelper.FindDefaultAccount(detailReprise.Ventilation.Third, reprise.ThirdType.Description());
                        if (tiersBancaire == null)
                        {
                            throw new DataException("Le tiers " + detailReprise.Ventilation.Third + " est inconnu ou ne dispose pas d'un compte bancaire");
                        }
                        detailReprise.Ventilation.Account = new BankAccount();
                        detailReprise.Ventilation.Account.Number = tiersBancaire.CPTTIE_BQ;
                        detailReprise.Ventilation.Account.Iban = tiersBancaire.IBAN01_BQ + tiersBancaire.IBAN02_BQ + tiersBancaire.IBAN03_BQ;
                    }
                }
            }
        }

        /// <summary>
        /// Returns listeDocumentsExistants.IndexOf of the first element that IsEqualTo matches with
        /// the candidate. It returns -1 when either argument is null or nothing matches.
        /// </summary>
        private int CheckIfListContainsReprise<T>(List<T> listeDocumentsExistants, T nouveauDocument) where T : class
        {
            if ((listeDocumentsExistants == null) || (nouveauDocument == null))
            {
                return -1;
            }
            foreach (var documentExistant in listeDocumentsExistants)
            {
                if (IsEqualTo(nouveauDocument, documentExistant))
                {
                    return listeDocumentsExistants.IndexOf(documentExistant);
                }
            }
            return -1;
        }

        /// <summary>
        /// The runtime type of the candidate decides the comparison. Documents compare eleven
        /// header fields, and timelines compare date, third, payment choice, account number and
        /// IBAN. Any other type counts as equal, so the first element of the list would match.
        /// </summary>
        private bool IsEqualTo<T>(T nouveauDocument, T documentExistant) where T : class
        {
            if (nouveauDocument is RenewalDocumentFacturationInfo nouveauDocInfo)
            {
                var documentInfoExistant = (RenewalDocumentFacturationInfo)Convert.ChangeType(documentExistant, typeof(RenewalDocumentFacturationInfo));

                // BillingDate takes part in the match, so timelines with different dates never
                // share a document, and all timelines within one document carry the same date.
                return ((documentInfoExistant.Year.Equals(nouveauDocInfo.Year))
                       && (documentInfoExistant.BillingDate.Equals(nouveauDocInfo.BillingDate))
                       && (documentInfoExistant.Label1.Equals(nouveauDocInfo.Label1))
                       && (documentInfoExistant.Label2.Equals(nouveauDocInfo.Label2))
                       && (documentInfoExistant.Model.Equals(nouveauDocInfo.Model))
                       && (documentInfoExistant.Company.Equals(nouveauDocInfo.Company))
                       && (documentInfoExistant.BuySellType.Equals(nouveauDocInfo.BuySellType))
                       && (documentInfoExistant.ThirdType.Equals(nouveauDocInfo.ThirdType))
                       && (documentInfoExistant.Buyer.Equals(nouveauDocInfo.Buyer))
                       && (documentInfoExistant.InvoicedThird.Equals(nouveauDocInfo.InvoicedThird))
                       && (documentInfoExistant.Press.Equals(nouveauDocInfo.Press)));

            }
            else if (nouveauDocument is TimelineRenewalDetailInfo nouvelleEcheance)
            {
                var echeanceExistante = (TimelineRenewalDetailInfo)Convert.ChangeType(documentExistant, typeof(TimelineRenewalDetailInfo));
                // Iban is compared with ==, which for strings compares values and treats two nulls
                // as equal.
                return ((echeanceExistante.Date.Equals(nouvelleEcheance.Date))
                       && (echeanceExistante.Ventilation.Third.Equals(nouvelleEcheance.Ventilation.Third))
                       && (echeanceExistante.Ventilation.PaymentChoice.Equals(nouvelleEcheance.Ventilation.PaymentChoice))
                       && (echeanceExistante.Ventilation.Account.Number.Equals(nouvelleEcheance.Ventilation.Account.Number))
                       && (echeanceExistante.Ventilation.Account.Iban == nouvelleEcheance.Ventilation.Account.Iban));
            }

            return true;
        }

        /// <summary>
        /// The document's BillingDate is the detail's date, and Buyer, Press and InvoicedThird wrap
        /// the detail's codes. Documents are therefore split by date and by third as well as by the
        /// input header.
        /// </summary>
        private async Task<RenewalDocumentFacturationInfo> CreateDocumentFromReprise(TimelineRenewalInfo reprise, TimelineRenewalDetailInfo detail)
        {
            RenewalDocumentFacturationInfo documentFacturation = new RenewalDocumentFacturationInfo()
            {
                Year = reprise.Year,
                Model = reprise.BillingModel,
                Company = reprise.Company,
                BuySellType = reprise.BuySellType,
                ThirdType = reprise.ThirdType.Description(),
                Label1 = reprise.Label1,
                Label2 = reprise.Label2,
                BillingDate = detail.Date,
                RibVentilation = reprise.RibVentilation,
                Buyer = new Third { Code = detail.Buyer },
                Press = new Third { Code = detail.Press },
                InvoicedThird = new Third { Code = detail.Third },
                Timelines = new List<TimelineRenewalDetailInfo>()
            };
            // document type
            documentFacturation.Timelines.Add(detail);
            // The document type is fetched for every detail, including details whose document is
            // later dropped as a duplicate.
            documentFacturation.DocumentType = await ManagerFactory.GetManager<IBillingDocumentTypeManager>().GetCounterType(dal, "RHC", reprise.BuySellType, reprise.BillingModel, false);
            return documentFacturation;
        }

        /// <summary>
        /// Loads the third's record by code from the manager for its type. A typeAV of exactly "A"
        /// selects the MRA column, and any other value selects the MRV column. An unknown third
        /// throws DataValidationException; a type with no case returns an empty string.
        /// </summary>
        private async Task<string> GetModeReglementTiers(string codeTiers, InvoicedThirdType typeTiers, string typeAV)
        {
            string codeModeReglement = "";
            switch (typeTiers)
            {
                case InvoicedThirdType.Harvester:
                    ptiersp? livreur = await ManagerFactory.GetManager<IHarvesterManager>().GetByCode(dal, new ThirdPk { Code = codeTiers }).GetObjectAsync();
                    if (livreur == null)
                    {
                        throw new DataValidationException("Le livreur " + codeTiers + " est inconnu");
                    }
                    if (typeAV == "A")
                    {
                        codeModeReglement = livreur.LIVMRA_TI;
                    }
                    else
                    {
                        codeModeReglement = livreur.LIVMRV_TI;
                    }
                    break;
                case InvoicedThirdType.Press:
                    ptiersp? pressoir = await ManagerFactory.GetManager<IPressManager>().GetByCode(dal, new ThirdPk { Code = codeTiers }).GetObjectAsync();
                    if (pressoir == null)
                    {
                        throw new DataValidationException("Le pressoir " + codeTiers + " est inconnu");
                    }
                    if (typeAV == "A")
                    {
                        codeModeReglement = pressoir.PREMRA_TI;
                    }
                    else
                    {
                        codeModeReglement = pressoir.PREMRV_TI;
                    }
                    break;
                case InvoicedThirdType.Recipient:
                    ptiersp? destinataire = await ManagerFactory.GetManager<IRecipientManager>().GetByCode(dal, new ThirdPk { Code = codeTiers }).GetObjectAsync();
                    if (destinataire == null)
                    {
                        throw new DataValidationException("Le destinataire " + codeTiers + " est inconnu");
                    }
                    if (typeAV == "A")
                    {
                        codeModeReglement = destinataire.DSTMRA_TI;
                    }
                    else
                    {
                        codeModeReglement = destinataire.DSTMRV_TI;
                    }
                    break;
                case InvoicedThirdType.Broker:
                    ptiersp? courtier = await ManagerFactory.GetManager<IBrokerManager>().GetByCode(dal, new ThirdPk { Code = codeTiers }).GetObjectAsync();
                    if (courtier == null)
                    {
                        throw new DataValidationException("Le courtier " + codeTiers + " est inconnu");
                    }
                    if (typeAV == "A")
                    {
                        codeModeReglement = courtier.COUMRA_TI;
                    }
                    else
                    {
                        codeModeReglement = courtier.COUMRV_TI;
                    }
                    break;
                default:
                    break;

            }
            return codeModeReglement;
        }

        /// <summary>
        /// Failures are collected in result, and DataValidationException is thrown carrying the
        /// whole result when any exist.
        /// </summary>
        private void Validate(TimelineRenewalInfo repriseEcheanceInfo)
        {
            TimelineRenewalValidator validator = new TimelineRenewalValidator();
            ValidationResult result = new ValidationResult();
            validator.Validate(repriseEcheanceInfo, result);
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }
    }

    #region Validators
    /// <summary>
    /// Header checks add failures to a shared result rather than throwing. Each timeline is then
    /// checked by TimelineRenewalDetailValidator against that same result.
    /// </summary>
    public class TimelineRenewalValidator : AbstractAsyncValidator<TimelineRenewalInfo>
    {
        public TimelineRenewalValidator() : base() { }

        protected async override Task DoValidation(TimelineRenewalInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Check(result, Conditions.IsNotNull<TimelineRenewalInfo>(), obj, "RepriseEcheanceInfo", "L'objet RepriseEcheanceInfo ne peut pas être null");
            Check(result, Conditions.IsRequired<string>(), obj?.Year, "Annee", "L'année est obligatoire");
            Check(result, Conditions.IsRequired<string>(), obj?.BillingModel, "ModeleFacturation", "Le modèle de facturation est obligatoire");
            Check(result, Conditions.IsRequired<string>(), obj?.Company, "Societe", "La société est obligatoire");
            Check(result, Conditions.IsRequired<string>(), obj?.BuySellType, "TypeAchatVente", "Le type achat/vente est obligatoire");
            Check(result, Conditions.IsRequired<InvoicedThirdType>(), (obj?.ThirdType).Value, "TypeTiers", "Le type tiers est obligatoire");
            // Rejects numeric values that have no named InvoicedThirdType member.
            if (!Enum.IsDefined(typeof(InvoicedThirdType), obj?.ThirdType))
            {
                result.AddFailure(new ValidationFailure("TypeTiers", obj?.ThirdType, $"Le type tiers {obj?.ThirdType} est inconnu"));
            }
            Check(result, Conditions.IsRequired<string>(), obj?.Label1, "Libelle1", "Le libellé 1 est obligatoire");

            // Echeances
            Check(result, Conditions.IsNotNull<IList<TimelineRenewalDetailInfo>>(), obj?.Timelines, "RepriseEcheanceInfo.Echeances", "La liste d'écheances de l'objet RepriseEcheanceInfo ne peut pas être null");
            // Timelines share the header's result, so the first detail validation throws if the
            // header or any earlier detail has already failed.
            foreach (var echeance in obj?.Timelines)
            {
                await Validate(echeance, result);
            }
        }

        /// <summary>
        /// Throws as soon as the result is invalid, so later timelines are not checked once one has
        /// failed.
        /// </summary>
        private async Task Validate(TimelineRenewalDetailInfo detailRepriseEcheanceInfo, ValidationResult result)
        {
            TimelineRenewalDetailValidator renewalDetailValidator = new TimelineRenewalDetailValidator();
            await renewalDetailValidator.Validate(detailRepriseEcheanceInfo, result);
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }
    }
    #endregion
}
