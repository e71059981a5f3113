using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace LORVETRO.GenericBL
{
    /// <summary>
    /// Settings shared by the site's parts, from Web.config's appSettings.
    /// </summary>
    public static class GenericConfigManager
    {
        /// <summary>
        /// The integrated 10.x manager versions, keyed by version.
        /// </summary>
        public static Dictionary<string, string> MANAGER_VERSION_INTEGRATED_10X_LIST
        {
            get
            {
                return ConfigurationManager.AppSettings["MANAGER_VERSION_INTEGRATED_10X_LIST"].Split(',')
                    .Select(version => version.Trim()).Distinct().ToDictionary(version => version);
            }
        }
    }
}
