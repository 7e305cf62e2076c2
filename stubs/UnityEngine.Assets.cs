// Stand-in for the Unity engine (written from the scripts' calls, not the engine's code): stored
// preferences, the Resources folder, assets, sound and particles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    /// <summary>
    /// Reads the files of the project's Assets/Resources folder, found upward from the program's
    /// folder. A path has no extension; an asset is named after its file.
    /// </summary>
    public static class Resources
    {
        static readonly string root = FindRoot();

        static string FindRoot()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "Assets", "Resources");
                if (Directory.Exists(path))
                    return path;
            }
            return "";
        }

        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Files(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
        }

        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            return Files(path).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }

        static IEnumerable<string> Files(string folder)
        {
            string dir = Path.Combine(root, folder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        // What it was asked to play, for the tests to read.
        internal readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            Console.WriteLine("[sound] " + clip?.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[particles] " + name + " play");
        }
    }
}
