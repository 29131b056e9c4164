/*
 * Checks the settings encryption round trip and the order in which a group keeps its share names.
 */
using System.Security.Cryptography;
using Xunit;

namespace Network_Place_Manager.Tests
{
    public class RuleTests : AppTest
    {
        [Fact]
        public void EncryptionRoundTripsAndRefusesAnotherKey()
        {
            // An empty password and one with non-ASCII letters must both survive the round trip.
            foreach (string password in new[] { "", "pässwörd" })
            {
                string cipher = Encrypt(password, "key");
                Assert.NotEqual(password, cipher);
                Assert.Equal(password, Decrypt(cipher, "key"));
                // A wrong key must throw, not return altered text.
                Assert.ThrowsAny<CryptographicException>(() => Decrypt(cipher, "other key"));
            }
        }

        [Fact]
        public void AGroupKeepsItsShareNamesInTheOrderAdded()
        {
            Group group = new Group();
            group.AddShareName(Team);
            group.AddShareName(Docs);
            group.AddShareName(Bad);
            group.RemoveShareName(Docs);
            // Removing the middle name keeps the others in the order they were added.
            Assert.Equal(new[] { Team, Bad }, group.ShareName);
        }
    }
}
