/*
 * Holds the gateway's device state in static fields: lists of frames, tag name arrays, Modbus
 * parameter blocks, timer and device configs and timing records, plus RTU parameter objects and
 * two byte buffers. The static constructor builds all of it once, on first use of the class, right
 * after calling InitializeDevices. CreateTag and CreateTimingRecord build a fresh default entry on
 * each call, while the other Create methods return null. The IsValid and CanApply checks return
 * true for any input.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Frames;
using Tags;
using Timings;
using Configs;
using homepage.View.DTU;
using homepage.View.RTU;
using homepage.POJO.RTU;

namespace Gateway
{
    class DeviceStore
    {
        /// <summary>
        /// NoInlining keeps each method a real call that the JIT will not fold into its callers;
        /// most members below carry the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidTag(short e, object o)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PacketFrame CreateFrame(short e)
        {
            return null;
        }

        public static List<PacketFrame> Frames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidFrame(short e, object o)
        {
            return true;
        }

        /// <summary>
        /// The index is ignored, and each call returns a new block with the same defaults, so list
        /// entries never share one instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ParameterBlock CreateTag(short index)
        {
            // Modbus 主站条目的缺省值：串口1、Modbus-RTU、功能码 03、从站地址 1，其余为 0
            return new ParameterBlock(0, 0, 0, 0, 0, 3, 0, 1, 0);
        }

        public static List<string[]> TagNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimerConfig CreateConfig(short e)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidConfig(short e, object o)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DeviceConfig CreateTimingItem(short e)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Timing CreateTimingRecord(short index)
        {
            // Numbers records from 1 (index 0 gives 1, index 4 gives 5). The sum is computed as
            // int and then cast to ushort, so index -1 gives 0. The other fields are fixed
            // defaults.
            return new Timing((ushort)(index + 1), 0, 0, 0, 101, 1231, 0, 0, 0, 0, 0, 0, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanApplyTag(short e, object o)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanApplyConfig(short e, object o)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetFrames(short e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetTags(short e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetConfigs(short e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetTimings(short e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetRecords(short e)
        {
        }

        public static List<ParameterBlock> Tags;

        public static List<TimerConfig> Configs;

        public static List<DeviceConfig> DeviceConfigs;

        public static List<Timing> TimingRecords;

        /// <summary>
        /// Typed as object, so readers must cast it back to RTUParamSet. ModbusPort and ModbusMsm
        /// below work the same way with their own RTU types.
        /// </summary>
        public static object ParamSet;

        public static object ModbusPort;

        public static object ModbusMsm;

        /// <summary>
        /// A byte array whose length is RTU_Time.regnum. It is stored as object, so callers cast it
        /// to byte[] before indexing; DtuBuffer is sized the same way from btnDTUParamSet.regnum.
        /// </summary>
        public static object TimeBuffer;

        public static object DtuBuffer;

        /// <summary>
        /// The static constructor does not set it, so it starts at 0.
        /// </summary>
        public static long LastSequence;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceStore()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DeviceStore()
        {
            // Runs before any field below is assigned, so anything it read from these static
            // fields would still be null, or 0 for LastSequence.
            InitializeDevices();
            Frames = new List<PacketFrame>();
            TagNames = new List<string[]>();
            Tags = new List<ParameterBlock>();
            Configs = new List<TimerConfig>();
            DeviceConfigs = new List<DeviceConfig>();
            TimingRecords = new List<Timing>();
            ParamSet = new RTUParamSet();
            ModbusPort = new RTU_ModbusPort();
            ModbusMsm = new RTU_ModbusMSM();
            // Both array lengths come from the regnum constants when the type is initialized, so
            // changing those constants resizes these buffers.
            TimeBuffer = new byte[RTU_Time.regnum];
            DtuBuffer = new byte[btnDTUParamSet.regnum];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountItems(object e)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConnected()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFlagCode(object e)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStatusCode(object e)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetErrorCode(object e)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetChannelCode(object e)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateBuffer()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveValue(object e, object o, object s)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object MergeValues(object e, object o)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDevices()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyDeviceSettings(object e)
        {
        }
    }
}
