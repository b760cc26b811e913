/*
 * Works out which sales promotions apply to one item or a whole order at the point of sale, using
 * promotion, condition, member-level, time-window and product tables read through one static
 * DataBase. The entry points getPromoUnitByCond (single item), getPromoMoreByCond (whole order)
 * and getPromoCombitionByCond (combination) take a dictionary of sale inputs. Each returns a
 * BasePosObject with flag "S" or "F" and a result dictionary that private helpers fill in by key.
 * Every candidate promotion row must pass a member check, a time-window check, a
 * product-membership check and a start/end range check. Most helpers catch, log and return false,
 * null, 0 or an empty table, so a failed query reads as no promotion.
 */
using System;
using PosCommons.Database;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;
using PosCommons;
using PosCommons.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Sale
{
    /// <summary>
    /// Every method works only through the static fields below, so all instances share one logger,
    /// one database handle and one type map; creating an instance matters only because the
    /// constructor refills that map.
    /// </summary>
    public class PromoWorker
    {
        /// <summary>
        /// 日志记录日志
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 小时
        /// </summary>
        public static string PERIOD_HOUR = "T";
        /// <summary>
        /// 周
        /// </summary>
        public static string PERIOD_WEEK = "Z";
        /// <summary>
        /// 月
        /// </summary>
        public static string PERIOD_MONTH = "Y";
        /// <summary>
        /// 单品类
        /// </summary>
        public static string P0 = "0";
        /// <summary>
        /// 整单类
        /// </summary>
        public static string P1 = "1";
        /// <summary>
        /// 金额类
        /// </summary>
        public static string P2 = "2";
        /// <summary>
        /// 会员类
        /// </summary>
        public static string P3 = "3";
        /// <summary>
        /// 其他类
        /// </summary>
        public static string P4 = "4";
        /// <summary>
        /// 组合商品类型
        /// </summary>
        public static string P5 = "05";
        /// <summary>
        /// 类型集合
        /// </summary>
        public static Dictionary<string, object> type = new Dictionary<string, object>();
        public static DataBase db = new DataBase();
        /// <summary>
        /// Refills the shared type map with the team-type codes "0" to "4" and "05" as keys and
        /// display labels as values. Because the map is static, constructing a second instance
        /// rewrites the same dictionary that the first instance sees.
        /// </summary>
        public PromoWorker()
        {
            // Clear must come first: Dictionary.Add throws ArgumentException on a duplicate key,
            // so without it the second PromoWorker constructed in the process would fail on the
            // "0" entry.
            type.Clear();
            type.Add("0", "单件促销");
            type.Add("1", "整单促销");
            type.Add("2", "金额促销");
            type.Add("3", "会员促销");
            type.Add("4", "其它促销");
            type.Add("05", "组合促销");
        }
        //单品
        /// <summary>
        /// 查询单品促销活动，查询价格，加载单品促销项
        /// 参数：productPromoId[可选]：促销编号，partyId[可选]：会员编号，productDetal：当前商品集合，
        /// productId：当前商品编号，quantity：购买数量，partyPromoShare：是否可以与会员共享，otherPromoShare：是否可以与其他促销共享，saleStatus： 销售单状态
        /// </summary>
        /// <param name="hash">prodId transPK</param>
        public BasePosObject getPromoUnitByCond(Dictionary<string, object> hash)
        {
            // d2 is the envelope returned to the caller and returnMap its payload. returnMap
            // starts empty and stays empty when no promotion matches, so an "S" result with an
            // empty map means no single-item promotion applies to this product.
            BasePosObject d2 = new BasePosObject();
            Dictionary<string, object> returnMap = new Dictionary<string, object>();
            //是否找到符合的商品
            bool isProdTrue = false;
            //是否符合会员
            bool isVipTrue = false;
            //是否符合促销时间
            bool isDateTrue = false;
            // productId, amount, quantity and saleStatus are read before the try block with the
            // dictionary indexer, so each key must exist in hash; a missing key throws
            // KeyNotFoundException straight to the caller without the error dialog. A null amount
            // or quantity converts to 0.
            string productId = hash["productId"].ToString();
            decimal amount = System.Convert.ToDecimal(hash["amount"]);
            decimal quantity = System.Convert.ToDecimal(hash["quantity"]);
            // Optional values still need their key present in hash; a null value stays null rather
            // than becoming an empty string, which matters because the member checks call
            // isNotEmpty on these values and build filter text from them.
            string productPromoId = hash["productPromoId"] == null ? null : hash["productPromoId"].ToString();
            string partyId = hash["partyId"] == null ? null : hash["partyId"].ToString();
            string memberLevel = hash["memberLevel"] == null ? null : hash["memberLevel"].ToString();
            string VipLevel = hash["VipLevel"] == null ? null : hash["VipLevel"].ToString();
            string customerId = hash["customerId"] == null ? null : hash["customerId"].ToString();
            // A null or empty memberLeftMoney becomes 0; any other text goes through double.Parse
            // with the current culture, e.g. "12.5" gives 12.5, while non-numeric text throws
            // before the try block. A value of 0 or below counts as no stored balance in the
            // member checks.
            double memberLeftMoney = double.Parse(hash["memberLeftMoney"] == null ? "0" : (hash["memberLeftMoney"].ToString().Length > 0 ? hash["memberLeftMoney"].ToString() : "0"));
            // Passed as the zhcxtype argument of checkProductPromoProductById and never changed in
            // this method, so every product test here requires a real PRODUCT_PROMO_PRODUCT_DETAIL
            // row.
            string isHyPromo = "";
            string saleStatus = hash["saleStatus"].ToString();
            try
            {
                //换货的时候促销不计算
                if (saleStatus == "2")
                {
                    // saleStatus "2" returns success with the empty map before any query runs, so
                    // no price, promotion id or alternatives list reaches the caller for such a
                    // sale.
                    d2.flag = "S";
                    d2.msg = "successful";
                    d2.data = returnMap;
                    return d2;
                }
                // Looked up once, before the promotion loop: the first current member-type
                // promotion (P3, team type "3") that lists this product and accepts this member,
                // or null. It is used only as the second discount layer when the chosen promotion
                // allows member sharing. Passing "" as otherPromoShare keeps the stored-balance
                // rule of CheckPromotionByMember out of this lookup.
                DataRow monitorRow = getPartyPromoShareByCond(partyId, productId, memberLevel, VipLevel, memberLeftMoney, "");
                //查询当前正在做促销的可以和会员共享的数量折扣
                DataTable promoTable = findProductPromoOr(productPromoId, null);
                // findProductPromoOr returns current team type "01" and "02" promotions, newest
                // UPDATED_STAMP first, narrowed to productPromoId when one is given; with a null
                // or empty id every such promotion is a candidate. A query error yields an empty
                // table, which skips the loop and returns an empty success.
                if (promoTable != null && promoTable.Rows.Count > 0)
                {
                    string isMemberPromo = string.Empty;
                    // Rows are tried in table order and the loop breaks at the first row that
                    // produces a result, so the most recently updated qualifying promotion wins
                    // even when an older one would give a lower price.
                    foreach (DataRow dr in promoTable.Rows)
                    {
                        // Read with ToString, so a DBNull column becomes an empty string here
                        // instead of throwing.
                        string productPromoRangeId = dr["PRODUCT_PROMO_RANGE_ID"].ToString();
                        string promoId = dr["PRODUCT_PROMO_ID"].ToString();
                        //会员共享
                        string partyShare = dr["PARTY_PROMO_SHARE"].ToString();
                        // A DBNull THRU_DATE is replaced by DateTime.MaxValue so checkTime treats
                        // the promotion as open-ended; FROM_DATE has no such fallback, and a
                        // DBNull there makes Convert.ToDateTime throw, sending the whole method to
                        // the catch block.
                        DateTime birthdayStart = Convert.ToDateTime(dr["FROM_DATE"]);
                        DateTime birthdayEnd = dr["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr["THRU_DATE"]);
                        object PROMO_COMBINATION_TYPE = dr["PROMO_COMBINATION_TYPE"];
                        // Reset for each row because CheckPromotionByMember writes it through ref:
                        // "no" when the promotion has no PRODUCT_PROMO_PARTY rows, "yes" when it
                        // is restricted to member levels.
                        isMemberPromo = string.Empty;
                        string otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString();
                        //是否是会员促销
                        isVipTrue = CheckPromotionByMember(promoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                        // A member-restricted promotion with OTHER_PROMO_SHARE "Y" is skipped with
                        // continue for a customer who has a customerId but no positive stored
                        // balance, before the time test runs.
                        if (otherPromoShare == "Y")
                        {
                            if ("yes" == isMemberPromo)
                            {
                                if (customerId != null && customerId.Length > 0 && memberLeftMoney <= 0)
                                {
                                    d2.flag = "F";
                                    d2.msg = "fail";
                                    d2.data = null;
                                    continue;
                                }
                            }
                        }
                        //促销时间是否有效
                        isDateTrue = CheckPromotionByTimePeriod(promoId, birthdayStart, birthdayEnd);
                        // Both the member test and the time test must pass; a row failing either
                        // is passed over silently and the next row is tried.
                        if (isDateTrue && isVipTrue)
                        {
                            //单品-商品
                            if (dr["PRODUCT_PROMO_TEAM_TYPE"].Equals("02"))
                            {
                                //判断商品改促销活动中是否存在
                                DataRow monitorRows = getProSpecialProduct(productId, promoId, productPromoRangeId);
                                // Team type "02" uses a special price: the product must have a
                                // PRODUCT_PROMO_SPECIAL_PRODUCT row for this promotion with a
                                // non-empty GUIDE_PRICE, and the bought quantity must lie in the
                                // row's [START_VALUE, END_VALUE) range. Example: range 1 to 10
                                // accepts quantity 3 but rejects 10.
                                if (monitorRows != null && monitorRows.Table.Rows[0]["GUIDE_PRICE"].ToString() != "" && checkQuantity(dr, quantity))
                                {
                                    // Result keys are written in a fixed order: setReultValue
                                    // fills the descriptive fields with the indexer, then Add
                                    // inserts promoIntegral, price and partyPromoShare. Add would
                                    // throw on a repeated key, which cannot happen here because
                                    // returnMap is new for this call and the loop breaks right
                                    // after.
                                    setReultValue(dr, returnMap);
                                    returnMap.Add("promoIntegral", dr["PROMO_INTEGRAL"]);
                                    // The special GUIDE_PRICE is returned as the price as it
                                    // stands; this branch applies no rebate, reduction or member
                                    // layer.
                                    returnMap.Add("price", monitorRows["GUIDE_PRICE"]);
                                    returnMap.Add("partyPromoShare", dr["PARTY_PROMO_SHARE"]);
                                    // Rows from findProductPromoOr have team type "01" or "02",
                                    // and the gift helper writes only for "03" and "04", so this
                                    // call adds nothing on this path.
                                    getProductPromoGiftProductById(dr, returnMap, productPromoRangeId, promoId);
                                    // Replaces productPromoIds with the list of promotions this
                                    // product qualifies for, starting from the chosen one;
                                    // teamType "01" makes that helper consider both "01" and "02"
                                    // promotions together with member-type ones.
                                    setProductPromoUnit("01", dr, returnMap, "spe", productId, partyId, quantity, memberLevel, VipLevel, memberLeftMoney, otherPromoShare);
                                    break;
                                }
                            }
                            //单品-特价
                            else
                            {
                                //判断商品改促销活动中是否存在
                                isProdTrue = checkProductPromoProductById(promoId, productId, isHyPromo);
                                //判断当前商品是否符合当前促销活动
                                if (isProdTrue)
                                {
                                    // Any row that is not "02" is treated as a rate promotion: the
                                    // product must be listed in PRODUCT_PROMO_PRODUCT_DETAIL and
                                    // the quantity must fall in the row's range before any key is
                                    // written, so a rejected row leaves returnMap untouched.
                                    if (checkQuantity(dr, quantity))
                                    {
                                        //查询希望价格
                                        setReultValue(dr, returnMap);
                                        returnMap.Add("promoIntegral", dr["PROMO_INTEGRAL"]);
                                        returnMap.Add("partyPromoShare", dr["PARTY_PROMO_SHARE"]);
                                        //查询赠送商品编号
                                        getProductPromoGiftProductById(dr, returnMap, productPromoRangeId, promoId);
                                        //计算促销后的价格
                                        decimal discount = setRateValue(dr, returnMap, amount);
                                        // Called after the price is computed; it only rewrites
                                        // productPromoIds, so the price from setRateValue is
                                        // unaffected.
                                        setProductPromoUnit("01", dr, returnMap, "oth", productId, partyId, quantity, memberLevel, VipLevel, memberLeftMoney, otherPromoShare);
                                        //判断是否与会员共享,只能更改活动优惠部分
                                        if (dr["PARTY_PROMO_SHARE"].Equals("Y") && checkAmount(monitorRow, amount))
                                        {
                                            // Member layer on top of the promotion price:
                                            // setRateValue runs again on the discounted value and
                                            // overwrites returnMap["price"]. Example: amount 100
                                            // with promotion PROMO_REBATE 0.9 and PROMO_REDUCTION
                                            // 5 gives 85; a member row with PROMO_REBATE 0.95 and
                                            // a null reduction then gives 80.75. The range test
                                            // uses the original amount, and a null monitorRow
                                            // fails checkAmount, so no layer is added.
                                            setRateValue(monitorRow, returnMap, discount);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                //底层数据处理,此处获得项目能够进行促销的促销ids与参数
                d2.flag = "S";
                // Reached after a normal loop whether or not a row matched, so the flag and
                // message describe a completed calculation, not a found promotion; callers must
                // inspect returnMap.
                d2.msg = "successful";
                d2.data = returnMap;
            }
            catch (Exception e)
            {
                // Only exceptions not caught inside the helpers arrive here, such as a missing
                // column or a DBNull FROM_DATE in a promotion row; the envelope becomes "F" with
                // the exception message and null data.
                logger.Error("PromoWorker getPromoUnitByCond:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                d2.flag = "F";
                d2.msg = e.Message;
                d2.data = null;
                // The user sees only a generic tip; the specific exception text is kept in the log
                // and in d2.msg for the caller.
                TipsDialog.show("提示信息", "失败原因：促销活动计算数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
            return d2;
        }

        /// <summary>
        /// 查询整单促销
        /// </summary>
        /// <param name="hash">productPromoId[可选]：促销编号，productDetals：商品集合，partyId[会员编号]，productPromoTeamType[可选]：促销类别</param>
        public BasePosObject getPromoMoreByCond(Dictionary<string, object> hash)
        {
            // Whole-order promotions are evaluated in two passes into the same returnMap:
            // bulidDate over every current team type "03" and "04" promotion, then, only when
            // productPromoId is given, bulidDateByPromoId over that promotion alone. Keys written
            // by the second pass overwrite those from the first, while productPromoIds comes from
            // the first pass only.
            BasePosObject d2 = new BasePosObject();
            Dictionary<string, object> returnMap = new Dictionary<string, object>();
            string productPromoId = hash["productPromoId"] == null ? null : hash["productPromoId"].ToString();
            //会员编号
            string partyId = hash["partyId"] == null ? null : hash["partyId"].ToString();
            string memberLevel = hash["memberLevel"] == null ? null : hash["memberLevel"].ToString();
            string VipLevel = hash["VipLevel"] == null ? null : hash["VipLevel"].ToString();
            string customerId = hash["customerId"] == null ? null : hash["customerId"].ToString();
            double memberLeftMoney = double.Parse(hash["memberLeftMoney"] == null ? "0" : (hash["memberLeftMoney"].ToString().Length > 0 ? hash["memberLeftMoney"].ToString() : "0"));
            //所有商品集合
            JArray productDetals = JArray.Parse(hash["productDetals"].ToString());
            // productDetals was parsed from the string form of hash["productDetals"] above,
            // outside the try block, so malformed JSON reaches the caller as an exception. Each
            // element must be a JSON object with productId and quantity; the helpers read
            // rebateAmount, isMember, isSingle, promoPlanId and promoSharing as their branches
            // require.
            string saleStatus = hash["saleStatus"].ToString();
            try
            {
                //换货的时候促销不计算
                if (saleStatus == "2")
                {
                    // Same early exit as the single-item path: an empty successful map and no
                    // promotion queries.
                    d2.flag = "S";
                    d2.msg = "successful";
                    d2.data = returnMap;
                    return d2;
                }
                // The "more" argument limits the query to team types '04' and '03'; with no type
                // and no id it returns every current whole-order promotion, newest first.
                DataTable promoTable = findProductPromo(null, null, "more");
                // bulidDate does not stop at the first match: each qualifying row is added to
                // productPromoIds and rewrites the summary keys, so afterwards those keys describe
                // the last qualifying row in query order, and promoIntegral comes from the last
                // row that passed the member and time tests.
                bulidDate(promoTable, returnMap, productDetals, partyId, memberLevel, VipLevel, customerId, memberLeftMoney);
                // The second pass runs only for a non-null, non-empty id; it stops at its first
                // match, so the summary keys then describe the requested promotion when it
                // qualifies.
                if (isNotEmpty(productPromoId))
                {
                    DataTable promoTableById = findProductPromo(null, productPromoId, "more");
                    bulidDateByPromoId(promoTableById, returnMap, productDetals, partyId, memberLevel, VipLevel, customerId, memberLeftMoney);
                }
                //底层数据处理,此处获得项目能够进行促销的促销ids与参数
                d2.flag = "S";
                d2.msg = "successful";
                d2.data = returnMap;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker getPromoMoreByCond:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                d2.flag = "F";
                d2.msg = e.Message;
                d2.data = null;
                TipsDialog.show("提示信息", "失败原因：整单活动加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
            return d2;
        }
        /// <summary>
        /// 按ID进行整单促销
        /// </summary>
        /// <param name="list"></param>
        /// <param name="resultStr"></param>
        /// <param name="productDetals"></param>
        /// <param name="partyId"></param>
        /// <param name="memberLevel"></param>
        private void bulidDateByPromoId(DataTable list, Dictionary<string, object> resultStr, JArray productDetals, string partyId, string memberLevel, string VipLevel, string customerId, double memberLeftMoney)
        {
            // Evaluates the rows of one requested promotion, one per joined
            // PRODUCT_PROMO_CONDITIONS record, each with its own START_VALUE and END_VALUE. It
            // buckets the basket like bulidDate but takes rebateAmount straight from every listed
            // product, builds no productPromoIds, and breaks at the first row that yields a
            // result.
            try
            {
                //是否存在商品
                bool isProduct = false;
                //是否符合会员
                bool isMember = false;
                //是否存在时间
                bool isTime = false;
                string isHyPromo = "";
                if (list != null && list.Rows.Count > 0)
                {
                    foreach (DataRow dr in list.Rows)
                    {
                        string productPromoRangeId = dr["PRODUCT_PROMO_RANGE_ID"].ToString();
                        string productPromoId = dr["PRODUCT_PROMO_ID"].ToString();
                        DateTime birthdayStart = Convert.ToDateTime(dr["FROM_DATE"]);
                        DateTime birthdayEnd = dr["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr["THRU_DATE"]);
                        string isMemberPromo = string.Empty;
                        string otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString();
                        isMember = CheckPromotionByMember(productPromoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                        if (otherPromoShare == "Y")
                        {
                            if ("yes" == isMemberPromo)
                            {
                                if (customerId != null && customerId.Length > 0 && memberLeftMoney <= 0)
                                {
                                    continue;
                                }
                            }
                        }
                        isTime = CheckPromotionByTimePeriod(productPromoId, birthdayStart, birthdayEnd);
                        //用于满减的商品ids
                        var productIdsReduction = new List<string>();
                        // 会员满足的商品数量
                        int counReductionM = 0;
                        // 会员满足的商品总价格
                        decimal amoReductionM = 0;
                        //单品满足的商品ids
                        var productIdsSingle = new List<string>();
                        // 会员满足的商品数量
                        int countSM = 0;
                        // 会员满足的商品总价格
                        decimal amoSM = 0;
                        //会员与单品满足的全部商品ids
                        var productIdsAll = new List<string>();
                        //用于返现的商品ids
                        var productIdsRabate = new List<string>();
                        // 可用于返现的商品数量
                        int counRabateM = 0;
                        // 可用于返现的商品总价格
                        decimal amoRabateM = 0;
                        // Only rows that pass both the time and member tests look at the basket.
                        // promoIntegral is written as soon as a row gets here, before any product
                        // or amount test, so it can come from a row that later yields no result.
                        if (isTime && isMember)
                        {
                            //赠送参数
                            resultStr["promoIntegral"] = dr["PROMO_INTEGRAL"];
                            // 循环传来的数据
                            foreach (JToken item in productDetals)
                            {
                                // The cast requires each array element to be a JSON object.
                                // quantity is narrowed with Convert.ToInt16, so a value outside
                                // the Int16 range throws and the catch block abandons the
                                // remaining rows.
                                JObject obj = (JObject)item;
                                string productId = obj["productId"].ToString();
                                //购物数量
                                int quantity = Convert.ToInt16(obj["quantity"]);
                                //购物返现
                                decimal rebateAmount = Convert.ToDecimal(obj["rebateAmount"]);
                                ////判断商品改促销活动中是否存在
                                isProduct = checkProductPromoProductById(productPromoId, productId, isHyPromo);
                                //找到会员商品及相关参数
                                if (isProduct && obj["isMember"].ToString().Equals("Y"))
                                {
                                    // Each listed product goes into exactly one bucket, chosen in
                                    // order: isMember "Y", else isSingle "Y", else the remaining
                                    // bucket. Example: A (member, qty 2, rebateAmount 40), B
                                    // (single, qty 1, 30) and C (neither, qty 1, 20) give
                                    // reduction {A} with 2 and 40, single {B} with 1 and 30,
                                    // remaining {C} with 1 and 20. A product listed twice in the
                                    // basket is added twice.
                                    productIdsReduction.Add(productId);
                                    //购买数量
                                    counReductionM += quantity;
                                    //购买价格
                                    amoReductionM += rebateAmount;
                                }
                                else if (isProduct && obj["isSingle"].ToString().Equals("Y"))
                                {
                                    productIdsSingle.Add(productId);
                                    //购买数量
                                    countSM += quantity;
                                    //购买价格
                                    amoSM += rebateAmount;
                                }
                                else if (isProduct)
                                {
                                    productIdsRabate.Add(productId);
                                    //购买数量
                                    counRabateM += quantity;
                                    //购买价格
                                    amoRabateM += rebateAmount;
                                }
                            }
                            // productIdsAll holds the reduction ids followed by the single ids;
                            // the remaining bucket is left out, and count and amount below also
                            // sum only those two buckets. With the example above: {A, B}, count 3,
                            // amount 70.
                            foreach (string key in productIdsReduction)
                            {
                                productIdsAll.Add(key);
                            }
                            foreach (string key in productIdsSingle)
                            {
                                productIdsAll.Add(key);
                            }
                            int count = counReductionM + countSM;
                            decimal amount = amoReductionM + amoSM;
                            //商品符合促销
                            var productPromoTeamType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString();
                            var PROMO_COMBINATION_TYPE = dr["PROMO_COMBINATION_TYPE"]; //01 必须同时满足所有条件 02以下任何条件 03 必须有满足的条件 20 纯组合促销
                            var partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString();
                            var orderPromoShare = dr["ORDER_PROMO_SHARE"].ToString();
                            // Team types "04" and "03" share one pattern: buckets are tried as
                            // combined, reduction, single, then remaining, and the first whose
                            // amount lies in the row's [START_VALUE, END_VALUE) range is used.
                            // Example with range 50 to 100: combined 70 qualifies, so {A, B} is
                            // written; with range 35 to 50, combined 70 fails and reduction 40
                            // qualifies, so {A} is written.
                            if (productPromoTeamType.Equals("04"))
                            {
                                //会员满减
                                if (productIdsAll.Count > 0 && checkAmount(dr, amount))
                                {
                                    // PROMO_COMBINATION_TYPE "20" additionally requires every
                                    // product listed for the promotion in
                                    // PRODUCT_PROMO_PRODUCT_DETAIL to be among the bucket's ids.
                                    // If one is missing, continue moves to the next promotion row
                                    // instead of trying a smaller bucket. A DBNull value fails the
                                    // non-empty test because its ToString is empty.
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsAll))
                                        {
                                            continue;
                                        }
                                    }
                                    // Writes the gift or isNo data, the descriptive fields and the
                                    // chosen productIds into resultStr.
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsAll, count, amount);

                                    // break ends the loop over promotion rows, so once one row
                                    // yields a result no later row or condition range is
                                    // considered.
                                    break;
                                }
                                else if (productIdsReduction.Count > 0 && checkAmount(dr, amoReductionM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsReduction))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsReduction, counReductionM, amoReductionM);

                                    break;
                                }
                                else if (productIdsSingle.Count > 0 && checkAmount(dr, amoSM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsSingle))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsSingle, countSM, amoSM);

                                    break;
                                }
                                else if (productIdsRabate.Count > 0 && checkAmount(dr, amoRabateM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsRabate))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsRabate, counRabateM, amoRabateM);

                                    break;
                                }
                                else
                                {
                                    // None of the four buckets reached the range, so the next
                                    // promotion row is tried. Rows of any team type other than
                                    // "04" and "03" produce no result either.
                                    continue;
                                }
                            }
                            else if (productPromoTeamType.Equals("03"))
                            {
                                //会员返现
                                if (productIdsAll.Count > 0 && checkAmount(dr, amount))
                                {
                                    // Rebate rows use the same bucket order as reduction rows;
                                    // when none qualifies the if chain simply ends and the loop
                                    // moves on to the next row.
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsAll))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsAll, count, amount);

                                    break;
                                }
                                else if (productIdsReduction.Count > 0 && checkAmount(dr, amoReductionM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsReduction))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsReduction, counReductionM, amoReductionM);
                                    break;
                                }
                                else if (productIdsSingle.Count > 0 && checkAmount(dr, amoSM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsSingle))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsSingle, countSM, amoSM);
                                    break;
                                }
                                else if (productIdsRabate.Count > 0 && checkAmount(dr, amoRabateM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsRabate))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsRabate, counRabateM, amoRabateM);

                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is only logged; resultStr keeps whatever the loop had written
                // before it, and getPromoMoreByCond still reports success.
                logger.Error("PromoWorker bulidDateByPromoId:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }

        /// <summary>
        /// 计算促销数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="resultStr"></param>
        /// <param name="productDetals"></param>
        /// <param name="partyId"></param>
        /// <param name="memberLevel"></param>
        private void bulidDate(DataTable list, Dictionary<string, object> resultStr, JArray productDetals, string partyId, string memberLevel, string VipLevel, string customerId, double memberLeftMoney)
        {
            // Evaluates every current whole-order promotion against the basket without stopping at
            // the first match. For each row that passes the member and time tests it buckets the
            // listed products, picks the first qualifying bucket, writes the summary keys through
            // buildDateMore and appends a ProductPromo record to the list stored as
            // productPromoIds.
            try
            {
                //是否存在商品
                bool isProduct = false;
                //是否符合会员
                bool isMember = false;
                //是否存在时间
                bool isTime = false;
                DataTable dtPromoIds = new DataTable();
                // Built locally and stored only after the loop, so an exception anywhere in the
                // loop leaves productPromoIds unset in resultStr.
                List<ProductPromo> productPromoIds = new List<ProductPromo>();
                if (list != null && list.Rows.Count > 0)
                {
                    foreach (DataRow dr in list.Rows)
                    {
                        string productPromoRangeId = dr["PRODUCT_PROMO_RANGE_ID"].ToString();
                        string productPromoId = dr["PRODUCT_PROMO_ID"].ToString();
                        DateTime birthdayStart = Convert.ToDateTime(dr["FROM_DATE"]);
                        DateTime birthdayEnd = dr["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr["THRU_DATE"]);
                        string isMemberPromo = string.Empty;
                        string otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString();
                        isMember = CheckPromotionByMember(productPromoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                        if (otherPromoShare == "Y")
                        {
                            if ("yes" == isMemberPromo)
                            {
                                if (customerId != null && customerId.Length > 0 && memberLeftMoney <= 0)
                                {
                                    continue;
                                }
                            }
                        }
                        isTime = CheckPromotionByTimePeriod(productPromoId, birthdayStart, birthdayEnd);
                        //用于满减的商品ids
                        var productIdsReduction = new List<string>();
                        // 会员满足的商品数量
                        int counReductionM = 0;
                        // 会员满足的商品总价格
                        decimal amoReductionM = 0M;
                        //单品满足的商品ids
                        var productIdsSingle = new List<string>();
                        // 会员满足的商品数量
                        int countSM = 0;
                        // 会员满足的商品总价格
                        decimal amoSM = 0;
                        //会员与单品满足的全部商品ids
                        var productIdsAll = new List<string>();
                        //用于返现的商品ids
                        var productIdsRabate = new List<string>();
                        // 可用于返现的商品数量
                        int counRabateM = 0;
                        // 可用于返现的商品总价格
                        decimal amoRabateM = 0;
                        // promoIntegral is written for each row that passes the member and time
                        // tests, before any product test, so the last such row in query order
                        // supplies it.
                        if (isTime && isMember)
                        {
                            //赠送参数
                            resultStr["promoIntegral"] = dr["PROMO_INTEGRAL"];
                            // 循环传来的数据
                            foreach (JToken item in productDetals)
                            {
                                JObject obj = (JObject)item;
                                string productId = obj["productId"].ToString();
                                //购物数量
                                int quantity = Convert.ToInt16(obj["quantity"]);
                                // A listed product adds its rebateAmount, except that a line whose
                                // promoPlanId is present and lacks "noPromo", and whose
                                // promoSharing contains "N" but not "Y", adds 0. Such a line is
                                // still bucketed and its quantity counted. Example: listed
                                // product, promoPlanId "P1", promoSharing "N", qty 2, rebateAmount
                                // 30 adds 2 to the count and 0 to the amount.
                                decimal rebateAmount = 0;

                                // Reset for each line and left empty, so
                                // checkProductPromoProductById needs a real detail row for every
                                // line here.
                                string isHyPromo = "";
                                //判断商品改促销活动中是否存在
                                isProduct = checkProductPromoProductById(productPromoId, productId, isHyPromo);
                                // The branches are tested in order: "noPromo" in promoPlanId
                                // first, then "Y" in promoSharing, then "N"; a promoSharing
                                // holding both letters takes the "Y" branch.
                                if (obj["promoPlanId"] != null
                                   && obj["promoPlanId"].ToString().Contains("noPromo"))//会员进行的计算
                                {
                                    //当该活动参与会员计算时，
                                    //在会员情况下，满足相关条件的商品优惠计算，自行计算
                                    if (isProduct)
                                    {
                                        rebateAmount = Convert.ToDecimal(obj["rebateAmount"]);
                                    }
                                    else
                                    {
                                        rebateAmount = 0;
                                    }

                                }
                                else if (obj["promoPlanId"] != null
                                   && obj["promoSharing"].ToString().Contains("Y"))//会员进行的计算
                                {
                                    //当改活动参与会员计算时，
                                    //在会员情况下，满足相关条件的商品优惠计算，自行计算
                                    if (isProduct)
                                    {
                                        rebateAmount = Convert.ToDecimal(obj["rebateAmount"]);
                                    }
                                    else
                                    {
                                        rebateAmount = 0;
                                    }

                                }
                                else if (obj["promoPlanId"] != null
                                   && obj["promoSharing"].ToString().Contains("N"))//会员进行的计算
                                {
                                    //当改活动不参与强制会员计算时，在会员情况下，
                                    //满足相关条件的商品优惠计算，改活动不参与，
                                    //实际支付优惠的计算原价支付
                                    rebateAmount = 0;
                                }
                                else
                                {
                                    // Reached when promoPlanId is absent or promoSharing contains
                                    // neither letter; a listed product then adds its full
                                    // rebateAmount.
                                    if (isProduct)
                                    {
                                        rebateAmount = Convert.ToDecimal(obj["rebateAmount"]);
                                    }
                                    else
                                    {
                                        rebateAmount = 0;
                                    }
                                }
                                //找到会员商品及相关参数
                                if (isProduct && obj["isMember"].ToString().Equals("Y"))
                                {
                                    // Bucket choice follows the same order as in
                                    // bulidDateByPromoId: isMember "Y", then isSingle "Y", then
                                    // the remaining bucket.
                                    productIdsReduction.Add(productId);
                                    //购买数量
                                    counReductionM += quantity;
                                    //购买价格
                                    amoReductionM += rebateAmount;
                                }
                                else if (isProduct && obj["isSingle"].ToString().Equals("Y"))
                                {
                                    productIdsSingle.Add(productId);
                                    //购买数量
                                    countSM += quantity;
                                    //购买价格
                                    amoSM += rebateAmount;
                                }
                                else if (isProduct)
                                {
                                    productIdsRabate.Add(productId);
                                    //购买数量
                                    counRabateM += quantity;
                                    //购买价格
                                    amoRabateM += rebateAmount;
                                }
                            }
                            foreach (string key in productIdsReduction)
                            {
                                productIdsAll.Add(key);
                            }
                            foreach (string key in productIdsSingle)
                            {
                                productIdsAll.Add(key);
                            }
                            // count and amount cover only the reduction and single buckets,
                            // matching productIdsAll; the remaining bucket's totals are tested
                            // separately.
                            int count = counReductionM + countSM;
                            decimal amount = amoReductionM + amoSM;
                            //商品符合促销
                            var productPromoTeamType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString();
                            var PROMO_COMBINATION_TYPE = dr["PROMO_COMBINATION_TYPE"]; //01 必须同时满足所有条件 02以下任何条件 03 必须有满足的条件 20 纯组合促销
                            var partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString();
                            var orderPromoShare = dr["ORDER_PROMO_SHARE"].ToString();
                            // In this pass a qualifying row both rewrites the summary keys through
                            // buildDateMore and adds a ProductPromo record, and the loop goes on
                            // to the next row. A "20" combination failure moves to the next row
                            // without trying a smaller bucket.
                            if (productPromoTeamType.Equals("04"))
                            {
                                //会员满减
                                if (productIdsAll.Count > 0 && checkAmount(dr, amount))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsAll))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsAll, count, amount);
                                    // Each column is copied as text: a DBNull THRU_DATE becomes an
                                    // empty string, and promoReduction and promoRebate are the raw
                                    // column values. Records for team type "04" also carry
                                    // otherPromoShare; those for "03" below do not set it.
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate=dr["PROMO_REBATE"].ToString(),
                                        otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsReduction.Count > 0 && checkAmount(dr, amoReductionM))
                                {
                                    if (PROMO_COMBINATION_TYPE!=null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsReduction))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsReduction, counReductionM, amoReductionM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsSingle.Count > 0 && checkAmount(dr, amoSM))
                                {
                                    if (PROMO_COMBINATION_TYPE!=null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsSingle))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsSingle, countSM, amoSM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsRabate.Count > 0 && checkAmount(dr, amoRabateM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsRabate))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsRabate, counRabateM, amoRabateM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                            }
                            else if (productPromoTeamType.Equals("03"))
                            {
                                //会员返现
                                if (productIdsAll.Count > 0 && checkAmount(dr, amount))
                                {
                                    // Rebate rows try the same four buckets and then a fifth
                                    // fallback; unlike the "04" records, these ProductPromo
                                    // records leave otherPromoShare unset.
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsAll))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsAll, count, amount);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsReduction.Count > 0 && checkAmount(dr, amoReductionM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsReduction))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsReduction, counReductionM, amoReductionM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsSingle.Count > 0 && checkAmount(dr, amoSM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsSingle))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsSingle, countSM, amoSM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsRabate.Count > 0 && checkAmount(dr, amoRabateM))
                                {
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsRabate))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsRabate, counRabateM, amoRabateM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                                else if (productIdsAll.Count > 0 && checkAmount(dr, amoRabateM))
                                {
                                    // Fifth fallback for rebate rows: the combined id list is
                                    // paired with the remaining bucket's count and amount. It is
                                    // reached only after the four earlier tests fail.
                                    if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                                    {
                                        if (!checkCombinationProductById(productPromoId, productIdsAll))
                                        {
                                            continue;
                                        }
                                    }
                                    buildDateMore(dr, resultStr, partyId, productPromoRangeId, productPromoId, productIdsAll, counRabateM, amoRabateM);
                                    ProductPromo pp = new ProductPromo()
                                    {
                                        productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                        promoName = dr["PROMO_NAME"].ToString(),
                                        promoText = dr["PROMO_TEXT"].ToString(),
                                        promoType = dr["PRODUCT_PROMO_TEAM_TYPE"].ToString(),
                                        partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                                        promoReduction = dr["PROMO_REDUCTION"].ToString(),
                                        promoRebate = dr["PROMO_REBATE"].ToString(),
                                        fromDate = dr["FROM_DATE"].ToString(),
                                        thruDate = dr["THRU_DATE"].ToString(),
                                        promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                                    };
                                    productPromoIds.Add(pp);
                                }
                            }
                        }
                    }
                }
                // Stored by indexer after the loop, even when the list is empty, so a run without
                // exception leaves productPromoIds in resultStr.
                resultStr["productPromoIds"] = productPromoIds;
            }
            catch (Exception e)
            {
                // Logged only; productPromoIds stays unset and the summary keys keep whatever was
                // written before the failure.
                logger.Error("PromoWorker bulidDate:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }
        /// <summary>
        /// 查询满赠 满送
        /// </summary>
        /// <param name="hash">productPromoId[可选]：促销编号，productDetals：商品集合，partyId[会员编号]，productPromoTeamType[可选]：促销类别</param>
        public BasePosObject getPromoCombitionByCond(Dictionary<string, object> hash)
        {

            // Combination promotions (P5, team type "05") are matched against the basket, or
            // against the current product when the basket is empty. The first qualifying row sets
            // the discount rate, discount amount and gift keys; later rows with a detail row for
            // the current product are only listed. The listed rows are de-duplicated by
            // PRODUCT_PROMO_ID before being returned as productPromoIds.
            Dictionary<string, object> returnMap = new Dictionary<string, object>();
            BasePosObject d2 = new BasePosObject();
            //是否存在商品
            bool isProductTrue = false;
            //是否符合会员
            bool isVipTrue = false;
            //是否符合促销时间
            bool isDateTrue = false;
            //是否一个组合
            bool isOnly = true;
            string productPromoId = hash["productPromoId"] == null ? null : hash["productPromoId"].ToString();
            //所有商品集合
            JArray productDetals = JArray.Parse(hash["productDetals"].ToString());
            //会员编号
            string partyId = hash["partyId"] == null ? null : hash["partyId"].ToString();
            string memberLevel = hash["memberLevel"] == null ? null : hash["memberLevel"].ToString();
            string VipLevel = hash["VipLevel"] == null ? null : hash["VipLevel"].ToString();
            string customerId = hash["customerId"] == null ? null : hash["customerId"].ToString();
            double memberLeftMoney = double.Parse(hash["memberLeftMoney"] == null ? "0" : (hash["memberLeftMoney"].ToString().Length > 0 ? hash["memberLeftMoney"].ToString() : "0"));
            //当前商品
            JObject currProduct = (JObject)hash["currProduct"];
            // currProduct is cast, not parsed, so hash["currProduct"] must already be a JObject;
            // productId, quantity and realPay are read from it before the try block.
            string productId = currProduct["productId"].ToString();
            // quantity stays text and is converted to decimal only for the member-range test;
            // realPay becomes Integral, the amount used when the basket is empty.
            string quantity = currProduct["quantity"].ToString(); //合计数量
            decimal Integral = Convert.ToDecimal(currProduct["realPay"]);//合计金额
            string saleStatus = hash["saleStatus"].ToString();
            // Collects the qualifying promotion rows; it receives promoTable's columns through
            // Clone below so that adding dr2.ItemArray lines up column for column.
            DataTable dataTable = new DataTable();
            List<ProductPromo> productPromoIds = new List<ProductPromo>();
            try
            {
                //换货的时候促销不计算
                if (saleStatus == "2")
                {
                    d2.flag = "S";
                    d2.msg = "successful";
                    d2.data = returnMap;
                    return d2;
                }
                // Same member lookup as in the single-item path: the first current team type "3"
                // promotion that lists the current product and accepts the member, or null.
                DataRow monitorRow = getPartyPromoShareByCond(partyId, productId, memberLevel, VipLevel, memberLeftMoney, "");
                // Combination promotions, narrowed to productPromoId when one is given, current by
                // date and newest first.
                DataTable promoTable = findProductPromo(P5, productPromoId, null);
                if (promoTable == null || promoTable.Rows.Count < 1)
                {
                    d2.flag = "F";
                    d2.msg = "fail";
                    d2.data = null;
                }
                // Clone copies the schema only, without rows.
                dataTable = promoTable.Clone();
                //获得所有活动，根据商品单价进行规则引擎进行匹配
                foreach (DataRow dr2 in promoTable.Rows)
                {
                    // The (string) casts require both columns to hold strings; a DBNull throws
                    // InvalidCastException and the whole call ends in the catch block.
                    string promoId = (string)dr2["PRODUCT_PROMO_ID"];
                    string productPromoRangeId = (string)dr2["PRODUCT_PROMO_RANGE_ID"];
                    //会员共享
                    string partyShare = dr2["PARTY_PROMO_SHARE"].ToString();
                    DateTime birthdayStart = Convert.ToDateTime(dr2["FROM_DATE"]);
                    DateTime birthdayEnd = dr2["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr2["THRU_DATE"]);
                    object PROMO_COMBINATION_TYPE = dr2["PROMO_COMBINATION_TYPE"];
                    string otherPromoShare = dr2["OTHER_PROMO_SHARE"].ToString();
                    string isMemberPromo = string.Empty;
                    isVipTrue = CheckPromotionByMember(promoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                    if (otherPromoShare == "Y")
                    {
                        if ("yes" == isMemberPromo)
                        {
                            if (customerId != null && customerId.Length > 0 && memberLeftMoney <= 0)
                            {
                                d2.flag = "F";
                                d2.msg = "fail";
                                d2.data = null;
                                continue;
                            }
                        }
                    }
                    isDateTrue = CheckPromotionByTimePeriod(promoId, birthdayStart, birthdayEnd);
                    // Per-row accumulators: productIds and amount collect the basket lines
                    // accepted for this promotion, and isHyPromo restarts empty for each promotion
                    // row.
                    var productIds = new List<string>();
                    decimal amount = 0;
                    string isHyPromo = "";
                    if (isDateTrue && isVipTrue)
                    {
                        // With an empty basket the current product alone is tested, and its
                        // realPay becomes the amount to range-check; the loop below then has
                        // nothing to visit.
                        if (((JContainer)productDetals).Count == 0)
                        {
                            isProductTrue = checkProductPromoProductById(promoId, productId, isHyPromo);
                            if (isProductTrue)
                            {
                                productIds.Add(productId.ToString());
                                amount += Integral;
                                isHyPromo = "1"; //是否必须进入活动的会员专享活动
                            }
                            else
                            {
                                d2.flag = "S";
                                d2.msg = "successful";
                                d2.data = null;
                            }
                        }
                        foreach (JObject item in productDetals)
                        {
                            isProductTrue = checkProductPromoProductById(promoId, item["productId"].ToString(), isHyPromo);
                            if (isProductTrue)
                            {
                                productIds.Add(item["productId"].ToString());
                                amount += Convert.ToDecimal(item["rebateAmount"].ToString());
                                // Setting isHyPromo to "1" makes checkProductPromoProductById
                                // return true without needing a detail row, so after the first
                                // listed line every later line in this promotion row is accepted
                                // with its rebateAmount. Example: basket X (listed, 50) then Y
                                // (not listed, 30) gives ids {X, Y} and amount 80; in the order Y,
                                // X it gives {X} and 50.
                                isHyPromo = "1"; //是否必须进入活动的会员专享活动
                            }
                        }
                        //纯组合模式
                        if (PROMO_COMBINATION_TYPE != null && !PROMO_COMBINATION_TYPE.ToString().Equals("") && PROMO_COMBINATION_TYPE.Equals("20"))
                        {
                            // For PROMO_COMBINATION_TYPE "20" every product listed for the
                            // promotion must be among the accepted ids, otherwise the row is
                            // skipped and neither applied nor listed.
                            if (!checkCombinationProductById(promoId, productIds))
                            {
                                continue;
                            }
                        }
                        // Looks up only the current product in PRODUCT_PROMO_C_P_DETAIL; without a
                        // row for it the promotion is neither applied nor listed, whatever the
                        // basket holds. This call has no try block of its own, so a query error
                        // ends in the catch below.
                        DataRow monitorRows = checkCombitionProductById(promoId, productId);
                        // The promotion row is changed in place: ORDER_PROMO_SHARE receives the
                        // product's DISCOUNT_RATE, 1 when empty, and OTHER_PROMO_SHARE its
                        // DISCOUNT_AMOUNT, 0 when empty. The list built after the loop reads these
                        // two columns back as promoRebate and promoReduction. OTHER_PROMO_SHARE
                        // was already read for the member test earlier in this iteration.
                        if (monitorRows != null)
                        {
                            //订单优惠基础值
                            dr2["ORDER_PROMO_SHARE"] = monitorRows["DISCOUNT_RATE"] == null ||
                                                       string.IsNullOrEmpty(monitorRows["DISCOUNT_RATE"].ToString()) ? 1 : Convert.ToDecimal(monitorRows["DISCOUNT_RATE"]);
                            //订单优惠额度
                            dr2["OTHER_PROMO_SHARE"] = monitorRows["DISCOUNT_AMOUNT"] == null ||
                                                       string.IsNullOrEmpty(monitorRows["DISCOUNT_AMOUNT"].ToString()) ? 0 : Convert.ToDecimal(monitorRows["DISCOUNT_AMOUNT"]);
                        }

                        // Only the first row to pass sets the returned discount keys: isOnly is
                        // still true, the detail row exists, the summed amount lies in the row's
                        // [START_VALUE, END_VALUE) range, and isProductTrue, which holds the last
                        // product test of this row, is true. Here checkQuantity compares the
                        // amount, not a quantity.
                        if (isOnly && monitorRows != null && checkQuantity(dr2, amount) && isProductTrue)
                        {
                            isOnly = false;
                            //赠送参数
                            returnMap.Add("promoIntegral", dr2["PROMO_INTEGRAL"].ToString());
                            returnMap.Add("partyPromoShare", dr2["PARTY_PROMO_SHARE"]);
                            getProductPromoGiftProductById(dr2, returnMap, productPromoRangeId, promoId);
                            //活动基础实际值
                            decimal promoRabateOne = monitorRows["DISCOUNT_RATE"] == null || string.IsNullOrEmpty(monitorRows["DISCOUNT_RATE"].ToString()) ? 1 : Convert.ToDecimal(monitorRows["DISCOUNT_RATE"]);
                            decimal promoReductionOne = monitorRows["DISCOUNT_AMOUNT"] == null || string.IsNullOrEmpty(monitorRows["DISCOUNT_AMOUNT"].ToString()) ? 0 : Convert.ToDecimal(monitorRows["DISCOUNT_AMOUNT"]);
                            returnMap.Add("promoRebate", promoRabateOne);
                            returnMap.Add("promoReduction", promoReductionOne);
                            // When the promotion allows member sharing and the current quantity
                            // lies in the member row's range, the member rebate multiplies the
                            // base rate and the member reduction adds to the base amount. Example:
                            // member PROMO_REBATE 0.95 with base 0.9 gives 0.855; member
                            // PROMO_REDUCTION 5 with base 20 gives 25. A null monitorRow fails
                            // checkQuantity first, so its columns are not read.
                            if (dr2["PARTY_PROMO_SHARE"].ToString() == "Y" && checkQuantity(monitorRow, Convert.ToDecimal(quantity)) && (monitorRow["PROMO_REBATE"] != null || monitorRow["PROMO_REDUCTION"] != null))
                            {
                                if (monitorRow["PROMO_REBATE"] != null)
                                {
                                    returnMap["promoRebate"] = Convert.ToDecimal(monitorRow["PROMO_REBATE"]) * promoRabateOne;
                                }
                                if (monitorRow["PROMO_REDUCTION"] != null)
                                {
                                    returnMap["promoReduction"] = Convert.ToDecimal(monitorRow["PROMO_REDUCTION"]) + promoReductionOne;
                                }
                            }
                            // The first qualifying row is copied into dataTable here and, because
                            // isOnly is now false, copied again by the next statement; the
                            // duplicate pass after the loop keeps one copy.
                            dataTable.Rows.Add(dr2.ItemArray);
                        }
                        // After the first match, each later promotion row that passed the member,
                        // time and combination tests and has a detail row for the current product
                        // is listed without the amount or product tests.
                        if (!isOnly && monitorRows != null)
                        {
                            dataTable.Rows.Add(dr2.ItemArray);
                        }
                    }
                }

                //在匹配得到的活动中，得到最优活动，追加到返回值
                //获得优惠信息
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // Removes repeated PRODUCT_PROMO_ID rows, keeping the first of each. j counts
                    // down so RemoveAt only shifts rows that have already been compared. Example:
                    // ids [A, B, A, C, B] become [A, B, C].
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        for (int j = dataTable.Rows.Count - 1; j > i; j--)
                        {
                            if (dataTable.Rows[i]["PRODUCT_PROMO_ID"].Equals(dataTable.Rows[j]["PRODUCT_PROMO_ID"]))
                            {
                                dataTable.Rows.RemoveAt(j);
                            }
                        }
                    }
                    productPromoIds.Clear();
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // promoReduction and promoRebate come from OTHER_PROMO_SHARE and
                        // ORDER_PROMO_SHARE, which the loop overwrote with the product's
                        // DISCOUNT_AMOUNT and DISCOUNT_RATE.
                        ProductPromo pp = new ProductPromo()
                        {
                            productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                            promoName = dr["PROMO_NAME"].ToString(),
                            promoText = dr["PROMO_TEXT"].ToString(),
                            promoReduction = dr["OTHER_PROMO_SHARE"].ToString(),
                            partyPromoShare = dr["PARTY_PROMO_SHARE"].ToString(),
                            promoRebate = dr["ORDER_PROMO_SHARE"].ToString(),
                            fromDate = dr["FROM_DATE"].ToString(),
                            thruDate = dr["THRU_DATE"].ToString(),
                            promoSharing = dr["PROMO_SHARING"].ToString(),//按会员折扣计算参数
                        };
                        productPromoIds.Add(pp);

                    }
                    // productPromoIds is added in both branches, so a successful call carries the
                    // key, with an empty list when nothing qualified.
                    returnMap.Add("productPromoIds", productPromoIds);

                }
                else
                {
                    returnMap.Add("productPromoIds", productPromoIds);
                }
                d2.flag = "S";
                d2.msg = "successful";
                d2.data = returnMap;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker getPromoCombitionByCond:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                d2.flag = "F";
                d2.msg = e.Message;
                d2.data = null;
                TipsDialog.show("提示信息", "失败原因：组合商品促销加载数据异常，请稍后再试！");
                TipsDialog.second = 3;
                TipsDialog.dialog.timer1.Enabled = true;
            }
            return d2;
        }
        /// <summary>
        /// 判断商品是否是组合促销的商品
        /// </summary>
        /// <param name="productPromoId">组合促销ID</param>
        /// <param name="productId">商品ID</param>
        /// <returns></returns>
        public static DataRow checkCombitionProductById(string productPromoId, string productId)
        {
            // Returns the row for one product in one combination promotion; callers read
            // DISCOUNT_RATE and DISCOUNT_AMOUNT from it and treat null as not in the combination.
            // There is no try block, so a query error propagates to the caller.
            StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO_C_P_DETAIL WHERE PRODUCT_PROMO_ID=@productPromoId AND PRODUCT_ID=@productId");
            var parameter = new Dictionary<string, object>();
            parameter.Add("productPromoId", productPromoId);
            parameter.Add("productId", productId);
            return db.GetDataRow(sql.ToString(), parameter);
        }

        /// <summary>
        /// Writes a matched whole-order promotion into resultStr: gift data for team type "03" or
        /// the isNo flag for "04", then the row's descriptive fields, then the chosen product ids.
        /// Every write uses the indexer, so repeated calls overwrite earlier values instead of
        /// throwing.
        /// </summary>
        private static void buildDateMore(DataRow dataRow, Dictionary<string, object> resultStr, string partyId, string productPromoRangeId, string productPromoId, List<string> productIds, int count, decimal amount)
        {
            try
            {
                //赠送的商品，在会员满减时不进行会员赠送商品
                getProductPromoGiftProductById(dataRow, resultStr, productPromoRangeId, productPromoId);
                setReultValue(dataRow, resultStr);
                resultStr["productIds"] = productIds;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker buildDateMore:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }

        }
        /// <summary>
        /// 计算价格
        /// </summary>
        /// <param name="dataRow">查询条件值</param>
        /// <param name="resultStr">返回值</param>
        /// <param name="amount">商品单价</param>
        //注：try当解析字符串为decimal时非数值抛错导致当前商品折扣方式失效
        private static decimal setRateValue(DataRow dataRow, Dictionary<string, object> resultStr, decimal amount)
        {
            // Applies the row's rebate as a multiplier and then its reduction as a subtraction,
            // stores the result as resultStr["price"] and returns it. Example: amount 200 with
            // PROMO_REBATE 0.8 and PROMO_REDUCTION 10 gives 150; with both columns null the amount
            // comes back unchanged. A null row returns 0 and leaves price as it was.
            try
            {
                if (dataRow != null)
                {
                    if (!dataRow.IsNull("PROMO_REBATE"))
                    {
                        // The (decimal) cast unboxes, so the column must hold a decimal value; any
                        // other stored type throws InvalidCastException, and the method returns 0
                        // without setting price.
                        amount = amount * (decimal)dataRow["PROMO_REBATE"];
                    }
                    if (!dataRow.IsNull("PROMO_REDUCTION"))
                    {
                        amount = amount - (decimal)dataRow["PROMO_REDUCTION"];
                    }
                    resultStr["price"] = amount;
                    return amount;
                }
                return 0;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker setRateValue:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return 0;
            }
        }
        /// <summary>
        /// 设置返回单品、兼容单品
        /// </summary>
        /// <param name="teamType"></param>
        /// <param name="dataRow"></param>
        /// <param name="resultStr"></param>
        /// <param name="p"></param>
        /// <param name="productId"></param>
        /// <param name="partyId"></param>
        /// <param name="quantity"></param>
        /// <param name="memberLevel"></param>
        /// <param name="VipLevel"></param>
        /// <param name="memberLeftMoney"></param>
        /// <param name="otherPromoShare"></param>
        private static void setProductPromoUnit(string teamType, DataRow dataRow, Dictionary<string, object> resultStr, string p, string productId, string partyId, decimal quantity, string memberLevel, string VipLevel, double memberLeftMoney, string otherPromoShare)
        {
            // Rebuilds resultStr["productPromoIds"] as the chosen promotion plus every other
            // current promotion of teamType, and of member type "3", that this product qualifies
            // for. Promotions restricted to member levels (isMemberPromo "yes") go to the front,
            // ahead of the chosen one; others are appended. Only ids, names, texts and dates are
            // carried, and the list is de-duplicated by id.
            try
            {
                // Removed first because the Add at the end throws on an existing key; if a later
                // step fails, the key stays absent.
                resultStr.Remove("productPromoIds");
                //是否存在商品
                bool isProduct = false;
                //是否符合会员
                bool isMember = false;
                //是否存在时间
                bool isTime = false;
                var productIds = new List<ProductPromo>();
                ProductPromo pp = new ProductPromo()
                {
                    productPromoId = dataRow["PRODUCT_PROMO_ID"].ToString(),
                    promoName = dataRow["PROMO_NAME"].ToString(),
                    promoText = dataRow["PROMO_TEXT"].ToString(),
                    fromDate = dataRow["FROM_DATE"].ToString(),
                    thruDate = dataRow["THRU_DATE"].ToString(),
                };
                productIds.Add(pp);
                // teamType "01" queries team types '01' and '02' together; the member-type
                // promotions are then imported into the same table so one loop covers both.
                DataTable spcTable = findProductPromo(teamType, null, null);
                DataTable meiberTable = findProductPromo(P3, null, null);
                if (meiberTable != null && meiberTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in meiberTable.Rows)
                    {
                        // ImportRow copies by column name; both tables come from the same SELECT,
                        // so every column lines up.
                        spcTable.ImportRow(dr);
                    }
                }
                if (spcTable != null && spcTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in spcTable.Rows)
                    {
                        // The chosen promotion is already first in the list, so its own row is
                        // skipped.
                        if (!dr["PRODUCT_PROMO_ID"].Equals(dataRow["PRODUCT_PROMO_ID"]))
                        {
                            string productPromoRangeId = dr["PRODUCT_PROMO_RANGE_ID"].ToString();
                            string productPromoId = dr["PRODUCT_PROMO_ID"].ToString();
                            DateTime birthdayStart = Convert.ToDateTime(dr["FROM_DATE"]);
                            DateTime birthdayEnd = dr["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr["THRU_DATE"]);
                            string isMemberPromo = string.Empty;
                            // The caller's otherPromoShare is replaced by each row's own value
                            // before that row's member test.
                            otherPromoShare = dr["OTHER_PROMO_SHARE"].ToString();
                            isMember = CheckPromotionByMember(productPromoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                            isTime = CheckPromotionByTimePeriod(productPromoId, birthdayStart, birthdayEnd);
                            // Empty, so the product needs a real detail row for each promotion
                            // tested here.
                            string hyz = "";
                            if (isTime && isMember)
                            {
                                if (dr["PRODUCT_PROMO_TEAM_TYPE"].Equals("02"))
                                {
                                    //判断商品改促销活动中是否存在
                                    DataRow monitorRows = getProSpecialProduct(productId, productPromoId, productPromoRangeId);
                                    if (monitorRows != null && monitorRows.Table.Rows[0]["GUIDE_PRICE"].ToString() != "" && checkQuantity(dr, quantity))
                                    {
                                        ProductPromo ppp = new ProductPromo()
                                        {
                                            productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                            promoName = dr["PROMO_NAME"].ToString(),
                                            promoText = dr["PROMO_TEXT"].ToString(),
                                            fromDate = dr["FROM_DATE"].ToString(),
                                            thruDate = dr["THRU_DATE"].ToString(),
                                        };
                                        // Member-restricted promotions go to the front of the
                                        // list; each insert at index 0 puts the most recently
                                        // found one first, ahead of earlier ones and of the chosen
                                        // promotion.
                                        if (isMemberPromo == "yes")
                                        {
                                            productIds.Insert(0, ppp);
                                        }
                                        else
                                        {
                                            productIds.Add(ppp);
                                        }
                                    }
                                }
                                else
                                {
                                    //判断商品改促销活动中是否存在
                                    isProduct = checkProductPromoProductById(productPromoId, productId, hyz);
                                    //判断当前商品是否符合当前促销活
                                    if (isProduct && checkQuantity(dr, quantity))
                                    {
                                        ProductPromo ppp = new ProductPromo()
                                        {
                                            productPromoId = dr["PRODUCT_PROMO_ID"].ToString(),
                                            promoName = dr["PROMO_NAME"].ToString(),
                                            promoText = dr["PROMO_TEXT"].ToString(),
                                            fromDate = dr["FROM_DATE"].ToString(),
                                            thruDate = dr["THRU_DATE"].ToString(),
                                        };
                                        if (isMemberPromo == "yes")
                                        {
                                            productIds.Insert(0, ppp);
                                        }
                                        else
                                        {
                                            productIds.Add(ppp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Keeps the first ProductPromo for each productPromoId in list order: an element
                // survives only if FindIndex finds its id at the element's own position. Example:
                // ids [M, C, X, M] become [M, C, X].
                var items = productIds.Where((x, i) => productIds.FindIndex(z => z.productPromoId == x.productPromoId) == i).ToList();
                resultStr.Add("productPromoIds", items);
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker setProductPromoUnit:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }
        /// <summary>
        /// 获得返回数据
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="resultStr"></param>
        private static void setReultValue(DataRow dataRow, Dictionary<string, object> resultStr)
        {
            try
            {
                // Copies the promotion row's descriptive columns into fixed keys by indexer,
                // overwriting earlier values. productPromoTeamType and productPromoTeamTypeDesc
                // both receive the raw PRODUCT_PROMO_TEAM_TYPE code. A missing column throws
                // ArgumentException, which is logged, leaving the keys written before it in place.
                resultStr["productPromoId"] = dataRow["PRODUCT_PROMO_ID"];
                resultStr["promoName"] = dataRow["PROMO_NAME"];
                resultStr["promoText"] = dataRow["PROMO_TEXT"];
                resultStr["productPromoTeamType"] = dataRow["PRODUCT_PROMO_TEAM_TYPE"];//事业群
                resultStr["productPromoTeamTypeDesc"] = dataRow["PRODUCT_PROMO_TEAM_TYPE"];
                resultStr["productFreightType"] = dataRow["PRODUCT_FREIGHT_TYPE"];
                resultStr["promoRebate"] = dataRow["PROMO_REBATE"];
                resultStr["promoReduction"] = dataRow["PROMO_REDUCTION"];
                resultStr["fromDate"] = dataRow["FROM_DATE"];
                resultStr["thruDate"] = dataRow["THRU_DATE"];
                resultStr["promoSharing"] = dataRow["PROMO_SHARING"];
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker setReultValue:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }
        /// <summary>
        /// 判断当前是否是赠送商品
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="resultStr"></param>
        /// <param name="productPromoRangeId"></param>
        /// <param name="productPromoId"></param>
        private static void getProductPromoGiftProductById(DataRow dataRow, Dictionary<string, object> resultStr, string productPromoRangeId, string productPromoId)
        {
            // Team type "03" writes giftNumber, the PRODUCT_ID list from PRODUCT_PROMO_GIFT_DETAIL
            // for the promotion (empty when none), isNo "N" and partyPromoShare; team type "04"
            // writes isNo "Y" and partyPromoShare; any other type leaves resultStr unchanged. A
            // DBNull team type becomes "" through ToString and matches neither.
            try
            {
                //查询赠送商品
                if (dataRow["PRODUCT_PROMO_TEAM_TYPE"].ToString().Equals("03"))
                {
                    resultStr["giftNumber"] = dataRow["GIFT_NUMBER"];
                    StringBuilder sql = new StringBuilder("SELECT PRODUCT_ID FROM PRODUCT_PROMO_GIFT_DETAIL WHERE  PRODUCT_PROMO_ID=@productPromoId");
                    var parameter = new Dictionary<string, object>();
                    parameter.Add("productPromoId", productPromoId);
                    DataTable dt = db.GetDataTable(sql.ToString(), parameter);
                    List<string> productGiftIds = new List<string>();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            productGiftIds.Add(dr["PRODUCT_ID"].ToString());
                        }
                    }
                    resultStr["productGiftIds"] = productGiftIds;
                    resultStr["isNo"] = "N";
                    resultStr["partyPromoShare"] = dataRow["PARTY_PROMO_SHARE"].ToString();
                }
                else if (dataRow["PRODUCT_PROMO_TEAM_TYPE"].ToString().Equals("04"))
                {
                    resultStr["isNo"] = "Y";
                    resultStr["partyPromoShare"] = dataRow["PARTY_PROMO_SHARE"].ToString();
                }

            }
            catch (Exception e)
            {
                logger.Error("PromoWorker getProductPromoGiftProductById:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
        }
        /// <summary>
        /// 校验价格区间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="quantity"></param>
        private static bool checkQuantity(DataRow dr, decimal quantity)
        {
            // Returns true when the value lies in the half-open range [START_VALUE, END_VALUE) of
            // the row; it is used with quantities and, in the combination path, with amounts.
            // Example: START 2 and END 5 accept 2, 3 and 4.9 but not 5. A null row, a DBNull first
            // column, or a bound that is not a decimal gives false.
            try
            {
                bool result = false;
                if (dr != null && !dr.IsNull(0))
                {
                    string productPromoRangeId = dr["START_VALUE"].ToString();
                    string productPromoId = dr["END_VALUE"].ToString();
                    decimal startVal;
                    decimal endVal;
                    // isNumberic turns an unparseable bound, such as the empty string from a
                    // DBNull, into a false result instead of an exception.
                    if (!isNumberic(productPromoRangeId, productPromoId, out startVal, out endVal)) return false;
                    if (quantity >= startVal && quantity < endVal)
                    {
                        return true;
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkQuantity:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }
        }
        /// <summary>
        /// 校验价格区间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="amount"></param>
        private static bool checkAmount(DataRow dr, decimal amount)
        {
            // Same half-open range as checkQuantity, but the bounds are converted directly, so an
            // empty or non-numeric bound throws FormatException, which is caught and logged and
            // gives false. Example: START 100 and END 200 accept 100 and 199.99 but not 200.
            try
            {
                bool result = false;
                if (dr != null && !dr.IsNull(0))
                {
                    decimal startVal = Convert.ToDecimal(dr["START_VALUE"].ToString());
                    decimal endVal = Convert.ToDecimal(dr["END_VALUE"].ToString());
                    if (amount >= startVal && amount < endVal)
                    {
                        return true;
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkAmount:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }
        }

        /// <summary>
        /// 判断商品改促销活动中是否存在
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="productPromoId"></param>
        /// <param name="productPromoRangeId"></param>
        private static DataRow getProSpecialProduct(string productId, string productPromoId, string productPromoRangeId)
        {
            // Returns the GUIDE_PRICE row for this product in this promotion; callers treat null
            // as not listed. There is no try block, so a query error goes to the caller's catch.
            StringBuilder sql = new StringBuilder("SELECT GUIDE_PRICE FROM PRODUCT_PROMO_SPECIAL_PRODUCT WHERE  PRODUCT_PROMO_ID=@productPromoId AND PRODUCT_ID=@productId");
            var parameter = new Dictionary<string, object>();
            parameter.Add("productPromoId", productPromoId);
            parameter.Add("productId", productId);
            return db.GetDataRow(sql.ToString(), parameter);
        }
        /// <summary>
        /// 查询会员价
        /// </summary>
        /// <returns></returns>
        public static DataRow getPartyPromoShareByCond(string partyId, string productId, string memberLevel, string VipLevel, double memberLeftMoney, string otherPromoShare)
        {
            // Scans current member-type (team type "3") promotions, newest first, and returns the
            // first row that passes the member and time tests and lists the product in
            // PRODUCT_PROMO_PRODUCT_DETAIL. Callers use its PROMO_REBATE, PROMO_REDUCTION and
            // START/END range as the member discount layer. None found, or an error, gives null.
            try
            {
                //是否存在商品
                bool isProduct = false;
                //是否符合会员
                bool isMember = false;
                //是否存在时间
                bool isTime = false;
                string isHyPromo = "";
                DataTable monitorTable = findProductPromo(P3, null, null);
                if (monitorTable != null && monitorTable.Rows.Count > 0)
                {
                    string isMemberPromo = string.Empty;
                    foreach (DataRow dr in monitorTable.Rows)
                    {

                        string productPromoId = dr["PRODUCT_PROMO_ID"].ToString();
                        DateTime birthdayStart = Convert.ToDateTime(dr["FROM_DATE"]);
                        DateTime birthdayEnd = dr["THRU_DATE"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(dr["THRU_DATE"]);
                        isMemberPromo = string.Empty;
                        isMember = CheckPromotionByMember(productPromoId, partyId, memberLevel, VipLevel, memberLeftMoney, otherPromoShare, ref isMemberPromo);
                        isTime = CheckPromotionByTimePeriod(productPromoId, birthdayStart, birthdayEnd);
                        // isHyPromo stays empty in this method, so the product must have a real
                        // detail row.
                        isProduct = checkProductPromoProductById(productPromoId, productId, isHyPromo);
                        if (isProduct && isTime && isMember)
                        {
                            //调出
                            return dr;
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker getPartyPromoShareByCond:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return null;
            }
        }
        /// <summary>
        /// 根据productPromoTeamType查询产品促销
        /// </summary>
        /// <param name="promoId"></param>
        /// <param name="promoShare"></param>
        public static DataTable findProductPromoOr(string promoId, string promoShare)
        {
            // Single-item promotion query: PROMO_TYPE 'S', team type '01' or '02', an optional id,
            // FROM_DATE not in the future and THRU_DATE null or later than now, newest
            // UPDATED_STAMP first. The date filter uses the database server's GETDATE, while
            // checkTime later compares against the POS machine's DateTime.Now. An error gives an
            // empty DataTable, which callers read as no promotions.
            try
            {
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO PP INNER JOIN PRODUCT_PROMO_CONDITIONS PPC on PP.PRODUCT_PROMO_ID = PPC.PRODUCT_PROMO_ID where PP.PROMO_TYPE='S' ");
                var parameter = new Dictionary<string, object>();
                sql.Append("and (PP.PRODUCT_PROMO_TEAM_TYPE='01' OR PP.PRODUCT_PROMO_TEAM_TYPE='02') ");
                //传入Id
                if (isNotEmpty(promoId))
                {
                    sql.Append("and PP.PRODUCT_PROMO_ID = @promoId ");
                    parameter.Add("promoId", promoId);
                }
                //时间筛选
                sql.Append("and PP.FROM_DATE <= GETDATE() and (PP.THRU_DATE IS null OR PP.THRU_DATE > GETDATE()) ");
                //排序
                sql.Append("ORDER BY PP.UPDATED_STAMP DESC");

                // A null parameter set is passed when no optional filter added a parameter.
                return db.GetDataTable(sql.ToString(), parameter.Count > 0 ? parameter : null);
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker findProductPromoOr:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return new DataTable();
            }
        }

        /// <summary>
        /// 根据productPromoTeamType查询产品促销
        /// </summary>
        /// <param name="productPromoTeamType"></param>
        /// <param name="promoId"></param>
        /// <param name="promoShare"></param>
        public static DataTable findProductPromo(string productPromoTeamType, string promoId, string promoShare)
        {
            try
            {
                // Builds the promotion query from optional filters. Example: ("01", null, null)
                // matches team types '01' and '02'; (P3, null, null) matches '3' exactly through a
                // parameter; (null, id, "more") matches that id only if its type is '03' or '04'.
                // Every variant keeps the PROMO_TYPE 'S' and current-date filters and the
                // newest-first order.
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO PP INNER JOIN PRODUCT_PROMO_CONDITIONS PPC on PP.PRODUCT_PROMO_ID = PPC.PRODUCT_PROMO_ID where PP.PROMO_TYPE='S' ");
                var parameter = new Dictionary<string, object>();
                //传入类型
                if (productPromoTeamType == "01")
                {
                    sql.Append("and (PP.PRODUCT_PROMO_TEAM_TYPE='01' OR PP.PRODUCT_PROMO_TEAM_TYPE='02'  ) ");
                }
                else if (isNotEmpty(productPromoTeamType))
                {
                    sql.Append("and PP.PRODUCT_PROMO_TEAM_TYPE = @productPromoTeamType ");
                    parameter.Add("productPromoTeamType", productPromoTeamType);
                }
                //传入Id
                if (isNotEmpty(promoId))
                {
                    sql.Append("and PP.PRODUCT_PROMO_ID = @promoId ");
                    parameter.Add("promoId", promoId);
                }
                //查询整单满减以及返现（会员赠券是按照赠送处理的）
                if (isNotEmpty(promoShare) && promoShare.Equals("more"))
                {
                    sql.Append("and (PP.PRODUCT_PROMO_TEAM_TYPE='04' OR PP.PRODUCT_PROMO_TEAM_TYPE='03') ");
                }
                //时间筛选
                sql.Append("and PP.FROM_DATE <= GETDATE() and (PP.THRU_DATE IS null OR PP.THRU_DATE > GETDATE()) ");
                //排序
                sql.Append("ORDER BY PP.UPDATED_STAMP DESC");

                return db.GetDataTable(sql.ToString(), parameter.Count > 0 ? parameter : null);
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker findProductPromo:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return new DataTable();
            }
        }
        /// <summary>
        /// Decides from PRODUCT_PROMO_PARTY rows whether the customer may use the promotion. No
        /// rows means open to everyone: isHyPromo "no" and true. Otherwise a non-empty partyId is
        /// needed; otherPromoShare "Y" with memberLeftMoney at 0 or below gives false; VipLevel "1"
        /// passes when a VALUE1 is "0" or equals memberLevel; other VipLevels need VALUE1 equal to
        /// memberLevel. Example: VALUE1 {"2","3"}, VipLevel "1", memberLevel "2" gives true;
        /// VipLevel "0", memberLevel "4" gives false.
        /// </summary>
        public static bool CheckPromotionByMember(string productPromoId, string partyId, string memberLevel, string VipLevel, double memberLeftMoney, string otherPromoShare, ref string isHyPromo)
        {
            try
            {
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO_PARTY WHERE PRODUCT_PROMO_ID = @productPromoId");
                var parameter = new Dictionary<string, object>();
                parameter.Add("productPromoId", productPromoId);
                DataTable dt = db.GetDataTable(sql.ToString(), parameter);

                if (dt == null || dt.Rows.Count == 0)
                {
                    //没有绑定会员等级时，活动适用于全部会员
                    isHyPromo = "no";
                    return true;
                }
                string monMemberLevel = "";
                //当前会员等级
                monMemberLevel = memberLevel;
                // Set before the partyId and level tests, so a false result for a restricted
                // promotion still reports "yes" to the caller.
                isHyPromo = "yes";
                if (isNotEmpty(partyId))
                {
                    //表示同时是会员促销5并且是储值会员不符合
                    if (otherPromoShare == "Y" && memberLeftMoney <= 0)
                    {
                        return false;
                    }
                    else if (VipLevel == "1")
                    {
                        // For VipLevel "1" the level "0" is tried first, then the member's own
                        // level, kept in monMemberLevel before this reassignment.
                        memberLevel = "0";
                        //非高级会员
                        if (isNotEmpty(memberLevel))
                        {
                            DataRow[] rows1 = dt.Select("VALUE1='" + memberLevel + "'");
                            if (rows1 != null && rows1.Count() > 0)
                            {
                                return true;
                            }
                            DataRow[] rows2 = dt.Select("VALUE1='" + monMemberLevel + "'");
                            if (rows2 != null && rows2.Count() > 0)
                            {
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                    else
                    {
                        //非高级会员
                        if (isNotEmpty(memberLevel))
                        {
                            // Any VipLevel other than "1", including null, needs an exact VALUE1
                            // match with memberLevel; an empty memberLevel fails.
                            DataRow[] rows1 = dt.Select("VALUE1='" + memberLevel + "'");
                            if (rows1 != null && rows1.Count() > 0)
                            {
                                return true;
                            }
                            //非高级会员
                            return false;
                        }
                        return false;
                    }
                }
                // Restricted promotions never apply without a partyId.
                return false;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker CheckPromotionByMember:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }
        }
        /// <summary>
        /// Without PRODUCT_PROMO_TIME rows the result is checkTime over the FROM and THRU dates.
        /// With rows, each row's window is tested by its type: PERIOD_HOUR ("T") with checkHour,
        /// PERIOD_WEEK ("Z") with checkWeek, PERIOD_MONTH ("Y") with checkDate. The loop stops at
        /// the first row whose window passes while the FROM/THRU range also holds.
        /// </summary>
        public static bool CheckPromotionByTimePeriod(string productPromoId, DateTime start, DateTime end)
        {
            try
            {
                bool result = false;
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO_TIME WHERE PRODUCT_PROMO_ID = @productPromoId");
                var parameter = new Dictionary<string, object>();
                parameter.Add("productPromoId", productPromoId);
                DataTable dt = db.GetDataTable(sql.ToString(), parameter);
                if (dt == null || dt.Rows.Count == 0)
                {
                    result = checkTime(start, end);
                }
                foreach (DataRow dr in dt.Rows)
                {
                    var productPromoTimeType = dr["PRODUCT_PROMO_TIME_TYPE"].ToString();
                    var startVal = dr["START_VALUE"].ToString();
                    var endVal = dr["END_VALUE"].ToString();
                    var weekSet = dr["WEEK_SET"].ToString();
                    //小时
                    if (productPromoTimeType.Equals(PERIOD_HOUR))
                    {
                        result = checkHour(startVal, endVal);
                    }
                    //周六日
                    if (productPromoTimeType.Equals(PERIOD_WEEK))
                    {
                        // A week window with an empty WEEK_SET fails outright rather than being
                        // treated as every day.
                        if (!string.IsNullOrEmpty(weekSet))
                        {
                            result = checkWeek(startVal, endVal, weekSet);
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    //天
                    if (productPromoTimeType.Equals(PERIOD_MONTH))
                    {
                        // Day-of-month windows also read their day list from WEEK_SET.
                        result = checkDate(startVal, endVal, weekSet);
                    }
                    if (result && checkTime(start, end))
                    {
                        break;
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker CheckPromotionByTimePeriod:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }
        }
        /// <summary>
        /// 判断商品是否存在当前活动种
        /// </summary>
        /// <param name="productPromoId"></param>
        /// <param name="productId"></param>
        public static bool checkProductPromoProductById(string productPromoId, string productId, string zhcxtype)
        {
            // With a null or empty zhcxtype the product must have a PRODUCT_PROMO_PRODUCT_DETAIL
            // row for the promotion whose first column is not null. With any other zhcxtype the
            // result is true, but the query still runs first, so a query error returns false even
            // then.
            bool result = false;
            try
            {
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO_PRODUCT_DETAIL WHERE PRODUCT_PROMO_ID=@productPromoId AND PRODUCT_ID=@productId");
                var parameter = new Dictionary<string, object>();
                parameter.Add("productPromoId", productPromoId);
                parameter.Add("productId", productId);
                DataRow dr = db.GetDataRow(sql.ToString(), parameter);
                //是会员进行的操作，或者非会员不是必须匹配的活动
                if (string.IsNullOrEmpty(zhcxtype))
                {
                    if (dr != null && !dr.IsNull(0))
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkProductPromoProductById:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
            return result;
        }

        /// <summary>
        /// 判断组合商品是否存在当前活动种
        /// </summary>
        /// <param name="productPromoId"></param>
        /// <param name="productIds"></param>
        public static bool checkCombinationProductById(string productPromoId, List<string> productIds)
        {
            // Returns true when every PRODUCT_ID listed for the promotion appears in productIds;
            // extra ids in productIds do not matter, and a promotion with no detail rows gives
            // true. Example: detail {A, B} with ids {A, B, C} gives true; with ids {A, C} it gives
            // false at B.
            bool result = true;
            try
            {
                StringBuilder sql = new StringBuilder("SELECT * FROM PRODUCT_PROMO_PRODUCT_DETAIL WHERE PRODUCT_PROMO_ID=@productPromoId");
                var parameter = new Dictionary<string, object>();
                parameter.Add("productPromoId", productPromoId);
                DataTable dt = db.GetDataTable(sql.ToString(), parameter);
                if (dt != null && dt.Rows.Count != 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        int count = productIds.Count(p => p.Equals(item["PRODUCT_ID"].ToString()));
                        if (count > 0)
                        {
                            continue;
                        }
                        result = false;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkCombinationProductById:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
            return result;
        }

        /// <summary>
        /// 校验数字型
        /// </summary>
        /// <param name="startStr"></param>
        /// <param name="endStr"></param>
        /// <param name="startVal"></param>
        /// <param name="endVal"></param>
        private static bool isNumberic(string startStr, string endStr, out decimal startVal, out decimal endVal)
        {
            // The out values are set to -1 first because C# requires them to be assigned on every
            // path, including the catch.
            startVal = -1M;
            endVal = -1M;
            try
            {
                // Convert.ToDecimal(string) uses the current culture and throws FormatException
                // for "", the ToString of a DBNull bound, which becomes false. Example: "3"
                // parses, "" fails.
                startVal = Convert.ToDecimal(startStr);
                endVal = Convert.ToDecimal(endStr);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 判断时间
        /// </summary>
        /// <param name="startHour"></param>
        /// <param name="endHour"></param>
        public static bool checkHour(string startHour, string endHour)
        {

            bool result = false;
            try
            {
                // Rebuilds the current time of day as text such as "9:05:07" (hour unpadded,
                // minutes and seconds padded), and Convert.ToDateTime reads a time-only string as
                // that time on today's date. The bounds go through the same parsing, so "09:00" to
                // "18:00" compares within today, both ends inclusive. The start must not be later
                // than the end on the same day, otherwise no time matches.
                int hour = DateTime.Now.Hour;
                int minute = DateTime.Now.Minute;
                int second = DateTime.Now.Second;
                string minute2 = "";
                string second2 = "";
                if (minute < 10)
                {
                    minute2 = "0" + minute;
                }
                else
                {
                    minute2 = "" + minute;
                }
                if (second < 10)
                {
                    second2 = "0" + second;
                }
                else
                {
                    second2 = "" + second;
                }
                DateTime dt = Convert.ToDateTime(hour + ":" + minute2 + ":" + second2);//获得当前时间
                if (dt >= Convert.ToDateTime(startHour) && dt <= Convert.ToDateTime(endHour))
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkHour:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
            }
            return result;
        }
        /// <summary>
        /// 检查时间是否在规定的周内
        /// </summary>
        /// <param name="startHour"></param>
        /// <param name="endHour"></param>
        /// <param name="weekSet"></param>
        public static bool checkWeek(string startHour, string endHour, string weekSet)
        {
            try
            {
                // DayOfWeek formatted with "d" gives 0 for Sunday to 6 for Saturday, which indexes
                // this weekday-name array; weekSet must contain that name as a substring.
                string[] WeekOfDayStr = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
                //DayOfWeek 属性可以检查指定日期是星期几
                string dateString = WeekOfDayStr[Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"))]; //当前为星期几
                bool result = false; //返回值初始化为false
                //比较当前时间在周的时间范围内
                if (weekSet.Contains(dateString))
                {
                    // After the weekday matches, the same inclusive time-of-day test as checkHour
                    // applies to startHour and endHour.
                    int hour = DateTime.Now.Hour;
                    int minute = DateTime.Now.Minute;
                    int second = DateTime.Now.Second;
                    string minute2 = "";
                    string second2 = "";
                    if (minute < 10)
                    {
                        minute2 = "0" + minute;
                    }
                    else
                    {
                        minute2 = "" + minute;
                    }
                    if (second < 10)
                    {
                        second2 = "0" + second;
                    }
                    else
                    {
                        second2 = "" + second;
                    }
                    DateTime dt = Convert.ToDateTime(hour + ":" + minute2 + ":" + second2);//获得当前时间
                    if (dt >= Convert.ToDateTime(startHour)
                        && dt <= Convert.ToDateTime(endHour))
                    {
                        result = true;
                    }
                    return result;
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkWeek:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }
        }
        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="weekSet"></param>
        public static bool checkDate(string startDate, string endDate, string weekSet)
        {
            try
            {
                DateTime time;
                time = DateTime.Now;
                // The day of month is padded to two digits, e.g. 5 becomes "05", and weekSet must
                // contain it as a substring; the match is textual, so the separators used in
                // weekSet are not checked.
                int day1 = time.Day;
                string dateString = "";
                if (day1 < 10)
                {
                    dateString = "0" + day1;
                }
                else
                {
                    dateString = "" + day1;
                }
                bool result = false; //返回值初始化为false
                //比较当前时间在日期的时间范围内
                if (weekSet.Contains(dateString.ToString()))
                {
                    int hour = DateTime.Now.Hour;
                    int minute = DateTime.Now.Minute;
                    int second = DateTime.Now.Second;
                    string minute2 = "";
                    string second2 = "";
                    if (minute < 10)
                    {
                        minute2 = "0" + minute;
                    }
                    else
                    {
                        minute2 = "" + minute;
                    }
                    if (second < 10)
                    {
                        second2 = "0" + second;
                    }
                    else
                    {
                        second2 = "" + second;
                    }
                    // After the day matches, the current time of day is compared with startDate
                    // and endDate inclusively, as in checkHour.
                    DateTime dt = Convert.ToDateTime(hour + ":" + minute2 + ":" + second2);//获得当前时间
                    if (dt >= Convert.ToDateTime(startDate)
                        && dt <= Convert.ToDateTime(endDate))
                    {
                        result = true;
                    }
                    return result;
                }
                return result;
            }
            catch (Exception e)
            {
                logger.Error("PromoWorker checkDate:" + e.Message + "获取导致当前异常的示例：" + e.InnerException);
                return false;
            }

        }
        /// <summary>
        /// 检查时间
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public static bool checkTime(DateTime start, DateTime end)
        {
            // Returns true when now lies in [start, end], both inclusive, and false when start is
            // after end. Example: start yesterday 00:00 and end DateTime.MaxValue (a DBNull
            // THRU_DATE) give true from start onward.
            if (start.CompareTo(end) > 0)
            {
                //开始时间大于结束时间
                return false;
            }
            //当前时间
            DateTime nowTime = DateTime.Now;
            return nowTime.CompareTo(start) >= 0 && nowTime.CompareTo(end) <= 0;
        }

        /// <summary>
        /// 校验字符串
        /// </summary>
        /// <param name="s"></param>
        private static bool isNotEmpty(string s)
        {
            // Only null and "" count as empty; whitespace-only text counts as a value.
            return s != null && !s.Equals("");
        }
    }
}
