using System.Windows.Forms;

namespace homepage.View.RTU
{
    /// <summary>
    /// Modbus 端口页（仅由 DeviceStore 创建）
    /// </summary>
    public class RTU_ModbusPort : Form
    {
    }
}
