// Stand-in for the Unity engine's Animator, AudioSource, Renderer, LineRenderer, Material and Camera: each keeps
// the state that the scripts set, for the host to read; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    /// <summary>time is how far the clip has played; Play starts it from the beginning.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public float time;

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        public void Pause() => isPlaying = false;
    }

    public class Material
    {
    }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth, endWidth;

        public int positionCount => positions.Length;

        public void SetVertexCount(int count) => Array.Resize(ref positions, count);

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    /// <summary>A perspective camera looking along its transform's forward, over a screen of pixelWidth by pixelHeight.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth = 1920, pixelHeight = 1080;

        /// <summary>The camera of the object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

        /// <summary>Maps a pixel, and a distance z in front of the camera, to a point of the world.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            float halfWidth = halfHeight * pixelWidth / pixelHeight;
            Vector3 local = new Vector3((position.x / pixelWidth * 2 - 1) * halfWidth, (position.y / pixelHeight * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
