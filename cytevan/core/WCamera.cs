/*
 * Holds camera index constants and forwards a chosen index to the native CameraIndex setting.
 */
namespace cytevan.core
{
	using corelib;
	public class WCamera
	{
		public static int MAIN_CAM_INDEX = -1;

		public static int CAM_2D_INDEX = 0;

		public static int TEMP_CAM_INDEX = 1;
		public static void SetIndex(int idx)
		{
			Native.CameraIndex = idx;
		}

		public static void SetZOrder(double zOrder)
		{
		}
	}
}
