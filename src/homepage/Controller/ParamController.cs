/*
 * Sends parameter read and write requests and matches the device's answers to them. Send splits a
 * block into frames of at most ParamInstru.MAX_DATA bytes and records a Pending under its start
 * address. The pages then poll TakeBlock on a timer; it offers every queued received frame to
 * every pending request and hands back the block once all of its frames have been answered. The
 * pending table and the receive queue are both touched only under CommVariable.cmdpackLock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENROTRA.User.Tool;
using homepage.Controller.Instru;
using homepage.View.SERIAL;

namespace homepage.Controller
{
    /// <summary>
    /// 各参数页读写设备参数区的唯一通道：按帧发出读写请求，再从串口接收队列收齐应答
    /// </summary>
    public class ParamController
    {
        /// <summary>
        /// One outstanding request. buffer receives read data or holds the bytes being written, and
        /// received has one flag per frame sent.
        /// </summary>
        private class Pending
        {
            public byte cmd;
            public uint regstart;
            public byte[] buffer;
            public bool[] received;
        }

        /// <summary>
        /// Keyed by start address, so a new request at the same address replaces the older entry.
        /// </summary>
        private static Dictionary<uint, Pending> pendings = new Dictionary<uint, Pending>();

        /// <summary>
        /// 读参数区 [regstart, regstart + regnum)；串口未打开时提示用户并返回 false
        /// </summary>
        public static bool ReadBlock(uint regstart, ushort regnum)
        {
            return Send(ParamInstru.CMD_READ, regstart, new byte[regnum], false);
        }

        /// <summary>
        /// 把 data 写入从 regstart 起的参数区；串口未打开时提示用户并返回 false
        /// </summary>
        public static bool WriteBlock(uint regstart, byte[] data)
        {
            return Send(ParamInstru.CMD_WRITE, regstart, data, true);
        }

        /// <summary>
        /// 取 regstart 处参数区的应答：应答未收齐时返回 null；
        /// 收齐后读返回读到的字节，写返回写入的字节
        /// </summary>
        public static byte[] TakeBlock(uint regstart)
        {
            lock (CommVariable.cmdpackLock)
            {
                foreach (List<byte> frame in CommVariable.readlist_recamda)
                {
                    if (ParamInstru.IsValid(frame))
                    {
                        foreach (Pending p in pendings.Values)
                        {
                            Accept(p, frame);
                        }
                    }
                }
                // Frames that matched nothing, or failed IsValid, are dropped here as well.
                CommVariable.readlist_recamda.Clear();
                Pending pending;
                if (!pendings.TryGetValue(regstart, out pending) || Array.IndexOf(pending.received, false) >= 0)
                {
                    return null;
                }
                // Removed once complete, so a second TakeBlock for the same address returns null
                // until a new request is sent.
                pendings.Remove(regstart);
                return pending.buffer;
            }
        }

        private static bool Send(byte cmd, uint regstart, byte[] data, bool withData)
        {
            if (CommPublic.serialPort == null || !CommPublic.serialPort.IsOpen)
            {
                MessageBox.Show("串口未打开，请先在串口页打开串口！", "提示");
                return false;
            }
            Pending pending = new Pending();
            pending.cmd = cmd;
            pending.regstart = regstart;
            pending.buffer = withData ? data : new byte[data.Length];
            // Rounds up: 110 bytes need 1 frame, and 500 need 3 (offsets 0, 240 and 480, carrying
            // 240, 240 and 20 bytes). An empty block needs no frames and is complete at the next
            // TakeBlock.
            pending.received = new bool[(data.Length + ParamInstru.MAX_DATA - 1) / ParamInstru.MAX_DATA];
            lock (CommVariable.cmdpackLock)
            {
                pendings[regstart] = pending;
            }
            try
            {
                for (int i = 0; i < pending.received.Length; i++)
                {
                    int offset = i * ParamInstru.MAX_DATA;
                    int count = Math.Min(ParamInstru.MAX_DATA, data.Length - offset);
                    Port.port_Send(ParamInstru.Build(cmd, (uint)(regstart + offset), count, withData ? data : null, offset));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("发送失败：" + ex.Message, "提示");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 应答的命令、地址与字节数都对得上某一帧请求时，收下该帧
        /// </summary>
        private static void Accept(Pending p, List<byte> frame)
        {
            // A reply belongs to p only if its address lands on one of p's frame starts. A 7-byte
            // request at 3950 and a 110-byte block at 3840 never take each other's replies: 3840 -
            // 3950 is negative, and 3950 - 3840 = 110 is past the 110-byte buffer.
            int offset = (frame[5] << 8 | frame[6]) - (int)p.regstart;
            int count = frame[7];
            if (frame[4] != p.cmd || offset < 0 || offset % ParamInstru.MAX_DATA != 0 || offset >= p.buffer.Length
                || count != Math.Min(ParamInstru.MAX_DATA, p.buffer.Length - offset)
                || frame.Count != (p.cmd == ParamInstru.CMD_READ ? 9 + count : 9))
            {
                return;
            }
            if (p.cmd == ParamInstru.CMD_READ)
            {
                frame.CopyTo(8, p.buffer, offset, count);
            }
            p.received[offset / ParamInstru.MAX_DATA] = true;
        }
    }
}
