namespace spy.Model.device
{
    /// <summary>
    /// 设备帧头：AA 加两个识别字节
    /// </summary>
    public class device
    {
        public static byte[] shellPackHead = { 0xAA, 0x55, 0x01 };
    }
}
