/*
 * Persists one authentication result per profile directory as a DPAPI-encrypted file and reads it
 * back as a StoredToken. SaveToken writes four UTF-8 lines (access token, refresh token, UTC
 * expiry in round-trip form, user name), and LoadToken must read them in that same order. Each
 * public method catches every exception, traces it and either does nothing or returns null, so
 * callers see no IO or crypto errors.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.IO.IsolatedStorage;
using System.Diagnostics;

namespace BulkMailer
{
    /// <summary>
    /// Stores OAuth2 tokens securely using Windows DPAPI (Data Protection API).
    /// Tokens are encrypted per-user and can only be decrypted by the same user.
    /// </summary>
    public class OAuth2TokenStore
    {
        private readonly string tokenFile;

        public OAuth2TokenStore(string profileDir)
        {
            // Store tokens in a subfolder of the profile directory
            var tokenDir = Path.Combine(profileDir, ".tokens");
            // Creating the folder up front lets SaveToken's WriteAllBytes succeed; the call does
            // nothing if the folder already exists, and errors here are not caught.
            Directory.CreateDirectory(tokenDir);
            this.tokenFile = Path.Combine(tokenDir, "oauth2_token.dat");
        }

        /// <summary>
        /// Save tokens securely using DPAPI encryption.
        /// </summary>
        public void SaveToken(Microsoft.Identity.Client.AuthenticationResult result)
        {
            // A null result leaves any previously saved file untouched.
            if (result == null) return;

            try
            {
                var accessToken = result.AccessToken ?? "";
                // Stays empty when the result type has no RefreshToken property or it holds null,
                // so the second line is still written and the line order holds.
                var refreshToken = "";

                // Read the refresh token via reflection if the property exists
                var refreshTokenProperty = result.GetType().GetProperty("RefreshToken");
                if (refreshTokenProperty != null)
                {
                    refreshToken = refreshTokenProperty.GetValue(result)?.ToString() ?? "";
                }

                var tokenData = new StringBuilder();
                tokenData.AppendLine(accessToken);
                tokenData.AppendLine(refreshToken);
                // Converting to UTC first makes the "o" text end in Z, so LoadToken's
                // RoundtripKind parse gives a Utc DateTime that compares directly with
                // DateTime.UtcNow in IsExpired.
                tokenData.AppendLine(result.ExpiresOn.UtcDateTime.ToString("o"));
                tokenData.AppendLine(result.Account?.Username ?? "");

                var plainBytes = Encoding.UTF8.GetBytes(tokenData.ToString());
                // No extra entropy is passed, so LoadToken must also pass null; CurrentUser scope
                // ties decryption to this Windows user.
                var encryptedBytes = ProtectedData.Protect(
                    plainBytes,
                    null,
                    DataProtectionScope.CurrentUser);

                // Overwrites any earlier file, so only the latest token is kept.
                File.WriteAllBytes(tokenFile, encryptedBytes);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OAuth2TokenStore.SaveToken: " + ex.Message);
            }
        }

        /// <summary>
        /// Retrieve stored tokens. Returns null if no valid tokens found.
        /// </summary>
        public StoredToken? LoadToken()
        {
            try
            {
                if (!File.Exists(tokenFile))
                    return null;

                var encryptedBytes = File.ReadAllBytes(tokenFile);
                // Throws if the file was written by another user or altered; the catch below turns
                // that into a null result.
                var plainBytes = ProtectedData.Unprotect(
                    encryptedBytes,
                    null,
                    DataProtectionScope.CurrentUser);

                var tokenData = Encoding.UTF8.GetString(plainBytes);
                using var reader = new StringReader(tokenData);

                // Missing lines in a short file become empty strings rather than null.
                var accessToken = reader.ReadLine() ?? "";
                var refreshToken = reader.ReadLine() ?? "";
                var expiryStr = reader.ReadLine() ?? "";
                var user = reader.ReadLine() ?? "";

                if (!DateTime.TryParseExact(
                    expiryStr,
                    "o",
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.RoundtripKind,
                    out var expiresOn))
                {
                    // An unparseable expiry falls back to MinValue, so IsExpired reports true.
                    expiresOn = DateTime.MinValue;
                }

                return new StoredToken
                {
                    AccessToken = accessToken,
                    RefreshToken = refreshToken,
                    ExpiresOn = expiresOn,
                    User = user
                };
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OAuth2TokenStore.LoadToken: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Clear stored tokens.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (File.Exists(tokenFile))
                    File.Delete(tokenFile);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("OAuth2TokenStore.Clear: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Represents stored OAuth2 tokens.
    /// </summary>
    public class StoredToken
    {
        public string? AccessToken { get; set; }
        public string? RefreshToken { get; set; }
        public DateTime ExpiresOn { get; set; }
        public string? User { get; set; }

        /// <summary>
        /// An expiry exactly equal to now already counts as expired.
        /// </summary>
        public bool IsExpired => DateTime.UtcNow >= ExpiresOn;
    }
}
