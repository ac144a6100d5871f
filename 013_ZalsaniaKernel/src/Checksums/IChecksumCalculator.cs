/*
 * Turns the contents of a stream into a checksum string.
 */
using System.IO;

namespace Zalsania.Kernel.Checksums
{
	public interface IChecksumCalculator
	{
		string Calculate(Stream stream);
	}
}
