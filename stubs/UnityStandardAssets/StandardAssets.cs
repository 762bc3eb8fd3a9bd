// Stand-in for Unity's Standard Assets: small working replacements for the car, the waypoint
// circuit and tracker, and the cross-platform input's registry of virtual axes.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>
    /// No physics: the host sets the values that the car's physics would.
    /// </summary>
    public class CarController : MonoBehaviour
    {
        public float CurrentSpeed { get; set; }
        public int GearNum { get; set; }
        public float CurrentSteerAngle { get; set; }
    }
}

namespace UnityStandardAssets.Utility
{
    public class WaypointCircuit : MonoBehaviour { }

    public class WaypointProgressTracker : MonoBehaviour
    {
        public WaypointCircuit circuit;

        public void SetCircuit(WaypointCircuit newCircuit)
        {
            circuit = newCircuit;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

        public static bool AxisExists(string name) => axes.ContainsKey(name);
        public static void RegisterVirtualAxis(VirtualAxis axis) { axes.Add(axis.name, axis); }
        public static VirtualAxis VirtualAxisReference(string name) => axes.TryGetValue(name, out var axis) ? axis : null;

        public class VirtualAxis
        {
            public string name;
            float value;

            public VirtualAxis(string name) { this.name = name; }

            public float GetValue => value;
            public void Update(float newValue) { value = newValue; }
            public void Remove() { axes.Remove(name); }
        }
    }
}
