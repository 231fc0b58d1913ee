/*
 * Holds the login-system settings as twenty settable properties, filled in one go by a positional
 * constructor. The class checks nothing: ranges, nulls and contradictory flags, such as
 * PasswordNeverExpires together with a positive PasswordExpiresAfter, are kept as given. The
 * property names must match the field names of Noah4LoginSystemInf. The round-trip test looks each
 * one up by name, so a renamed or missing property makes it fail with a null reference.
 */
namespace CoreUtil
{
    /// <summary>
    /// Settings of the login system on the service side. Util converts them to and from the
    /// Noah4LoginSystemInf that travels to the client.
    /// </summary>
    public class LoginSystemInf
    {
        /// <summary>
        /// Arguments are matched by position only. With eleven bool, two int and seven string
        /// parameters, swapping two of the same type still compiles, so callers must keep this
        /// order, which is also the order of the properties below.
        /// </summary>
        public LoginSystemInf(bool loginSystemEnabled, int lockAccountAfterBadAtempts, bool passwordNeverExpires,
                              int passwordExpiresAfter, bool forcePasswordChange, bool passwordReminder,
                              bool forceStrongPassword, bool useNoahLogin, bool useActiveDirectory, bool useOpenID,
                              string openIDClientId, string openIDResource, string openIDAuthority, string openIDRedirectUrl,
                              string roleOrGroupAdministrator, string roleOrGroupLevel1User, string roleOrGroupLevel2User,
                              bool allowCreateUserAtLogon, bool requireExportPassword, bool requireExportNote)
        {
            LoginSystemEnabled         = loginSystemEnabled;
            LockAccountAfterBadAtempts = lockAccountAfterBadAtempts;
            PasswordNeverExpires       = passwordNeverExpires;
            PasswordExpiresAfter       = passwordExpiresAfter;
            ForcePasswordChange        = forcePasswordChange;
            PasswordReminder           = passwordReminder;
            ForceStrongPassword        = forceStrongPassword;
            UseNoahLogin               = useNoahLogin;
            UseActiveDirectory         = useActiveDirectory;
            UseOpenID                  = useOpenID;
            OpenIDClientId             = openIDClientId;
            OpenIDResource             = openIDResource;
            OpenIDAuthority            = openIDAuthority;
            OpenIDRedirectUrl          = openIDRedirectUrl;
            RoleOrGroupAdministrator   = roleOrGroupAdministrator;
            RoleOrGroupLevel1User      = roleOrGroupLevel1User;
            RoleOrGroupLevel2User      = roleOrGroupLevel2User;
            AllowCreateUserAtLogon     = allowCreateUserAtLogon;
            RequireExportPassword      = requireExportPassword;
            RequireExportNote          = requireExportNote;
        }

        public bool   LoginSystemEnabled { get; set; }
        /// <summary>
        /// No lower bound is checked, so zero or a negative count is stored as given.
        /// </summary>
        public int    LockAccountAfterBadAtempts { get; set; }
        public bool   PasswordNeverExpires { get; set; }
        /// <summary>
        /// The sample program prints this value as a number of days.
        /// </summary>
        public int    PasswordExpiresAfter { get; set; }
        public bool   ForcePasswordChange { get; set; }
        public bool   PasswordReminder { get; set; }
        public bool   ForceStrongPassword { get; set; }
        public bool   UseNoahLogin { get; set; }
        public bool   UseActiveDirectory { get; set; }
        public bool   UseOpenID { get; set; }
        /// <summary>
        /// These seven strings may hold null; nothing here replaces it or trims it.
        /// </summary>
        public string OpenIDClientId { get; set; }
        public string OpenIDResource { get; set; }
        public string OpenIDAuthority { get; set; }
        public string OpenIDRedirectUrl { get; set; }
        public string RoleOrGroupAdministrator { get; set; }
        public string RoleOrGroupLevel1User { get; set; }
        public string RoleOrGroupLevel2User { get; set; }
        public bool   AllowCreateUserAtLogon { get; set; }
        public bool   RequireExportPassword { get; set; }
        public bool   RequireExportNote { get; set; }
    }
}
