// Stand-in for the engine's frame loop (UnityEngine): the engine's own part, which a host (the
// example, a test) runs one frame at a time in place of the engine. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour owner, IEnumerator routine)>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

		// A scene loads empty, at time 0.
		public static void NewScene()
		{
			objects.Clear();
			destroyed.Clear();
			coroutines.Clear();
			touching.Clear();
			Time.time = 0;
		}

		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && IsLive(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			SendTriggers();
			CallAll("Update");
			foreach ((MonoBehaviour owner, IEnumerator routine) coroutine in coroutines.ToArray())
				Resume(coroutine);
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components.ToArray())
						component.Advance(deltaTime);
			CallAll("LateUpdate");
			GUI.drawn.Clear();
			CallAll("OnGUI");
			GUI.click = null;
			Input.EndFrame();
			RemoveDestroyed();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				foreach (Component component in gameObject.components.ToArray())
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
			return behaviours;
		}

		static bool IsLive(Behaviour behaviour)
		{
			return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		static void CallAll(string methodName)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && IsLive(behaviour))
					Call(behaviour, methodName, null);
		}

		internal static void Call(Component target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			ParameterInfo[] parameters = method.GetParameters();
			object[] arguments = null;
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				arguments = new object[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
			}
			// Exceptions from a script leave RunFrame here, unlike Unity, which logs them and goes
			// on with the frame.
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			// A coroutine runs at once up to its first yield.
			if (routine.MoveNext())
				coroutines.Add((owner, routine));
		}

		static void Resume((MonoBehaviour owner, IEnumerator routine) coroutine)
		{
			if (coroutine.owner.destroyed)
			{
				coroutines.Remove(coroutine);
				return;
			}
			object wait = coroutine.routine.Current;
			if (!coroutine.owner.gameObject.activeInHierarchy)
				return;
			if (wait is WaitForSeconds && Time.time < ((WaitForSeconds)wait).until)
				return;
			if (wait is WWW && !((WWW)wait).isDone)
				return;
			if (!coroutine.routine.MoveNext())
				coroutines.Remove(coroutine);
		}

		// Two enabled colliders, one of them a trigger, that begin or stop overlapping.
		static void SendTriggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in objects)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is Collider && ((Collider)component).enabled)
							colliders.Add((Collider)component);
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject && colliders[i].bounds.Intersects(colliders[j].bounds))
						now.Add((colliders[i], colliders[j]));
			List<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider, Collider) pair in now)
			{
				if (!before.Contains(pair))
				{
					// Trigger messages need no Rigidbody on either collider here, unlike Unity,
					// which needs one on at least one side.
					pair.Item1.gameObject.SendMessage("OnTriggerEnter", pair.Item2);
					pair.Item2.gameObject.SendMessage("OnTriggerEnter", pair.Item1);
				}
			}
			foreach ((Collider, Collider) pair in before)
			{
				if (!now.Contains(pair))
				{
					pair.Item1.gameObject.SendMessage("OnTriggerExit", pair.Item2);
					pair.Item2.gameObject.SendMessage("OnTriggerExit", pair.Item1);
				}
			}
		}

		static void RemoveDestroyed()
		{
			foreach (Object obj in destroyed.ToArray())
			{
				if (obj is GameObject)
					Remove((GameObject)obj);
				else if (obj is Component)
				{
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
			destroyed.Clear();
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform)
				Remove(child.gameObject);
			gameObject.transform.Attach(null);
		}
	}
}
