/*
 * Tests the conversion helpers in Util. Default roles must have fixed rights, and login settings
 * and patients must keep every value across both conversions. Service users get the first free
 * initials and the module's login name. Reflection ties the field names of the client-side types
 * to the property names of the service-side types, so adding a field on one side needs a match on
 * the other.
 */
using System;
using System.Linq;
using CoreUtil;
using NoahDataObjects;
using NoahSystemCS_SharedLib;
using Xunit;

namespace NoahSystemCS_SharedLib.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// These six rights together are 0x01 | 0x02 | 0x04 | 0x10 | 0x20 | 0x40 = 0x77; adding
        /// DeleteData (0x08) for Level1 gives 0x7F.
        /// </summary>
        private const UserRights Level2Rights = UserRights.SetUserPassword | UserRights.ImpExpNativeNoahFormat |
                                                UserRights.ImpExpOtherFormat | UserRights.PrintClientDemographicData |
                                                UserRights.ViewNoahRelatedActions | UserRights.PrintNoahRelatedActions;

        [Fact]
        public void DefaultRolesGiveAdministratorAllAndLevel2NoDelete()
        {
            Noah4UserRole[] roles = Util.DefaultUserRoles;

            Assert.Equal(new[] { RoleID.Administrator, RoleID.Level1, RoleID.Level2 }, roles.Select(r => r.RoleID).ToArray());
            Assert.Equal(UserRights.All, roles[0].Rights);
            Assert.Equal(Level2Rights | UserRights.DeleteData, roles[1].Rights);
            Assert.Equal(Level2Rights, roles[2].Rights);
            // Administrator holds every right of Level1 and the user-management rights beside them.
            Assert.Equal(roles[1].Rights, roles[0].Rights & roles[1].Rights);
            // All is ~0, so All & ~0x7F still leaves every bit above 0x7F set, and the result is
            // not zero.
            Assert.NotEqual((UserRights)0, roles[0].Rights & ~roles[1].Rights);
        }

        [Fact]
        public void LoginSettingsKeepEveryValueUnderItsNameBothWays()
        {
            var sent = new Noah4LoginSystemInf
            {
                LoginSystemEnabled = true, LockAccountAfterBadAtempts = 3, PasswordNeverExpires = false,
                PasswordExpiresAfter = 90, ForcePasswordChange = true, PasswordReminder = false,
                ForceStrongPassword = true, UseNoahLogin = false, UseActiveDirectory = true, UseOpenID = false,
                OpenIDClientId = "client", OpenIDResource = "resource", OpenIDAuthority = "authority",
                OpenIDRedirectUrl = "redirect", RoleOrGroupAdministrator = "admins", RoleOrGroupLevel1User = "level1",
                RoleOrGroupLevel2User = "level2", AllowCreateUserAtLogon = true, RequireExportPassword = false,
                RequireExportNote = true, DefaultUserID = 5, SaveData = true, NoahUsers = new Noah4User[0]
            };

            LoginSystemInf lsi = Util.FromNoah4LoginSystemInf(sent);
            Noah4LoginSystemInf back = Util.ToNoah4LoginSystemInf(lsi);

            foreach (var field in typeof(Noah4LoginSystemInf).GetFields())
            {
                // These four fields are not carried in LoginSystemInf, so they are checked
                // separately below.
                if (new[] { "DefaultUserID", "SaveData", "NoahUsers", "NoahUserRoles" }.Contains(field.Name))
                    continue;
                // GetProperty returns null for a field with no property of the same name, and the
                // test then fails with a null reference.
                Assert.Equal(field.GetValue(sent), typeof(LoginSystemInf).GetProperty(field.Name).GetValue(lsi));
                Assert.Equal(field.GetValue(sent), field.GetValue(back));
            }
            // These come from ToNoah4LoginSystemInf itself, not from the sent values: 5 comes back
            // as 8, true as false, and the empty user list as null.
            Assert.Equal(8, back.DefaultUserID);
            Assert.False(back.SaveData);
            Assert.Null(back.NoahUsers);
        }

        [Fact]
        public void PatientKeepsEveryFieldBothWaysAndTakesUserIdFromArgument()
        {
            var sent = new Noah4Patient { UserID = 1, BackEndSystemPatientId = "BE-1", PatientGUID = Guid.NewGuid(), ID = 11,
                                          ActivePatient = 1, Gender = 2, BirthDate = new DateTime(1970, 1, 2),
                                          CreateDate = new DateTime(2020, 3, 4), LastModifiedDate = new DateTime(2021, 5, 6) };
            // Each text field gets its own name as its value, so two fields swapped in a
            // conversion would show up as a mismatch.
            var textFields = typeof(Noah4Patient).GetFields().Where(f => f.FieldType == typeof(string)).ToList();
            foreach (var field in textFields)
                field.SetValue(sent, field.Name + " text");

            Patient patient = Util.CreatePatientFronNoah4Patientobject(sent);
            Noah4Patient back = Util.CreateNoah4PatientObjectFromPatientObject(patient, 42);

            foreach (var field in typeof(Noah4Patient).GetFields())
            {
                // Patient has no members for these two fields, so they are left out of the
                // name-by-name comparison.
                if (field.Name == "UserID" || field.Name == "BackEndSystemPatientId")
                    continue;
                Assert.Equal(field.GetValue(sent), typeof(Patient).GetProperty(field.Name).GetValue(patient));
                Assert.Equal(field.GetValue(sent), field.GetValue(back));
            }
            // UserID is taken from the argument 42, not from the 1 that was sent.
            Assert.Equal(42, back.UserID);
            Assert.Null(back.BackEndSystemPatientId);
        }

        [Fact]
        public void ServiceAppUserTakesFirstFreeInitialsAndModuleLogin()
        {
            // Initials 001, 002 and 004 are taken, so the gap 003 must be chosen, not 005.
            var users = new[] { new Noah4User { Initials = "001", UserName = "a" }, new Noah4User { Initials = "002", UserName = "b" },
                                new Noah4User { Initials = "004", UserName = "c" } };

            Noah4User user = Util.CreateNoah4ServiceAppUser(7, users);

            // MakeServiceAppLoginName formats the ID with the invariant culture, so module 7
            // always gets the same login and module 8 a different one.
            string login = PRIVEVEX.Noah.CommonUtil.Util.MakeServiceAppLoginName(7);
            Assert.Equal("003", user.Initials);
            Assert.Equal(login, user.UserName);
            Assert.Equal(login, user.Name);
            Assert.NotEqual(login, PRIVEVEX.Noah.CommonUtil.Util.MakeServiceAppLoginName(8));
            Assert.True(user.UserActive);
            Assert.Equal(user.CreateDate, user.LastChangedPswd);
            // The password field holds a stored hash in the format checked in the hash tests.
            Assert.Matches(@"^1:23456:[A-Za-z0-9+/=]{44}:[A-Za-z0-9+/=]{44}$", user.Password);

            // With the new service user already in the list, no second one is made and the call
            // gives null.
            Assert.Null(Util.CreateNoah4ServiceAppUser(7, users.Concat(new[] { user }).ToArray()));
        }

        [Fact]
        public void ServiceAppUserFailsWhenNoInitialsAreFree()
        {
            // "D3" pads with zeros, so the list holds initials 001 through 998.
            var users = Enumerable.Range(1, 998).Select(i => new Noah4User { Initials = i.ToString("D3"), UserName = "u" + i }).ToArray();

            // Throws<Exception> matches the exact type, so the helper must throw a plain
            // Exception. With 001 to 998 taken, neither 000 nor 999 is handed out.
            Assert.Throws<Exception>(() => Util.CreateNoah4ServiceAppUser(7, users));
            // With 998 left free, it is the first free value and is chosen.
            Assert.Equal("998", Util.CreateNoah4ServiceAppUser(7, users.Take(997).ToArray()).Initials);
        }
    }
}
