using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using log4net;

namespace NoahSystemCS_SharedLib
{
    /// <summary>
    /// Salted Password Hashing with PBKDF2-SHA1
    /// 
    /// Ver 2:
    ///        Add pre SHA512 client side hash
    /// </summary>
    public class PasswordHash
    {
        /// <summary>
        /// Create client side hash (SHA512)
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string CreateClientHash(string password)
        {
                // SHA-512 always gives 64 bytes, so the Base64 result is always 88 characters. No
                // salt is used here, so the same password always yields the same string, which can
                // then be checked against the salted server hash.
                SHA512Cng hash = new SHA512Cng();
                Byte[] output = hash.ComputeHash(Encoding.UTF8.GetBytes(password));
                return Convert.ToBase64String(output);
        }
        /// <summary>
        /// This function create server hash
        /// </summary>
        /// <param name="password">Password from end user (for users softhash from client code has done)</param>
        /// <param name="version">Current version</param>
        /// <returns>Serversidehash</returns>
        public static string CreateServerHash(string password, int version = 1) 
        {
            // Generate a random salt
            RNGCryptoServiceProvider csprng = new RNGCryptoServiceProvider();
            // These parameters depend on the version, and version 1 is the only one defined.
            int salt_byte_size;
            int hash_byte_size;
            int pbkdf2_iterations;

            if (version == 1)
            {
                // Base64 turns the 32-byte salt and the 32-byte hash into 44 characters each, so
                // the stored value looks like "1:23456:" followed by two 44-character fields
                // separated by a colon.
                salt_byte_size = 32;
                hash_byte_size = 32;
                pbkdf2_iterations = 23456; 

            }
            else
            {
                // Any other version is rejected rather than hashed with undefined parameters.
                csprng.Dispose();
                throw new ArgumentOutOfRangeException("version");
            }

            // Generate a random salt
            byte[] salt = new byte[salt_byte_size];
            // A fresh salt is drawn on every call, so two hashes of the same password differ.
            // Compare them through ValidatePassword, never by string equality.
            csprng.GetBytes(salt);
            csprng.Dispose();

            // Hash the password and encode the parameters
            byte[] hash = PBKDF2(password, salt, pbkdf2_iterations, hash_byte_size);
            return BuildServerPasswordHash(version, pbkdf2_iterations, salt, hash);
        }

        /// <summary>
        /// Validates a password given a hash of the correct one.
        /// Returns true if they match
        /// </summary>
        /// <param name="password">The password to check.</param>
        /// <param name="serverPasswordHash">A hash of the correct password.</param>
        /// <returns>True if the password is correct. False otherwise.</returns>
        public static bool ValidatePassword(string password, string serverPasswordHash)
        {
            try
            {
                // Extract the parameters from the hash
                int version;
                int iterations;
                byte[] salt;
                byte[] hash;

                // The iteration count and salt are read back from the stored string, so a stored
                // hash keeps validating even if the count set in CreateServerHash later changes.
                if (SplitPasswordHash(serverPasswordHash, out version, out iterations, out salt, out hash))
                {
                    if (version == 1)
                    {
                        // Asking for hash.Length bytes makes the test hash the same length as the
                        // stored one, so SequenceEqual compares like with like.
                        byte[] testHash = PBKDF2(password, salt, iterations, hash.Length);
                        return hash.SequenceEqual(testHash);
                    }
                    else
                    {
                        log4net.l.log.ErrorFormat("PasswordHash.ValidatePassword: Illegal version {0}", version);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends as a false result, so callers never see this method throw.
                log4net.l.log.ErrorFormat("PasswordHash.ValidatePassword: Exception caught: {0}", ex);
            }

            return false;
        }
       
  
        /// <summary>
        /// Build server password hash
        /// </summary>
        /// <param name="version">Implemetation version</param>
        /// <param name="iterations">Number of iterations</param>
        /// <param name="salt">salt</param>
        /// <param name="hash">hash</param>
        /// <returns>Serverside password hash</returns>
        private static string BuildServerPasswordHash(int version, int iterations, byte[] salt, byte[] hash)
        {
            // The field order is version, iterations, salt, hash. SplitPasswordHash reads the
            // fields by those positions, so the two methods must change together. A colon never
            // occurs in Base64 or in a decimal number, so splitting on it is unambiguous.
            return version + Delimiter +
                        iterations + Delimiter +
                        Convert.ToBase64String(salt) + Delimiter +
                        Convert.ToBase64String(hash);
        }

        /// <summary>
        /// Split serverapsswordhash
        /// </summary>
        /// <param name="serverPasswordHash">serverpasswordhas</param>
        /// <param name="version">version</param>
        /// <param name="iterations">number of iterations</param>
        /// <param name="salt">salt</param>
        /// <param name="hash">hash</param>
        /// <returns>Unpack status true/false</returns>
        private static bool SplitPasswordHash(string serverPasswordHash, out int version, out int iterations, out byte[] salt, out byte[] hash)
        {
            version       = 0;
            iterations    = 0;
            salt          = new byte[0];
            hash          = new byte[0];

            try
            {
                // With fewer than four parts the indexing throws, the exception is caught and the
                // method returns false. Any parts after the fourth are ignored.
                string[] splitedHash = serverPasswordHash.Split(Delimiter.ToArray());

                version       = int.Parse(splitedHash[0]);
                iterations    = int.Parse(splitedHash[1]);
                salt          = Convert.FromBase64String(splitedHash[2]);
                hash          = Convert.FromBase64String(splitedHash[3]);

                return true;
            }
            catch (Exception){}

            return false;
        }

        /// <summary>
        /// Calculate Hash with generic delivery
        /// </summary>
        /// <param name="password">password as string</param>
        /// <param name="salt">byte random salt</param>
        /// <param name="iterations">iteratons</param>
        /// <param name="outputBytes">number of output bytes</param>
        /// <returns>Hash as byte</returns>
        private static byte[] PBKDF2(string password, byte[] salt, int iterations, int outputBytes)
        {
            // This constructor encodes the password as UTF-8 and uses HMAC-SHA1 as the PRF.
            // Changing either would stop existing stored hashes from validating.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt))
            {
                pbkdf2.IterationCount = iterations;
                return pbkdf2.GetBytes(outputBytes);
            }
        }

        /// <summary>
        /// The delimiter must not be a character that Base64 or decimal digits can produce.
        /// </summary>
        private const string Delimiter = ":";

    }
}
