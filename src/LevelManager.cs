/*
 * Holds the race state as static fields and runs a countdown that starts once the start line is
 * crossed and stops at the finish. When the count reaches zero it flags time up and stops the car,
 * and the results UI reads these static flags each frame to pick its panel. Pressing Escape
 * reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    public static bool RaceStarted = false;
    public static bool RaceFinished;
    public int targetSeconds;
    public static float TurnLeft;
    public static float TurnRight;
    public static float Gas;
    public static float Brake;
    public Text Timer;
    public float timer;
    public static bool TimeUp;
    public GameObject TheCar;

	void Start ()
    {
        // Static fields keep their values across scene reloads, so each restart has to clear them
        // here.
        RaceStarted = false;
        RaceFinished = false;
        TurnLeft = 0.0f;
        TurnRight = 0.0f;
        Gas = 0.0f;
        Brake = 0.0f;
        TimeUp = false;

        InvokeRepeating("CountTime", 1, 1);
        timer = targetSeconds;
        // For example, a targetSeconds of 90 shows 01:30.
        Timer.text = string.Format("{0:00}:{1:00}", (int)timer / 60, timer % 60);

        TheCar = GameObject.Find("Car");
    }

    void CountTime()
    {
        if (RaceStarted && !RaceFinished && timer > 0)
        {
            timer--;
            Timer.text = string.Format("{0:00}:{1:00}", (int)timer / 60, timer % 60);
        }
    }

    // Update is called once per frame
    void Update ()
    {
		// This runs every frame after the clock reaches zero, so the car stays stopped.
		if(timer == 0)
        {
            TimeUp = true;
            TheCar.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().m_Topspeed = 0.0f;
            TheCar.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().v = 0.0f;
            TheCar.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().handbrake = 1.0f;
            TheCar.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().enabled = false;
            TheCar.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().enabled = false;
        }
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
	}
}
