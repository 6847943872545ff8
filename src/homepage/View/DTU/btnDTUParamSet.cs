using System.Windows.Forms;

namespace homepage.View.DTU
{
    public class btnDTUParamSet : Form
    {
        public static uint regstart = 12288u;
        public static ushort regnum = 6;
    }
}
