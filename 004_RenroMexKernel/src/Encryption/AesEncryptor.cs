/*
 * Extends the base AES encryptor with one lazily built, shared, configured instance that every
 * publicly constructed encryptor receives. The shared instance is created from the class's
 * Password and Salt values and the number 1000, all passed to the base constructor.
 */
namespace RenroMex.Kernel.Encryption
{
    using System;

    public class AesEncryptor : Zalsania.Kernel.Encryption.AesEncryptor
    {
        #region Static Fields

        private static readonly Lazy<AesEncryptor> instanceLazy;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The Lazy wrapper defers building the shared instance until Instance is first read by a
        /// public construction.
        /// </summary>
        static AesEncryptor()
        {
            instanceLazy = new Lazy<AesEncryptor>(() => new AesEncryptor(Password, Salt));
        }

        private AesEncryptor(string password, string salt)
            : base(password, salt, 1000)
        {
        }

        /// <summary>
        /// Each new encryptor receives the shared Instance and the useCachedEncryptor flag, and the
        /// first such construction forces the shared instance to be created.
        /// </summary>
        public AesEncryptor(bool useCachedEncryptor = true)
            : base(Instance, useCachedEncryptor)
        {
        }

        #endregion

        #region Properties

        private static AesEncryptor Instance
        {
            get
            {
                return instanceLazy.Value;
            }
        }

        private static string Password
        {
            get
            {
                return "<PASSWORD>";
            }
        }

        private static string Salt
        {
            get
            {
                return "<SALT>";
            }
        }
        #endregion
    }
}
