// Stands in for the Google Play Games plugin and Google Play services: the types that the game's
// GooglePlayGames/ and Com/Google/ files name, declared so those files compile. Nothing calls into them.
namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public class PlayerStats { }
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }

	public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class GoogleApiClient { }

	public class Status { }

	public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats { }

	public class Stats_LoadPlayerStatsResultObject { }
}
