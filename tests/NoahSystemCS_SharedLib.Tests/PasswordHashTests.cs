/*
 * Pins both hash formats. The client hash of a known text must come out as a fixed value. The
 * stored hash has the form version:iterations:salt:hash, gets a fresh salt on each call and
 * validates with the parameters it carries. A stored hash that is malformed or has another version
 * is rejected.
 */
using System;
using NoahSystemCS_SharedLib;
using Xunit;

namespace NoahSystemCS_SharedLib.Tests
{
    public class PasswordHashTests
    {
        [Fact]
        public void ClientHashIsBase64OfSha512OfUtf8Text()
        {
            // The non-ASCII letters make the expected value depend on the text being encoded as
            // UTF-8.
            string hash = PasswordHash.CreateClientHash("Pässwörd");

            Assert.Equal("4H46XK17xq6W0oS8GTN0YBJYGzco8st+fv9i4j3dsuVMCIWK7fbic8lYjPQ0DQ1o+Psj2hVE6ry6sRhE0Vgtpw==", hash);
            // 88 characters is Base64 of 64 bytes: 64 / 3 rounds up to 22 groups of 4 characters,
            // the last ending in two padding signs.
            Assert.Equal(88, hash.Length);
            Assert.Equal(hash, PasswordHash.CreateClientHash("Pässwörd"));
        }

        [Fact]
        public void ServerHashHasNewSaltEachCallAndValidates()
        {
            string first = PasswordHash.CreateServerHash("secret");
            string second = PasswordHash.CreateServerHash("secret");

            // Each 44-character part is Base64 of 32 bytes: 11 groups of 4, the last ending in one
            // padding sign.
            Assert.Matches(@"^1:23456:[A-Za-z0-9+/=]{44}:[A-Za-z0-9+/=]{44}$", first);
            Assert.NotEqual(first, second);
            Assert.True(PasswordHash.ValidatePassword("secret", first));
            Assert.True(PasswordHash.ValidatePassword("secret", second));
            // Validation is case-sensitive.
            Assert.False(PasswordHash.ValidatePassword("Secret", first));
        }

        [Fact]
        public void StoredHashIsPbkdf2HmacSha1OfUtf8WithItsOwnSaltAndIterations()
        {
            // Made outside this library: PBKDF2-HMAC-SHA1, salt 0..31, 23456 iterations, 32 bytes.
            string stored = "1:23456:AAECAwQFBgcICQoLDA0ODxAREhMUFRYXGBkaGxwdHh8=:WRJkNq8FO6ZtBS/qlpEhKThng1uzi5rEcjHFz0yn5UI=";

            Assert.True(PasswordHash.ValidatePassword("Pässwörd", stored));
            // Changing only the count to 23455 must fail, which shows the iteration count is read
            // from the stored text.
            Assert.False(PasswordHash.ValidatePassword("Pässwörd", stored.Replace("1:23456:", "1:23455:")));
        }

        /// <summary>
        /// Each bad input must give false rather than an exception: null, empty, a string without
        /// the hash part, a salt that is not Base64, and a version that is not a number.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("1:23456:AAECAwQFBgcICQoLDA0ODxAREhMUFRYXGBkaGxwdHh8=")]
        [InlineData("1:23456:not base64!:AAAA")]
        [InlineData("x:23456:AAAA:AAAA")]
        public void MalformedStoredHashIsRejected(string stored)
        {
            Assert.False(PasswordHash.ValidatePassword("secret", stored));
        }

        [Fact]
        public void OtherVersionIsRejected()
        {
            string stored = PasswordHash.CreateServerHash("secret");

            Assert.False(PasswordHash.ValidatePassword("secret", "2" + stored.Substring(1)));
            // Only version 1 can be created, so asking for version 2 throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => PasswordHash.CreateServerHash("secret", 2));
        }
    }
}
