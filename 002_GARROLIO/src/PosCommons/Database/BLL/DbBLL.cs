/*
 * Reads store settings and product features through DataBase and writes POS records as batches of
 * parameterized INSERT and DELETE statements. Most read methods run one query inside a try block
 * and return a ReturnBaseModel. Its flag is "S" on success, or "F" with a message on failure, and
 * the values themselves come back through ref parameters. Write methods build a list of (SQL,
 * parameters) pairs with Insert and DeletePause, then Save passes the whole list to
 * DataBase.update, so each call's statements commit or roll back together. queryFacilityId and
 * DllControl catch nothing, so a database exception reaches their callers.
 */
using NLog;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ProductStoreEvaluator;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace PosCommons.Database.BLL
{
    /// <summary>
    /// The POS's reads and writes of store data. Row models carry the column names, so a model is
    /// written to its table column for column.
    /// </summary>
    public class DbBLL
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The store's open business day (PRODUCT_STORE.POSTING_DATE); flag "F" when it is not set.
        /// </summary>
        public static ReturnBaseModel getPostingData(string storeId, ref DateTime postingDate)
        {
            try
            {
                // GetDataRow returns null when no row matches, so an unknown store and an unset
                // date both take the same failure branch.
                DataRow row = new DataBase().GetDataRow("SELECT POSTING_DATE FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId", StoreParam(storeId));
                if (row == null || row["POSTING_DATE"] == DBNull.Value)
                {
                    return Fail("未设置门店过账日期");
                }
                // Only the date part is kept, so any time of day stored in the column never
                // reaches the caller. postingDate is left untouched on every failure path.
                postingDate = Convert.ToDateTime(row["POSTING_DATE"]).Date;
                return Success();
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL getPostingData: " + ex.Message);
                return Fail(ex.Message);
            }
        }

        /// <summary>
        /// The store's points per yuan and the share of an order that points may pay, as decimal text
        /// ("0" when not set).
        /// </summary>
        public static ReturnBaseModel queryPromoIntegral(string storeId, ref string storePromoIntegral, ref string integralConsumePercent)
        {
            // The defaults are set before the try block, so every failure path still hands back
            // "0" and not whatever the caller passed in.
            storePromoIntegral = "0";
            integralConsumePercent = "0";
            try
            {
                DataRow row = new DataBase().GetDataRow("SELECT PROMO_INTEGRAL, INTEGRAL_CONSUME_PERCENT FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId", StoreParam(storeId));
                if (row == null)
                {
                    return Fail("未找到门店");
                }
                // A NULL column keeps its "0" default. decimal.ToString uses the current culture,
                // so a stored 0.5 comes back as "0.5" or "0,5" depending on that culture.
                if (row["PROMO_INTEGRAL"] != DBNull.Value)
                {
                    storePromoIntegral = Convert.ToDecimal(row["PROMO_INTEGRAL"]).ToString();
                }
                if (row["INTEGRAL_CONSUME_PERCENT"] != DBNull.Value)
                {
                    integralConsumePercent = Convert.ToDecimal(row["INTEGRAL_CONSUME_PERCENT"]).ToString();
                }
                return Success();
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL queryPromoIntegral: " + ex.Message);
                return Fail(ex.Message);
            }
        }

        /// <summary>
        /// Returns the store's BRAND_NAME. An unknown store and a NULL brand both give flag "F",
        /// and brand is then left as the caller passed it.
        /// </summary>
        public static ReturnBaseModel getStoreBrand(string storeId, ref string brand)
        {
            try
            {
                DataRow row = new DataBase().GetDataRow("SELECT BRAND_NAME FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId", StoreParam(storeId));
                if (row == null || row["BRAND_NAME"] == DBNull.Value)
                {
                    return Fail("未设置门店品牌");
                }
                brand = row["BRAND_NAME"].ToString();
                return Success();
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL getStoreBrand: " + ex.Message);
                return Fail(ex.Message);
            }
        }

        /// <summary>
        /// The store's stock facility (PRODUCT_STORE.INVENTORY_FACILITY_ID), or "".
        /// </summary>
        public static string queryFacilityId(string storeId)
        {
            // ExecuteScalar gives null when no row matches and DBNull when the column is NULL;
            // both cases map to "".
            object value = new DataBase().ExecuteScalar("SELECT INVENTORY_FACILITY_ID FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId", StoreParam(storeId));
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// The store's setting rows of the given name from DLL_CONSTANT.
        /// </summary>
        public static void DllControl(string storeId, string constantName, ref List<DllConstantModel> list)
        {
            // StoreParam builds a fresh dictionary on each call, so adding the second key here
            // affects no other query.
            Dictionary<string, object> param = StoreParam(storeId);
            param.Add("constantName", constantName);
            // The caller's list is replaced by a new one, possibly empty. Exceptions are not
            // caught here.
            list = new DataBase().getModelList<DllConstantModel>("SELECT CONSTANT_VALUE FROM DLL_CONSTANT WHERE PRODUCT_STORE_ID = @storeId AND CONSTANT_NAME = @constantName", param);
        }

        /// <summary>
        /// The feature categories (taste, spiciness, ...) that the product offers.
        /// </summary>
        public static ReturnBaseModel getProuctFeature(string productId, ref List<ProductFeatureCategory> list)
        {
            try
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("productId", productId);
                // A product usually has several features in one category, and each of them joins
                // to the same category row. DISTINCT collapses those matches to one row per
                // category.
                list = new DataBase().getModelList<ProductFeatureCategory>(
                    "SELECT DISTINCT PFC.PRODUCT_FEATURE_CATEGORY_ID, PFC.DESCRIPTION FROM PRODUCT_FEATURE_APPL PFA "
                    + "JOIN PRODUCT_FEATURE PF ON PF.PRODUCT_FEATURE_ID = PFA.PRODUCT_FEATURE_ID "
                    + "JOIN PRODUCT_FEATURE_CATEGORY PFC ON PFC.PRODUCT_FEATURE_CATEGORY_ID = PF.PRODUCT_FEATURE_CATEGORY_ID "
                    + "WHERE PFA.PRODUCT_ID = @productId ORDER BY PFC.PRODUCT_FEATURE_CATEGORY_ID", param);
                return Success();
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL getProuctFeature: " + ex.Message);
                return Fail(ex.Message);
            }
        }

        /// <summary>
        /// The product's features of one category.
        /// </summary>
        public static ReturnBaseModel getProuctFeatureData(string productId, string productFeatureCategoryId, ref List<ProductFeature> list)
        {
            try
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("productId", productId);
                param.Add("categoryId", productFeatureCategoryId);
                // The category id passed in is expected to come from getProuctFeature for the same
                // product. Any other id simply yields an empty list.
                list = new DataBase().getModelList<ProductFeature>(
                    "SELECT PF.PRODUCT_FEATURE_ID, PF.DESCRIPTION FROM PRODUCT_FEATURE_APPL PFA "
                    + "JOIN PRODUCT_FEATURE PF ON PF.PRODUCT_FEATURE_ID = PFA.PRODUCT_FEATURE_ID "
                    + "WHERE PFA.PRODUCT_ID = @productId AND PF.PRODUCT_FEATURE_CATEGORY_ID = @categoryId ORDER BY PF.PRODUCT_FEATURE_ID", param);
                return Success();
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL getProuctFeatureData: " + ex.Message);
                return Fail(ex.Message);
            }
        }

        /// <summary>
        /// One INSERT per log row. An empty list yields zero statements, which DataBase.update
        /// commits as an empty transaction and reports as success.
        /// </summary>
        public static ReturnBaseModel InsertStoreSaleOprLog(List<StoreSaleOprLog> list)
        {
            // Select is lazy, so the reflection inside Insert runs only when Save materializes the
            // sequence within its try block.
            return Save("InsertStoreSaleOprLog", list.Select(m => Insert("STORE_SALE_OPR_LOG", m)));
        }

        public static ReturnBaseModel InsertAllItemData(List<SalePosLog> list)
        {
            return Save("InsertAllItemData", list.Select(m => Insert("SALE_POS_LOG", m)));
        }

        public static ReturnBaseModel insertBlanking(List<ZyStoreTasteTempModel> list)
        {
            // The model's CORNET property is excluded, so the INSERT has no CORNET column.
            return Save("insertBlanking", list.Select(m => Insert("ZY_STORE_TASTE_TEMP", m, "CORNET")));
        }

        public static ReturnBaseModel InsertEvaluator(List<ProductStoreEvaluator> list)
        {
            return Save("InsertEvaluator", list.Select(m => Insert("PRODUCT_STORE_EVALUATOR", m)));
        }

        /// <summary>
        /// Stores the held order under pauseOrderId, replacing an earlier hold of the same id.
        /// </summary>
        public static ReturnBaseModel UpdatePauseData(string pauseOrderId, PauseOrderHeader header, List<PauseOrderItemModel> items)
        {
            // The deletes come before the inserts in the same transaction. If any insert fails,
            // the deletes roll back as well and the earlier hold survives unchanged.
            List<KeyValuePair<string, Dictionary<string, object>>> statements = DeletePause(pauseOrderId);
            statements.Add(Insert("PAUSE_ORDER", header));
            statements.AddRange(items.Select(m => Insert("PAUSE_ORDER_ITEM", m)));
            return Save("UpdatePauseData", statements);
        }

        public static ReturnBaseModel DeletePauseOrder(string pauseOrderId)
        {
            ReturnBaseModel result = Save("DeletePauseOrder", DeletePause(pauseOrderId));
            // The message is replaced in both cases; on failure it is prefixed to Save's own
            // message.
            result.msg = result.flag == "S" ? "删除挂单成功" : "删除挂单失败：" + result.msg;
            return result;
        }

        /// <summary>
        /// Saves a paid sale in one transaction: order header, pre-order, items, discounts, delivery
        /// header and items, payments, mobile payments and stock movements.
        /// </summary>
        public static ReturnBaseModel SaleDataInsert2(OrderHeaderModel header, ReserveOrderHeaderModel reserve, List<OrderItemModel> items,
            List<OrderDiscout> discounts, DeliveryHeaderModel delivery, List<DeliveryItemModel> deliveryItems, List<PaymentModel> payments,
            List<MiyaPaymentModel> miyaPayments, List<InventoryTransferModel> transfers, string saleOrderId)
        {
            // Only reserve and delivery may be null. Every list must be non-null, though it may be
            // empty, because Select runs on each one before Save is reached.
            List<KeyValuePair<string, Dictionary<string, object>>> statements = new List<KeyValuePair<string, Dictionary<string, object>>>();
            statements.Add(Insert("ORDER_HEADER", header));
            if (reserve != null)
            {
                statements.Add(Insert("RESERVE_ORDER_HEADER", reserve));
            }
            statements.AddRange(items.Select(m => Insert("ORDER_ITEM", m)));
            statements.AddRange(discounts.Select(m => Insert("ORDER_DISCOUNT", m)));
            if (delivery != null)
            {
                statements.Add(Insert("DELIVERY_HEADER", delivery));
            }
            statements.AddRange(deliveryItems.Select(m => Insert("DELIVERY_ITEM", m)));
            statements.AddRange(payments.Select(m => Insert("PAYMENT", m)));
            statements.AddRange(miyaPayments.Select(m => Insert("MIYA_PAYMENT", m)));
            statements.AddRange(transfers.Select(m => Insert("INVENTORY_TRANSFER", m)));
            // saleOrderId is used only to label the log entry written on failure.
            return Save("SaleDataInsert2 " + saleOrderId, statements);
        }

        /// <summary>
        /// Items are deleted before the header. Both statements share one parameter dictionary,
        /// which CreateCommand only reads.
        /// </summary>
        private static List<KeyValuePair<string, Dictionary<string, object>>> DeletePause(string pauseOrderId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("pauseOrderId", pauseOrderId);
            return new List<KeyValuePair<string, Dictionary<string, object>>>
            {
                new KeyValuePair<string, Dictionary<string, object>>("DELETE FROM PAUSE_ORDER_ITEM WHERE PAUSE_ORDER_ID = @pauseOrderId", param),
                new KeyValuePair<string, Dictionary<string, object>>("DELETE FROM PAUSE_ORDER WHERE PAUSE_ORDER_ID = @pauseOrderId", param)
            };
        }

        /// <summary>
        /// An INSERT of the model's properties into the columns of the same names; a DateTime never
        /// set is written as NULL.
        /// </summary>
        private static KeyValuePair<string, Dictionary<string, object>> Insert(string table, object model, params string[] skip)
        {
            // Column names are the property names taken verbatim, so each model property must
            // match its column exactly. For example, a model with properties A and B gives "INSERT
            // INTO T (A, B) VALUES (@A, @B)".
            Dictionary<string, object> param = new Dictionary<string, object>();
            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (skip.Contains(property.Name))
                {
                    continue;
                }
                object value = property.GetValue(model, null);
                // A DateTime still at DateTime.MinValue becomes null, which CreateCommand turns
                // into DBNull. A set value, including a boxed DateTime?, passes through as it is.
                param.Add(property.Name, value is DateTime && (DateTime)value == DateTime.MinValue ? null : value);
            }
            // Columns and placeholders both come from the same Keys sequence and are paired by
            // name, so their order has no effect on which value reaches which column.
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", param.Keys) + ") VALUES (" + string.Join(", ", param.Keys.Select(k => "@" + k)) + ")";
            return new KeyValuePair<string, Dictionary<string, object>>(sql, param);
        }

        private static ReturnBaseModel Save(string what, IEnumerable<KeyValuePair<string, Dictionary<string, object>>> statements)
        {
            try
            {
                // Materializing here keeps the Key and Value lists aligned by index, and makes any
                // exception from a lazy Select surface inside this try block.
                List<KeyValuePair<string, Dictionary<string, object>>> list = statements.ToList();
                // DataBase.update catches statement failures itself and returns false. This catch
                // block covers what escapes it, such as a connection that fails to open.
                if (new DataBase().update(list.Select(s => s.Key).ToList(), list.Select(s => s.Value).ToList()))
                {
                    return Success();
                }
                logger.Error("DbBLL " + what + ": the transaction was rolled back");
                return Fail("数据保存失败");
            }
            catch (Exception ex)
            {
                logger.Error("DbBLL " + what + ": " + ex.Message);
                return Fail(ex.Message);
            }
        }

        private static Dictionary<string, object> StoreParam(string storeId)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("storeId", storeId);
            return param;
        }

        /// <summary>
        /// Callers test flag "S" for success; Fail adds flag "F" and the message.
        /// </summary>
        private static ReturnBaseModel Success()
        {
            return new ReturnBaseModel { flag = "S" };
        }

        private static ReturnBaseModel Fail(string msg)
        {
            return new ReturnBaseModel { flag = "F", msg = msg };
        }
    }
}
