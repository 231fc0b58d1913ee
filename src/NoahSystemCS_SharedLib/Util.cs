/*
 * Shared static helpers for the client and server code. A static constructor builds the three
 * default user roles once, before any static member is first used, and DefaultUserID holds the
 * default user id that new Noah4LoginSystemInf objects copy. The conversion methods copy members
 * one by one between the wire types (Noah4LoginSystemInf, Noah4Patient) and the NoahDataObjects
 * types (LoginSystemInf, Patient). CreateNoah4ServiceAppUser scans the given users for the first
 * free three-digit initials, returns null if the login name is already taken, and otherwise builds
 * an active user whose password is a server hash of a random string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CoreUtil;
using NoahDataObjects;

namespace NoahSystemCS_SharedLib
{
    public static class Util
    {
        /// <summary>
        /// The static constructor fills this field, but the field is public and writable, so any
        /// caller can replace or change the array after start-up.
        /// </summary>
        public static Noah4UserRole[] DefaultUserRoles;
        /// <summary>
        /// Noah4LoginSystemInf copies this value in its field initializer, so changing it at
        /// runtime affects only objects created afterwards. Reading it from there also triggers
        /// this class's static constructor.
        /// </summary>
        public static int DefaultUserID = 8;

        /// <summary>
        /// Builds one role from its three parts; the static constructor uses it for each default
        /// role.
        /// </summary>
        private static Noah4UserRole ReturnUserRole(RoleID ID, string RoleName, UserRights Rights)
        {
            Noah4UserRole retVal = new Noah4UserRole();
            retVal.RoleID = ID;
            retVal.Name   = RoleName;
            retVal.Rights = Rights;

            return retVal;
        }

        /// <summary>
        /// At there are changes add only new roles
        /// </summary>
        static Util()
        {
            // Holds exactly three roles, at index 0 Administrator, 1 Level1 and 2 Level2, and each
            // is given an empty name. Adding a role means enlarging this array as well as adding
            // its entry.
            DefaultUserRoles    = new Noah4UserRole[3];
            //Full access
            DefaultUserRoles[0] = ReturnUserRole(RoleID.Administrator, string.Empty, UserRights.All);

            //NO access to user management functions
            UserRights userRights = UserRights.SetUserPassword            |
                                    UserRights.ImpExpNativeNoahFormat     |
                                    UserRights.ImpExpOtherFormat          |
                                    UserRights.DeleteData                 |
                                    UserRights.PrintClientDemographicData |
                                    UserRights.ViewNoahRelatedActions     |
                                    UserRights.PrintNoahRelatedActions;
            // Level1 gets every listed right, which includes DeleteData.
            DefaultUserRoles[1] = ReturnUserRole(RoleID.Level1, string.Empty, userRights);

            //No delete
            userRights = UserRights.SetUserPassword            |
                         UserRights.ImpExpNativeNoahFormat     |
                         UserRights.ImpExpOtherFormat          |
                         UserRights.PrintClientDemographicData |
                         UserRights.ViewNoahRelatedActions     |
                         UserRights.PrintNoahRelatedActions;
            // Level2 has the same flags as Level1 minus DeleteData; that one flag is the only
            // difference between the two roles.
            DefaultUserRoles[2] = ReturnUserRole(RoleID.Level2, string.Empty, userRights);

        }
        
        /// <summary>
        /// Make LoginSystemInf from Noah4LoginSystemInf
        /// </summary>
        /// <param name="n4lsi">Input</param>
        /// <returns>LoginSystem</returns>
        public static LoginSystemInf FromNoah4LoginSystemInf(Noah4LoginSystemInf n4lsi) {
            // Arguments are passed by position, so their order must match the LoginSystemInf
            // constructor parameters exactly. Many of them are bool or string, so swapping two of
            // the same type would still compile and silently mix up settings. A null input throws
            // NullReferenceException.
            return new LoginSystemInf(n4lsi.LoginSystemEnabled, n4lsi.LockAccountAfterBadAtempts, n4lsi.PasswordNeverExpires,
                                       n4lsi.PasswordExpiresAfter, n4lsi.ForcePasswordChange, n4lsi.PasswordReminder,
                                       n4lsi.ForceStrongPassword, n4lsi.UseNoahLogin, n4lsi.UseActiveDirectory,n4lsi.UseOpenID,
                                       n4lsi.OpenIDClientId,n4lsi.OpenIDResource,n4lsi.OpenIDAuthority,n4lsi.OpenIDRedirectUrl,
                                       n4lsi.RoleOrGroupAdministrator, n4lsi.RoleOrGroupLevel1User, n4lsi.RoleOrGroupLevel2User,
                                       n4lsi.AllowCreateUserAtLogon, n4lsi.RequireExportPassword, n4lsi.RequireExportNote);
                                       }
            /// <summary>
            /// Make Noah4LoginSystemInf from LoginSystemInf
            /// </summary>
            /// <param name="lsi">Input</param>
            /// <returns>Noah4LoginSystemInf</returns>
            public static Noah4LoginSystemInf ToNoah4LoginSystemInf(LoginSystemInf lsi) {
                // Uses an object initializer, so the members are matched by name. Members not
                // listed keep their defaults: SaveData is false, the user and role arrays are
                // null, and DefaultUserID is Util.DefaultUserID.
                return
                new Noah4LoginSystemInf()
                {
                    LoginSystemEnabled = lsi.LoginSystemEnabled,
                    LockAccountAfterBadAtempts = lsi.LockAccountAfterBadAtempts,
                    PasswordNeverExpires = lsi.PasswordNeverExpires,
                    PasswordExpiresAfter = lsi.PasswordExpiresAfter,
                    ForcePasswordChange = lsi.ForcePasswordChange,
                    PasswordReminder = lsi.PasswordReminder,
                    ForceStrongPassword = lsi.ForceStrongPassword,
                    UseNoahLogin = lsi.UseNoahLogin,
                    UseActiveDirectory = lsi.UseActiveDirectory,
                    UseOpenID = lsi.UseOpenID,
                    OpenIDClientId = lsi.OpenIDClientId,
                    OpenIDResource = lsi.OpenIDResource,
                    OpenIDAuthority = lsi.OpenIDAuthority,
                    OpenIDRedirectUrl = lsi.OpenIDRedirectUrl,
                    RoleOrGroupAdministrator = lsi.RoleOrGroupAdministrator,
                    RoleOrGroupLevel1User = lsi.RoleOrGroupLevel1User,
                    RoleOrGroupLevel2User = lsi.RoleOrGroupLevel2User,
                    AllowCreateUserAtLogon = lsi.AllowCreateUserAtLogon,
                    RequireExportPassword = lsi.RequireExportPassword,
                    RequireExportNote = lsi.RequireExportNote
                };
            }

            /// <summary>
            /// Copies the demographic fields by name into a new Patient; UserID and
            /// BackEndSystemPatientId are not carried over.
            /// </summary>
            public static Patient CreatePatientFronNoah4Patientobject(Noah4Patient patient)
            {
                return new Patient()
                {
                    CreatedBy = patient.CreatedBy,
                    ID = patient.ID,
                    PatientGUID = patient.PatientGUID,
                    PatientNo = patient.PatientNo,
                    CreateDate = patient.CreateDate,
                    ActivePatient = patient.ActivePatient,
                    FirstName = patient.FirstName,
                    LastName = patient.LastName,
                    MiddleName = patient.MiddleName,
                    Gender = patient.Gender,
                    BirthDate = patient.BirthDate,
                    Salutation = patient.Salutation,
                    Title = patient.Title,
                    Address1 = patient.Address1,
                    Address2 = patient.Address2,
                    Address3 = patient.Address3,
                    Province = patient.Province,
                    Zip = patient.Zip,
                    City = patient.City,
                    Country = patient.Country,
                    HomePhone = patient.HomePhone,
                    WorkPhone = patient.WorkPhone,
                    MobilePhone = patient.MobilePhone,
                    EMail = patient.EMail,
                    SSNumber = patient.SSNumber,
                    Physician = patient.Physician,
                    Referral = patient.Referral,
                    Insurance1 = patient.Insurance1,
                    Insurance2 = patient.Insurance2,
                    Other1 = patient.Other1,
                    Other2 = patient.Other2,
                    LastModifiedDate = patient.LastModifiedDate
                };
            }
            /// <summary>
            /// Get C# object
            /// </summary>
            /// <param name="patient"></param>
            /// <param name="UserID"></param>
            /// <returns>Patient</returns>
            public static Noah4Patient CreateNoah4PatientObjectFromPatientObject(Patient patient, int UserID)
            {
                // The UserID parameter fills Noah4Patient.UserID, since Patient provides no value
                // for it here; BackEndSystemPatientId is left null.
                return new Noah4Patient()
                                        {
                                           CreatedBy   = patient.CreatedBy,
                                           UserID      = UserID,
                                           ID = patient.ID,
                                           PatientGUID = patient.PatientGUID,
                                           PatientNo   = patient.PatientNo,
                                           CreateDate  = patient.CreateDate,
                                           ActivePatient = patient.ActivePatient,
                                           FirstName     = patient.FirstName,
                                           LastName      = patient.LastName,
                                           MiddleName    = patient.MiddleName,
                                           Gender        = patient.Gender,
                                           BirthDate     = patient.BirthDate,
                                           Salutation    = patient.Salutation,
                                           Title         = patient.Title,
                                           Address1      = patient.Address1,
                                           Address2      = patient.Address2,
                                           Address3      = patient.Address3,
                                           Province      = patient.Province,
                                           Zip           = patient.Zip,
                                           City          = patient.City,
                                           Country       = patient.Country,
                                           HomePhone     = patient.HomePhone,
                                           WorkPhone     = patient.WorkPhone,
                                           MobilePhone   = patient.MobilePhone,
                                           EMail         = patient.EMail,
                                           SSNumber      = patient.SSNumber,
                                           Physician     = patient.Physician,
                                           Referral      = patient.Referral,
                                           Insurance1    = patient.Insurance1,
                                           Insurance2    = patient.Insurance2,
                                           Other1        = patient.Other1,
                                           Other2        = patient.Other2,
                                           LastModifiedDate = patient.LastModifiedDate
                                        };


                
                

            }

            /// <summary>
            /// Check if initials exist
            /// </summary>
            /// <param name="initials">initials</param>
            /// <param name="users">List of users</param>
            /// <returns>is found</returns>
            private static Boolean InitialsExist(string initials, Noah4User[] users)
            {
                // A linear scan that returns on the first match. A null users array throws.
                foreach(Noah4User u in users)
                {
                    // Ordinal, case-sensitive string equality, so "007" does not match "7" or
                    // "07".
                    if (u.Initials == initials)
                        return true;
                }

                return false;
            }
            /// <summary>
            /// Check if login name exist
            /// </summary>
            /// <param name="loginName">loginName</param>
            /// <param name="users">List of users</param>
            /// <returns>is found</returns>
            private static bool UsersExist(string loginName, Noah4User[] users)
            {
                foreach (Noah4User u in users)
                {
                    // Exact, case-sensitive comparison, so two login names that differ only in
                    // letter case both count as unique here.
                    if (u.UserName == loginName)
                        return true;
                }

                return false;
            }
            /// <summary>
            /// Create user obj for serverc service apps to update notes template file when importing config for server user
            /// </summary>
            /// <param name="moduleID">moduleID</param>
            /// <param name="users">all users from system</param>
            /// <returns>User that can be used to update or create user</returns>
            public static Noah4User CreateNoah4ServiceAppUser(int moduleID, Noah4User[] users)
            {
                int i;
                string initials = "";

                // The login name depends only on moduleID, so every call for the same module
                // produces the same name, which is then checked against the existing users below.
                string loginName = PRIVEVEX.Noah.CommonUtil.Util.MakeServiceAppLoginName(moduleID);
               
                //See comments in Noah4LogicUser.GetDefaultUser
                for (i = 1; i < 999; i++)   // ERH-64:  Previous code allowed an endless loop.  Constrain max users to 999.
                {
                    // D3 zero-pads to three digits, so i = 7 gives "007" and i = 123 gives "123".
                    // The first value that no user holds wins.
                    initials = String.Format("{0,3:D3}", i);  // Format expects a leading number to indicate the 'len' of the result string
                    if (!InitialsExist(initials, users))
                        break; //Found!!
                }

                // i reaches 999 only when the loop runs out without a break, meaning "001" through
                // "998" are all taken; "999" itself is never tried.
                if( i >= 999)
                {
                    log4net.l.log.ErrorFormat("Util.CreateNoah4ServiceAppUser: ");
                    throw new Exception("Failed to create unique initials:  Failed to create unique initials");
                }

                // This check comes after the initials search, so a full set of initials throws
                // even when the login name already exists. Callers must handle a null return.
                if (UsersExist(loginName, users))
                {
                    log4net.l.log.WarnFormat("Util.CreateNoah4ServiceAppUser: User exist {0}, this is not an error but suspicious", loginName);
                    return null;
                }
                                   
                Noah4User noahLogin           = new Noah4User();
                // A single timestamp is read once so that CreateDate and LastChangedPswd hold the
                // same value.
                DateTime now                  = DateTime.Now;
                noahLogin.ID                  = 0;
                noahLogin.Initials            = initials;
                // GeneratePassword(30, 7) gives 30 characters with at least 7 non-alphanumeric
                // ones. The plain text is discarded after CreateServerHash (version 1) hashes it,
                // so the password cannot be recovered from the stored value.
                noahLogin.Password            = PasswordHash.CreateServerHash( System.Web.Security.Membership.GeneratePassword(30, 7)); //randomly generated password, no human shall ever use it.
                noahLogin.CreateDate          = now;
                // Name and UserName both take the generated login name, so later lookups by either
                // field find this user.
                noahLogin.Name                = loginName;
                noahLogin.Rights              = 0x00;//Never used
                noahLogin.UserName            = loginName; //Do not translates
                noahLogin.LastChangedPswd     = now;
                noahLogin.UserActive          = true;

                return noahLogin;
            }
        }
}
