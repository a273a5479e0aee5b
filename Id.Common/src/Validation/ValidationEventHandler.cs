namespace Id.Common.Validation
{
    /// <summary>
    /// Handler of the BeforeValidation and AfterValidation events.
    /// </summary>
    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
