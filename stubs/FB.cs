// Stand-in for the social SDK (FB) and its sign-in service: one app kept in memory, no network.
// The engine's part signs a user in or out; API answers at once through the callback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public enum HttpMethod { GET, POST }

public class FBResult {
	public string Text;
	public Texture Texture;
}

public static class FB {
	static string userId;
	static string userName;
	static readonly Dictionary<string, (string name, int score)> scores = new Dictionary<string, (string name, int score)>();

	public static bool IsLoggedIn {
		get { return userId != null; }
	}

	public static void LogIn(string id, string name) {
		userId = id;
		userName = name;
	}

	public static void LogOut() {
		userId = null;
	}

	/// <summary>Serves "/me/scores?score=n" (POST), "/app/scores" and "/{user id}/picture".</summary>
	public static void API(string query, HttpMethod method, Action<FBResult> callback) {
		FBResult result = new FBResult();
		string path = query.Split('?')[0];
		if (method == HttpMethod.POST && path == "/me/scores") {
			scores[userId] = (userName, int.Parse(query.Split("score=")[1]));
			result.Text = "true";
		} else if (path == "/app/scores") {
			result.Text = JsonSerializer.Serialize(new {
				data = scores.OrderByDescending(s => s.Value.score)
					.Select(s => new { score = s.Value.score, user = new { id = s.Key, name = s.Value.name } })
			});
		} else if (path.EndsWith("/picture")) {
			result.Texture = new Texture2D(50, 50);
		}
		callback(result);
	}

	internal static void Reset() {
		LogOut();
		scores.Clear();
	}
}
