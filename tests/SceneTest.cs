using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean scene and clean saved prefs.</summary>
public abstract class SceneTest
{
	protected SceneTest() => Engine.Reset();

	protected static void Frame() => Engine.Frame(1 / 60f);

	protected static void Play(float seconds) => RunScene.Play(seconds);

	/// <summary>Adds a script to a new object and sets each of its object, button, text and material
	/// fields to a new one named after the field, as a scene would.</summary>
	protected static T Wire<T>(string name) where T : MonoBehaviour, new()
	{
		var script = new GameObject(name).AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (f.FieldType == typeof(GameObject))
				f.SetValue(script, new GameObject(f.Name));
			else if (f.FieldType == typeof(Button))
				f.SetValue(script, new GameObject(f.Name).AddComponent<Button>());
			else if (f.FieldType == typeof(Text))
				f.SetValue(script, new GameObject(f.Name).AddComponent<Text>());
			else if (f.FieldType == typeof(Material))
				f.SetValue(script, new Material { name = f.Name });
		}
		return script;
	}
}
