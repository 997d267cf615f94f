namespace ObdeRa
{
    /// <summary>
    /// Counts are doubles, so curentBytes / totalBytes gives a fraction directly; a zero total
    /// gives no finite ratio.
    /// </summary>
    public class DownloadEntity
    {
        /// <summary>
        /// 总字节数
        /// </summary>
        public double totalBytes { get;set;}
        /// <summary>
        /// 当前下载字节数
        /// </summary>
        public double curentBytes{get; set; }
        /// <summary>
        /// 文件CRC
        /// </summary>
        public byte[] fileCrc { get; set; }
    }
}
