/*
 * Builds an AES encryptor bound to the current Windows user. The password bytes come from a fixed
 * string, and the salt from PersonalEncryptionHelper.
 */
using System.Linq;
using System.Security.Principal;
using System.Text;
using Zalsania.Kernel.Encryption;

namespace RenroMex.Wpf.Infrastructure.Encryption
{
    public class PersonalAesEncryptor : AesEncryptor
    {
        static string Password
        {
            get { return "PASSWORD_PLACEHOLDER"; }
        }

        public PersonalAesEncryptor() :
            base( new UTF8Encoding(false).GetBytes(Password), PersonalEncryptionHelper.GetSalt(), 1000)
        {
            
        }
    }

    public class PersonalEncryptionHelper
    {
        public static byte[] GetSalt()
        {
            byte[] a1 = Encoding.Unicode.GetBytes("SALT_PREFIX_PLACEHOLDER");
            byte[] a2 = Encoding.Unicode.GetBytes("SALT_SUFFIX_PLACEHOLDER");
            byte[] frameworkKey = new byte[0];

            try
            {
                // The salt embeds the binary form of the current user's security identifier, so
                // another account gets a different salt; if reading it throws, a fixed fallback
                // string is used.
                WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
                SecurityIdentifier securityIdentifire = currentIdentity.User;
                frameworkKey = new byte[securityIdentifire.BinaryLength];
                securityIdentifire.GetBinaryForm(frameworkKey, 0);
            }
            catch
            {
                frameworkKey = Encoding.Unicode.GetBytes("FALLBACK_KEY_PLACEHOLDER");
            }

            // Union keeps only the first occurrence of each byte value, so the result is the
            // distinct bytes of prefix, identifier and suffix in order, not their plain
            // concatenation.
            return a1.Union(frameworkKey).Union(a2).ToArray();
        }
    }
}
