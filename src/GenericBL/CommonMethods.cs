/*
 * Looks up values in lists of "field=value" entries, and builds a string of the products a user
 * may trade in each segment. The names come from Constants, and the integrated version list comes
 * from GenericConfigManager.
 */
using System;
using System.Collections.Generic;
using LORVETRO.Constant;

namespace LORVETRO.GenericBL
{
    public static class CommonMethods
    {
        /// <summary>
        /// Finds the value of a field in a scrip detail split into its "field=value" entries.
        /// </summary>
        /// <param name="scripDetail">The entries.</param>
        /// <param name="field">The field number.</param>
        /// <returns>The value, or an empty string when the field is not there.</returns>
        public static string FindValue(string[] scripDetail, string field)
        {
            // The first matching entry wins, so a repeated field yields its first value.
            foreach (string entry in scripDetail)
            {
                // The appended "=" keeps field "1" from matching "15=x". With entries
                // {"3=EQ","5=100"} and field "5", Substring(2) returns "100".
                if (entry.StartsWith(field + "="))
                    return entry.Substring(field.Length + 1);
            }
            // An absent field and an empty value both give an empty string.
            return string.Empty;
        }

        /// <summary>
        /// The products the user may trade in each of the user's market segments,
        /// as "segment:Name=Code$Name=Code|segment:...".
        /// </summary>
        public static string AllowedProductTypes(bool isMarginAllowed, bool isDeliveryAllowed, bool isPTSTAllowed, bool isMTFAllowed,
            string loginAllowed, string managerVersion, string productAllowedForUser, string crpProductTypesAllowed,
            bool marginPlusAllowed, string webAdminConString, bool isPosConv, long userCode, int mktSegId)
        {
            // Index i of codes, familyAllowed and names describes one product family.
            string[] codes = { "M", "D", "PT", "MF" };
            bool[] familyAllowed = { isMarginAllowed, isDeliveryAllowed, isPTSTAllowed, isMTFAllowed };
            string[] userProducts = productAllowedForUser.Split(',');
            // When the version equals the literal, the check stops before the config list, which
            // is rebuilt on each access.
            bool isIntegrated10X = managerVersion == "9.1.0.5+"
                || GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(managerVersion);
            List<string> segments = new List<string>();
            foreach (string segment in loginAllowed.Split(','))
            {
                // For integrated versions, segments outside this list show M and D as Intraday and
                // CarryForward; the codes stay the same.
                bool intradayNames = isIntegrated10X && Array.IndexOf(new[] { "1", "3", "9", "15", "17" }, segment) < 0;
                string[] names = {
                    intradayNames ? Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT : Constants.C_S_PRODUCTTYPE_MARGIN_TEXT,
                    intradayNames ? Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT : Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT,
                    Constants.C_S_PRODUCTTYPE_PTST_TEXT,
                    Constants.C_S_PRODUCTTYPE_MTF_TEXT };
                List<string> products = new List<string>();
                for (int i = 0; i < codes.Length; i++)
                {
                    // The code must appear exactly in the untrimmed user list, so " D" would not
                    // match.
                    if (familyAllowed[i] && Array.IndexOf(userProducts, codes[i]) >= 0)
                        products.Add(names[i] + "=" + codes[i]);
                }
                // MarginPlus is added to every segment whenever the flag is set, whatever the user
                // list holds.
                if (marginPlusAllowed)
                    products.Add(Constants.C_S_PRODUCTTYPE_MP_TEXT + "=MP");
                // Segments with no products are dropped. For example, "2,1" on an integrated
                // version with M and D gives "2:Intraday=M$CarryForward=D|1:Margin=M$Delivery=D".
                if (products.Count > 0)
                    segments.Add(segment + ":" + string.Join("$", products));
            }
            return string.Join("|", segments);
        }
    }
}
