// Stand-in for Google Play Games (sign-in, achievements, leaderboards, cloud save): no Google service here. Signing in
// always works, reports are kept and shown on the achievements/leaderboard screens, cloud slots are files <save folder>/cloud_<slot>.bin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
		void OnStateLoaded(bool success, int slot, byte[] data);
		byte[] OnStateConflict(int slot, byte[] local, byte[] server);
		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		string folder = Engine.SaveFolder;
		bool signedIn;
		Dictionary<string, double> achievements = new Dictionary<string, double>();
		Dictionary<string, long> scores = new Dictionary<string, long>();

		// One platform per save folder (a fresh save folder is a fresh device).
		public static void Activate()
		{
			if (instance == null || instance.folder != Engine.SaveFolder) instance = new PlayGamesPlatform();
			Social.Active = instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }
		/// <summary>
		/// The callback runs before Authenticate returns, while the real sign-in answers later,
		/// asynchronously.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Engine.Print("sign-in: signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { achievements[achievementID] = progress; callback(true); }
		public void ReportScore(long score, string board, Action<bool> callback) { scores[board] = score; callback(true); }
		public void ShowAchievementsUI() { Engine.Print("achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")))); }
		public void ShowLeaderboardUI() { Engine.Print("leaderboards: " + (scores.Count == 0 ? "none" : string.Join(", ", scores.Select(s => s.Key + " " + s.Value)))); }

		string Slot(int slot) { return Path.Combine(folder, "cloud_" + slot + ".bin"); }

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Slot(slot), data);
			Engine.Print("cloud: saved slot " + slot + " (" + data.Length + " bytes)");
			listener.OnStateSaved(true, slot);
		}

		/// <summary>
		/// OnStateConflict is never called here, unlike the real cloud save, which calls it when
		/// local and stored data differ.
		/// </summary>
		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			bool found = File.Exists(Slot(slot));
			Engine.Print(found ? "cloud: loaded slot " + slot : "cloud: slot " + slot + " is empty");
			listener.OnStateLoaded(found, slot, found ? File.ReadAllBytes(Slot(slot)) : null);
		}
	}
}
