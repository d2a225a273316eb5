// Stand-in for the Unity engine's MonoBehaviour and its player loop: Awake, Start, Update, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		private class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		private class Routine
		{
			public IEnumerator steps;
			public float until;
		}

		private static List<Repeat> repeats = new List<Repeat>();
		private static List<Routine> routines = new List<Routine>();
		private bool started = false;

		// Calls a message method, public or not, as the engine does; an exception is logged, as the engine logs it.
		internal object Call(string method, params object[] args)
		{
			MethodInfo found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			try
			{
				return found == null ? null : found.Invoke(this, args);
			}
			catch(TargetInvocationException ex)
			{
				Debug.LogError(ex.InnerException);
				return null;
			}
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Step(new Routine { steps = routine });
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Call(methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			repeats.RemoveAll(r => r.owner == this && r.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return repeats.Any(r => r.owner == this && r.method == methodName);
		}

		private static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch(Exception ex)
			{
				Debug.LogError(ex);
				more = false;
			}
			routines.Remove(routine);
			if(more)
			{
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				// Only WaitForSeconds delays the next step; any other yielded value, a nested
				// routine included, waits zero seconds, unlike Unity, which waits for a nested
				// routine to finish.
				routine.until = Time.time + (wait != null ? wait.seconds : 0);
				routines.Add(routine);
			}
		}

		internal static void EndScene()
		{
			repeats.Clear();
			routines.Clear();
		}

		// Runs one frame of the given length in real time, for the host.
		public static void RunFrame(float seconds)
		{
			// Time moves only by the step given here, not by the clock as it does in Unity.
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach(MonoBehaviour behaviour in Active().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in Active())
			{
				behaviour.Call("Update");
			}
			foreach(Repeat repeat in repeats.ToList())
			{
				while(repeats.Contains(repeat) && repeat.next <= Time.time)
				{
					repeat.next += repeat.rate;
					repeat.owner.Call(repeat.method);
				}
			}
			foreach(Routine routine in routines.ToList().Where(r => r.until <= Time.time))
			{
				Step(routine);
			}
		}

		private static List<MonoBehaviour> Active()
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}
	}
}
