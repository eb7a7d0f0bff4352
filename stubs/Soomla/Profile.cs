// Stand-in for the Soomla Profile SDK (Soomla.Profile), the sign-in and social service.
using UnityEngine;

namespace Soomla
{
	public class Reward
	{
	}
}

namespace Soomla.Profile
{
	public enum Provider
	{
		FACEBOOK
	}

	public static class SoomlaProfile
	{
		static bool loggedIn;

		public static void Initialize()
		{
		}

		public static bool IsLoggedIn(Provider provider)
		{
			return loggedIn;
		}

		public static void Login(Provider provider, string payload, Reward reward)
		{
			// Signs in at once; Soomla answers later, through events.
			loggedIn = true;
			Debug.Log(provider + ": signed in");
		}

		public static void UpdateStoryDialog(Provider provider, string name, string caption, string description, string link, string picture, string payload, Reward reward)
		{
			Debug.Log(provider + ": story posted: " + name + " " + link);
		}
	}
}
