/*
 * Computes MD5 digests of a file's contents or of a byte array as lowercase hex strings, and
 * compares two digest strings without regard to letter case.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AldeTia
{
    public static class GenerateMD5
    {
        public static string MD5Hash(string fileName)
        {
            return MD5Hash(File.ReadAllBytes(fileName));
        }

        public static string MD5Hash(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hash = new StringBuilder();
                foreach (byte b in md5.ComputeHash(data))
                {
                    // The x2 format gives two lowercase hex digits per byte, so the 16-byte digest
                    // becomes 32 characters.
                    hash.Append(b.ToString("x2"));
                }
                return hash.ToString();
            }
        }

        public static bool VerifyMD5Hash(string hash, string otherHash)
        {
            return string.Equals(hash, otherHash, StringComparison.OrdinalIgnoreCase);
        }
    }
}
