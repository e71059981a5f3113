/*
 * Code-behind for a page that converts an open position from one product type to another. On every
 * request, Page_Load re-reads the position details from the query string: quantity, a
 * pipe-delimited instrument descriptor, source product type, buy/sell side and market lot. These
 * values set the heading text and, on first load only, fill the from and to product lists. The
 * custom validator then checks the posted quantity against the stored lot and original position.
 * Only when the page is valid does the submit handler pass the request to GatewayManager and
 * report the returned code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LORVETRO.Constant;
using LORVETRO.GenericBL;
using LORVETRO.TradingBL;

namespace LORVETRO
{
    /// <summary>
    /// Besides the usual page base, the class implements IRequiresSessionState, so session data is
    /// available here. Each request gets a new instance, and none of the public string fields below
    /// are persisted. They are rebuilt from the query string in Page_Load before validators and
    /// click handlers run.
    /// </summary>
    public class PositionConversion : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Holds the quantity that is validated and submitted. The server code reads this field,
        /// not txtQty.Text, so client-side code must copy the entered quantity into it.
        /// </summary>
        protected HtmlInputHidden hidPosQty;
        protected HtmlGenericControl ocDiv;
        protected HtmlGenericControl divConv;
        protected FTWebControl.FTWebLabel FTWebLabel4;
        protected FTWebControl.FTWebLabel lblScripDesc;
        protected FTWebControl.FTWebLabel FTWebLabel1;
        protected FTWebControl.FTWebLabel FTWebLabel2;
        protected DropDownList drpFromProduct;
        protected DropDownList drpToProduct;
        protected FTWebControl.FTWebLabel FTWebLabel3;
        protected TextBox txtQty;
        protected FTWebControl.FTWebButton imgSubmit;
        protected FTWebControl.FTWebButton ImageCLear;
        protected CustomValidator cvPosCon;
        protected ValidationSummary vsPosConv;
        protected FTWebControl.FTWebLabel lblStatus;
        protected FTWebControl.FTWebLabel lblAuthMsg;
        protected FTWebControl.FTWebLabel lblCipherMsg;
        protected HtmlGenericControl divDisplayCipher;
        protected HtmlInputPassword txtOtp;
        protected FTWebControl.FTWebButton btnAuth;
        protected FTWebControl.FTWebButton btnCancel;
        protected FTWebControl.FTWebLinkButton hpGenerateCipher;
        protected HtmlGenericControl divGenCipher;
        protected FTWebControl.FTWebLiteral tnc;
        protected HtmlGenericControl divDisclaimer;
        protected HtmlForm frmPosConv;

        /// <summary>
        /// Exposes the request profile as DefaultProfile; the cast throws InvalidCastException if
        /// the configured profile is of another type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Exposes the running application as the compiled global_asax type; the cast fails if the
        /// application instance is of another type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        #region "Private Variables"
        /// <summary>
        /// Source product code from the query string. imgSubmit_Click overwrites it with the
        /// selected target product value just before sending.
        /// </summary>
        public string strProdType = string.Empty;
        public string strSourceProdType = string.Empty;
        public string strScripDet = string.Empty;
        public string strBuyOrSell = string.Empty;
        /// <summary>
        /// Original position quantity as text; the validator converts it to int, so a non-numeric
        /// value throws there.
        /// </summary>
        public string strOrigPos = string.Empty;
        public string strUserId = string.Empty;
        public string strOcToken = string.Empty;
        public string strSeries = string.Empty;
        public string strExpiryDate = string.Empty;
        public string strStrikePrice = string.Empty;
        public string strOptionType = string.Empty;
        public string strInstrument = string.Empty;
        /// <summary>
        /// Market lot from the query string; zero (the default when MktLot is absent) turns off the
        /// lot-multiple check.
        /// </summary>
        public int iMktLot;
        #endregion
        public int iLoginMode;
        private string _passwordCaption = string.Empty;
        /// <summary>
        /// Evaluated when the page instance is constructed, so the OTP message is looked up once
        /// per request.
        /// </summary>
        protected string strOtpMsg = MsgManager.GetMsgCodeValue("OTP1");
        protected string strCSS = string.Empty;
        /// <summary>
        /// Market segment taken from the scripDet descriptor; BindProductType matches it against
        /// the segment keys in the allowed-products string, so it must be set first.
        /// </summary>
        public int _iMktSegID = 0;
        #region "Events"

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Captions are reapplied on each load, postbacks included, because they come from
            // configuration rather than view state.
            passwordCaption = ConfigManager.ECIPHER_PASSWORD_CAPTION;
            hpGenerateCipher.Text = ConfigManager.GENERATE_CIPHER_CAPTION;
            lblAuthMsg.Text = strOtpMsg;
            btnAuth.Text = ConfigManager.AUTHENTICATE_BUTTON_CAPTION;
            // Must run during Load so the query-string fields are populated before the validator
            // and click handler, which run later in the page lifecycle.
            PopulateParameters();
            this.strCSS = Utility.IncludeCSS("Info");
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Populates the header values.
        /// </summary>
        private void PopulateParameters()
        {
            string posQty = string.Empty;
            string scripdesc = string.Empty;
            string[] scripDetail = null;
            int mktSegId = 0;
            // The same stylesheet include is repeated in Page_Load after this method returns, so
            // the later value is the one that remains.
            this.strCSS = Utility.IncludeCSS("Info");

            // May be null when no user is logged in; the version-dependent branches below read
            // ManagerVersion from it without a check, so those paths need a session user.
            User objLoggedInUser = SessionManager.GetLoggedinUser;

            if (objLoggedInUser != null)
            {
                strUserId = objLoggedInUser.UserId;
                strOcToken = objLoggedInUser.OCToken;
                this.iLoginMode = objLoggedInUser.LoginMode;
            }

            if (Request.QueryString.Count > 0)
            {
                if (Request.QueryString["posQty"] != null)
                {
                    posQty = Request.QueryString["posQty"];
                    strOrigPos = posQty;
                    // Pre-fills the visible box with the full position, so by default the whole
                    // position is converted.
                    txtQty.Text = posQty;
                }
                if (Request.QueryString["scripDet"] != null)
                {
                    strScripDet = Request.QueryString["scripDet"];
                    // scripDet is a '|'-separated list; each field is looked up by the string form
                    // of its QueryField value's hash code through FindValue.
                    scripDetail = strScripDet.Split("|".ToCharArray());
                    scripdesc = CommonMethods.FindValue(scripDetail, QueryField.SCRIPDESC.GetHashCode().ToString());
                    // Convert.ToInt32 yields 0 for a null result but throws FormatException for
                    // non-numeric text, so a malformed segment aborts the page.
                    _iMktSegID = mktSegId = Convert.ToInt32(CommonMethods.FindValue(scripDetail, QueryField.MKTSEGMENTID.GetHashCode().ToString()));
                    strSeries = CommonMethods.FindValue(scripDetail, QueryField.SERIES.GetHashCode().ToString());
                    strExpiryDate = CommonMethods.FindValue(scripDetail, QueryField.EXPDATE.GetHashCode().ToString());
                    strStrikePrice = CommonMethods.FindValue(scripDetail, QueryField.STRIKEPRICE.GetHashCode().ToString());
                    strOptionType = CommonMethods.FindValue(scripDetail, QueryField.PUTORCALL.GetHashCode().ToString());
                    strInstrument = CommonMethods.FindValue(scripDetail, QueryField.INSTRUMENT_NAME.GetHashCode().ToString());
                    // Both branches HTML-encode the description, because it comes straight from
                    // the query string and is rendered as label text.
                    if (mktSegId == 15)
                        lblScripDesc.Text = HttpUtility.HtmlEncode(scripdesc);
                    else
                        lblScripDesc.Text = HttpUtility.HtmlEncode(scripdesc);
                }
                if (Request.QueryString["prodType"] != null)
                {
                    strProdType = Request.QueryString["prodType"];
                }
                if (Request.QueryString["buySell"] != null)
                {
                    strBuyOrSell = Request.QueryString["buySell"];
                }
                if (Request.QueryString["MktLot"] != null)
                {
                    // A non-numeric MktLot throws FormatException here; a missing one leaves
                    // iMktLot at 0.
                    iMktLot = Convert.ToInt32(Request.QueryString["MktLot"]);
                }
            }
            string sourceProdName = string.Empty;
            string sourceProdValue = string.Empty;
            // Without prodType the heading and both product lists stay empty, so nothing can be
            // converted.
            if (strProdType.Length > 0)
            {
                // M and AM share one path and both map to source value "M"; D and AD below map to
                // "D". Segments 1, 3, 17 and 15 use the margin/delivery wording, and segment 9 has
                // its own wording.
                if (strProdType.Trim() == "M" || strProdType.Trim() == "AM")
                {
                    if (strBuyOrSell == ((int)Constants.EnumOrderWay.BUY).ToString())
                    {
                        if (mktSegId == 1 || mktSegId == 3 || mktSegId == 17 || mktSegId == 15)
                        {
                            divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                            sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                            sourceProdValue = "M";
                        }
                        else if (mktSegId == 9)
                        {
                            divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                            sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                            sourceProdValue = "M";
                        }
                        else
                        {
                            if (objLoggedInUser.ManagerVersion == "9.1.0.5+"
                            || GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(objLoggedInUser.ManagerVersion))
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                                sourceProdValue = "M";
                            }
                            else
                            {
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdValue = "M";
                            }
                        }
                    }
                    else if (strBuyOrSell == ((int)Constants.EnumOrderWay.SELL).ToString())
                    {
                        // The sell side mirrors the buy-side branch above, keyed on the same
                        // segment groups and the same version test.
                        switch (mktSegId)
                        {
                            case 1:
                            case 3:
                            case 17:
                            case 15:
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdValue = "M";
                                break;
                            case 9:
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdValue = "M";
                                break;
                            default:
                                if (objLoggedInUser.ManagerVersion == "9.1.0.5+"
                                    || GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(objLoggedInUser.ManagerVersion))
                                {
                                    divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                                    sourceProdValue = "M";
                                }
                                else
                                {
                                    divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                    sourceProdValue = "M";
                                }
                                break;
                        }

                    }
                }
                else if (strProdType.Trim() == "D" || strProdType.Trim() == "AD")
                {
                    // Delivery source on the buy side: the heading offers conversion to margin,
                    // intraday or carry-forward depending on segment and manager version, while
                    // the source value stays "D".
                    if (strBuyOrSell == ((int)Constants.EnumOrderWay.BUY).ToString())
                    {
                        switch (mktSegId)
                        {
                            case 1:
                            case 3:
                            case 17:
                            case 15:
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdValue = "D";
                                break;
                            case 9:
                                divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdValue = "D";
                                break;
                            default:
                                if (objLoggedInUser.ManagerVersion == "9.1.0.5+"
                                    || GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(objLoggedInUser.ManagerVersion))
                                {
                                    divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                                    sourceProdValue = "D";
                                }
                                else
                                {
                                    divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                    sourceProdValue = "D";
                                }
                                break;
                        }
                    }
                    else if (strBuyOrSell == ((int)Constants.EnumOrderWay.SELL).ToString())
                    {
                        // Delivery source on the sell side; here segment 9 uses the same
                        // delivery-to-margin wording as segments 1, 3, 17 and 15.
                        switch (mktSegId)
                        {
                            case 1:
                            case 3:
                            case 17:
                            case 15:
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdValue = "D";
                                break;
                            case 9:
                                divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                sourceProdValue = "D";
                                break;
                            default:
                                if (objLoggedInUser.ManagerVersion == "9.1.0.5+"
                                    || GenericConfigManager.MANAGER_VERSION_INTEGRATED_10X_LIST.ContainsKey(objLoggedInUser.ManagerVersion))
                                {
                                    divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_INTRADAY_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_CARRYFORWARD_TEXT;
                                    sourceProdValue = "D";
                                }
                                else
                                {
                                    divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_MARGIN_TEXT;
                                    sourceProdName = Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                                    sourceProdValue = "D";
                                }
                                break;
                        }
                    }
                }
                else if (strProdType.Trim() == "PT")
                {
                    // PT sets its source name and value before the side check. A side value that
                    // is neither buy nor sell still fills the drop-down, and the heading then
                    // comes from the fallback below.
                    sourceProdName = Constants.C_S_PRODUCTTYPE_PTST_TEXT;
                    sourceProdValue = "PT";
                    if (strBuyOrSell == ((int)Constants.EnumOrderWay.BUY).ToString())
                    {
                        divConv.InnerText = "Convert from Buy " + Constants.C_S_PRODUCTTYPE_PTST_TEXT + " to Buy " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                    }
                    else if (strBuyOrSell == ((int)Constants.EnumOrderWay.SELL).ToString())
                    {
                        divConv.InnerText = "Convert from Sell " + Constants.C_S_PRODUCTTYPE_PTST_TEXT + " to Sell " + Constants.C_S_PRODUCTTYPE_DELIVERY_TEXT;
                    }
                }
                else if (strProdType.Trim() == "MF")
                {
                    // MF sets no heading here, so the empty-text fallback at the end supplies the
                    // generic title.
                    sourceProdName = Constants.C_S_PRODUCTTYPE_MTF_TEXT;
                    sourceProdValue = "MF";
                }
                else
                {
                    divConv.InnerText = "Position Conversion";
                }
                // The lists are filled only on the first GET so that items are not appended again
                // on each postback. The from-list holds the single source product and is disabled
                // so the user cannot change it.
                if (!IsPostBack)
                {
                    ListItem item = new ListItem();
                    item.Text = sourceProdName;
                    item.Value = sourceProdValue;
                    drpFromProduct.Items.Add(item);
                    drpFromProduct.Enabled = false;
                    // Passes the display name, not the code, because BindProductType excludes
                    // targets by comparing names.
                    BindProductType(sourceProdName);
                }
                // Catches every path above that set no heading, such as MF or an unrecognised
                // buy/sell value.
                if (divConv.InnerText.Length == 0)
                    divConv.InnerText = "Position Conversion";
            }
        }
        
        /// <summary>
        /// Binds the product type.
        /// </summary>
        /// <param name="strProdTypeText">The product type text.</param>
        private void BindProductType(string strProdTypeText)
        {
            // Assumes a logged-in user; every property below is read from objLoggedInUser, so a
            // null user throws NullReferenceException.
            User objLoggedInUser = SessionManager.GetLoggedinUser;
            // The returned string is parsed as segment entries separated by '|', each
            // "segment:products", where products are '$'-separated "Name=Value" pairs. For
            // example, "3:A=x$B=y" with _iMktSegID 3 and source name "A" adds only B (value y).
            string prodTypeAllowed = CommonMethods.AllowedProductTypes(true, true, true, true, objLoggedInUser.LoginAllowed, objLoggedInUser.ManagerVersion, objLoggedInUser.ProductAllowedForUser, objLoggedInUser.CRPProductTypesAllowed, objLoggedInUser.MarginPlusAllowed, objLoggedInUser.UserInfo.WEBADMINConString, true, 0L, 0);
            foreach (String prodTypeAllow in prodTypeAllowed.Split('|'))
            {
                String[] strMktSegments = prodTypeAllow.Split(':');
                // Segments are compared as strings, so a descriptor with no segment (0) only
                // matches an entry keyed "0".
                if (_iMktSegID.ToString() == strMktSegments[0])
                {
                    // A matching entry without ':' or a product without '=' makes the indexing
                    // below throw IndexOutOfRangeException.
                    String[] strProducts = strMktSegments[1].Split('$');
                    for (int j = 0; j < strProducts.Length; j++)
                    {
                        String[] _arrProds = strProducts[j].Split('=');
                        ListItem newProduct = new ListItem();
                        newProduct.Text = _arrProds[0];
                        newProduct.Value = _arrProds[1];
                        // The source product is skipped so a position cannot convert to itself,
                        // and the MP product type is never offered as a target. Duplicate pairs in
                        // the string would be added twice.
                        if (strProdTypeText != _arrProds[0] && _arrProds[0] != Constants.C_S_PRODUCTTYPE_MP_TEXT)
                        {
                            drpToProduct.Items.Add(newProduct);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the ServerValidate event of the cvScripProfile control.
        /// </summary>
        /// <param name="source">The source of the event.</param>
        /// <param name="args">The <see cref="System.Web.UI.WebControls.ServerValidateEventArgs"/> instance containing the event data.</param>
        protected void cvScripProfile_ServerValidate(object source, ServerValidateEventArgs args)
        {

            // Validates the hidden field, which is also what imgSubmit_Click sends, so the checked
            // and submitted values stay the same.
            string txtQuantity = hidPosQty.Value.Trim();
            string Error = string.Empty;
            // The parsed value is discarded; the later checks call Convert.ToInt32 again only
            // after isNumber confirms the text parses.
            bool isNumber = int.TryParse(txtQuantity, out _);
            if (txtQuantity == string.Empty)
            {
                Error += @"Quantity cannot be blank";
            }
            else if (!isNumber)
            {
                Error += @"Entered Quantity not a valid number";
            }
            // Messages are concatenated without separators, so several failures show as one run-on
            // text. For example, quantity 75 with lot 50 and position 60 yields the lot-multiple
            // message followed by the greater-than message.
            if (iMktLot > 0 && isNumber && Convert.ToInt32(txtQuantity) % iMktLot != 0)
            {
                Error += @"Entered Quantity not in multiple of market lot";
            }
            // Needs posQty in the query string: an empty strOrigPos makes Convert.ToInt32 throw
            // FormatException whenever the quantity is numeric.
            if (isNumber && Convert.ToInt32(txtQuantity) > Convert.ToInt32(strOrigPos))
            {
                if (strBuyOrSell.Trim() == ((int)Constants.EnumOrderWay.BUY).ToString())
                {
                    if (strProdType.Trim() == "PT")
                    {
                        // Only the PT buy case echoes the actual position figure, HTML-encoded
                        // because it comes from the query string and ends up in the validation
                        // summary.
                        Error = Error + @"Quantity cannot be greater than " + HttpUtility.HtmlEncode(strOrigPos);
                    }
                    else
                    {
                        Error += @"Quantity cannot be greater than Buy Position";
                    }
                }
                else if (strBuyOrSell.Trim() == ((int)Constants.EnumOrderWay.SELL).ToString())
                {
                    Error += @"Quantity cannot be greater than Sell Position";
                }
                else
                {
                    Error += @"Quantity cannot be greater than Net Position";
                }
            }
            if (txtQuantity == "0")
            {
                Error += @"Quantity cannot be 0";
            }
            // On any error the validator is marked invalid and its message replaced, which makes
            // Page.IsValid false for imgSubmit_Click.
            if (Error.Length != 0)
            {
                args.IsValid = false;
                cvPosCon.ErrorMessage = Error;
                return;
            }
            // On success args.IsValid is left at its default of true, and the message is cleared
            // so no stale text from the view state remains.
            cvPosCon.IsValid = true;
            cvPosCon.ErrorMessage = Error;
        }
        /// <summary>
        /// Handles the Click event of the imgSubmit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void imgSubmit_Click(object sender, EventArgs e)
        {
            // Validation has already run for this postback by the time the click fires, so an
            // invalid quantity stops here without contacting the gateway.
            if (!Page.IsValid)
                return;
            User objLoggedInUser = SessionManager.GetLoggedinUser;
            // From here on strProdType holds the target product value, no longer the source type
            // read from the query string.
            strProdType = drpToProduct.SelectedValue;
            strSourceProdType = drpFromProduct.SelectedValue;
            // Sends the raw scripDet descriptor, the validated hidden-field quantity, and both
            // product codes, plus the user's transaction database connection string, queue path
            // and OC token. Zero is treated as success; any other code shows the generic failure
            // text.
            int errCode = GatewayManager.SendPosConvRequest(strScripDet, objLoggedInUser.UserCode, hidPosQty.Value.Trim(), strProdType, strBuyOrSell, objLoggedInUser.UserId, objLoggedInUser.UserInfo.OCTransactionDBConString, objLoggedInUser.UserInfo.OCMsmqpath, objLoggedInUser.OCToken, strSourceProdType);
            if (errCode == 0)
            {
                // Only users in login mode 1 are pointed to Order Messages and have the close-page
                // script registered; other modes just see the confirmation label.
                if (objLoggedInUser.LoginMode == 1)
                {
                    lblStatus.Text = "Conversion request placed successfully. Check Order Messages for status";
                    ShowMessage();
                }
                else
                {
                    lblStatus.Text = "Conversion request placed successfully.";
                }

            }
            else
            {
                lblStatus.Text = "Error occurred while placing conversion request.";
            }
        }

        private void ShowMessage()
        {
            // Registers a script block that calls ClosePage on the client, which the page markup
            // or its scripts must define. Because the key is empty, a second registration with the
            // same type and key in one request would be ignored.
            Page.ClientScript.RegisterClientScriptBlock(base.GetType(), "", "<script>ClosePage();</script>");
        }

        #endregion
        #region "Properties"

        /// <summary>
        /// Gets or sets the password caption.
        /// </summary>
        /// <value>The password caption.</value>
        public string passwordCaption
        {
            // Set from configuration on every Page_Load; the value is only stored here.
            get { return _passwordCaption; }
            set { _passwordCaption = value; }
        }

        #endregion
    }

}
