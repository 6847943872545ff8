namespace homepage.View.SERIAL
{
	public partial class Port
	{
		//重新扫描串口后的等待时间（毫秒）
		const int WAIT_SERIAL_PORT_RESCAN_STOP_SCAN_TIME = 200;
		//关闭串口后的等待时间（毫秒）
		const int WAIT_SERIAL_PORT_RESCAN_START_SCAN_TIME = 200;
	}
}
