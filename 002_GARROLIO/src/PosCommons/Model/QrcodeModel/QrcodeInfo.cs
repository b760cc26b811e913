/*
 * Links a qrcodeCode string to a productId and status, plus a decimal weight and total price.
 * SaleItem has a matching qrcodeCode field.
 */
namespace PosCommons.Model.QrcodeModel
{
    public class QrcodeInfo
    {
        public string qrcodeCode { get; set; }

        public string productId { get; set; }

        public string status { get; set; }

        public decimal productWeight { get; set; }

        public decimal productTotalPrice { get; set; }
    }
}
