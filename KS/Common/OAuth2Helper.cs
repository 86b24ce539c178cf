using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Microsoft.Identity.Client;

namespace KS.Common
{
    /// <summary>Microsoft-Anmeldung (MSAL) für Graph und SMTP XOAUTH2; der Token-Cache liegt verschlüsselt im Profilverzeichnis.</summary>
    public static class OAuth2Helper
    {
        // Registrierung der Anwendung bei Microsoft (wie C_PassKey nicht im Quelltext enthalten).
        public const string ClientId = "YOUR_CLIENT_ID";
        private static readonly string[] GraphScopes = { "User.Read", "Mail.Send" };

        /// <summary>
        /// Each call builds a new client application. The two cache hooks below carry accounts and
        /// tokens across calls and restarts through the cache file.
        /// </summary>
        private static IPublicClientApplication CreateApp(string profileDir)
        {
            IPublicClientApplication app = PublicClientApplicationBuilder.Create(ClientId)
                .WithAuthority(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount)
                .WithRedirectUri("http://localhost")
                .Build();
            string cacheFile = CacheFile(profileDir);
            // MSAL runs this before every cache read. DPAPI with CurrentUser scope decrypts the
            // file, so only the same Windows user can read it. Without a file, the cache stays
            // empty.
            app.UserTokenCache.SetBeforeAccess(a =>
            {
                if (File.Exists(cacheFile))
                    a.TokenCache.DeserializeMsalV3(ProtectedData.Unprotect(File.ReadAllBytes(cacheFile), null, DataProtectionScope.CurrentUser));
            });
            app.UserTokenCache.SetAfterAccess(a =>
            {
                // Rewritten only when MSAL changed the cache, for example after a new or refreshed
                // token.
                if (a.HasStateChanged)
                    File.WriteAllBytes(cacheFile, ProtectedData.Protect(a.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
            });
            return app;
        }

        private static string CacheFile(string profileDir) => Path.Combine(profileDir, "msal_token.cache");

        /// <summary>Token aus dem Cache, sonst Anmeldung im Browser; scopes = null heißt Graph (User.Read, Mail.Send).</summary>
        public static async Task<AuthenticationResult> AcquireOAuth2TokenAsync(string profileDir, string[] scopes)
        {
            scopes = scopes ?? GraphScopes;
            IPublicClientApplication app = CreateApp(profileDir);
            // Only the first cached account is tried, even if several signed in.
            IAccount account = (await app.GetAccountsAsync()).FirstOrDefault();
            try
            {
                // With no cached account, or when silent acquisition needs user interaction, the
                // browser sign-in below runs. Other MSAL exceptions propagate.
                if (account != null) return await app.AcquireTokenSilent(scopes, account).ExecuteAsync();
            }
            catch (MsalUiRequiredException) { }
            return await app.AcquireTokenInteractive(scopes).ExecuteAsync();
        }

        /// <summary>Meldet alle Konten ab und löscht den Token-Cache.</summary>
        public static async Task ClearTokenAsync(string profileDir)
        {
            IPublicClientApplication app = CreateApp(profileDir);
            foreach (IAccount account in await app.GetAccountsAsync())
                await app.RemoveAsync(account);
            // Deleted last, because removing accounts fires the after-access hook, which writes
            // the file again. File.Delete does not throw if the file is missing.
            File.Delete(CacheFile(profileDir));
        }

        /// <summary>E-Mail-Adresse des angemeldeten Benutzers laut Graph (/me: mail, sonst userPrincipalName).</summary>
        public static async Task<string> GetEmailAddressAsync(string accessToken)
        {
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                HttpResponseMessage response = await http.GetAsync("https://graph.microsoft.com/v1.0/me");
                response.EnsureSuccessStatusCode();
                var me = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(await response.Content.ReadAsStringAsync());
                // If "mail" is absent or null, userPrincipalName is used. If that key is also
                // missing, the indexer throws KeyNotFoundException.
                return me.TryGetValue("mail", out object mail) && mail != null ? mail.ToString() : me["userPrincipalName"].SafeString();
            }
        }
    }
}
