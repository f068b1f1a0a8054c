/*
 * Pairs a file extension with the number of files carrying it.
 */
namespace SelbeRia.Helpers
{
    public class FileTypeInfo
    {
        public string FileType { get; set; }

        public int Count { get; set; }
    }
}
