/*
 * Pairs a content ID with its image source, which is either a file path or a full data: URI.
 */
namespace BulkMailer.Outbox
{
    public class InlineImage
    {
        public InlineImage()
        {
        }

        public InlineImage(string cid, string filePath)
        {
            CID = cid;
            FilePath = filePath;
        }

        public string CID { get; set; }
        public string FilePath { get; set; }
    }

}
