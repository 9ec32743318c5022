using System.IO;
using System.Threading.Tasks;

namespace OblaVo
{
    // Crops a picked photo for the profile picture; the phone offers no crop frame, so the whole picture is kept.
    public class CrossXMethod
    {
        public static CrossXMethod Current { get; } = new CrossXMethod();

        public Task<byte[]> CropImageFromOriginalToBytes(string filePath)
        {
            return Task.FromResult(File.Exists(filePath) ? File.ReadAllBytes(filePath) : null);
        }
    }
}
