namespace CalreRex.Data.Base.Model
{
    /// <summary>
    /// Current user: account row, level and a bag for the rights loaded during the call.
    /// </summary>
    public class UserContext
    {
        public string User { get; }
        public butilis UserObject { get; }
        public UserLevel Level { get; }

        public IDictionary<string, object?> Context { get; set; }

        public object? this[string key]
        {
            get { return Context[key]; }
            set { Context[key] = value; }
        }

        public UserContext(butilis user)
        {
            UserObject = user;
            User = user.CODUTI_UT;
            Level = Enum.IsDefined(typeof(UserLevel), (int)user.NIVEAU_UT) ? (UserLevel)user.NIVEAU_UT : UserLevel.User;
            Context = new Dictionary<string, object?>();
        }

        /// <summary>
        /// Only restricted users see a limited set of companies.
        /// </summary>
        public bool WithRestrictionOnCompanies() => Level == UserLevel.User;

        public bool WithRestrictionOnCenters() => Level == UserLevel.User;
    }
}
