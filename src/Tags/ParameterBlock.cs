using System;

namespace Tags
{
    /// <summary>
    /// Plain holder for nine sixteen-bit values. It is internal, so only code in its own assembly
    /// can create it. Nothing is checked: any value given to the constructor or a setter is stored
    /// as is.
    /// </summary>
    internal class ParameterBlock
    {
        /// <summary>
        /// These seven signed fields each span -32768 to 32767.
        /// </summary>
        private Int16 channelId;
        private Int16 sampleRate;
        private Int16 gain;
        private Int16 offset;
        private Int16 threshold;
        private Int16 status;
        private Int16 mode;
        /// <summary>
        /// Address and length are unsigned and span 0 to 65535.
        /// </summary>
        private ushort address;
        private ushort length;

        public ParameterBlock(Int16 channelId, Int16 sampleRate, Int16 gain,
            Int16 offset, Int16 threshold, Int16 status,
            Int16 mode, ushort address, ushort length)
        {
            this.channelId = channelId;
            this.sampleRate = sampleRate;
            this.gain = gain;
            this.offset = offset;
            this.threshold = threshold;
            this.status = status;
            this.mode = mode;
            this.address = address;
            this.length = length;
        }

        public Int16 ChannelId
        {
            get { return channelId; }
            set { channelId = value; }
        }
        public Int16 SampleRate
        {
            get { return sampleRate; }
            set { sampleRate = value; }
        }
        public Int16 Gain
        {
            get { return gain; }
            set { gain = value; }
        }
        public Int16 Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public Int16 Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }
        public Int16 Status
        {
            get { return status; }
            set { status = value; }
        }
        public Int16 Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public ushort Address
        {
            get { return address; }
            set { address = value; }
        }
        public ushort Length
        {
            get { return length; }
            set { length = value; }
        }
    }
}
