// Stand-in for the Unity engine, a host that isn't rebuilt: what a collision hands the scripts,
// and the layer names, read from the project's settings as Unity keeps them.
using System;
using System.IO;

namespace UnityEngine
{
    public struct ContactPoint
    {
        public Collider thisCollider;
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
        public GameObject gameObject;
        public Vector3 relativeVelocity;
    }

    public static class LayerMask
    {
        private static readonly string[] layers = ReadLayers();

        // The layer's index in ProjectSettings/TagManager.asset; a name it lacks gives -1.
        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layers, layerName);
        }

        private static string[] ReadLayers()
        {
            string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
            int first = Array.IndexOf(lines, "  layers:") + 1;
            int count = 0;
            while (first + count < lines.Length && lines[first + count].StartsWith("  -"))
                count++;
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
                names[i] = lines[first + i].Substring(3).Trim();
            return names;
        }
    }
}
