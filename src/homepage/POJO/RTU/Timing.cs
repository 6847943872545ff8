/*
 * Carries one timing record as fourteen 16-bit unsigned auto-properties: ID, DateType, Week, Ch,
 * OpenDays, CloseDays and four open and close time pairs, all set by the constructor and freely
 * writable afterward.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Drawing.Text;


namespace homepage.POJO.RTU
{
    public class Timing
    {
        /// <summary>
        /// Assigns each argument straight to its property with no check, so an open time later than
        /// its close time, or all-zero values, are stored as given; ushort limits every value to 0
        /// to 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Timing(ushort id, ushort dateType, ushort week, ushort ch, ushort openDays, ushort closeDays, ushort openTime1, ushort closeTime1, ushort openTime2, ushort closeTime2, ushort openTime3, ushort closeTime3, ushort openTime4, ushort closeTime4)
        {
            this.ID = id;
            this.DateType = dateType;
            this.Week = week;
            this.Ch = ch;
            this.OpenDays = openDays;
            this.CloseDays = closeDays;
            this.OpenTime1 = openTime1;    
            this.CloseTime1 = closeTime1;   
            this.OpenTime2 = openTime2;    
            this.CloseTime2 = closeTime2;   
            this.OpenTime3 = openTime3;    
            this.CloseTime3 = closeTime3;   
            this.OpenTime4 = openTime4;    
            this.CloseTime4 = closeTime4;   
        }

        public ushort ID { get; set; }

        public ushort DateType { get; set; }

        public ushort Week { get; set; }
    
        public ushort Ch { get; set; }
    
        public ushort OpenDays { get; set; }

        public ushort CloseDays { get; set; }
    
        /// <summary>
        /// The four slots are separate pairs; nothing requires them to be filled in order or to
        /// keep them from overlapping.
        /// </summary>
        public ushort OpenTime1 { get; set; }
    
        public ushort CloseTime1 { get; set; }
    
        public ushort OpenTime2 { get; set; }
    
        public ushort CloseTime2 { get; set; }
    
        public ushort OpenTime3 { get; set; }
    
        public ushort CloseTime3 { get; set; }

        public ushort OpenTime4 { get; set; }
    
        public ushort CloseTime4 { get; set; }
    }
}
