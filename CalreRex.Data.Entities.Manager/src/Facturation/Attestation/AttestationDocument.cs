namespace CalreRex.Data.Entities.Manager.Facturation.Attestation;

/// <summary>
/// An attestation listed without its stored document: the third and the year.
/// </summary>
public class AttestationDocument
{
    public string Third { get; set; }

    public string Year { get; set; }
}
