using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a cleared engine, with what it logs kept in log.</summary>
public abstract class EngineTest {
	protected readonly StringWriter log = new StringWriter();

	protected EngineTest() {
		Engine.Reset();
		Console.SetOut(log);
	}

	protected static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame();
		}
	}

	/// <summary>As a scene does: the object is built inactive with its other components, wired, then activated.</summary>
	protected static T Build<T>(Action<T> wire, params Type[] others) where T : Component {
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		foreach (Type other in others) {
			go.AddComponent(other);
		}
		T component = go.AddComponent<T>();
		wire(component);
		go.SetActive(true);
		return component;
	}
}
