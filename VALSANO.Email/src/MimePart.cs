using System.Collections.Generic;
using System.Text;

namespace VALSANO.Email
{
    /// <summary>
    /// 消息体部分
    /// </summary>
    // Texts default to "" rather than null: MimeMessage and MailMessageParser compare them with "".
    public class MimePart
    {
        /// <summary>
        /// 邮件分界符
        /// </summary>
        public string Boundary { get; set; } = "";
        /// <summary>
        /// 内容（可能是文本也可能是附件的base64编码）
        /// </summary>
        public string Text { get; set; } = "";
        /// <summary>
        /// 内容类型
        /// </summary>
        public string ContentType { get; set; } = "";
        /// <summary>
        /// 内容ID
        /// </summary>
        public string ContentID { get; set; } = "";
        /// <summary>
        /// 内容描述
        /// </summary>
        public string ContentDescription { get; set; } = "";
        /// <summary>
        /// 附件描述
        /// </summary>
        public string ContentDisposition { get; set; } = "";
        /// <summary>
        /// 编码
        /// </summary>
        public string Encoding { get; set; } = "";
        /// <summary>
        /// 字符集
        /// </summary>
        public string CharSet { get; set; }
        /// <summary>
        /// 邮件最后一部分的结束标记（最高层）
        /// </summary>
        public bool BoundaryEnd { get; set; }
        /// <summary>
        /// 存储附件的文件名
        /// </summary>
        public string AttachFileName { get; set; } = "";
    }
    /// <summary>
    /// MIME邮件collection
    /// </summary>
    public class MimepartCollection : List<MimePart>
    {
        /// <summary>
        /// 增加MIMEPart对象后，该方法返还该对象，以简化使用
        /// </summary>
        /// <returns></returns>
        public MimePart Add()
        {
            // The new part has empty texts and BoundaryEnd false, so the caller fills it
            // in after Add returns.
            MimePart _MimePart = new MimePart();
            // The part is appended at the end, so parts stay in the order they were added.
            base.Add(_MimePart);
            // The part returned is the same object held in the list, so setting its properties
            // afterwards changes the stored part too.
            return _MimePart;
        }
    }
}
