/*
 * Holds one set of device parameters as a mutable record: the constructor fills every field, and
 * each property reads or writes its field with no checks, so any Int16 or ushort value is stored
 * as given.
 */
using System;

namespace Tags
{
    internal class ParameterBlock
    {
        /// <summary>
        /// These seven fields are signed 16-bit and accept -32768 to 32767; nothing here rejects
        /// negative values, so callers must check ranges themselves.
        /// </summary>
        private Int16 port;
        private Int16 sampleRate;
        private Int16 gain;
        private Int16 hrid;
        private Int16 sfmrd;
        private Int16 functionCode;
        private Int16 protocolStandard;
        /// <summary>
        /// The slave address and register number are unsigned and span 0 to 65535.
        /// </summary>
        private ushort slaveAddress;
        private ushort registerNum;

        /// <summary>
        /// Takes arguments in field order, the seven Int16 values and then the two ushort values,
        /// so swapping two arguments of the same type compiles and stores them in the wrong fields.
        /// </summary>
        public ParameterBlock(Int16 port, Int16 sampleRate, Int16 gain,
            Int16 hrid, Int16 sfmrd, Int16 functionCode,
            Int16 protocolStandard, ushort slaveAddress, ushort registerNum)
        {
            this.port = port;
            this.sampleRate = sampleRate;
            this.gain = gain;
            this.hrid = hrid;
            this.sfmrd = sfmrd;
            this.functionCode = functionCode;
            this.protocolStandard = protocolStandard;
            this.slaveAddress = slaveAddress;
            this.registerNum = registerNum;
        }

        public Int16 Port
        {
            get { return port; }
            set { port = value; }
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
        public Int16 HRID
        {
            get { return hrid; }
            set { hrid = value; }
        }
        public Int16 SFMRD
        {
            get { return sfmrd; }
            set { sfmrd = value; }
        }
        public Int16 FunctionCode
        {
            get { return functionCode; }
            set { functionCode = value; }
        }
        public Int16 ProtocolStandard
        {
            get { return protocolStandard; }
            set { protocolStandard = value; }
        }
        public ushort SlaveAddress
        {
            get { return slaveAddress; }
            set { slaveAddress = value; }
        }
        public ushort RegisterNum
        {
            get { return registerNum; }
            set { registerNum = value; }
        }
    }
}
