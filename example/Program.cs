using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does Unity's part: loads level 0, then reads one command a line: a tap ("Type.Method [argument]"),
/// "wait S", "key K", "load L" or "show [name]".
/// </summary>
public static class Program
{
	const float Frame = 1.0f / 60.0f;

	public static void Main()
	{
		// Levels must be registered before LoadLevel(0) can find level 0; a frame follows each
		// load before the next command is read.
		Levels.Register();
		Application.LoadLevel(0);
		Host.Frame(Frame);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Run(words);
			}
			catch (Exception e)
			{
				// As in Unity, a script's exception is logged and the game goes on.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	static void Run(string[] words)
	{
		string argument = words.Length > 1 ? words[1] : null;
		int level;
		KeyCode key;
		// A wait or key whose argument does not parse falls through to "Unknown command".
		if (words[0] == "wait" && float.TryParse(argument, out float seconds))
		{
			// Frames keep pace with the clock, so that a web request has its real time to answer.
			Stopwatch clock = Stopwatch.StartNew();
			// A wait of 0.5 runs 30 frames; a wait of half a frame or less runs none.
			for (int i = 1; i <= Math.Round(seconds / Frame); i++)
			{
				Host.Frame(Frame);
				// Sleeps until i frames of wall time have passed, frame 30 at 500 ms; when behind,
				// it sleeps 0 and catches up.
				Thread.Sleep(Math.Max(0, (int)(i * Frame * 1000 - clock.ElapsedMilliseconds)));
			}
		}
		else if (words[0] == "key" && Enum.TryParse(argument, out key))
			Host.Press(key);
		else if (words[0] == "load" && argument != null)
		{
			if (int.TryParse(argument, out level))
				Application.LoadLevel(level);
			else
				Application.LoadLevel(argument);
			Host.Frame(Frame);
		}
		else if (words[0] == "show")
			Show(argument);
		else if (words[0].Contains('.'))
			Tap(words[0].Split('.')[0], words[0].Split('.')[1], words.Skip(1).ToArray());
		else
			Console.WriteLine("Unknown command: " + string.Join(" ", words));
	}

	/// <summary>
	/// Calls the public method on the active component of the type, as a button's On Click does.
	/// </summary>
	static void Tap(string typeName, string methodName, string[] arguments)
	{
		// Matches the bare type name exactly and takes the first active object in Host.Objects
		// order; a base type's name does not match.
		Component component = Host.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == typeName);
		// An overloaded method name makes GetMethod throw AmbiguousMatchException, which Main
		// logs.
		MethodInfo method = component?.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public);
		if (component == null)
			Console.WriteLine("No active " + typeName);
		else if (method == null || method.GetParameters().Length != arguments.Length)
			Console.WriteLine("No method " + typeName + "." + methodName + " taking " + arguments.Length + " argument(s)");
		else
			method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType)).ToArray(), null);
	}

	static void Show(string name)
	{
		if (name == null)
		{
			Console.WriteLine("Level " + Application.loadedLevel + " " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause);
			Console.WriteLine("Active: " + string.Join(", ", Host.Objects.Where(o => o.activeSelf).Select(o => o.name)));
			return;
		}
		GameObject gameObject = Host.Objects.Find(o => o.name == name);
		if (gameObject == null)
		{
			Console.WriteLine("No object " + name);
			return;
		}
		Console.WriteLine(name + (gameObject.activeSelf ? " (active)" : " (inactive)"));
		foreach (Component component in gameObject.GetComponents<Component>())
		{
			string values = string.Join(", ", Members(component.GetType()).Select(m => m.Name + "=" + Text(Value(m, component))));
			Console.WriteLine("  " + component.GetType().Name + ": " + (values == "" ? component.ToString() : values));
		}
	}

	static MemberInfo[] Members(Type type)
	{
		if (type == typeof(Component) || type == typeof(MonoBehaviour))
			return new MemberInfo[0];
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
		return Members(type.BaseType).Concat(type.GetFields(flags)).Concat(type.GetProperties(flags)).ToArray();
	}

	static object Value(MemberInfo member, object target)
	{
		return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
	}

	static string Text(object value)
	{
		// Component comes before Object, so a component shows its GameObject's name.
		if (value is Component component)
			return component.gameObject.name;
		if (value is UnityEngine.Object obj)
			return obj.name;
		if (value is Array array)
			return "[" + array.Length + "]";
		return value == null ? "null" : value.ToString();
	}
}
