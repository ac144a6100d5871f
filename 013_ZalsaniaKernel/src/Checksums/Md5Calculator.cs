/*
 * Produces MD5 checksums as 32 lowercase hex characters, using MD5.Create on each call.
 */
using System.Security.Cryptography;

namespace Zalsania.Kernel.Checksums
{
    public class Md5Calculator : HashAlgorithmCalculator
    {
        public Md5Calculator()
            : base(MD5.Create) { }
    }
}
