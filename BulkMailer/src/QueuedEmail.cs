/*
 * Holds the data of one outbox mail as settable properties, and every string property starts empty
 * rather than null.
 */
namespace BulkMailer
{
    /// <summary>
    /// One outbox mail on its way from frmSendMail's producer to its consumer.
    /// </summary>
    public class QueuedEmail
    {
        public int ID { get; set; }
        public int MailingID { get; set; }
        public string Mailing { get; set; } = "";
        public string ToAddress { get; set; } = "";
        public string BCC { get; set; } = "";
        public string Message { get; set; } = "";
        /// <summary>
        /// This property has no initializer, so it stays null until an array is assigned.
        /// </summary>
        public string[] Attachments { get; set; }
        public bool SendFlag { get; set; }
        public bool Excluded { get; set; }
        public bool HasErrors { get; set; }
        public int ImageIndex { get; set; }
        public string ErrorDescription { get; set; } = "";
        public string LogStatus { get; set; } = "";
    }
}
