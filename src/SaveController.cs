/*
 * Loads a save handler from an encrypted assembly stored as Base64 text, then forwards each save
 * call to it by reflection. The constructor decrypts the bytes with RC2 in CBC mode, loads the
 * assembly, creates a "SaveHandler" instance and activates Google Play Games. Scores and
 * achievements go to the social platform only while the local user is signed in.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using UnityEngine;
using System.Xml.Serialization;

public class SaveController {

	private object _handlerObject;
	private System.Type _handler;

	public SaveController(TextAsset assembly) {

		// Load (decrypt + unbinarycode + load) the assembly
		Byte[] bytes = System.Convert.FromBase64String(assembly.text);
		Byte[] key = StringToByteArray ("00000000000000000000000000000000");
		Byte[] iv = StringToByteArray ("0000000000000000");

		RC2 rc2 = new RC2CryptoServiceProvider();
		rc2.Mode = CipherMode.CBC;
		ICryptoTransform icrypt = rc2.CreateDecryptor(key,iv);
		Byte[] decoded = icrypt.TransformFinalBlock(bytes,0,bytes.Length);
		Assembly lib = Assembly.Load (decoded);

		// Set the class handler of the assembly implementation
		_handler = lib.GetType ("SaveHandler");

		// SaveHandler needs a public parameterless constructor.
		_handlerObject = _handler.GetConstructor(System.Type.EmptyTypes).Invoke(null);

		GooglePlayGames.PlayGamesPlatform.Activate ();
	}

	/// <summary>
	/// Turns each pair of hex digits into one byte; for example, "0A1F" gives 0x0A, 0x1F.
	/// </summary>
	private Byte[] StringToByteArray(String hex) {
		return Enumerable.Range (0, hex.Length).Where (x => x % 2 == 0).Select (x => Convert.ToByte (hex.Substring (x, 2), 16)).ToArray ();
	}
		
	public void SetString(string key, string value) {
		_handler.GetMethod ("SetString").Invoke (_handlerObject, new object[]{key,value});
	}

	public string GetString(string key) {
		return (string)_handler.GetMethod ("GetString").Invoke (_handlerObject, new object[]{key});
	}

	public int GetHighScore() {
		return (int)_handler.GetMethod ("GetHighScore").Invoke (_handlerObject, null);
	}

	public bool SendScore() {
		// The handler receives the current game stats and returns an int; a value above zero makes
		// this method return true.
		int score = (int) _handler.GetMethod ("SendScore").Invoke (_handlerObject, new object[]{GameController.Instance.Logic().GetStats()});
		if (Social.localUser.authenticated) {
			SubmitScore();
			ProcessAchievement (score);
		}
		
		return score > 0;
	}

	/// <summary>
	/// Called after a successful sign-in to push the stored high score and any achievements it
	/// earns.
	/// </summary>
	public void Sync() {
		if (Social.localUser.authenticated) {
			SubmitScore ();
			ProcessAchievement (GetHighScore());
		}
	}

	private void ProcessAchievement(int score) {
		if (Social.localUser.authenticated) {
			// The thresholds are strict and cumulative; for example, a score of 2600 reports the
			// 500, 1000 and 2500 achievements, each at 100 percent.
			if (score > 500) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_500", 100, (bool success) => {});
			}
			if (score > 1000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_1000", 100, (bool success) => {});
			}
			if (score > 2500) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_2500", 100, (bool success) => {});
			}
			if (score > 5000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_5000", 100, (bool success) => {});
			}
			if (score > 10000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_10000", 100, (bool success) => {});
			}
		}
	}

	private void SubmitScore() {
		// Submits the stored high score, not the score of the round just played.
		Social.ReportScore (GetHighScore(), "YOUR_LEADERBOARD_ID", (bool success) => {if(!success) {ErrorScore();}});
	}

	private void ErrorScore() {
	}
}
