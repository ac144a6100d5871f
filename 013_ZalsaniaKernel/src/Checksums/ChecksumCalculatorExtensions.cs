/*
 * Checksums a file given by path. It returns null for a null calculator, an empty path, or any
 * exception while opening or hashing, and closes the file stream either way.
 */
using System;
using System.IO;

namespace Zalsania.Kernel.Checksums
{
    public static class ChecksumCalculatorExtensions
    {
        public static String Calculate(this IChecksumCalculator calculator, String fileName)
        {
            if (calculator == null)
                return null;

            if (String.IsNullOrEmpty(fileName))
                return null;

            try
            {
                using (var fileStream = File.OpenRead(fileName))
                {
                    return calculator.Calculate(fileStream);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
