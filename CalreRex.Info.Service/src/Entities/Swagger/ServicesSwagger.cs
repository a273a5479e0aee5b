namespace CalreRex.Info.Service.Entities.Swagger
{
    /// <summary>
    /// Swagger group names of the entities services.
    /// </summary>
    public static class ServicesSwagger
    {
        public const string EntitiesGroup = "Entities";
    }
}
