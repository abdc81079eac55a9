// Stand-in for Unity's sound, vibration, log and saved preferences (UnityEngine): the devices print a
// line instead; PlayerPrefs keeps ints and strings and Save() writes them to PlayerPrefs.txt in the
// working folder, read back at the next start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip
    {
        public string name;
    }

    // Heard only while AudioListener.volume is above 0.
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            // Reports the object's name as the sound, whereas Unity plays the clip assigned to the
            // source.
            Hear(gameObject.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// volumeScale is ignored here; Unity scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Hear(clip.name);
        }

        static void Hear(string what)
        {
            if (AudioListener.volume > 0)
            {
                Console.WriteLine("sound: " + what);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("vibrate");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        static PlayerPrefs()
        {
            if (File.Exists(file))
            {
                foreach (string[] entry in File.ReadAllLines(file).Select(line => line.Split('\t')))
                {
                    if (entry[0] == "int")
                    {
                        ints[entry[1]] = int.Parse(entry[2]);
                    }
                    else
                    {
                        strings[entry[1]] = entry[2];
                    }
                }
            }
        }

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static string GetString(string key)
        {
            return strings.GetValueOrDefault(key, "");
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }

        public static void Save()
        {
            File.WriteAllLines(file, ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
        }
    }
}
