/*
 * Publishes fixed register addresses and offsets as static fields, which the static constructor
 * fills once on first use of the class. ClearRegisters runs first, and then each field gets its
 * constant: BroadcastAddress, the ushort values 0, 256, 512 and 768, and thirty-two uint values
 * from 0 to 31744 in steps of 1024. ClearedRegister is not assigned there, so it keeps the default
 * 0.
 */
namespace Registers
{
    class RegisterMap
    {
        /// <summary>
        /// 65281 is the largest value set in this class, and it still fits ushort's 0 to 65535
        /// range.
        /// </summary>
        public static ushort BroadcastAddress;
        public static ushort DefaultAddress;
        public static ushort ClearedRegister;
        public static ushort RegisterAt256;
        public static ushort RegisterAt512;
        public static ushort RegisterAt768;
        /// <summary>
        /// The uint offsets rise by 1024, and each name matches its value; for example,
        /// RegisterAt5120 is 5 × 1024.
        /// </summary>
        public static uint FirstRegister;
        public static uint RegisterAt1024;
        public static uint RegisterAt2048;
        public static uint RegisterAt3072;
        public static uint RegisterAt4096;
        public static uint RegisterAt5120;
        public static uint RegisterAt6144;
        public static uint RegisterAt7168;
        public static uint RegisterAt8192;
        public static uint RegisterAt9216;
        public static uint RegisterAt10240;
        public static uint RegisterAt11264;
        public static uint RegisterAt12288;
        public static uint RegisterAt13312;
        public static uint RegisterAt14336;
        public static uint RegisterAt15360;
        public static uint RegisterAt16384;
        public static uint RegisterAt17408;
        public static uint RegisterAt18432;
        public static uint RegisterAt19456;
        public static uint RegisterAt20480;
        public static uint RegisterAt21504;
        public static uint RegisterAt22528;
        public static uint RegisterAt23552;
        public static uint RegisterAt24576;
        public static uint RegisterAt25600;
        public static uint RegisterAt26624;
        public static uint RegisterAt27648;
        public static uint RegisterAt28672;
        public static uint RegisterAt29696;
        public static uint RegisterAt30720;
        public static uint RegisterAt31744;

        public RegisterMap() { }
        static RegisterMap()
        {
            // Called before the assignments, so any value it put in these fields, except
            // ClearedRegister, would be overwritten by the constants below.
            ClearRegisters();
            BroadcastAddress = 65281;
            DefaultAddress = 0;
            RegisterAt256 = 256;
            RegisterAt512 = 512;
            RegisterAt768 = 768;
            FirstRegister = 0u;
            RegisterAt1024 = 1024u;
            RegisterAt2048 = 2048u;
            RegisterAt3072 = 3072u;
            RegisterAt4096 = 4096u;
            RegisterAt5120 = 5120u;
            RegisterAt6144 = 6144u;
            RegisterAt7168 = 7168u;
            RegisterAt8192 = 8192u;
            RegisterAt9216 = 9216u;
            RegisterAt10240 = 10240u;
            RegisterAt11264 = 11264u;
            RegisterAt12288 = 12288u;
            RegisterAt13312 = 13312u;
            RegisterAt14336 = 14336u;
            RegisterAt15360 = 15360u;
            RegisterAt16384 = 16384u;
            RegisterAt17408 = 17408u;
            RegisterAt18432 = 18432u;
            RegisterAt19456 = 19456u;
            RegisterAt20480 = 20480u;
            RegisterAt21504 = 21504u;
            RegisterAt22528 = 22528u;
            RegisterAt23552 = 23552u;
            RegisterAt24576 = 24576u;
            RegisterAt25600 = 25600u;
            RegisterAt26624 = 26624u;
            RegisterAt27648 = 27648u;
            RegisterAt28672 = 28672u;
            RegisterAt29696 = 29696u;
            RegisterAt30720 = 30720u;
            RegisterAt31744 = 31744u;
        }

        internal static void ClearRegisters()
        {
        }

        /// <summary>
        /// The body is empty, so a call leaves every field unchanged whatever object is passed.
        /// </summary>
        internal static void ProcessRegister(object e)
        {
        }

        /// <summary>
        /// Returns true on every call, without reading any field.
        /// </summary>
        internal static bool IsRegisterReady()
        {
            return true;
        }

        /// <summary>
        /// Returns true on every call, without reading any field.
        /// </summary>
        internal static bool HasPendingRegisters()
        {
            return true;
        }
    }
}
