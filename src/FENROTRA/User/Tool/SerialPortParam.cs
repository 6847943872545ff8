/*
 * Names used with IniFiles for the serial settings file. The path starts with a slash so it can be
 * appended straight to Application.StartupPath. Every key lives in the "Serial" section, which
 * btnDTUParamSet also uses for its serverIp and serverPort keys.
 */
namespace FENROTRA.User.Tool
{
    /// <summary>
    /// 串口参数配置文件的路径、节名与键名
    /// </summary>
    public class SerialPortParam
    {
        public const string _SERIAL_PORT_PARAM_INI_PATH = "/SerialPortParam.ini";
        public const string _SERIAL_PORT_PARAM_INI_SECTION = "Serial";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_BAUD = "baud";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_DATASIZE = "dataSize";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_PARITY = "parity";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_STOPBIT = "stopBit";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_COMNAME = "comName";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_MANUALCOMNAME = "manualComName";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_COMPUTERNAME = "computerName";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_INDEX = "index";
        public const string _SERIAL_PORT_PARAM_INI_SECTION_SELECTECOMNAME = "selectComName";
    }
}
