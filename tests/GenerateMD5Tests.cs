/*
 * Checks that hashing a temporary file equals hashing bytes 97, 98, 99, pins that digest, confirms
 * verification ignores case and rejects null, and expects hashing the deleted file to throw.
 */
using System.IO;
using Xunit;

namespace AldeTia.Tests
{
    public class GenerateMD5Tests
    {
        [Fact]
        public void FileHashMatchesBytesHashAndVerifiesIgnoringCase()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            string hash = GenerateMD5.MD5Hash(file);
            File.Delete(file);

            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", GenerateMD5.MD5Hash(new byte[] { 97, 98, 99 }));
            Assert.Equal(GenerateMD5.MD5Hash(new byte[] { 97, 98, 99 }), hash);
            Assert.True(GenerateMD5.VerifyMD5Hash(hash, hash.ToUpperInvariant()));
            Assert.False(GenerateMD5.VerifyMD5Hash(null, hash));
            Assert.Throws<FileNotFoundException>(() => GenerateMD5.MD5Hash(file));
        }
    }
}
