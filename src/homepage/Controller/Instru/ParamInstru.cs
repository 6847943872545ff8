/*
 * Builds and checks the byte frames used to read and write the device parameter area. Build lays
 * out the header bytes from device.shellPackHead, then the command, the 16-bit address, the byte
 * count, optional data and a trailing sum. IsValid accepts a received frame only if those header
 * bytes, the length byte and the sum all agree. ParamController splits requests into frames of at
 * most MAX_DATA bytes with Build and screens replies with IsValid.
 */
using System.Collections.Generic;
using spy.Model.device;

namespace homepage.Controller.Instru
{
    /// <summary>
    /// 参数读写帧：AA 帧头1 帧头2 LEN 命令 地址高 地址低 字节数 [数据] 校验和
    /// LEN 为最后一字节（校验和）的下标，校验和为其前所有字节之和的低 8 位
    /// </summary>
    public class ParamInstru
    {
        public const byte CMD_READ = 0x03;
        public const byte CMD_WRITE = 0x10;
        //一帧最多携带的数据字节数
        public const int MAX_DATA = 240;

        /// <summary>
        /// 组帧；data 为 null 时不带数据（读请求、写应答）
        /// </summary>
        public static byte[] Build(byte cmd, uint addr, int count, byte[] data, int offset)
        {
            // count is still written to frame[7] when data is null. A read of 6 bytes at 12288
            // gives a 9-byte frame with frame[3] 8, frame[5] 0x30, frame[6] 0x00, frame[7] 6 and
            // the sum in frame[8].
            int dataLen = data == null ? 0 : count;
            byte[] frame = new byte[9 + dataLen];
            frame[0] = device.shellPackHead[0];
            frame[1] = device.shellPackHead[1];
            frame[2] = device.shellPackHead[2];
            frame[3] = (byte)(8 + dataLen);
            frame[4] = cmd;
            frame[5] = (byte)(addr >> 8);
            frame[6] = (byte)addr;
            frame[7] = (byte)count;
            for (int i = 0; i < dataLen; i++)
            {
                frame[8 + i] = data[offset + i];
            }
            frame[8 + dataLen] = Sum(frame, 8 + dataLen);
            return frame;
        }

        /// <summary>
        /// 帧头、长度与校验和都正确才算有效帧
        /// </summary>
        public static bool IsValid(List<byte> frame)
        {
            if (frame.Count < 9 || frame[0] != device.shellPackHead[0] || frame[1] != device.shellPackHead[1] || frame[2] != device.shellPackHead[2] || frame[3] != frame.Count - 1)
            {
                return false;
            }
            return Sum(frame.ToArray(), frame.Count - 1) == frame[frame.Count - 1];
        }

        private static byte Sum(byte[] frame, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
            {
                sum += frame[i];
            }
            // The byte cast keeps the low 8 bits, so a sum of 0x1F0 becomes 0xF0.
            return (byte)sum;
        }
    }
}
