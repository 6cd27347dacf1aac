using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class DieProductionRequestContext
    {
    }
}
