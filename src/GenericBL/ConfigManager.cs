/*
 * Exposes three caption texts as read-only properties. Each is read from appSettings under the key
 * that matches its name.
 */
using System.Configuration;

namespace LORVETRO.GenericBL
{
    /// <summary>
    /// The site's captions, from Web.config's appSettings.
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>
        /// Read anew on each get, so a missing key yields null, not an error.
        /// </summary>
        public static string ECIPHER_PASSWORD_CAPTION
        {
            get { return ConfigurationManager.AppSettings["ECIPHER_PASSWORD_CAPTION"]; }
        }

        public static string GENERATE_CIPHER_CAPTION
        {
            get { return ConfigurationManager.AppSettings["GENERATE_CIPHER_CAPTION"]; }
        }

        public static string AUTHENTICATE_BUTTON_CAPTION
        {
            get { return ConfigurationManager.AppSettings["AUTHENTICATE_BUTTON_CAPTION"]; }
        }
    }
}
