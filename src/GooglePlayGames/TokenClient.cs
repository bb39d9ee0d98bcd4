/*
 * Internal contract returning an email, an access token, and an authorization code or ID token per
 * server client id.
 */
namespace GooglePlayGames
{
	internal interface TokenClient
	{
		string GetEmail();

		string GetAccessToken();

		string GetAuthorizationCode(string serverClientId);

		string GetIdToken(string serverClientId);
	}
}
