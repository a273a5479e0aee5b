/*
 * Text channel kinds: Email is 0 and Sms is 1.
 */
namespace Id.Cuverie.Info.Business.Base;

public enum FusionTextType {
	Email = 0,
	Sms = 1
}
