// Stand-ins for the outside services and helpers the game calls: PlayerPrefsX (bools kept in
// PlayerPrefs), ConsoliAds (ads: prints what it is asked, shows nothing) and Soomla's store
// (billing: answers unpaid, nothing is restored). Not the real SDKs.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}

public enum Platform { Google, Amazon }

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();
	public Platform platform = Platform.Google;
	public string supportEmail = "support@localhost";

	public void LogScreen(string screen) { Engine.Print("ads: screen " + screen); }
	public void ShowAd(int scene) { Engine.Print("ads: show ad " + scene); }
	public void ShowBanner() { Engine.Print("ads: show banner"); }
}

namespace Soomla.Store
{
	public static class SoomlaStore
	{
		/// <summary>Nothing was ever paid for here, so nothing is restored.</summary>
		public static void RestoreTransactions() { Engine.Print("store: restore transactions: nothing purchased, nothing restored"); }
	}
}
