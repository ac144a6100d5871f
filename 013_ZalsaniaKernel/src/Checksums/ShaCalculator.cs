/*
 * Produces SHA-256 checksums as 64 lowercase hex characters, from a new SHA256Managed on each
 * call.
 */
using System.Security.Cryptography;

namespace Zalsania.Kernel.Checksums
{
    public class ShaCalculator : HashAlgorithmCalculator<SHA256Managed>
    {
    }
}
