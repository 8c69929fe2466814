using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FishGame
{
    /// <summary>Starts the menu scene and runs the typed commands, one a line.</summary>
    public static class Game
    {
        const string Usage = "commands: wait SECONDS | aim X Y | click X Y | wheel N | press NAME | show";

        public static void Start()
        {
            Engine.scenes = new Action[] { Scenes.Menu, Scenes.Game };
            Engine.Load(0);
        }

        /// <summary>Runs one command; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            float[] numbers = words.Length == 2 ? Numbers(words[1]) : null;
            string command = words.Length == 0 ? "" : words[0];
            if (command == "wait" && numbers?.Length == 1)
                for (int frame = (int)Math.Round(numbers[0] / Time.deltaTime); frame > 0 && !Engine.quit; frame--)
                    Engine.Frame();
            else if ((command == "aim" || command == "click") && numbers?.Length == 2)
            {
                Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
                Engine.Frame();
                if (command == "click")
                {
                    Input.mouseDown = true;
                    Engine.Frame();
                }
            }
            else if (command == "wheel" && numbers?.Length == 1)
                for (int step = 0; step < Math.Abs(numbers[0]); step++)
                {
                    Input.scrollWheel = Math.Sign(numbers[0]) * 0.1f;
                    Engine.Frame();
                }
            else if (command == "press" && words.Length == 2)
                Press(words[1]);
            else if (command == "show")
                Show();
            else
                Console.WriteLine(Usage);
            return !Engine.quit;
        }

        static float[] Numbers(string text)
        {
            List<float> numbers = new List<float>();
            foreach (string word in text.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
                    return null;
                numbers.Add(number);
            }
            return numbers.ToArray();
        }

        /// <summary>A press is a left click over the UI, in the frame in which the button acts.</summary>
        static void Press(string name)
        {
            Button button = GameObject.Find(name)?.GetComponent<Button>();
            if (button == null)
            {
                Console.WriteLine("no shown button " + name);
                return;
            }
            Input.mouseDown = Input.pointerOverUI = true;
            Engine.Frame(button.onClick.Invoke);
        }

        static void Show()
        {
            Console.WriteLine("scene " + Engine.scene);
            foreach (Text text in Object.FindObjectsOfType<Text>())
                Console.WriteLine(Path(text) + ": " + text.text);
            foreach (Slider slider in Object.FindObjectsOfType<Slider>())
                Console.WriteLine(Path(slider) + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
            foreach (Image image in Object.FindObjectsOfType<Image>())
                Console.WriteLine(Path(image) + ": " + image.sprite?.name);
            foreach (MeshRenderer water in Object.FindObjectsOfType<MeshRenderer>())
                Console.WriteLine(Path(water) + ": " + water.material.mainTexture?.name);
            foreach (AudioSource music in Object.FindObjectsOfType<AudioSource>())
                Console.WriteLine("music: " + (music.isPlaying ? "playing" : "paused"));
            foreach (Gun_Controller guns in Object.FindObjectsOfType<Gun_Controller>())
                foreach (GameObject model in guns.gunPrefabs)
                    if (model.activeSelf)
                        Console.WriteLine("gun " + model.name + " heading " + model.transform.rotation.zAngle.ToString("0", CultureInfo.InvariantCulture));
            List<string> shown = new List<string>();
            foreach (Button button in Object.FindObjectsOfType<Button>())
                shown.Add(Path(button));
            foreach (Ef_destoy effect in Object.FindObjectsOfType<Ef_destoy>())
                shown.Add(effect.gameObject.name);
            Console.WriteLine("shown: " + string.Join(", ", shown));
            foreach (Fish_ablity fish in Object.FindObjectsOfType<Fish_ablity>())
                Console.WriteLine("fish " + fish.gameObject.name + " at " + fish.transform.position);
            foreach (Bullet_abity bullet in Object.FindObjectsOfType<Bullet_abity>())
                Console.WriteLine("bullet at " + bullet.transform.position);
            foreach (Web_ablity web in Object.FindObjectsOfType<Web_ablity>())
                Console.WriteLine("web at " + web.transform.position);
            foreach (Ef_moveto coin in Object.FindObjectsOfType<Ef_moveto>())
                Console.WriteLine("coin at " + coin.transform.position);
        }

        static string Path(Component component)
        {
            Transform parent = component.transform.parent;
            return (parent == null ? "" : parent.gameObject.name + "/") + component.gameObject.name;
        }
    }
}
