// Small replacements of Unity's sample assets that CarUserControl calls: CrossPlatformInputManager and
// CarController, written from that caller, not from the sample's code.
using System;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) => Input.GetAxis(name);
	}
}

namespace UnitySampleAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float topSpeed = 20f, acceleration = 10f, turnSpeed = 90f;

		// Negative in reverse.
		public float CurrentSpeed { get; private set; }

		// Each physics step the speed heads for accel times the top speed, so a negative accel brakes
		// and then reverses, and none lets the car slow down; steering turns it as it rolls, and it moves
		// along its heading.
		public void Move(float steering, float accel)
		{
			float step = acceleration * Time.fixedDeltaTime;
			CurrentSpeed += Math.Clamp(accel * topSpeed - CurrentSpeed, -step, step);
			transform.eulerAngles.y += steering * turnSpeed * CurrentSpeed / topSpeed * Time.fixedDeltaTime;
			float heading = transform.eulerAngles.y * (float)Math.PI / 180f;
			transform.position.x += (float)Math.Sin(heading) * CurrentSpeed * Time.fixedDeltaTime;
			transform.position.z += (float)Math.Cos(heading) * CurrentSpeed * Time.fixedDeltaTime;
		}
	}
}
