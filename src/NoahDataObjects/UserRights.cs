using System;

namespace NoahDataObjects
{
    /// <summary>
    /// The default roles, see Util.DefaultUserRoles.
    /// </summary>
    public enum RoleID
    {
        Administrator,
        Level1,
        Level2
    }

    /// <summary>
    /// Each right is a bit of its own. All sets every bit, so it also holds the user-management
    /// rights that no listed right gives.
    /// </summary>
    [Flags]
    public enum UserRights
    {
        SetUserPassword            = 0x01,
        ImpExpNativeNoahFormat     = 0x02,
        ImpExpOtherFormat          = 0x04,
        DeleteData                 = 0x08,
        PrintClientDemographicData = 0x10,
        ViewNoahRelatedActions     = 0x20,
        PrintNoahRelatedActions    = 0x40,
        All                        = ~0
    }

    public enum ValidateUserResult
    {
        Failure
    }
}
