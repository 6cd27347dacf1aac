/*
 * Loads every ledger master through GetListAsync, blocking on .Result, then filters them in memory
 * with the caller's predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Entities;

namespace DAL
{
    public partial class LedgerDataProvider
    {
        public IEnumerable<LedgerMaster> GetLedgerMaster(Func<LedgerMaster, bool> predicate) =>
            GetListAsync<LedgerMaster>("GetLedgerMaster").Result.Where(predicate).ToList();
    }
}
