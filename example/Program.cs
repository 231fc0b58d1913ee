/*
 * Runs the shared library's helpers once on sample data and prints what comes back. A password is
 * hashed on the client side, hashed again for storage and checked. The default roles are listed. A
 * patient and a set of login settings each go to the service-side type and back. A service
 * application user is then made for the module.
 */
using System;
using CoreUtil;
using NoahDataObjects;
using NoahSystemCS_SharedLib;

// Usage: Example [password] [moduleID]
class Program
{
    static void Main(string[] args)
    {
        // A host program configures log4net; this one sends the library's log to the console.
        log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Program).Assembly));
        string password = args.Length > 0 ? args[0] : "secret";
        // A module ID that is not a number makes int.Parse throw before anything is printed.
        int moduleID = args.Length > 1 ? int.Parse(args[1]) : 42;

        // The stored hash is built from the client hash, not from the plain password, so
        // ValidatePassword is handed the client hash as well; changing the password changes the
        // client hash, and that check should print False.
        string clientHash = PasswordHash.CreateClientHash(password);
        string serverHash = PasswordHash.CreateServerHash(clientHash);
        Console.WriteLine("Client hash: " + clientHash);
        Console.WriteLine("Server hash: " + serverHash);
        Console.WriteLine("Valid: " + PasswordHash.ValidatePassword(clientHash, serverHash) +
                          ", wrong password valid: " + PasswordHash.ValidatePassword(PasswordHash.CreateClientHash(password + "x"), serverHash));

        foreach (Noah4UserRole role in Util.DefaultUserRoles)
            Console.WriteLine("Role " + role.RoleID + ": " + role.Rights);

        Patient patient = Util.CreatePatientFronNoah4Patientobject(new Noah4Patient { FirstName = "Ann", LastName = "Lee", BirthDate = new DateTime(1970, 1, 2) });
        // The 3 becomes the UserID of the result, since Patient has no user member to carry it.
        Noah4Patient wire = Util.CreateNoah4PatientObjectFromPatientObject(patient, 3);
        Console.WriteLine("Patient: " + wire.FirstName + " " + wire.LastName + ", born " + wire.BirthDate.ToString("yyyy-MM-dd") + ", user " + wire.UserID);

        LoginSystemInf settings = Util.FromNoah4LoginSystemInf(new Noah4LoginSystemInf { LoginSystemEnabled = true, PasswordExpiresAfter = 90, OpenIDAuthority = "https://login.example" });
        Noah4LoginSystemInf back = Util.ToNoah4LoginSystemInf(settings);
        Console.WriteLine("Login system enabled: " + back.LoginSystemEnabled + ", password expires after " + back.PasswordExpiresAfter + " days, OpenID authority " + back.OpenIDAuthority);

        Noah4User user = Util.CreateNoah4ServiceAppUser(moduleID, new Noah4User[0]);
        Console.WriteLine("Service user: " + user.UserName + ", initials " + user.Initials + ", active " + user.UserActive);
        // Once the user made above is in the list, the call gives null instead of a second service
        // user.
        Console.WriteLine("Second call returns null: " + (Util.CreateNoah4ServiceAppUser(moduleID, new[] { user }) == null));
    }
}
