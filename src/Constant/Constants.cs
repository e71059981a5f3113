/*
 * Defines the order side enum and the product type display names.
 * CommonMethods.AllowedProductTypes pairs these names with product codes such as "M" or "MP".
 */
namespace LORVETRO.Constant
{
    /// <summary>
    /// Constants used across the site.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The sides have explicit values 1 and 2, so the numbers never depend on member order.
        /// </summary>
        public enum EnumOrderWay
        {
            BUY = 1,
            SELL = 2
        }

        public const string C_S_PRODUCTTYPE_MARGIN_TEXT = "Margin";
        public const string C_S_PRODUCTTYPE_DELIVERY_TEXT = "Delivery";
        public const string C_S_PRODUCTTYPE_INTRADAY_TEXT = "Intraday";
        public const string C_S_PRODUCTTYPE_CARRYFORWARD_TEXT = "CarryForward";
        public const string C_S_PRODUCTTYPE_PTST_TEXT = "PTST";
        public const string C_S_PRODUCTTYPE_MTF_TEXT = "MTF";
        public const string C_S_PRODUCTTYPE_MP_TEXT = "MarginPlus";
    }
}
