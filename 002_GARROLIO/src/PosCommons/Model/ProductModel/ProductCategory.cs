using System;
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    public class ProductCategory
    {
        public string categoryName { get; set; }
    }
}
