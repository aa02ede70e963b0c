// Stands in for the Unity engine's device input and screen: Input (touches and the
// accelerometer), Touch, TouchPhase, Screen and SleepTimeout. The host sets what the device reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static List<Touch> touches = new List<Touch>();

        public static Vector3 acceleration { get; set; }

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        // The host's finger: it holds for the next frame, then stays down (Stationary) until it ends or is cancelled.
        public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position, Vector2 deltaPosition)
        {
            touches.RemoveAll(t => t.fingerId == fingerId);
            touches.Add(new Touch { fingerId = fingerId, phase = phase, position = position, deltaPosition = deltaPosition });
        }

        internal static void EndFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch touch = touches[i];
                touch.phase = TouchPhase.Stationary;
                touch.deltaPosition = new Vector2(0, 0);
                touches[i] = touch;
            }
        }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
}
