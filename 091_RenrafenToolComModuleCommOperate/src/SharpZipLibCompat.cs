// Bridge: SharpZipLib 0.86's ICSharpCode.SharpZipLib.Checksums.Crc32, which ExportCompletePresenter
// uses, over the served SharpZipLib 1.4.2, where the class is ICSharpCode.SharpZipLib.Checksum.Crc32.
namespace ICSharpCode.SharpZipLib.Checksums
{
    /// <summary>
    /// CRC-32 校验
    /// </summary>
    internal class Crc32
    {
        private readonly ICSharpCode.SharpZipLib.Checksum.Crc32 _crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();

        public long Value
        {
            get { return _crc.Value; }
        }

        public void Reset()
        {
            _crc.Reset();
        }

        public void Update(byte[] buffer)
        {
            _crc.Update(buffer);
        }
    }
}
