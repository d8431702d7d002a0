// Stand-in for the Standard Assets car: the fields that LevelManager sets, and no driving.
namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : UnityEngine.MonoBehaviour
    {
        public float m_Topspeed;
    }

    public class CarUserControl : UnityEngine.MonoBehaviour
    {
        public float v;
        public float handbrake;
    }
}
