using System;
using System.Collections.Generic;

namespace PosCommons.Model.ProductModel
{
    public class MenuModel
    {
    }
}
