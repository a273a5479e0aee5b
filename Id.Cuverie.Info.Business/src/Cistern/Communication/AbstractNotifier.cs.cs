/*
 * Base class for cistern notifiers. It holds the data access, the communication helper and the
 * notification models, plus a TagValueProvider built from the data access, for use by subclasses.
 * SendAllNotification selects the model whose code matches, reads that model's SMS and mail flags,
 * and then calls the subclass's SendSms and then SendEmail. Each call happens only when its flag
 * is set and the recipient has the matching contact.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Model.Cistern;
using Id.Messaging.Tools;

namespace Id.Cuverie.Info.Business.Cistern.Communication;

internal abstract class AbstractNotifier
{
	protected IDalCuverie dal;
	protected CommunicationClientHelper communicationClientHelper;
	protected IList<modeta> models;
	protected TagValueProvider tagValueProvider;

	public AbstractNotifier(IDalCuverie dal, CommunicationClientHelper communicationClientHelper, IList<modeta> models)
	{
		this.dal = dal;
		this.communicationClientHelper = communicationClientHelper;
		this.models = models;

		tagValueProvider = new TagValueProvider(dal);
	}

	public virtual async Task SendAllNotification(NotificationRecipient recipient, IList<ExpeditionSummary> data, string model)
	{
		// The model code must match an entry in models, because the fields of the found model are
		// read directly below.
		var currentModel = models.FirstOrDefault(x => x.CODETA_MO.Equals(model));
		var helper = new FusionReportHelper(currentModel);

		var sendSms = MappingTools.StringToBool(currentModel.ENVSMS_MO);
		var sendMail = MappingTools.StringToBool(currentModel.ENVMAI_MO);

		// SMS is sent before e-mail, and each channel is checked on its own, so a recipient may
		// get both, either one or neither.
		if (sendSms && !string.IsNullOrEmpty(recipient.CellPhone))
		{
			await SendSms(recipient, helper, data);
		}
		if (sendMail && !string.IsNullOrEmpty(recipient.Email))
		{
			await SendEmail(recipient, helper, data);
		}
	}

	public abstract Task Notify(CisternNotifyInfo cisternNotify);

	public abstract Task SendEmail(NotificationRecipient recipient, FusionReportHelper helper, IList<ExpeditionSummary> data);

	public abstract Task SendSms(NotificationRecipient recipient, FusionReportHelper helper, IList<ExpeditionSummary> data);
}
