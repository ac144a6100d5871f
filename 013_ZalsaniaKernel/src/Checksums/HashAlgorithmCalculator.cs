/*
 * Turns a stream into a lowercase hex digest, using a hash algorithm that a factory creates fresh
 * for each call. The generic subclass supplies that factory through new THashAlgorithm().
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Zalsania.Kernel.Checksums
{
    public class HashAlgorithmCalculator : IChecksumCalculator
    {
        private Func<HashAlgorithm> HashAlgorithmFactory { get; set; }

        protected HashAlgorithmCalculator(Func<HashAlgorithm> hashAlgorithmFactory)
        {
            HashAlgorithmFactory = hashAlgorithmFactory;
        }

        public String Calculate(Stream stream)
        {
            if (stream == null)
                return null;

            HashAlgorithm hashAlgorithm = HashAlgorithmFactory();

            try
            {
                // A seekable stream is hashed from its start. A non-seekable stream throws
                // NotSupportedException here and is then hashed from its current position.
                stream.Position = 0;
            }
			catch (NotSupportedException)
            {
            }

            var hash = hashAlgorithm.ComputeHash(stream);

            // Each byte becomes two lowercase hex digits, so the bytes 0x0A and 0xFF give "0aff".
            return String.Concat(hash.Select(it => String.Format("{0:x2}", it)));
        }
    }

    public class HashAlgorithmCalculator<THashAlgorithm> : HashAlgorithmCalculator
        where THashAlgorithm : HashAlgorithm, new()
    {
        public HashAlgorithmCalculator()
            : base(() => new THashAlgorithm()) { }
    }
}
