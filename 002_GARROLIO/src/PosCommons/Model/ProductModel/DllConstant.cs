using System;
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    public class DllConstant
    {
        public string CONSTANT_VALUE { get; set; }
    }
}
