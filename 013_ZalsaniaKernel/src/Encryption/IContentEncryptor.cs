/*
 * Pairs string encryption with its inverse, decryption, behind one interface.
 */
namespace Zalsania.Kernel.Encryption
{
	public interface IContentEncryptor
	{
		string Encrypt(string plain);

		string Decrypt(string encrypted);
	}
}
