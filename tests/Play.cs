using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as a new run: the engine's and the scripts' static state reset, the
// console's output kept to read what the player is told.
public class Play {
	static Dictionary<FieldInfo, object> scriptStatics = new Dictionary<FieldInfo, object>();
	protected StringWriter output = new StringWriter();
	protected Game game;

	static Play() {
		foreach (System.Type type in typeof(GameMgr).Assembly.GetTypes()) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral) {
					scriptStatics[field] = field.GetValue(null);
				}
			}
		}
	}

	protected void Fresh() {
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> initial in scriptStatics) {
			initial.Key.SetValue(null, initial.Value);
		}
		System.Console.SetOut(output);
	}

	protected void Start(string scene) {
		Fresh();
		game = new Game(scene);
	}

	protected void Run(params string[] commands) {
		foreach (string command in commands) {
			game.Run(command);
		}
	}

	// From world select, world 1 then level 1, as a player goes.
	protected static string[] ToLevel1_1 = { "click World1", "wait 1", "click Level1", "wait 4.5" };

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected string Said {
		get { return output.ToString(); }
	}
}
