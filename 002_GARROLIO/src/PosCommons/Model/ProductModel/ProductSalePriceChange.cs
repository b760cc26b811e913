using System;
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    public class ProductSalePriceChange
    {
        public decimal price { get; set; }
    }
}
