using System;
using System.Collections.Generic;

namespace DAL.Models
{
    public partial class CastingRequestContext
    {
    }
}
