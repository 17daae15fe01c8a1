/*
 * Declares a token client. The setters choose what to request: the auth code, email, ID token, web
 * client id, account, scopes and popup hiding. FetchTokens runs the request and calls back with an
 * int. The getters return the email, auth code and ID token as strings.
 */
using System;

namespace GooglePlayGames
{
    internal interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(params string[] scopes);

        void SetHidePopups(bool flag);

        void FetchTokens(bool silent, Action<int> callback);
    }
}
