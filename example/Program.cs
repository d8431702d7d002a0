// Does Unity's part: it builds the scenes and plays the moves read, one a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public class Program
{
    /// <summary>
    /// Each input line gives one state line, printed after the move and its frames. The loop starts
    /// with an empty line, so the first pass builds the Menu scene and prints it before any input
    /// is read. It stops when Console.ReadLine returns null.
    /// </summary>
    public static void Main()
    {
        SceneManager.Scenes = new[] { "Menu", "Race1", "Race2", "Race3" };
        SceneManager.Build = Build;
        SceneManager.LoadScene("Menu");
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            // The added space makes the split give at least two parts, so move[1] exists even for
            // "escape" or the empty first line.
            string[] move = (line + " ").Split(' ');
            GameObject thing = GameObject.Find(move[1]);
            float seconds = 0;
            // A missing object, or a button that is not interactable, fails this pattern and falls
            // through to the last branch, which prints "can't".
            if (move[0] == "press" && thing?.GetComponent<Button>() is Button { interactable: true } button)
            {
                button.onClick();
            }
            else if (move[0] == "cross" && thing != null)
            {
                // Every component of the crossed object is sent OnTriggerEnter with the car's
                // collider, or with null if no active Car exists. Engine.Call skips components
                // that lack the method.
                thing.Components.ForEach(component => Engine.Call(component, "OnTriggerEnter", GameObject.Find("Car")?.GetComponent<Collider>()));
            }
            else if (line == "escape")
            {
                Input.Held = KeyCode.Escape;
                // Frame clears Input.Held after the first frame, and a scene requested in that
                // frame is built only at the start of the next one, hence two steps.
                seconds = 2 * Engine.Step;
            }
            else if (line != "" && !(move[0] == "wait" && float.TryParse(move[1], out seconds)))
            {
                Console.WriteLine("can't " + line);
            }
            // At least one frame always runs. For example, "wait 2" gives 32 frames of 1/16 s, and
            // "wait 0.1" gives two.
            do
            {
                Engine.Frame();
            }
            while ((seconds -= Engine.Step) > 0);
            Console.WriteLine(SceneManager.GetActiveScene().name + ": " + string.Join(", ", GameObject.All
                .FindAll(shown => shown.activeInHierarchy).ConvertAll(shown => shown.name
                    + (shown.GetComponent<Text>() is Text text ? $" \"{text.text}\"" : "")
                    + (shown.GetComponent<Button>()?.interactable == false ? " (locked)" : "")
                    + (shown.GetComponent<MonoBehaviour>()?.enabled == false ? " (stopped)" : ""))));
        }
    }

    static void Build()
    {
        int race = SceneManager.GetActiveScene().buildIndex;
        // Only the menu (build index 0) gets the three level buttons. Each button keeps its
        // LevelNumber and calls LoadLevelButton when pressed.
        for (int number = 1; race == 0 && number < 4; number++)
        {
            LoadLevel level = Add<LoadLevel>(number + "");
            level.LevelNumber = number;
            level.LevelText = level.gameObject.AddComponent<Text>();
            level.gameObject.AddComponent<Button>().onClick = level.LoadLevelButton;
        }
        if (race == 0)
        {
            return;
        }
        Array.ForEach("TurnLeft TurnRight GasPedal BrakePedal".Split(' '), control => new GameObject(control));
        LevelManager levelManager = Add<LevelManager>("LevelManager");
        // Race 1 gets 60 seconds, race 2 gets 90 and race 3 gets 120.
        levelManager.targetSeconds = 30 + 30 * race;
        levelManager.Timer = Add<Text>("TimerText");
        // The Collider is added first so that cross can find it. CarController comes before
        // CarUserControl, so it is the MonoBehaviour that the "(stopped)" mark reads.
        GameObject car = Add<Collider>("Car").gameObject;
        car.tag = "Player";
        car.AddComponent<CarController>();
        car.AddComponent<CarUserControl>();
        Add<StartLine>("StartLine");
        Add<FinishLine>("FinishLine");
        Panels panels = levelManager.gameObject.AddComponent<Panels>();
        panels.WinPanel = new GameObject("WinPanel");
        panels.LosePanel = new GameObject("LosePanel");
        // Race3 is the last scene, so its win panel has no Next button.
        if (race < 3)
        {
            Add<Button>("Next", panels.WinPanel).onClick = panels.NextLevel;
        }
        // Buttons are children of a panel, so they are hidden with it. Both panels hold a button
        // named Menu; Find skips the one under the inactive panel.
        Add<Button>("Menu", panels.WinPanel).onClick = panels.ToMenu;
        Add<Button>("Restart", panels.LosePanel).onClick = panels.RestartLevel;
        Add<Button>("Menu", panels.LosePanel).onClick = panels.ToMenu;
        panels.WinPanel.SetActive(false);
        panels.LosePanel.SetActive(false);
    }

    /// <summary>
    /// Creates an object with the given name under parent and returns the new component. Callers
    /// reach the object through its gameObject field.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return new GameObject(name) { parent = parent }.AddComponent<T>();
    }
}
