/*
 * Creates a native camera-user object when constructed and keeps its pointer.
 */
namespace XLAND
{
    public class II_Camera
    {
        private unsafe I_CameraUser* m_Camera;

        public unsafe II_Camera()
        {
            m_Camera = NativeModule.CreateCameraUser();
        }
    }
}
